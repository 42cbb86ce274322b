using UnityEngine;

public class jam_collide : MonoBehaviour {

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}
    void OnCollisionEnter2D(Collision2D coll)
    {
        // Jam that nobody catches is removed at the wall past the left edge.
        if (coll.gameObject.tag == "DestructionWall")
        {
            Destroy(gameObject);
        }
    }
}
