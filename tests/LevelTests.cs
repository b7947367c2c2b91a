/*
 * Drives the Gameplay scene through its level flow and checks what can be seen afterwards: which
 * objects are on, Time.timeScale, TimeManager's pause flag, audio clips and PlayerPrefs keys. Each
 * test starts from Play's reset state. It sets PlayerPositionManager.currentLevel or prefs before
 * Game.start, then sends named method calls and "wait" commands through run.
 * GameManager.readForGame comes first in most tests because the level opens paused behind its
 * objectives menu. Delays are checked with two waits that bracket the moment, so a delayed event
 * is pinned to a short window.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class LevelTests : Play
{
    [Fact]
    public void levelSetUpKeepsTheLevelsItemsAndPlacesThePlayer()
    {
        // currentLevel counts from zero, so level 2 here selects the Level3Items set and the
        // Position3 start point.
        PlayerPositionManager.currentLevel = 2;
        Game.start("Gameplay");
        Assert.Equal(new[] { "Level3Items" }, Host.objects.Select(g => g.name).Where(n => n.EndsWith("Items")));
        Assert.True(on("Level3Items"));
        Assert.True(on("BlockOut"));

        // The 0.2 s wait gives the start position time to be applied after readForGame.
        run("GameManager.readForGame", "wait 0.2");
        Transform player = find("Player").transform;
        Transform start = find("Position3").transform;
        Assert.Equal(start.position, player.position);
        Assert.Equal(start.rotation, player.rotation);
        Assert.Equal("Position3", shown("Position1", "Position3", "Position10"));
        Assert.False(on("BlockOut"));
    }

    [Fact]
    public void objectivesShowTheLevelsTextUntilThePlayerIsReady()
    {
        PlayerPositionManager.currentLevel = 1;
        Game.start("Gameplay");
        // The objective text is indexed directly by currentLevel, so index 1 shows
        // levelObjectives[1].
        Assert.Equal(get<GameManager>("GameManager").mCymeVo.levelObjectives[1], get<Text>("ObjectiveText").text);
        Assert.True(on("ObjectiveMenu"));
        // While the objectives menu is up, the time scale is held at 0.01 rather than 0.
        Assert.Equal(0.01f, Time.timeScale);
        Assert.True(TimeManager.isTimerPaused);
        AudioSource music = get<AudioSource>("GameManager");
        Assert.Equal("bgMusic", music.clip.name);
        Assert.True(music.isPlaying);

        run("GameManager.readForGame");
        Assert.False(on("ObjectiveMenu"));
        Assert.Equal(1, Time.timeScale);
        Assert.False(TimeManager.isTimerPaused);
    }

    [Fact]
    public void pauseStopsTheGameAndResumeGoesOn()
    {
        Game.start("Gameplay");
        run("GameManager.readForGame", "GameManager.pauseGame");
        Assert.True(on("PauseMenu"));
        Assert.Equal(0.01f, Time.timeScale);
        Assert.True(TimeManager.isTimerPaused);

        run("GameManager.resumeGame");
        Assert.False(on("PauseMenu"));
        Assert.Equal(1, Time.timeScale);
        Assert.False(TimeManager.isTimerPaused);
    }

    [Fact]
    public void levelTimerRunsOutOnceAndGivesStarsForTheTimeLeft()
    {
        Game.start("Gameplay");
        run("GameManager.readForGame");
        TimeManager.isTimerPaused = true;
        // With the pause flag set, 61 s pass without the 60 s limit running out, so the countdown
        // only advances while unpaused.
        run("wait 61");
        Assert.False(on("TimesUp"));
        TimeManager.isTimerPaused = false;
        run("wait 61");
        Assert.True(on("TimesUp"));
        Assert.Equal(0.01f, Time.timeScale);
        // resumeGame also restores the time scale after the times-up screen.
        run("GameManager.resumeGame", "wait 1");
        Assert.Equal(1, Time.timeScale);

        // level 1 lasts 60 s: 3 stars over 40 s left, 2 over 20 s, else 1
        foreach (var (seconds, stars) in new[] { (5, 3), (30, 2), (50, 1) })
        {
            Game.start("Gameplay");
            run("GameManager.readForGame", "wait " + seconds, "DestinationManager.OnCollisionEnter Vehical");
            Assert.Equal(stars, PlayerPrefs.GetInt("levelOneStars"));
        }
    }

    [Fact]
    public void destinationCompletesTheLevelForTheTruckOnly()
    {
        Game.start("Gameplay");
        // The 3.1 s wait lets the robot-to-truck change finish before the destination is touched.
        run("GameManager.readForGame", "GamePlayController.OnClickRoboToVehical", "wait 3.1");
        // Neither a trigger nor a collision from the Robot counts, even after 8 s.
        run("DestinationManager.OnTriggerEnter Robot", "DestinationManager.OnCollisionEnter Robot", "wait 8");
        Assert.False(on("FireWorks1"));
        Assert.False(on("LevelCompleteMenu"));

        run("DestinationManager.OnTriggerEnter Vehical");
        Assert.Equal("FireWorks1,DestinationCamera1", shown("FireWorks1", "DestinationCamera1", "CarCamera"));
        Assert.Equal("levelCompleteSound", get<AudioSource>("GameManager").clip.name);
        run("wait 1");
        // Within 1 s of the trigger the truck's Rigidbody is made kinematic, which holds it at the
        // destination.
        Assert.True(get<Rigidbody>("Vehical").isKinematic);
        run("wait 5.9");
        // The menu appears between 6.9 s and 7.1 s after the trigger.
        Assert.False(on("LevelCompleteMenu"));
        run("wait 0.2");
        Assert.True(on("LevelCompleteMenu"));

        Game.start("Gameplay");
        // A collision, unlike the trigger, opens the menu at once with no delay.
        run("GameManager.readForGame", "DestinationManager.OnCollisionEnter Vehical");
        Assert.True(on("LevelCompleteMenu"));
    }

    [Fact]
    public void levelCompletePaysTheLevelsCashSavesItsStarsAndUnlocksTheNext()
    {
        // Cash starts at 500 so the payout can be told apart from the total. Level index 1 pays
        // 1500, which gives 2000.
        PlayerPrefs.SetInt("playerCash", 500);
        PlayerPositionManager.currentLevel = 1;
        Game.start("Gameplay");
        run("GameManager.readForGame", "wait 30", "GameManager.levelComplete");
        Assert.True(on("LevelCompleteMenu"));
        Assert.Equal("Cash Earned 1500", get<Text>("CashText").text);
        Assert.Equal(2000, PlayerPrefs.GetInt("playerCash"));
        Assert.Equal("Star1,Star2", shown("Star1", "Star2", "Star3"));
        // Index 1 saves under "levelTwoStars", one word ahead of its zero-based index. Completing
        // it after 30 s earns 2 stars.
        Assert.Equal(2, PlayerPrefs.GetInt("levelTwoStars"));
        Assert.Equal(1, PlayerPrefs.GetInt("levelThere"));
    }

    [Fact]
    public void afterALevelTheGameGoesOnRestartsOrGoesBack()
    {
        Game.start("Gameplay");
        // From index 0, nextLevel moves currentLevel to 1 and returns to level selection with the
        // second level unlocked. The level paid 1000 onto the cleared cash of 0.
        run("GameManager.readForGame", "GameManager.levelComplete", "GameManager.nextLevel", "wait 0.1");
        Assert.Equal(1, PlayerPositionManager.currentLevel);
        Assert.Equal("AllScenes", Application.loadedLevelName);
        Assert.True(on("LevelSelection"));
        Assert.False(alive("Level2Lock"));
        Assert.Equal(1000, PlayerPrefs.GetInt("playerCash"));

        Game.start("Gameplay");
        // currentLevel stays 1 across Game.start, so restartGame reloads the level with
        // Level2Items.
        run("GameManager.restartGame", "wait 0.5");
        Assert.Equal("Gameplay", Application.loadedLevelName);
        Assert.True(on("Level2Items"));

        run("GameManager.backToMain", "wait 0.1");
        Assert.True(on("StartMenu"));
    }

    [Fact]
    public void failingShowsTheFailedMenuAtLowHealthAndTheOpponentSlowsTime()
    {
        Game.start("Gameplay");
        // At full health GameFailed shows nothing, even 3 s later.
        run("GameManager.readForGame", "GameManager.GameFailed", "wait 3");
        Assert.False(on("LevelFailedMenu"));
        get<Slider>("Health").value = 2;
        // With Health at 2 the failed menu appears between 2.4 s and 2.6 s after the call.
        run("GameManager.GameFailed", "wait 2.4");
        Assert.False(on("LevelFailedMenu"));
        run("wait 0.2");
        Assert.True(on("LevelFailedMenu"));
        Assert.Equal(0.01f, Time.timeScale);

        run("GameManager.resumeGame", "GameManager.oppnentWon");
        // oppnentWon slows time to 0.3 during play, but after levelComplete it leaves the scale at
        // 1.
        Assert.Equal(0.3f, Time.timeScale);
        run("GameManager.resumeGame", "GameManager.levelComplete", "GameManager.oppnentWon");
        Assert.Equal(1, Time.timeScale);
    }
}
