using UnityEngine;

public class RotateScript : MonoBehaviour
{
    private Transform owl_transform;
    public float rotation_speed = 5.0f;

    // Use this for initialization
    void Start () {
        owl_transform = this.transform;
	}

    // Update is called once per frame
    void Update()
    {
       // Scaling by deltaTime makes rotation_speed a per-second rate. For example, 5 over a 0.02 s
       // frame turns 0.1.
       owl_transform.RotateAround(Vector3.up, rotation_speed * Time.deltaTime);
    }
}
