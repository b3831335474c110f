/*
 * Plays the Animator state Take 001 from its start on Start and whenever vaultAnim is called.
 */
using UnityEngine;

public class vaulttest : MonoBehaviour {
    public Animator animVault;
    
	// Use this for initialization
	void Start () {
       animVault = this.GetComponent<Animator>();
       animVault.Play("Take 001", -1 , 0);
	}
	
	void vaultAnim()
	{
	animVault.Play("Take 001", -1 , 0);
	}

}
