/*
 * Plays any attached animation and runs the subclass hook once, on the first trigger entry; Start
 * flattens the box collider into a thin gate.
 */
using UnityEngine;

public abstract class BasePointTriger : MonoBehaviour
{
	private bool activated =false;
	
	private void Start()
	{
		(collider as BoxCollider).size = new Vector3(0.1f, 10f, 10f);	
	}	
	
    private void OnTriggerEnter()
    {
		if (activated)
			return;
		
		activated = true;
		
		if ( animation != null)
		{
			animation.Play();
		}
		
		PointTrigered();
    }	
	
	protected abstract void PointTrigered();
}
