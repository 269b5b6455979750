/*
 * Loads every clip under the Resources "Sounds" folder once, in Awake, into a table keyed by clip
 * name, and exposes itself through a static Instance so other scripts can play sounds. Playback
 * looks the passed clip up by its name, so only clips present in that folder are heard; for any
 * other clip it logs a warning. One source plays one-shot sounds and a second holds a single
 * looping clip, while muting applies to whatever sources are listed in the array.
 */
using UnityEngine;
using System.Collections.Generic;

[RequireComponent(typeof(AudioSource))]
public class BestAudioScript : MonoBehaviour {
    /// <summary>
    /// Set in Awake to whichever instance awakens last, since there is no duplicate check.
    /// </summary>
    public static BestAudioScript Instance;

    public AudioSource oneShotSoundsSource;
    public AudioSource loopSoundSource;
    public AudioSource[] sources;

    private bool isSoundMuted;
    private Dictionary<string, AudioClip> sounds = new Dictionary<string, AudioClip>();

    void Awake() 
    {  
        Instance = this;
        // Loading in Awake fills the table before any other script's Start can call PlaySound.
        GetAllSounds();       
    }
   
    // Use this for initialization
    void Start () 
    {       
       
	}
   
    // Update is called once per frame
    void Update () 
    {        
	}
	
    void GetAllSounds()
    {
        Object[] all_sounds = Resources.LoadAll("Sounds");
        if(all_sounds.Length > 0)
        {  
            foreach(Object s in all_sounds)
            {
                AudioClip clip = (AudioClip) s;
                // Clip names must be unique within the folder, because Dictionary.Add throws on a
                // repeated key; the cast also assumes every loaded asset is an AudioClip.
                sounds.Add(clip.name, clip);
            }
        }
        else
        {
            Debug.LogWarning("Can't find sounds in dir _assets/Resources/Sounds_!");
        }
    }

    //Play once sounds
    public void PlaySound(AudioClip clip)   
    {
        if(clip) //if we have attached clip
        {
            if(sounds.ContainsKey(clip.name))
            {
                // Plays the clip stored under this name, not the argument itself, so a same-named
                // clip from elsewhere resolves to the loaded asset.
                oneShotSoundsSource.PlayOneShot(sounds[clip.name]);
            }
            else
            {
                Debug.LogWarning("Can't find audioclip with name : " + clip.name);
            }
        }
        else
        {
            Debug.LogWarning("Audioclip not attached to script");
        }
    }

    // Play looped sound (For ambient etc...)
    public void PlayLoopSound(AudioClip clip)
    {
        if (clip) //if we have attached clip
        {
            if (sounds.ContainsKey(clip.name))
            {
                // A new request is ignored while a loop is already playing; call StopLoopSound
                // first to change the looping clip.
                if (!loopSoundSource.isPlaying)
                {
                    loopSoundSource.clip = sounds[clip.name];
                    loopSoundSource.loop = true;
                    loopSoundSource.Play();
                }                
            }
            else
            {
                Debug.LogWarning("Can't find audioclip with name : " + clip.name);
            }
        }
        else
        {
            Debug.LogWarning("Audioclip not attached to script");
        }
    }

    //Stop looped sounds
    public void StopLoopSound()
    {
        loopSoundSource.Stop();
        loopSoundSource.loop = false;
        loopSoundSource.clip = null;
    }

    //Mute / unmute sounds
    public void MuteSounds(bool flag)
    {
        // Only sources in this array are muted; the two named sources are affected only if they
        // are also listed here.
        for(int i = 0; i < sources.Length; i++)
        {
            sources[i].mute = flag; 
        }      
    }


}
