using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class SpawnCloud : MonoBehaviour
{
    public GameObject[] CloudsToSpawn;
    public float waitTime;


    // Start is called before the first frame update
    void Start()
    {
        StartCoroutine(SpawnACloud());

    }

    // Update is called once per frame
    void Update()
    {
        // Integer Range excludes the max, so this is a whole number from 1 to 9 seconds, rerolled
        // every frame.
        waitTime = Random.Range(1, 10);

    }

    public IEnumerator SpawnACloud()
    {
        while (true)
        {
            // The index is always within the array. An empty array throws.
            Instantiate(CloudsToSpawn[Random.Range(0, CloudsToSpawn.Length)], transform.position, Quaternion.identity);
            // The wait uses whatever waitTime holds at the moment of the yield.
            yield return new WaitForSeconds(waitTime);
            Debug.Log("IsSpawning?");
        }


    }

}
