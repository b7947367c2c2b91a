/*
 * Checks the player in Gameplay and the camera drag in AllScenes. It covers the timed
 * robot-to-truck change and back, bullets fired from both guns, and enemies regaining their
 * target. It also covers the car camera cycle, the camera's drag bounds, suspension height and the
 * map following the player. playAsTruck sets up most truck checks, since the truck is active only
 * 3.1 s after the change is clicked.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class PlayerTests : Play
{
    static void playAsTruck()
    {
        Game.start("Gameplay");
        run("GameManager.readForGame", "GamePlayController.OnClickRoboToVehical", "wait 3.1");
    }

    static string camera()
    {
        // Reports which of the four car cameras are on, so each check also proves the others are
        // off.
        return shown("CarCamera", "Camera1", "Camera2", "Camera3");
    }

    [Fact]
    public void robotTurnsIntoTheTruckAndBack()
    {
        Game.start("Gameplay");
        MapCanvasController map = get<MapCanvasController>("Map");
        run("GameManager.readForGame", "GamePlayController.OnClickRoboToVehical");
        // During the change only the animation object and the car power bar show, and the Animator
        // gets the "change" trigger.
        Assert.Equal("RobotToVehical,CarPower", shown("Robot", "RobotToVehical", "AimCanvas", "Health", "CarPower", "RoboPower"));
        Assert.Equal("change", get<Animator>("RobotToVehical").trigger);
        run("wait 1.8");
        Assert.False(on("RobotPhaseChanging"));
        run("wait 1.3");
        Assert.True(find("Vehical").activeInHierarchy);
        Assert.Equal("CarCamera,VehicalsControls,Health",
            shown("RobotToVehical", "CarCamera", "RobotCamera", "VehicalsControls", "RobotControls", "MobileUI", "Health"));
        // As the truck, the robot is kept under VehicalParentReff and the map follows the truck.
        Assert.Same(find("VehicalParentReff").transform, find("Robot").transform.parent);
        Assert.Same(find("Vehical").transform, map.playerTransform);
        run("wait 2");
        // Two seconds after the change, both phase-change buttons are back on.
        Assert.Equal("RobotPhaseChanging,VehicalPhaseChanging", shown("RobotPhaseChanging", "VehicalPhaseChanging"));

        run("GamePlayController.OnclickVehicleToRobot");
        Assert.Equal("VehicalToRobot,RoboPower", shown("Vehical", "VehicalToRobot", "Health", "CarPower", "RoboPower"));
        Assert.Equal("change", get<Animator>("VehicalToRobot").trigger);
        // The return takes 3 s: its phase button is off by 1.5 s and the robot is active by 3 s.
        run("wait 1.5");
        Assert.False(on("VehicalPhaseChanging"));
        run("wait 1.5");
        Assert.True(find("Robot").activeInHierarchy);
        Assert.Equal("RobotCamera,RobotControls,MobileUI,AimCanvas,Health",
            shown("VehicalToRobot", "CarCamera", "RobotCamera", "VehicalsControls", "RobotControls", "MobileUI", "AimCanvas", "Health"));
        Assert.Same(find("RobotParentReff").transform, find("Vehical").transform.parent);
        Assert.Same(find("Robot").transform, map.playerTransform);
    }

    [Fact]
    public void firingShootsABulletFromEachGunAlongItsForward()
    {
        Game.start("Gameplay");
        run("GameManager.readForGame", "GamePlayController.FireBullet");
        // Bullets are matched to Gun1 and Gun2 by creation order. Each starts at its gun and gets
        // forward × 100000 as force.
        GameObject[] bullets = Host.objects.Where(g => g.name == "Bullet(Clone)").ToArray();
        Assert.Equal(2, bullets.Length);
        for (int i = 0; i < 2; i++)
        {
            Transform gun = find("Gun" + (i + 1)).transform;
            Assert.Equal(gun.position, bullets[i].transform.position);
            Assert.Equal(gun.forward * 100000, bullets[i].GetComponent<Rigidbody>().force);
        }
    }

    [Fact]
    public void enemiesLoseTheirTargetThenAimAtTheActivePlayer()
    {
        playAsTruck();
        // setTarget clears both enemies' target, and after 7 s they aim at the truck.
        run("GamePlayController.setTarget");
        EnemyShoot[] enemies = { get<EnemyShoot>("Enemy1"), get<EnemyShoot>("Enemy2") };
        Assert.All(enemies, enemy => Assert.Null(enemy.getPlayer));
        run("wait 7");
        Assert.All(enemies, enemy => Assert.Same(find("Vehical").transform, enemy.getPlayer));
    }

    [Fact]
    public void carCamerasStartOnTheRccCameraAndCycleOnTheMiddleButton()
    {
        playAsTruck();
        run("wait 2");
        Assert.Equal("CarCamera", camera());
        // The cycle is CarCamera, Camera1, Camera3, Camera2. The first press after the delayed
        // lookup stays on CarCamera.
        foreach (string shownCamera in new[] { "CarCamera", "Camera1", "Camera3", "Camera2", "CarCamera", "Camera1" })
        {
            run("CameraController.MiddlePressed");
            Assert.Equal(shownCamera, camera());
        }

        // before the delayed lookup, a camera button finds them first, and the lookup keeps its choice
        playAsTruck();
        // Pressed right after the change, LeftCameraActive already shows Camera1.
        run("CameraController.LeftCameraActive");
        Assert.Equal("Camera1", camera());
        run("wait 2.1", "CameraController.RightCameraActive");
        Assert.Equal("Camera2", camera());
        playAsTruck();
        run("CameraController.MiddlePressed");
        Assert.Equal("CarCamera", camera());
    }

    [Fact]
    public void draggingMovesTheCameraSidewaysUpToItsBounds()
    {
        Game.start("AllScenes");
        Transform mainCamera = find("Main Camera").transform;
        run("drag 400 600");
        // A 200 px drag moves the camera 1.25 units along x, which is 160 px per unit.
        Assert.Equal(new Vector3(1.25f, 0, 0), mainCamera.position);
        foreach (int direction in new[] { 1, -1 })
        {
            for (int i = 0; i < 15; i++)
            {
                // Each 300 px drag is 1.875 units, so 15 of them move up to 28.1 units, enough to
                // reach a bound.
                run("drag 400 " + (400 + 300 * direction));
            }
            float bound = mainCamera.position.x;
            Assert.True(bound * direction >= 10);
            // One more drag past the bound leaves x unchanged.
            run("drag 400 " + (400 + 300 * direction));
            Assert.Equal(bound, mainCamera.position.x);
        }
    }

    [Fact]
    public void suspensionStandsAtItsWheelsHeight()
    {
        playAsTruck();
        find("Wheel").transform.localPosition = new Vector3(1, 0.7f, 2);
        run("wait 0.02");
        // The suspension sits 0.32 above the wheel's local height. For example, 0.7 gives 1.02,
        // checked to 4 decimal places.
        Assert.Equal(1.02f, find("Suspension").transform.localPosition.y, 4);
    }

    [Fact]
    public void mapStandsOverThePlayer()
    {
        PlayerPositionManager.currentLevel = 3;
        Game.start("Gameplay");
        run("GameManager.readForGame", "wait 0.2");
        // MapCanvasController copies only x and z from the player, so 50 is the map's own height.
        Assert.Equal(new Vector3(300, 50, 30), find("Map").transform.position);
    }
}
