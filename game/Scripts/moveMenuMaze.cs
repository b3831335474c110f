/*
 * Moves an object toward target at speed units per second while facing it, bouncing between two
 * points. Touching a MoveLeftTarget trigger retargets it to targetRight, and touching a
 * MoveRightTarget retargets it to targetLeft.
 */
using UnityEngine;

public class moveMenuMaze : MonoBehaviour {

    public Transform target;
    public Transform targetLeft;
    public Transform targetRight;
    public float speed;

    // Update is called once per frame
    void Update()
    {
        float step = speed * Time.deltaTime;
        transform.position = Vector3.MoveTowards(transform.position, target.position, step);
        transform.LookAt(target);
    }

    void OnTriggerEnter(Collider collision)
    {
        if (collision.gameObject.tag == "MoveLeftTarget")
        {
            target = targetRight;
        }
        else if (collision.gameObject.tag == "MoveRightTarget")
        {
            target = targetLeft;
        }
    }
}
