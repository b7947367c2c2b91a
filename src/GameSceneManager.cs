/*
 * Switches between four menu panels by activating one GameObject and deactivating the other three.
 * Start picks the first panel from the static GameManager.Scene value, and the public methods
 * switch panels afterwards.
 */
using UnityEngine;

public class GameSceneManager : MonoBehaviour
{

    public GameObject StartMenuScene;
    public GameObject ShopScene;
    public GameObject levelSelectionScene;
    public GameObject loadingScene;

    // Use this for initialization
    void Start()
    {
        // Scene 0 opens the main menu, 1 the loading panel and 2 level selection; any other value
        // leaves every panel as it was set in the scene.
        if (GameManager.Scene == 0)
        {
            MainMenu();
        }
        if (GameManager.Scene == 1)
        {
            //restart scene activate
            goToLoading();
        }
        else if (GameManager.Scene == 2)
        {
            // Levelselection scene activate
            goToLevelSelection();
        }
    }

    public void MainMenu()
    {
        StartMenuScene.SetActive(true);
        ShopScene.SetActive(false);
        levelSelectionScene.SetActive(false);
        loadingScene.SetActive(false);
    }



    // Update is called once per frame
    void Update()
    {

    }

    /// <summary>
    /// Each switch method activates its own panel first, then hides the rest.
    /// </summary>
    public void goToShop()
    {
        ShopScene.SetActive(true);
        StartMenuScene.SetActive(false);
        levelSelectionScene.SetActive(false);
        loadingScene.SetActive(false);
    }

    public void goToLevelSelection()
    {
        levelSelectionScene.SetActive(true);
        StartMenuScene.SetActive(false);
        ShopScene.SetActive(false);
        loadingScene.SetActive(false);
    }

    public void goToLoading()
    {
        loadingScene.SetActive(true);
        StartMenuScene.SetActive(false);
        ShopScene.SetActive(false);
        levelSelectionScene.SetActive(false);
    }
}
