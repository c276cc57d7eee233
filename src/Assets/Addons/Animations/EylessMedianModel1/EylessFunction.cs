using UnityEngine;

public class EylessFunction : MonoBehaviour
{
    public GameObject head;
    public float speed;
    public float top;
    public float bottom;
    Vector3 point1;
    Vector3 point2;
    // Start is called before the first frame update
    void Start()
    {
        // Endpoints are fixed from the head's start position, and z is forced to 0.
        point1 = new Vector3(head.transform.position.x, head.transform.position.y + top, 0);
        point2 = new Vector3(head.transform.position.x, head.transform.position.y - bottom, 0);
    }

    // Update is called once per frame
    void Update()
    {
        // PingPong over 0..1 moves the head back and forth between point1 and point2, one pass
        // every 1/speed seconds.
        head.transform.position = Vector3.Lerp(point1, point2, Mathf.PingPong(Time.time * speed, 1.0f));
    }

}
