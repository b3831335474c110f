/*
 * Moves the object up and down between world heights 0 and -1, keeping its x and z, with a full
 * cycle every 2 × zapadniaSpeed seconds.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class zapadnia : MonoBehaviour
{

    public float zapadniaSpeed = 2f;

    void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
        // Sets an absolute height, not an offset. With zapadniaSpeed 2, the object is at 0 when
        // Time.time is 0, at -1 at 2 s and back at 0 at 4 s. zapadniaSpeed must not be zero.
        transform.position = new Vector3(transform.position.x, -Mathf.PingPong(Time.time / zapadniaSpeed, 1), transform.position.z);
	}

    IEnumerator Wait_2_sec()
    {
        yield return new WaitForSeconds(2f);
    }

    IEnumerator Wait_3_sec()
    {
        yield return new WaitForSeconds(2f);
    }
}
