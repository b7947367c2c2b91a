/*
 * Prepares a level scene for the level index in currentLevel. Start keeps only that level's item
 * group and destroys the rest. After 0.2 seconds it moves the player to the matching spawn marker
 * and hides the blockOut cover that Awake showed.
 */
using UnityEngine;
using UnityEngine.UI;

public class PlayerPositionManager : MonoBehaviour
{
    public GameManager mGameManager;

    public GameObject[] playerPositions;

    public GameObject[] levelItems;

    public GameObject playerHolder;

    public GameObject blockOut;

    /// <summary>
    /// Static, so it keeps its value across scene loads. LevelLockManager.startLevel sets it and
    /// GameManager.nextLevel increments it.
    /// </summary>
    public static int currentLevel;

    public GameObject roboPlayer;						// We need all the robot ,car ,and all object reff for this part
    public GameObject roboCam;
    public GameObject roboControls;


    public GameObject CarPlayer;
    public GameObject carCam;
    public GameObject carControls;

    public GameObject roboToCar;
    public GameObject carToRobo;

    void Awake()
    {
        blockOut.SetActive(true);
    }

    // Use this for initialization
    void Start()
    {
        showHideLevelItems(currentLevel);
        // The move is delayed by 0.2 seconds, and blockOut stays visible until then.
        Invoke("playerPosition", 0.2f);
    }

    void playerPosition()
    {
        setPlayerPosition(currentLevel);
        blockOut.SetActive(false);
    }

    // to show only us level corresponding items
    void showHideLevelItems(int num)
    {
        // Only levelItems[num] is kept and activated. If num is out of range, every group is
        // destroyed.
        for (int i = 0; i < levelItems.Length; i++)
        {
            if (i == num)
            {
                levelItems[i].SetActive(true);
            }
            else
            {
                Destroy(levelItems[i]);
            }
        }
    }

    //to set different player positoin

    void setPlayerPosition(int num)
    {
        for (int i = 0; i < playerPositions.Length; i++)
        {
            if (i == num)
            {
                // This moves the holder's first child, not the holder itself. The chosen marker
                // stays active while the other markers are hidden.
                playerHolder.transform.GetChild(0).position = playerPositions[i].transform.position;
                playerHolder.transform.GetChild(0).rotation = playerPositions[i].transform.rotation;
            }
            else
            {
                playerPositions[i].SetActive(false);
            }
        }
    }
}
