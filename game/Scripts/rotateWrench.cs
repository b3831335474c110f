using UnityEngine;

public class rotateWrench : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        // 20 degrees per second around the object's own local up axis.
        transform.Rotate(Vector3.up * Time.deltaTime * 20);
    }
}
