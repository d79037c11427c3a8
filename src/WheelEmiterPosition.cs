/*
 * Hides this object's renderer in Awake and holds a reference to a Wheel2D.
 */
using UnityEngine;

public class WheelEmiterPosition : MonoBehaviour
{
	public Wheel2D wheel;
	
	void Awake(){
		renderer.enabled = false;
	}
}
