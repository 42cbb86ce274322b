using UnityEngine;

public class MeteorGen : MonoBehaviour {
    public GameObject meteor;
	// Use this for initialization
	void Start () {
        // Spawns exactly one meteor, at this object's position, when the scene starts.
        GameObject.Instantiate(meteor, transform.position, Quaternion.identity);
	}
	
	// Update is called once per frame
	void Update () {
		
	}
}
