/*
 * Keeps one music object alive while scenes with a build index below 4 load, and destroys it at a
 * later scene.
 */
using UnityEngine;

public class MusicManager : MonoBehaviour
{

    public static MusicManager instance;
    void Start()
    {
        // The first instance to start is kept, and later copies destroy themselves.
        if(!instance)
        {
            instance = this;
        }
        else
        {
            Destroy(gameObject);
        }
    }
    void Update()
    {
        if(Application.loadedLevel < 4)
        {
            DontDestroyOnLoad(transform.gameObject);
        }
        else
        {
            Destroy(transform.gameObject);
        }
    }
}
