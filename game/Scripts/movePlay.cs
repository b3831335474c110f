using UnityEngine;

public class movePlay : MonoBehaviour
{
    // Start is called before the first frame update
    void Start() {
        
    }

    // Update is called once per frame
    void Update() {
        // Bobs y between 0 and 1 world units, one second each way, regardless of the starting
        // height.
        transform.position = new Vector3(transform.position.x, Mathf.PingPong(Time.time, 1), transform.position.z);
    }
}
