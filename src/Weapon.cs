/*
 * Swaps the laser sprite among three colour sprites and shows or hides the laser object. It caches
 * BestMain.Instance in Awake, so BestMain must have awakened first for that reference to be set.
 */
using UnityEngine;

public class Weapon : MonoBehaviour 
{
	public bool isPressed;

    public Sprite blueSprite;
    public Sprite greenSprite;
    public Sprite redSprite;

    public GameObject blueEffect;
    public GameObject greenEffect;
    public GameObject redEffect;

    BestMain bestMain;

    public UI2DSprite laserSprite;

    void Awake()
    {
        bestMain = BestMain.Instance;
    }


    // Use this for initialization
    void Start () 
    {
	
	
	
	}

	// Update is called once per frame
	void Update () 
    {
	
	}

    public void SetColorBlue()
    {
        laserSprite.sprite2D = blueSprite;     
    }

    public void SetColorGreen()
    {
        laserSprite.sprite2D = greenSprite;
    }

    public void SetColorRed()
    {
        laserSprite.sprite2D = redSprite;
    }

    public void LaserActive(bool flag)
    {
        // Toggles the sprite's GameObject, so the chosen colour sprite is kept while the laser is
        // hidden.
        laserSprite.gameObject.SetActive(flag);
    }
}
