using UnityEngine;

public class GamePlayController : MonoBehaviour
{

    // fetching different object here
    public GameObject mobROboUI;
    public GameObject Health;
    public GameObject roboPwr;
    public GameObject carPwr;
    public GameObject Robot;
    public GameObject RobotToVehical;
    public GameObject VehicalToRobot;
    public GameObject Vehical;
    public GameObject RobotPhaseChanging;
    public GameObject VehicalPhaseChanging;
    public GameObject CarCamera;
    public GameObject RobotCamera;
    public GameObject VehicalsControls;
    public GameObject RobotControls;
    public GameObject RobotParentReff;
    public GameObject VehicalParentReff;
    public Animator RobotAnimator;
    public Animator CarAnimator;
    public GameObject BulletPrefabs;
    public EnemyShoot[] enemyShoot;
    public MapCanvasController map;
    public GameObject[] Guns = new GameObject[0];
    public GameObject AimCanvas;

    // Use this for initialization
    private void Start()
    {

    }

    // Update is called once per frame
    private void Update()
    {

    }

    public void Test()
    {
        Debug.Log("pressed");
    }


    //this method is called when robot want to change into vehicle.

    public void OnClickRoboToVehical()
    {
        AimCanvas.SetActive(false);
        RobotToVehical.transform.SetParent(null);
        RobotToVehical.SetActive(true);							// first we set RobotToVehical to true and ready to play Animation
        RobotAnimator.SetTrigger("change");
        Robot.SetActive(false);									// Since the Animation is running it is super fast so we desable the
																// object the robot to safe the frames we might need
		Invoke ("InterRobotToVehical",3f);							// Now after animation we need to play remain parts on the Scene right 
      																// after the the Transformtion process & we couldn't do it using Animation
        // events , so we used a invoke function to call InterRobotToVehical after 3 sec.

        Invoke ("DisableRT",1.75f);

        Health.SetActive (false);
        carPwr.SetActive (true);
        roboPwr.SetActive (false);
    }

    public void DisableRT()												// This method is called to buy some time for to get the other model ready.
    {
        RobotPhaseChanging.SetActive (false);							// After doing so we call reset after 2 sec.
        Invoke("ResetDisable" , 2f);
    }

    public void ResetDisable()
    {
        RobotPhaseChanging.SetActive (true);
        VehicalPhaseChanging.SetActive (true);
    }

    public void DisableTR()
    {
        VehicalPhaseChanging.SetActive (false);
    }

    public void InterRobotToVehical()											// in here we enable everything that is needed for the player
														//  change ;-)
    {
        Vehical.transform.SetParent(null);
        CarCamera.SetActive (true);
        Vehical.SetActive (true);
        mobROboUI = GameObject.FindGameObjectWithTag ("mobile");
        mobROboUI.SetActive (false);
        RobotToVehical.SetActive (false);
        RobotCamera.SetActive (false);
        VehicalsControls.SetActive (true);
        RobotControls.SetActive (false);
        Robot.transform.SetParent (VehicalParentReff.transform);
        RobotToVehical.transform.SetParent (VehicalParentReff.transform);
        VehicalToRobot.transform.SetParent (VehicalParentReff.transform);
        map.playerTransform = Vehical.transform;
        Health.SetActive(true);
    }


    public void OnclickVehicleToRobot()
    {
        VehicalToRobot.transform.SetParent(null);
        VehicalToRobot.SetActive (true);
        CarAnimator.SetTrigger ("change");
        Vehical.SetActive (false);
        Invoke ("InterRobotToVehicle" , 3f);
        Invoke ("DisableTR" , 1.5f);
        Health.SetActive (false);
        carPwr.SetActive (false);
        roboPwr.SetActive (true);
    }

    public void InterRobotToVehicle()
    {
        Robot.transform.SetParent(null);
    	Robot.SetActive (true);
        VehicalToRobot.SetActive (false);
        RobotCamera.SetActive (true);
        CarCamera.SetActive (false);
        VehicalsControls.SetActive (false);
        RobotControls.SetActive (true);
        map.playerTransform = Robot.transform;
        mobROboUI.SetActive (true);
        AimCanvas.SetActive(true);
        Vehical.transform.SetParent (RobotParentReff.transform);
        RobotToVehical.transform.SetParent (RobotParentReff.transform);
        VehicalToRobot.transform.SetParent (RobotParentReff.transform);
        Health.SetActive(true);
    }






    public void FireBullet()
    {
        for (int i = 0; i<Guns.Length; i++)
        {
            GameObject bullet = Instantiate(BulletPrefabs, Guns[i].transform.position, Quaternion.identity);
            bullet.GetComponent<Rigidbody>().AddForce(Guns[i].transform.forward * 100000);
        }
    }


    public void setTarget()
    {
		enemyShoot = GameObject.FindObjectsOfType<EnemyShoot> ();
		for (int i = 0; i < enemyShoot.Length; i++)
        {
			enemyShoot [i].getPlayer = null;
        }
        Invoke("GetTarget" , 7f);
    }


    void GetTarget()
    {
        for(int i = 0; i < enemyShoot.Length; i++)
        {
            if (enemyShoot[i].getPlayer == null)
                enemyShoot[i].getPlayer = GameObject.FindObjectOfType<GetPlayer>().transform;
        }
    }

}
