using UnityEngine;

public class CloudMovement : MonoBehaviour
{
    public float movementSpeed;

    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        // Drifts right at movementSpeed units per second, independent of frame rate.
        transform.position += Vector3.right * Time.deltaTime * movementSpeed;
    }
}
