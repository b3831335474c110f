/*
 * Shop component whose Start and Purchase_10_gold methods have empty bodies.
 */
using UnityEngine;
using UnityEngine.UI;

public class shopScript : MonoBehaviour {

	void Start () {
	
	}

	public void Purchase_10_gold () {

	}
}
