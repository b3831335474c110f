/*
 * On any trigger entry, sends AnimationAfterTargetReach to this object's own components and logs
 * it.
 */
using UnityEngine;

public class triggerAnimAfterReachTarget : MonoBehaviour
{

	void AnimAfterTarget()
	{
	SendMessage("AnimationAfterTargetReach");
	}
	
	void OnTriggerEnter(Collider collision)
	{
	AnimAfterTarget();
	Debug.Log("enemy reached target");
	}

}
