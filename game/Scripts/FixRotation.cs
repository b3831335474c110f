/*
 * Resets the object each frame, after updates, to its starting world rotation.
 */
using UnityEngine;

public class FixRotation : MonoBehaviour{

    Quaternion rotation;
    
    void Awake(){
        rotation = transform.rotation;
    }

    void LateUpdate(){
      transform.rotation = rotation;
    }
}
