using UnityEngine;

public class iTem : MonoBehaviour
{

    /// <summary>
    /// Static, so it is shared by every iTem and reset by each one's Start.
    /// </summary>
    private static bool canGrab;

    // Start is called before the first frame update
    void Start()
    {
        canGrab = false;
    }

    // Update is called once per frame
    void Update()
    {


    }





}
