// The host's part: builds the game's scenes as Unity would load them, from GameObjects carrying the
// game's components, wired as the scenes' inspectors would and each in its saved active state.
using System;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Each builder runs from Host.load after the previous scene's root objects not marked kept are
/// destroyed, and its build index becomes Application.loadedLevel.
/// </summary>
public static class Scenes
{

    // the menu scenes first, the gameplay scene at build index 4
    public static void register()
    {
        Host.addScene("AllScenes", 0, allScenes);
        // startMenu and shop register empty builders, so loading either one leaves only the
        // objects marked kept.
        Host.addScene("startMenu", 1, () => { });
        Host.addScene("shop", 2, () => { });
        Host.addScene("Gameplay", 4, gameplay);
    }

    public static void allScenes()
    {
        GameObject music = make("Music");
        music.AddComponent<MusicManager>();

        // The four panels are root objects that start off, and their scripts get no Awake or Start
        // until a panel is turned on, since the engine runs only behaviours active in hierarchy.
        GameSceneManager sceneManager = make("GameSceneManager").AddComponent<GameSceneManager>();
        sceneManager.StartMenuScene = make("StartMenu", null, false);
        sceneManager.ShopScene = make("Shop", null, false);
        sceneManager.levelSelectionScene = make("LevelSelection", null, false);
        sceneManager.loadingScene = make("Loading", null, false);
        sceneManager.StartMenuScene.AddComponent<MainMenuManager>();

        LevelLockManager levelLock = sceneManager.levelSelectionScene.AddComponent<LevelLockManager>();
        // Ten rows of three stars, one row per level, all off under the selection panel and named
        // Level1Star1 through Level10Star3.
        levelLock.OnStarsLevelOne = stars(levelLock.gameObject, "Level1");
        levelLock.OnStarsLevelTwo = stars(levelLock.gameObject, "Level2");
        levelLock.OnStarsLevelThree = stars(levelLock.gameObject, "Level3");
        levelLock.OnStarsLevelFour = stars(levelLock.gameObject, "Level4");
        levelLock.OnStarsLevelFive = stars(levelLock.gameObject, "Level5");
        levelLock.OnStarsLevelSix = stars(levelLock.gameObject, "Level6");
        levelLock.OnStarsLevelSeven = stars(levelLock.gameObject, "Level7");
        levelLock.OnStarsLevelEight = stars(levelLock.gameObject, "Level8");
        levelLock.OnStarsLevelNine = stars(levelLock.gameObject, "Level9");
        levelLock.OnStarsLevelTen = stars(levelLock.gameObject, "Level10");
        // Nine buttons cover levels 2 to 10, so index 0 is Level2Button and level 1 has none; each
        // button has a Label and a Lock child, both on.
        levelLock.buttons = new GameObject[9];
        for (int i = 0; i < 9; i++)
        {
            levelLock.buttons[i] = make("Level" + (i + 2) + "Button", levelLock.gameObject);
            levelLock.buttons[i].AddComponent<Button>();
            make("Level" + (i + 2) + "Label", levelLock.buttons[i]);
            make("Level" + (i + 2) + "Lock", levelLock.buttons[i]);
        }
        levelLock.loadingScene = sceneManager.loadingScene;
        levelLock.levelSelectionScene = sceneManager.levelSelectionScene;

        LoadingManager loading = sceneManager.loadingScene.AddComponent<LoadingManager>();
        loading.loadingText = make("LoadingText", loading.gameObject).AddComponent<Text>();
        loading.loadingText.text = "Loading";
        loading.loadingSlider = make("LoadingSlider", loading.gameObject).AddComponent<Slider>();
        loading.Music = music;
        loading.LevelName = "Gameplay";

        GameObject mainCamera = make("Main Camera");
        // Camera.main finds this object by the MainCamera tag; it also carries CameraDragMove,
        // which the drag command exercises.
        mainCamera.tag = "MainCamera";
        mainCamera.AddComponent<Camera>();
        mainCamera.AddComponent<CameraDragMove>();
    }

    public static void gameplay()
    {
        GamePlayController controller = make("GamePlayController").AddComponent<GamePlayController>();

        // the robot with the truck and the change models riding under it
        GameObject playerHolder = make("PlayerHolder");
        // This builds PlayerHolder > Player > Robot > RobotParentReff, which holds Vehical,
        // RobotToVehical and VehicalToRobot; make zeroes each local position, so all of them start
        // at the world origin.
        controller.Robot = make("Robot", make("Player", playerHolder));
        controller.Robot.AddComponent<GetPlayer>();
        controller.Robot.AddComponent<Collider>();
        controller.RobotParentReff = make("RobotParentReff", controller.Robot);
        // Vehical starts off, so its wheel, suspension, cameras and guns stay out of the hierarchy
        // until it is turned on; its Player tag matches the Tag each DestinationManager is given.
        controller.Vehical = make("Vehical", controller.RobotParentReff, false);
        controller.Vehical.tag = "Player";
        controller.Vehical.AddComponent<GetPlayer>();
        controller.Vehical.AddComponent<Collider>();
        controller.Vehical.AddComponent<Rigidbody>();
        controller.VehicalParentReff = make("VehicalParentReff", controller.Vehical);
        GameObject wheel = make("Wheel", controller.Vehical);
        // With Vehical at the origin, the wheel sits at world (1, 0.5, 2).
        wheel.transform.localPosition = new Vector3(1, 0.5f, 2);
        make("Suspension", controller.Vehical).AddComponent<CymeVoeSuspension>().wheel = wheel;
        for (int i = 1; i <= 3; i++)
        {
            make("Camera" + i, controller.Vehical).tag = "Camera" + i;
        }
        controller.Guns = new GameObject[] { make("Gun1", controller.Vehical), make("Gun2", controller.Vehical) };
        controller.Guns[0].transform.localPosition = new Vector3(-1, 1, 2);
        controller.Guns[1].transform.localPosition = new Vector3(1, 1, 2);
        // Gun1 keeps the identity rotation and faces +z, while Gun2's (0, √½, 0, √½) turns 90°
        // about y, so its forward (0, 0, 1) comes out as (1, 0, 0).
        controller.Guns[1].transform.rotation = new Quaternion(0, MathF.Sqrt(0.5f), 0, MathF.Sqrt(0.5f));
        // Both transformation objects start off, and each has an Animator and a PhaseChanging
        // child.
        controller.RobotToVehical = make("RobotToVehical", controller.RobotParentReff, false);
        controller.RobotAnimator = controller.RobotToVehical.AddComponent<Animator>();
        controller.RobotPhaseChanging = make("RobotPhaseChanging", controller.RobotToVehical);
        controller.VehicalToRobot = make("VehicalToRobot", controller.RobotParentReff, false);
        controller.CarAnimator = controller.VehicalToRobot.AddComponent<Animator>();
        controller.VehicalPhaseChanging = make("VehicalPhaseChanging", controller.VehicalToRobot);

        // Robot-side objects start on (robot camera, controls, mobile UI and power), and car-side
        // ones start off (car camera, vehicle controls and car power).
        controller.CarCamera = make("CarCamera", null, false);
        controller.RobotCamera = make("RobotCamera");
        controller.VehicalsControls = make("VehicalsControls", null, false);
        controller.VehicalsControls.AddComponent<CameraController>().RccCamera = controller.CarCamera;
        controller.RobotControls = make("RobotControls");
        controller.mobROboUI = make("MobileUI");
        controller.mobROboUI.tag = "mobile";
        controller.AimCanvas = make("AimCanvas");
        controller.Health = make("Health");
        controller.roboPwr = make("RoboPower");
        controller.carPwr = make("CarPower", null, false);
        controller.BulletPrefabs = make("Bullet");
        controller.BulletPrefabs.AddComponent<Rigidbody>();
        controller.map = make("Map").AddComponent<MapCanvasController>();
        // MapCanvasController keeps this height of 50 and follows the robot's x and z, so a robot
        // at (3, 0, 7) puts the map at (3, 50, 7).
        controller.map.transform.position = new Vector3(0, 50, 0);
        controller.map.playerTransform = controller.Robot.transform;
        controller.enemyShoot = new EnemyShoot[2];
        for (int i = 0; i < 2; i++)
        {
            controller.enemyShoot[i] = make("Enemy" + (i + 1)).AddComponent<EnemyShoot>();
            controller.enemyShoot[i].getPlayer = controller.Robot.transform;
        }

        // the level data, as the asset would be loaded
        CymeVoStudio levelData = ScriptableObject.CreateInstance<CymeVoStudio>();
        levelData.levelTimes = new int[10];
        levelData.levelObjectives = new string[10];
        for (int i = 0; i < 10; i++)
        {
            // Times grow by 15 s per level, from 60 s at index 0 to 195 s at index 9; TimeManager
            // indexes them by PlayerPositionManager.currentLevel, which must therefore stay within
            // 0 to 9.
            levelData.levelTimes[i] = 60 + 15 * i;
            levelData.levelObjectives[i] = "Level " + (i + 1) + ": drive the truck to the destination in " + levelData.levelTimes[i] + " seconds";
        }

        GameObject managers = make("GameManager");
        GameManager gameManager = managers.AddComponent<GameManager>();
        gameManager.healthBar = controller.Health.AddComponent<Slider>();
        gameManager.healthBar.value = 10;
        gameManager.mCymeVo = levelData;
        gameManager.mAudioSource = managers.AddComponent<AudioSource>();
        gameManager.bgMusic = new AudioClip { name = "bgMusic" };
        gameManager.levelCompleteSound = new AudioClip { name = "levelCompleteSound" };
        gameManager.mTimeManager = managers.AddComponent<TimeManager>();
        // The TimeManager sits on the GameManager object and points back to it so it can call
        // timesUpNow.
        gameManager.mTimeManager.mGameManager = gameManager;
        gameManager.pauseMenu = make("PauseMenu", null, false);
        gameManager.levelFailedMenu = make("LevelFailedMenu", null, false);
        gameManager.levelCompleteMenu = make("LevelCompleteMenu", null, false);
        gameManager.onStars = stars(gameManager.levelCompleteMenu, "");
        gameManager.cashEarn = make("CashText", gameManager.levelCompleteMenu).AddComponent<Text>();
        gameManager.timesUp = make("TimesUp", null, false);
        gameManager.objectiveMenu = make("ObjectiveMenu", null, false);
        gameManager.objText = make("ObjectiveText", gameManager.objectiveMenu).AddComponent<Text>();

        PlayerPositionManager positions = make("PlayerPositionManager").AddComponent<PlayerPositionManager>();
        // PlayerPositionManager and GameManager reference each other, and it is given both player
        // forms along with their cameras, controls and transformation objects.
        gameManager.mPlayerPosManager = positions;
        positions.mGameManager = gameManager;
        positions.playerHolder = playerHolder;
        positions.blockOut = make("BlockOut", null, false);
        positions.roboPlayer = controller.Robot;
        positions.roboCam = controller.RobotCamera;
        positions.roboControls = controller.RobotControls;
        positions.CarPlayer = controller.Vehical;
        positions.carCam = controller.CarCamera;
        positions.carControls = controller.VehicalsControls;
        positions.roboToCar = controller.RobotToVehical;
        positions.carToRobo = controller.VehicalToRobot;
        positions.playerPositions = new GameObject[10];
        positions.levelItems = new GameObject[10];
        for (int i = 0; i < 10; i++)
        {
            positions.playerPositions[i] = make("Position" + (i + 1));
            // Level n starts at (100(n-1), 0, 10(n-1)), turned 0.2(n-1) radians about y, because a
            // y of sin(a) with a w of cos(a) is a turn by 2a.
            positions.playerPositions[i].transform.position = new Vector3(100 * i, 0, 10 * i);
            positions.playerPositions[i].transform.rotation = new Quaternion(0, MathF.Sin(0.1f * i), 0, MathF.Cos(0.1f * i));
            // Each level's items group starts off and holds a destination at z 500 on the start's
            // x, so level 1 runs from (0, 0, 0) to (0, 0, 500) and level 10 from (900, 0, 90) to
            // (900, 0, 500).
            positions.levelItems[i] = make("Level" + (i + 1) + "Items", null, false);
            DestinationManager destination = make("Destination" + (i + 1), positions.levelItems[i]).AddComponent<DestinationManager>();
            destination.transform.position = new Vector3(100 * i, 0, 500);
            // Fireworks and the destination camera start off under their destination, and every
            // destination shares the one car camera.
            destination.fireWorks = make("FireWorks" + (i + 1), destination.gameObject, false);
            destination.DestinationCamra = make("DestinationCamera" + (i + 1), destination.gameObject, false);
            destination.carCamra = controller.CarCamera;
            destination.Tag = "Player";
        }
    }

    static GameObject make(string name, GameObject parent = null, bool active = true)
    {
        GameObject gameObject = new GameObject(name);
        // Parenting first and zeroing the local position afterwards puts the object exactly on its
        // parent's world position; a missing or destroyed parent gives a root object, since the
        // test uses Object's bool conversion.
        gameObject.transform.SetParent(parent ? parent.transform : null);
        gameObject.transform.localPosition = new Vector3(0, 0, 0);
        gameObject.SetActive(active);
        return gameObject;
    }

    // three stars, off until earned
    static GameObject[] stars(GameObject parent, string prefix)
    {
        return new GameObject[] { make(prefix + "Star1", parent, false), make(prefix + "Star2", parent, false), make(prefix + "Star3", parent, false) };
    }
}
