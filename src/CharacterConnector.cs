/*
 * On Start, moves this object to posRef and points its existing ConfigurableJoint at
 * connectedBody.
 */
using UnityEngine;

public class CharacterConnector : MonoBehaviour {
	public Rigidbody connectedBody;

	public Transform posRef;
	
	void Start ()
		{
		    transform.position = posRef.transform.position;
			var baseJoint = GetComponent<ConfigurableJoint>();
			baseJoint.connectedBody = connectedBody;
		}
}
