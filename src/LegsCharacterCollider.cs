/*
 * Keeps this object on the Rider_Legs layer until ActivateCollision moves it to the Rider layer.
 */
using UnityEngine;

public class LegsCharacterCollider : MonoBehaviour
{
	void Start()
	{
		gameObject.layer = LayerMask.NameToLayer("Rider_Legs");
	}
	
	public void ActivateCollision()
	{
		gameObject.layer = LayerMask.NameToLayer("Rider");
	}
}
