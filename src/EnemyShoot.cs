using UnityEngine;

public class EnemyShoot : MonoBehaviour
{

    public Transform getPlayer;                 // the player this enemy aims at
}
