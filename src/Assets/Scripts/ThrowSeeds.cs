using UnityEngine;

public class ThrowSeeds : MonoBehaviour
{
    public GameObject seedParticle;
    public Transform spawnPos;

    // Start is called before the first frame update
    void Start() 
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    public void SpawnSeeds(){
       // Flipped -180 about x. Each burst is destroyed after 5 seconds.
       GameObject sP =  Instantiate(seedParticle, spawnPos.position, Quaternion.Euler(-180, 0, 0));
       Destroy(sP, 5.0f);
    }
}
