/*
 * Checks the AllScenes menus. GameManager.Scene picks the panel shown at start, and
 * GameSceneManager buttons switch between the four panels. It also checks main-menu actions, level
 * locks and stars, the timed loading bar, and the menu music object that survives scene loads but
 * not Gameplay.
 */
using System;
using System.IO;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class MenuTests : Play
{
    /// <summary>
    /// Joins the names of the four panels that are on. Comparing it to one name also proves the
    /// other three are off.
    /// </summary>
    static string panel()
    {
        return shown("StartMenu", "Shop", "LevelSelection", "Loading");
    }

    [Fact]
    public void sceneRouterOpensThePanelOfTheSceneAndEachButtonsPanel()
    {
        // Scene 1 opens Loading, 2 opens LevelSelection and 0 opens StartMenu.
        GameManager.Scene = 1;
        Game.start("AllScenes");
        Assert.Equal("Loading", panel());
        run("wait 0.2");
        GameManager.Scene = 2;
        Game.start("AllScenes");
        Assert.Equal("LevelSelection", panel());

        GameManager.Scene = 0;
        Game.start("AllScenes");
        Assert.Equal("StartMenu", panel());
        run("GameSceneManager.goToShop");
        Assert.Equal("Shop", panel());
        run("GameSceneManager.goToLevelSelection");
        Assert.Equal("LevelSelection", panel());
        run("GameSceneManager.goToLoading");
        Assert.Equal("Loading", panel());
        run("GameSceneManager.MainMenu");
        Assert.Equal("StartMenu", panel());
    }

    [Fact]
    public void mainMenuRunsTimeOpensLinksStoresTheNameQuitsAndLoads()
    {
        // Starting the main menu resets a slowed time scale to 1.
        Time.timeScale = 0.5f;
        Game.start("AllScenes");
        Assert.Equal(1, Time.timeScale);

        TextWriter console = Console.Out;
        StringWriter printed = new StringWriter();
        // Console output is captured to read the printed link, and the original writer is put back
        // before the assert.
        Console.SetOut(printed);
        run("MainMenuManager.openThisLink https://example.org/truck");
        Console.SetOut(console);
        Assert.Contains("https://example.org/truck", printed.ToString());

        run("MainMenuManager.getUserName", "MainMenuManager.quitGame");
        // With no input, getUserName stores an empty name under "playerName".
        Assert.Equal("", Host.prefs["playerName"]);
        Assert.True(Application.quitting);
        run("MainMenuManager.gotoLevel shop");
        Assert.Equal("shop", Application.loadedLevelName);
    }

    [Fact]
    public void levelSelectionShowsLocksAndStarsAndStartsALevel()
    {
        // Only level two is unlocked and level one has 2 stars. So Level3 stays locked, and Level2
        // shows no stars.
        PlayerPrefs.SetInt("levelTwo", 1);
        PlayerPrefs.SetInt("levelOneStars", 2);
        Game.start("AllScenes");
        run("GameSceneManager.goToLevelSelection");
        Assert.True(get<Button>("Level2Button").interactable);
        Assert.False(alive("Level2Lock"));
        Assert.False(get<Button>("Level3Button").interactable);
        Assert.True(alive("Level3Lock"));
        Assert.Equal("Level1Star1,Level1Star2", shown("Level1Star1", "Level1Star2", "Level1Star3", "Level2Star1"));

        LevelLockManager levelLock = get<LevelLockManager>("LevelSelection");
        // startLevel stores its argument as currentLevel and switches to the Loading panel.
        run("LevelLockManager.startLevel 1");
        Assert.Equal(1, PlayerPositionManager.currentLevel);
        Assert.Equal("Loading", panel());

        // These are called on the component directly. Each scene load completes within 0.02 s.
        levelLock.backToShop();
        run("wait 0.02");
        Assert.Equal("shop", Application.loadedLevelName);
        levelLock.backToMain();
        run("wait 0.02");
        Assert.Equal("startMenu", Application.loadedLevelName);
    }

    [Fact]
    public void loadingEndsTheMenuMusicAndOpensTheGameplayScene()
    {
        Game.start("AllScenes");
        run("GameSceneManager.goToLevelSelection", "LevelLockManager.startLevel 0");
        // Starting a level destroys the menu Music object at once.
        Assert.False(alive("Music"));
        Slider slider = get<Slider>("LoadingSlider");
        Text text = get<Text>("LoadingText");
        run("wait 0.04");
        // The bar reads 0.5 "Loading" at 0.04 s and 0.9 "Almost Ready" at 0.08 s, and Gameplay has
        // loaded by 0.1 s.
        Assert.Equal(0.5f, slider.value);
        Assert.Equal("Loading", text.text);
        run("wait 0.04");
        Assert.Equal(0.9f, slider.value);
        Assert.Equal("Almost Ready", text.text);
        run("wait 0.02");
        Assert.Equal("Gameplay", Application.loadedLevelName);
    }

    [Fact]
    public void menuMusicLivesOnAloneAndEndsInTheGameplayScene()
    {
        Game.start("AllScenes");
        MusicManager music = get<MusicManager>("Music");
        run("MainMenuManager.gotoLevel AllScenes", "wait 0.1");
        // Assert.True(music) relies on the object converting to false once it is destroyed.
        Assert.True(music);
        // Reloading AllScenes brings another Music object, but only one is left.
        Assert.Single(Host.objects, g => g.name == "Music");
        run("MainMenuManager.gotoLevel Gameplay", "wait 0.1");
        Assert.False(music);
    }
}
