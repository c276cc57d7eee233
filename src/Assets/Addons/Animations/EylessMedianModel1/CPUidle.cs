/*
 * Bobs the object below its starting height each frame while LimbFallOff.alive is true, and leaves
 * it where it is once that flag turns false.
 */
using UnityEngine;

public class CPUidle : MonoBehaviour
{
    public float speed = 1f;
    public float delta = 3f;
    private float y;

    public static bool alive;
    void Start()
    {
        y = transform.position.y;
    }

    // Update is called once per frame
    void Update()
    {
        alive = LimbFallOff.alive;
        if (alive)
        {
            transform.position = new Vector3(transform.position.x, y - Mathf.PingPong(speed * Time.time, delta), transform.position.z);
        }
            
    }
}
