/*
 * Counts the current level's time down from the level data and calls the game manager's timesUpNow
 * once, at zero. Either the static pause flag, shared by all instances, or the stop flag halts the
 * count, and givingStars sets the stop flag while grading the time left.
 */
using UnityEngine;

public class TimeManager : MonoBehaviour
{

    public static bool isTimerPaused;
    public GameManager mGameManager;

    float levelTime;
    float timeLeft;
    bool isTimerStopped;

    void Start()
    {
        levelTime = mGameManager.mCymeVo.levelTimes[PlayerPositionManager.currentLevel];
        timeLeft = levelTime;
    }

    // counting down the level's time while the game runs
    void Update()
    {
        if (isTimerPaused || isTimerStopped)
        {
            return;
        }

        timeLeft -= Time.deltaTime;
        if (timeLeft <= 0)
        {
            isTimerStopped = true;
            mGameManager.timesUpNow();
        }
    }

    // stars for the time left when the level ends
    public int givingStars()
    {
        isTimerStopped = true;

        // For a 90 s level, more than 60 s left gives 3 stars, more than 30 s gives 2, and
        // anything less gives 1.
        if (timeLeft > levelTime * 2 / 3)
        {
            return 3;
        }
        else if (timeLeft > levelTime / 3)
        {
            return 2;
        }
        return 1;
    }

    public void setPlayerCash()
    {
        PlayerPrefs.SetInt("playerCash", GameManager.PLAYER_CASH);
    }
}
