/*
 * On Start, gives every collider on this object and its children one shared frictionless,
 * half-bouncy material, and adds a BikeColliderPart per collider to that collider's object.
 */
using UnityEngine;

public class BikeCollidersManager : MonoBehaviour
{
	void Start()
	{
		PhysicMaterial material = new PhysicMaterial("Bike Colliders Material");
		material.frictionCombine = PhysicMaterialCombine.Minimum;
		material.dynamicFriction= 0;
		material.staticFriction = 0;
		material.staticFriction2 = 0;
		material.bounceCombine = PhysicMaterialCombine.Maximum;
		material.bounciness = 0.5f;
		Collider[] curColliders = gameObject.GetComponentsInChildren<Collider>();
		foreach(Collider sub in curColliders) {
			sub.material = material;
			sub.gameObject.AddComponent<BikeColliderPart>();
		}
	}
}
