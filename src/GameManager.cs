/*
 * Runs a level's menus, time scale, music and saved progress. Awake resets the time scale, hides
 * all the menus and sets the objective text for PlayerPositionManager.currentLevel. Start loads
 * the cash, shows the objective panel and slows the game until readForGame or hideObjective runs.
 * levelComplete awards cash by level index, lights the stars from TimeManager and saves stars and
 * the next level's unlock flag to PlayerPrefs. The static Scene value is set before each load of
 * "AllScenes".
 */
using UnityEngine;
using UnityEngine.UI;

public class GameManager : MonoBehaviour
{

    public Slider healthBar;

    public CymeVoStudio mCymeVo; 

    public AudioSource mAudioSource;
    public AudioClip bgMusic;
    public AudioClip levelCompleteSound;

    /// <summary>
    /// Written in levelComplete and read by savingStarsToPrefs, so it must be set before the stars
    /// are saved.
    /// </summary>
    int starsRecieved;
    /// <summary>
    /// showOnStars lights these from index 0 up, so the first element stands for the first star
    /// earned.
    /// </summary>
    public GameObject[] onStars;

    public TimeManager mTimeManager;
    /// <summary>
    /// Set by levelComplete. Once true, oppnentWon no longer slows time.
    /// </summary>
    private bool isPlayerReached;


    public PlayerPositionManager mPlayerPosManager;

    public Text cashEarn;
    /// <summary>
    /// Static, so the total carries over between scenes. It is reloaded from "playerCash" in Start
    /// and saved again after each reward.
    /// </summary>
    public static int PLAYER_CASH;

    public GameObject pauseMenu;
    public GameObject levelFailedMenu;
    public GameObject levelCompleteMenu;
    public GameObject timesUp;
    /// <summary>
    /// Set to 0 by backToMain, 1 by restartGame and 2 by nextLevel, just before "AllScenes" loads.
    /// </summary>
    public static int Scene;
    public GameObject objectiveMenu;
    public Text objText;
    public static int isBannerCalled = 0;

    private void Awake()
    {
        // Time.timeScale is global and keeps its value across scene loads, so a level loaded from
        // a slowed menu would otherwise start at 0.01.
        Time.timeScale = 1;
        pauseMenu.SetActive(false);
        levelFailedMenu.SetActive(false);
        levelCompleteMenu.SetActive(false);
        objectiveMenu.SetActive(false);
        timesUp.SetActive(false);
        isPlayerReached = false;

        objectiveSetter(PlayerPositionManager.currentLevel);
    }

    void Start()
    {
        // A missing key reads as 0, so the first run starts with no cash.
        PLAYER_CASH = PlayerPrefs.GetInt("playerCash");
        hideOnStars();
        showObjectives();
        mAudioSource.clip = bgMusic;
        mAudioSource.Play();




    }


    public void showObjectives()
    {
        // 0.01 slows the game to 1% speed rather than stopping it, so one game second takes 100
        // real seconds. isTimerPaused stops the level timer separately.
        Time.timeScale = 0.01f;
        objectiveMenu.SetActive(true);
        TimeManager.isTimerPaused = true;
    }

    public void readForGame()
    {
        Time.timeScale = 1;
        hideObjective();

    }

    public void hideObjective()
    {
        objectiveMenu.SetActive(false);
        Time.timeScale = 1;
        TimeManager.isTimerPaused = false;
    }

    public void pauseGame()
    {
        pauseMenu.SetActive(true);
        Time.timeScale = 0.01f;
        TimeManager.isTimerPaused = true;
    }

    public void resumeGame()
    {
        pauseMenu.SetActive(false);
        Time.timeScale = 1;
        TimeManager.isTimerPaused = false;
    }

    public void restartGame()
    {
        Scene = 1;                                            // this is done for loading the scene so that we get the paramiter right for our scene manager
        Application.LoadLevel("AllScenes");
    }



    /// <summary>
    /// Unlike pauseGame, this does not set isTimerPaused.
    /// </summary>
    public void timesUpNow()
    {
        timesUp.SetActive(true);
        Time.timeScale = 0.01f;
    }

    public void levelFailed()
    {
        levelFailedMenu.SetActive(true);
        Time.timeScale = 0.01f;
    }


    public void oppnentWon()
    {
        if (!isPlayerReached)
        {
            // Slows the game to 30% speed only if the player has not finished first.
            Time.timeScale = 0.3f;
        }
    }


    public void GameFailed()
    {
        // A health value of 2 or less schedules the failed menu. Invoke uses scaled time, so at a
        // time scale of 0.3 the 2.5 second delay takes about 8.3 real seconds.
        if (healthBar.value <= 2)
        {
            Invoke("levelFailed", 2.5f);
        }
    }




    public void levelComplete()
    {
        levelCompleteMenu.SetActive(true);
        // Each call adds the level's reward to the cash again.
        cashEarned(PlayerPositionManager.currentLevel);


        isPlayerReached = true;
        // The star count has to be known before showOnStars and savingStarsToPrefs use it.
        starsRecieved = mTimeManager.givingStars();

        showOnStars(starsRecieved);
        savingStarsToPrefs(PlayerPositionManager.currentLevel);
        unlockLevels(PlayerPositionManager.currentLevel);
    }

    public void playLevelCompleteSounds()
    {
        mAudioSource.clip = levelCompleteSound;
        mAudioSource.Play();
    }

    /// <summary>
    /// number must not be larger than onStars.Length. A value of 0 lights no stars.
    /// </summary>
    void showOnStars(int number)
    {
        for (int i = 0; i < number; i++)
        {
            onStars[i].SetActive(true);
        }
    }

    void hideOnStars()
    {
        for (int i = 0; i< onStars.Length; i++)
        {
            onStars[i].SetActive(false);
        }
    }




    /// <summary>
    /// Maps level index 0 to 9 onto a stars key and overwrites the stored count. Other indices save
    /// nothing.
    /// </summary>
    void savingStarsToPrefs (int number)
    {
        switch (number)
        {

            case 0:
                PlayerPrefs.SetInt("levelOneStars", starsRecieved);
                break;
            case 1:
                PlayerPrefs.SetInt("levelTwoStars", starsRecieved);
                break;
            case 2:
                PlayerPrefs.SetInt("levelThreeStars", starsRecieved);
                break;
            case 3:
                PlayerPrefs.SetInt("levelFourStars", starsRecieved);
                break;
            case 4:
                PlayerPrefs.SetInt("levelFiveStars", starsRecieved);
                break;
            case 5:
                PlayerPrefs.SetInt("levelSixStars", starsRecieved);
                break;
            case 6:
                PlayerPrefs.SetInt("levelSevenStars", starsRecieved);
                break;
            case 7:
                PlayerPrefs.SetInt("levelEightStars", starsRecieved);
                break;
            case 8:
                PlayerPrefs.SetInt("levelNineStars", starsRecieved);
                break;
            case 9:
                PlayerPrefs.SetInt("levelTenStars", starsRecieved);
                break;


        }
    }


    void objectiveSetter (int number)
    {
        // Every case sets levelObjectives[number]. An index outside 0 to 9 leaves objText as it
        // was.
        switch(number)
        {
            case 0:
                objText.text = mCymeVo.levelObjectives[0];
                break;
            case 1:
                objText.text = mCymeVo.levelObjectives[1];
                break;
            case 2:
                objText.text = mCymeVo.levelObjectives[2];
                break;
            case 3:
                objText.text = mCymeVo.levelObjectives[3];
                break;
            case 4:
                objText.text = mCymeVo.levelObjectives[4];
                break;
            case 5:
                objText.text = mCymeVo.levelObjectives[5];
                break;
            case 6:
                objText.text = mCymeVo.levelObjectives[6];
                break;
            case 7:
                objText.text = mCymeVo.levelObjectives[7];
                break;
            case 8:
                objText.text = mCymeVo.levelObjectives[8];
                break;
            case 9:
                objText.text = mCymeVo.levelObjectives[9];
                break;

        }
    }



    /// <summary>
    /// Finishing index n sets the unlock flag for the next level, for example index 0 sets
    /// "levelTwo". Index 9 unlocks nothing. These keys, including "levelThere", must match the ones
    /// LevelLockManager.Awake reads.
    /// </summary>
    void unlockLevels(int number)
    {
        switch (number)
        {

            case 0:
                PlayerPrefs.SetInt("levelTwo", 1);
                break;
            case 1:
                PlayerPrefs.SetInt("levelThere", 1);
                break;
            case 2:
                PlayerPrefs.SetInt("levelFour", 1);
                break;
            case 3:
                PlayerPrefs.SetInt("levelFive", 1);
                break;
            case 4:
                PlayerPrefs.SetInt("levelSix", 1);
                break;
            case 5:
                PlayerPrefs.SetInt("levelSeven", 1);
                break;
            case 6:
                PlayerPrefs.SetInt("levelEight", 1);
                break;
            case 7:
                PlayerPrefs.SetInt("levelNine", 1);
                break;
            case 8:
                PlayerPrefs.SetInt("levelTen", 1);
                break;

        }
    }

    void cashEarned(int number)
    {
        // The reward grows with the index, from 1000 up to 10000. For example, finishing index 3
        // with 2500 cash shows "Cash Earned 3000" and saves 5500. An index outside 0 to 9 awards
        // nothing.
        switch(number)
        {
            case 0:
                cashEarn.text = "Cash Earned " + 1000;
                PLAYER_CASH += 1000;
                PlayerPrefs.SetInt("playerCash", PLAYER_CASH);
                break;
            case 1:
                cashEarn.text = "Cash Earned " + 1500;
                PLAYER_CASH += 1500;
                PlayerPrefs.SetInt("playerCash", PLAYER_CASH);
                break;
            case 2:
                cashEarn.text = "Cash Earned " + 2000;
                PLAYER_CASH += 2000;
                PlayerPrefs.SetInt("playerCash", PLAYER_CASH);
                break;
            case 3:
                cashEarn.text = "Cash Earned " + 3000;
                PLAYER_CASH += 3000;
                PlayerPrefs.SetInt("playerCash", PLAYER_CASH);
                break;
            case 4:
                cashEarn.text = "Cash Earned " + 4000;
                PLAYER_CASH += 4000;
                PlayerPrefs.SetInt("playerCash", PLAYER_CASH);
                break;
            case 5:
                cashEarn.text = "Cash Earned " + 5000;
                PLAYER_CASH += 5000;
                PlayerPrefs.SetInt("playerCash", PLAYER_CASH);
                break;
            case 6:
                cashEarn.text = "Cash Earned " + 5500;
                PLAYER_CASH += 5500;
                PlayerPrefs.SetInt("playerCash", PLAYER_CASH);
                break;
            case 7:
                cashEarn.text = "Cash Earned " + 6000;
                PLAYER_CASH += 6000;
                PlayerPrefs.SetInt("playerCash", PLAYER_CASH);
                break;
            case 8:
                cashEarn.text = "Cash Earned " + 7000;
                PLAYER_CASH += 7000;
                PlayerPrefs.SetInt("playerCash", PLAYER_CASH);
                break;
            case 9:
                cashEarn.text = "Cash Earned " + 10000;
                PLAYER_CASH += 10000;
                PlayerPrefs.SetInt("playerCash", PLAYER_CASH);
                break;
        } 
    }

    public void nextLevel()
    {
        Scene = 2;                                         // to assign different scene for scene manager
        mTimeManager.setPlayerCash();
        levelCompleteMenu.SetActive(false);
        Time.timeScale = 1;
        // This sets the same flag levelComplete already set, so calling it again changes nothing.
        unlockLevels(PlayerPositionManager.currentLevel);
        // The index goes up before the load, so the new scene reads it. Finishing index 2 loads
        // the scene with currentLevel 3.
        PlayerPositionManager.currentLevel++;
        Application.LoadLevel("AllScenes");
    }
    public void backToMain()
    {
        Scene = 0;            // to assign different scene for scene manager
        isBannerCalled = 0;
        Application.LoadLevel("AllScenes");
    }
}
