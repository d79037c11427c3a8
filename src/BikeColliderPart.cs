/*
 * Empty component; BikeCollidersManager attaches one to each collider's object under the bike.
 */
using UnityEngine;

public class BikeColliderPart : MonoBehaviour
{

}
