/*
 * Menu actions: resets the time scale on start, opens links, loads scenes by name, stores a player
 * name and quits.
 */
using UnityEngine;

public class MainMenuManager : MonoBehaviour
{

    // Use this for initialization
    void Start()
    {
        // Undoes any pause, such as a timeScale of 0 left by a previous scene.
        Time.timeScale = 1;
    }

    // Update is called once per frame
    void Update()
    {

    }

    public void openThisLink(string link)
    {
        Application.OpenURL(link);
    }

    public void gotoLevel(string levelName)
    {
        Application.LoadLevel(levelName);
    }

    public void getUserName()
    {
        string userName = string.Empty;
        PlayerPrefs.SetString("playerName", userName);
    }

    public void quitGame()
    {
        Application.Quit();
    }
}
