/*
 * Ends a level when an object tagged with Tag reaches this destination. Entering the trigger
 * switches from carCamra to DestinationCamra, shows the fireworks and plays the completion sound.
 * It then freezes the entering body after 1 second and calls GameManager.levelComplete after 7
 * seconds. A solid collision with the same tag calls levelComplete at once.
 */
using UnityEngine;

public class DestinationManager : MonoBehaviour
{

    GameManager mGameManager;
    Rigidbody playerRigidbody;
    public GameObject fireWorks;
    public GameObject carCamra;
    public GameObject DestinationCamra;

    public string Tag;

    private void Awake()
    {
        // The fireworks and the destination camera start hidden until showFireWorks turns them on.
        fireWorks.SetActive(false);
        DestinationCamra.SetActive(false);
    }
    void Start()
    {
        mGameManager = FindObjectOfType<GameManager>();
    }

    void OnCollisionEnter(Collision col)
    {
        if (col.gameObject.CompareTag(Tag))
        {
            Debug.Log("inside the CollsionEnter" + col.gameObject.name);
            mGameManager.levelComplete();
        }
        else
        {
            return;
        }
    }

    void gameComplete()
    {
        mGameManager.levelComplete();
    }

    void showFireWorks()
    {
        DestinationCamra.SetActive(true);
        carCamra.SetActive(false);
        fireWorks.SetActive(true);
        mGameManager.playLevelCompleteSounds();
    }

    void stopTheTruck()
    {
        playerRigidbody.isKinematic = true;
    }


    void OnTriggerEnter(Collider col)
    {
        if(col.gameObject.CompareTag(Tag))
            
        {
            Debug.Log("inside the triggerEnter" + col.gameObject.name);
            showFireWorks();
           
        // The Rigidbody is kept in a field because stopTheTruck runs later through Invoke and
        // can't take arguments.
        playerRigidbody = col.gameObject.transform.GetComponent<Rigidbody>();
        // Both delays count from entry, so the body freezes 6 seconds before the level-complete
        // menu opens. Each entry schedules its own pair of calls.
        Invoke("stopTheTruck", 1);

            Invoke ("gameComplete", 7);
        } else
        {
            return;
        }
    }
}
