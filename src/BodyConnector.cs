/*
 * On Start, moves this object to posRef's position and then welds it to connectedBody with a new
 * FixedJoint.
 */
using UnityEngine;

public class BodyConnector : MonoBehaviour {
	public Rigidbody connectedBody;

	public Transform posRef;
	
	void Start ()
		{
		    transform.position = posRef.transform.position;      
		    FixedJoint uniBody = gameObject.AddComponent<FixedJoint>();
			uniBody.connectedBody = connectedBody;

		}
}
