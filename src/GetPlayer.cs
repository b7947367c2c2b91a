/*
 * Has no members of its own; Scenes adds it to the Robot and the Vehical.
 */
using UnityEngine;

public class GetPlayer : MonoBehaviour {

}
