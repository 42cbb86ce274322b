/*
 * Spawns jam prefab copies forever, one every delay seconds, at x 20 with a random height; the
 * first appears only after one full wait.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Jam_gen : MonoBehaviour {
    public GameObject jam;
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
            // Random.Range with a float bound picks y anywhere from -3 to 7.5.
            GameObject clone = GameObject.Instantiate(jam, new Vector3(20, Random.Range(-3, 7.5f), 0), Quaternion.identity);
            // The counter starts at 1, so the clones are named jam_clone_1, jam_clone_2 and so on.
            clone.name = "jam_clone_" + cpt;
            cpt++;
        }
    }
}
