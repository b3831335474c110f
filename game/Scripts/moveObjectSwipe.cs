/*
 * Sets the object's world x to the screen x, in pixels, of each touch that begins this frame, with
 * no camera conversion. When several touches begin at once, the last one wins.
 */
using UnityEngine;

public class moveObjectSwipe : MonoBehaviour {

    private Vector2 direction;
    private float speed;

    void Update()
    {
        for (int i = 0; i < Input.touchCount; ++i)
        {
            if (Input.GetTouch(i).phase == TouchPhase.Began)
            {

                transform.position = new Vector3(Input.GetTouch(i).position.x, transform.position.y, transform.position.z);
                
            }
        }
    }

}
