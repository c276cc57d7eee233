using UnityEngine;

public class OrganDrop : MonoBehaviour
{
    public GameObject heartOG;
    public GameObject body;

    private bool alive;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
       
        // The heart shows only after a saw hit made the body non-kinematic. The null check skips
        // it once heartOG is destroyed.
        if (!LimbFallOff.alive && !body.GetComponent<Rigidbody2D>().isKinematic && heartOG != null)
        {
            heartOG.SetActive(true);

        }
    }
}
