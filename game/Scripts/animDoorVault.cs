using UnityEngine;

public class animDoorVault : MonoBehaviour {

	// Script for controlling vault door in level 7

	public Animation vaultDoor;
	public BoxCollider boxCollDoor;



	/// <summary>
	/// Making the box a trigger at start means it reports overlaps instead of blocking movement.
	/// </summary>
	void Start () {
		// vault door animation
		vaultDoor.Play ("Take 001", PlayMode.StopAll);
		// vault door box trigger
		boxCollDoor.isTrigger = true;
	}
	
}
