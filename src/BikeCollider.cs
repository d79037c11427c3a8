/*
 * Gives this object's collider a new physics material with almost no friction and full bounce, set
 * once in Start.
 */
using UnityEngine;

public class BikeCollider : MonoBehaviour {
	void Start(){
		PhysicMaterial material = new PhysicMaterial("Bike Collider");
		material.frictionCombine = PhysicMaterialCombine.Minimum;
		material.dynamicFriction = 0.01f;
		material.bounceCombine = PhysicMaterialCombine.Maximum;
		material.bounciness = 1f;
		collider.material = material;
	}
}
