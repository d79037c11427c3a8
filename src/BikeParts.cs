/*
 * Holds a bike's wheels: forwardWheel, backWheel, and both in wheels.
 */
using UnityEngine;

public class BikeParts : MonoBehaviour
{
	public Wheel2D forwardWheel;
	public Wheel2D backWheel;
	public Wheel2D[] wheels;
}
