using UnityEngine;

public class rotateCharacter : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        // 20 degrees per second around world up, independent of the object's own tilt.
        transform.Rotate(Vector3.up * Time.deltaTime * 20, Space.World);
    }
}
