/*
 * Runs the active level. Each frame it cross-fades two sprite filters by how far the slider sits
 * from a hidden target value, and every updateTime seconds it moves that target to a new random
 * point. The level selector switches levels on by index, and closing a level hands the screen back
 * to the selector. The colour buttons tint the first filter and award one currency per press.
 */
using UnityEngine;

public class BestMain : MonoBehaviour 
{
    #region Singleton
    public static BestMain Instance;
    #endregion

    #region Fields
    public GameObject[] levels;
    public GameObject activeLevel;
    public int levelIndex;
    public UI2DSprite filter1;
    public UI2DSprite filter2;
    public UISlider slider;

    public float normalValue;
    private float sliderValue;

    private float updateTimer = 0;
    public float updateTime = 5.0f;
    #endregion

    #region MonoMethods
    void Awake()
    {
        Instance = this;

        // Keeps the screen from dimming while the game runs.
        Screen.sleepTimeout = SleepTimeout.NeverSleep;
    }

    void Start()
    {
        filter1.color = new Color32(0, 255, 0, 0);
    }

    void Update()
    {        
        UpdateFilters();
        UpdateTargetValue();
    }
    #endregion

    #region Update Value
    void UpdateFilters()
    {
        sliderValue = slider.value;
     
        // Example: with a target of 0.7 and the slider at 0.4 the distance is 0.3, so filter1
        // alpha is 0.7 and filter2 alpha is 0.3. The two alphas always sum to 1, and matching the
        // slider to the target shows only filter1.
        filter1.alpha = 1.0f - Mathf.Abs(normalValue - sliderValue) ;

        filter2.alpha = Mathf.Abs(normalValue - sliderValue);
     
    }

    void UpdateTargetValue()
    {
        updateTimer += Time.deltaTime;

        if (updateTimer >= updateTime)
        {
            updateTimer = 0;
            normalValue = Random.Range(0.05f, 1.0f);
        }
    }
    #endregion

    #region Color
    public void RedColorFilter()
    {      
        filter1.color = new Color32(255, 0, 0, 0);
        ShopController.Instance.AddCurrency(1);
    }

    public void GreenColorFilter()
    {       
        filter1.color = new Color32(0, 255, 0, 0);
        ShopController.Instance.AddCurrency(1);
    }
    #endregion

    #region Level Controls
    public void LoadLevel(int levelIndex)
    {
        this.levelIndex = levelIndex;

        // Restores normal speed so that deltaTime, and with it the target timer, advances.
        Time.timeScale = 1;
        activeLevel = levels[levelIndex];
        activeLevel.SetActive(true);

        normalValue = Random.Range(0.05f, 1.0f);
        slider.value = Random.Range(0.0f, 1.0f);
    }

    public void CloseLevel()
    {
        BestSelectLevel.Instance.ShowLevelSelect();

        // activeLevel keeps its reference after closing; the reset below leaves filter2 fully
        // shown until the next LoadLevel.
        activeLevel.SetActive(false);

        slider.value = 0;
        filter1.alpha = 0;
        filter2.alpha = 1;
    }
    #endregion
}
