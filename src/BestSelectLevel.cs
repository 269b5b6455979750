/*
 * Drives the level selection screen: a carousel of level previews that shows the one at levelIndex
 * and wraps at both ends. Its buttons hide the selector, show the game container and ask BestMain
 * to load a level. BestMain calls ShowLevelSelect when a level closes, so the two scripts hand the
 * screen back and forth through their static Instance fields.
 */
using UnityEngine;


public class BestSelectLevel : MonoBehaviour
{
    #region Singleton
    public static BestSelectLevel Instance;
    #endregion

    #region Fields
    public GameObject mainMenuContainer;
    public GameObject levelSelectContainer;
    public GameObject gameContainer;
    public GameObject[] levels;

    public int levelIndex = 0;
    public int maxLevelIndex;

    public int prevLevelIndex;
    #endregion

    #region MonoMethods
    void Awake()
    {
        Instance = this;

        // Needs at least one entry; an empty array makes this -1 and the next line throws.
        maxLevelIndex = levels.Length - 1;

        levels[0].SetActive(true);
    }

    void Start()
    {
        ShowLevelSelect();
    }

    void Update()
    {
        
    }
    #endregion

    #region Switch to another level

    public void SwitchLeft()
    {
        prevLevelIndex = levelIndex;


        if (levelIndex == 0)
        {
            // Wraps around: with four previews, moving left from 0 goes to 3, just as SwitchRight
            // from 3 returns to 0.
            levelIndex = maxLevelIndex;
        }
        else
        {
            levelIndex--;
        }

        // Hiding before showing means a single preview, where both indices match, still ends up
        // active.
        levels[prevLevelIndex].SetActive(false);
        levels[levelIndex].SetActive(true);
    }

    public void SwitchRight()
    {
        prevLevelIndex = levelIndex;
    

        if (levelIndex == maxLevelIndex)
        {
            levelIndex = 0;
        }
        else
        {
            levelIndex++;
        }

        levels[prevLevelIndex].SetActive(false);
        levels[levelIndex].SetActive(true);
    }

    #endregion

    #region Level Controls

    public void ShowLevelSelect()
    {
        levelSelectContainer.SetActive(true);
        gameContainer.SetActive(false);
    }

    public void CloseLevelSelect()
    {
        levelSelectContainer.SetActive(false);
        gameContainer.SetActive(true);
    }

    public void LoadLevel()
    {
        CloseLevelSelect();
        // The carousel index is passed straight through, so these previews must be in the same
        // order as BestMain.levels.
        BestMain.Instance.LoadLevel(levelIndex);
    }

    public void LoadLevel1()
    {
        CloseLevelSelect();
        BestMain.Instance.LoadLevel(0);
    }

    public void LoadLevel2()
    {
        CloseLevelSelect();
        BestMain.Instance.LoadLevel(1);
    }

    public void LoadLevel3()
    {
        CloseLevelSelect();
        BestMain.Instance.LoadLevel(2);
    }

    public void LoadLevel4()
    {
        CloseLevelSelect();
        BestMain.Instance.LoadLevel(3);
    }

    public void LoadLevel5()
    {
        CloseLevelSelect();
        BestMain.Instance.LoadLevel(4);
    }

    public void LoadLevel6()
    {
        CloseLevelSelect();
        BestMain.Instance.LoadLevel(5);
    }


    #endregion
}
