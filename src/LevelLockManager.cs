/*
 * Builds the level select screen from saved progress. Awake reads the unlock flags for levels two
 * to ten and the star counts for all ten levels from PlayerPrefs. Start locks or unlocks the level
 * buttons and lights the earned stars. startLevel records the chosen level index and swaps the
 * selection panel for the loading panel.
 */
using UnityEngine;
using UnityEngine.UI;

public class LevelLockManager : MonoBehaviour
{

    public GameObject[] OnStarsLevelOne;
    public GameObject[] OnStarsLevelTwo;
    public GameObject[] OnStarsLevelThree;
    public GameObject[] OnStarsLevelFour;
    public GameObject[] OnStarsLevelFive;
    public GameObject[] OnStarsLevelSix;
    public GameObject[] OnStarsLevelSeven;
    public GameObject[] OnStarsLevelEight;
    public GameObject[] OnStarsLevelNine;
    public GameObject[] OnStarsLevelTen;

    private int levelOneStars;
    private int levelTwoStars;
    private int levelThreeStars;
    private int levelFourStars;
    private int levelFiveStars;
    private int levelSixStars;
    private int levelSevenStars;
    private int levelEightStars;
    private int levelNineStars;
    private int levelTenStars;

    /// <summary>
    /// Each field holds 0 while its level is locked. GameManager.unlockLevels sets it to 1.
    /// </summary>
    private int levelTwo;
    private int levelThree;
    private int levelFour;
    private int levelFive;
    private int levelSix;
    private int levelSeven;
    private int levelEight;
    private int levelNine;
    private int levelTen;


    /// <summary>
    /// buttons[i] pairs with levelLocks[i], so buttons[0] is level two. The array needs at least 9
    /// entries.
    /// </summary>
    public GameObject[] buttons;
    public GameObject loadingScene;
    public GameObject levelSelectionScene;

    /// <summary>
    /// One slot for each of levels two to ten. Level one has no flag.
    /// </summary>
    private int[] levelLocks = new int[9];

    void Awake()
    {
        // These keys match the ones GameManager.unlockLevels writes, and a missing key reads as 0,
        // meaning locked.
        levelTwo = PlayerPrefs.GetInt("levelTwo");
        levelThree = PlayerPrefs.GetInt("levelThere");
        levelFour = PlayerPrefs.GetInt("levelFour");
        levelFive = PlayerPrefs.GetInt("levelFive");
        levelSix = PlayerPrefs.GetInt("levelSix");
        levelSeven = PlayerPrefs.GetInt("levelSeven");
        levelEight = PlayerPrefs.GetInt("levelEight");
        levelNine = PlayerPrefs.GetInt("levelNine");
        levelTen = PlayerPrefs.GetInt("levelTen");

        gettingStarValues();
    }


    void Start()
    {
        // This runs in Start so that the values read in Awake are already there.
        levelLocks[0] = levelTwo;
        levelLocks[1] = levelThree;
        levelLocks[2] = levelFour;
        levelLocks[3] = levelFive;
        levelLocks[4] = levelSix;
        levelLocks[5] = levelSeven;
        levelLocks[6] = levelEight;
        levelLocks[7] = levelNine;
        levelLocks[8] = levelTen;

        lockUnlock();

        allLevelStars();
    }

    private void lockUnlock()
    {
        for (int i = 0; i < levelLocks.Length; i++)
        {
            int num = levelLocks[i];
            // A flag of 0 disables the button. Any other value destroys the button's second child,
            // so each button needs at least two children.
            if (num == 0)
            {
                Debug.Log("value of num is now  " + num);
                buttons[i].transform.GetComponent<Button>().interactable = false;
            }
            else
            {
                Destroy(buttons[i].transform.GetChild(1).gameObject);
            }
        }
    }

    public void startLevel(int levelNumber)
    {
        // The index is static, so it outlives the scene change. GameManager and
        // PlayerPositionManager read it as the current level.
        PlayerPositionManager.currentLevel = levelNumber;
        loadingScene.SetActive(true);
        levelSelectionScene.SetActive(false);

    }

    public void backToMain()
    {
        Application.LoadLevel("startMenu");
    }

    /// <summary>
    /// Star counts default to 0, which lights no stars for levels that have no saved result.
    /// </summary>
    private void gettingStarValues()
    {
        levelOneStars = PlayerPrefs.GetInt("levelOneStars");
        Debug.Log(levelOneStars + " This is we get from Prefs for stars");
        levelTwoStars = PlayerPrefs.GetInt("levelTwoStars");
        levelThreeStars = PlayerPrefs.GetInt("levelThreeStars");
        levelFourStars = PlayerPrefs.GetInt("levelFourStars");
        levelFiveStars = PlayerPrefs.GetInt("levelFiveStars");
        levelSixStars = PlayerPrefs.GetInt("levelSixStars");
        levelSevenStars = PlayerPrefs.GetInt("levelSevenStars");
        levelEightStars = PlayerPrefs.GetInt("levelEightStars");
        levelNineStars = PlayerPrefs.GetInt("levelNineStars");
        levelTenStars = PlayerPrefs.GetInt("levelTenStars");
    }

    private void allLevelStars()
    {
        starRecieved(OnStarsLevelOne, levelOneStars);
        starRecieved(OnStarsLevelTwo, levelTwoStars);
        starRecieved(OnStarsLevelThree, levelThreeStars);
        starRecieved(OnStarsLevelFour, levelFourStars);
        starRecieved(OnStarsLevelFive, levelFiveStars);
        starRecieved(OnStarsLevelSix, levelSixStars);
        starRecieved(OnStarsLevelSeven, levelSevenStars);
        starRecieved(OnStarsLevelEight, levelEightStars);
        starRecieved(OnStarsLevelNine, levelNineStars);
        starRecieved(OnStarsLevelTen, levelTenStars);
    }

    /// <summary>
    /// Only activates elements and never hides any. A count of 2 turns on elements 0 and 1. number
    /// must not be larger than the array length.
    /// </summary>
    public void starRecieved (GameObject[] OnStarsArray , int number)
    {
        for(int i = 0; i < number; i++)
        {
            OnStarsArray[i].SetActive(true);
        }
    }

    public void backToShop()
    {
        Application.LoadLevel("shop");
    }
}
