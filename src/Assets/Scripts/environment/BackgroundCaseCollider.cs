/*
 * Stops the rigidbody of any object that enters this trigger.
 */
using UnityEngine;

public class BackgroundCaseCollider : MonoBehaviour
{
	void OnTriggerEnter(Collider c){
		c.gameObject.rigidbody.velocity = Vector3.zero;
	}
}
