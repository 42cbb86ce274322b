using UnityEngine;

public class scroll : MonoBehaviour {

    // Position Setting
    // The speed to move the texture
    public float moveSpeed = 1f;

    // Use this for initialization
    void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
        // Dividing by 8 makes this layer move at one eighth of moveSpeed, so it scrolls slower
        // than the ground.
        transform.Translate(Vector3.left * moveSpeed * Time.deltaTime / 8);
        if (transform.position.x < -11.38)
        {
            // Jumps back to the right side once off screen to loop.
            transform.position = new Vector3(12.30f, 3.08f, 0);
            
        }
    }
}
