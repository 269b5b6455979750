/*
 * Keeps the best score in static fields backed by PlayerPrefs and can keep one instance alive
 * across scene loads. It forwards banner requests to AdMob when AdMob's instance exists.
 */
using UnityEngine;

public class BestGameSettings : MonoBehaviour {


    public static BestGameSettings Instance;

    public static int bestScore;
    public static bool isGameStarted = false;

    public static string bestScoreSaveKey = "BestScore";
    
    public bool dontDestroy = true;

    void Awake()
    {
        // With dontDestroy set, a second copy destroys its own GameObject so the first one
        // survives; without it, the newest copy takes Instance.
        if (dontDestroy)
        {
            if (Instance != null)
            {
                //we dont need any second game controller and audio source
                Destroy(gameObject);
            }
            else
            {
                Instance = this;
                DontDestroyOnLoad(this);
            }
        }
        else
        {
            Instance = this;
        }

        bestScore = GetBestScore();
    }


	void Start () 
    {

       
	}
	
	void Update () 
    {
       
	}

    #region first save

    public static int GetBestScore()
    {
        // GetInt returns 0 for a key that was never saved, so a fresh install starts with a best
        // score of 0.
        return PlayerPrefs.GetInt(bestScoreSaveKey);
    }

    public static void SaveNewBestScore(int value)
    {
        bestScore = value;
        // Overwrites the stored value unconditionally, so callers must compare against bestScore
        // first.
        PlayerPrefs.SetInt(bestScoreSaveKey, value);
    }

    #endregion

    #region AddIntersititial banner

    public static void ReloadNormalBanner()
    {
        if (AdMob.Instance)
        {
            AdMob.Instance.ReloadNormalBanner();
        }
    }

    public static void ShowInterstitialBanner()
    {
        if(AdMob.Instance)
        {
            AdMob.Instance.ShowInterstitialBanner();
        }
    }

    #endregion
}
