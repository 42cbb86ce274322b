/*
 * Spawns meteor prefab copies in an endless coroutine started from Start, one every delay seconds,
 * at x 20 with a random y from -3 to 7.5.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class met_gen : MonoBehaviour {
    public GameObject meteor;
    public float delay;
    // Use this for initialization
    void Start () {
        StartCoroutine(Gen());
    }
	
	// Update is called once per frame
	void Update () {
		
	}
    IEnumerator Gen()
    {
        int cpt = 1;
        
        while (true)
        {
            yield return new WaitForSeconds(delay);
            GameObject clone = GameObject.Instantiate(meteor, new Vector3(20, Random.Range(-3, 7.5f), 0), Quaternion.identity);
            // The counter starts at 1, so the clones are named meteor_clone_1, meteor_clone_2 and
            // so on.
            clone.name = "meteor_clone_" + cpt;
            cpt++;
        }
    }
}
