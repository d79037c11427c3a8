/*
 * Controls the rider body: Start saves its mass and gives child colliders a bouncy low-friction
 * material, BendDown sets the mass, Jump restores the saved mass and pushes upward briefly, and
 * FallDown breaks child joints and enables leg collisions.
 */
using UnityEngine;
using System.Collections;

public class Rider : MonoBehaviour
{
	public Rigidbody RigidBody;
	bool _IsFalledDown;
	public bool IsFalledDown {
		get {
			 return _IsFalledDown;
			}
	}
	bool isBend;
	float MassBeforeJump;
	bool isJumped;
	
	// Use this for initialization
	void Start () {
		// Captured before any BendDown, so Jump can restore the starting mass.
		MassBeforeJump = RigidBody.mass;
		
		PhysicMaterial material = new PhysicMaterial("Rider Material");
		material.frictionCombine = PhysicMaterialCombine.Minimum;
		material.dynamicFriction = 0.1f;
		material.bounceCombine = PhysicMaterialCombine.Maximum;
		material.bounciness = 0.75f;
		Collider[] curColliders = gameObject.GetComponentsInChildren<Collider>();
		foreach(Collider sub in curColliders) {
			sub.material = material;
		}
	}

	public void BendDown(float mass)
	{
		isBend = true;
		RigidBody.mass = mass;
	}
	
	public void FallDown()
	{
		_IsFalledDown = true;
		JointBreakController[] joints = gameObject.GetComponentsInChildren<JointBreakController>();
		foreach(JointBreakController joint in joints) {
			joint.Break();
		}
		
		LegsCharacterCollider[] legsColliders = gameObject.GetComponentsInChildren<LegsCharacterCollider>();
		foreach(LegsCharacterCollider legsCollider in legsColliders) {
			legsCollider.ActivateCollision();
		}	
	}
	
	public void Jump(float str)
	{
		// A jump needs a BendDown first and is ignored while the previous push is still running.
		if (isBend == true && isJumped == false) {
			isBend = false;
			isJumped = true;
			RigidBody.mass = MassBeforeJump;
			StartCoroutine(SoftJump(RigidBody, str, 0.2f, 0.4f));
		}
	}	
	
	IEnumerator SoftJump(Rigidbody target, float k, float StartTime, float EndTime)
	{
		// Running from 0.2 to 0.4, the loop pushes for about 0.2 seconds, adding k upward velocity
		// every frame, so the total push grows with frame rate.
		float time_local = StartTime;
		
		while (time_local < EndTime) {
			target.velocity += Vector3.up*k;
			time_local += Time.deltaTime;
			yield return null;
		}

		isJumped = false;

	}
}
