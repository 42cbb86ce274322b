/*
 * Moves this object with the Q, D, Z and S keys, keeping it roughly inside x -12.5 to 8.5 and y -5
 * to 5.
 */
using UnityEngine;

public class player2script : MonoBehaviour {
    Rigidbody2D rb;
    // Vitesse de déplacement du vaisseau
    public float speed = 15f;
    public float maphight = 5f;
    // Use this for initialization
    void Start () {
		
		rb = GetComponent<Rigidbody2D>();

	}
	void FixedUpdate () {
		// Inside FixedUpdate, Time.deltaTime returns the fixed step, so with speed 15 and a 0.02 s
		// step each held key moves the object 0.3 units per step.
		if (Input.GetKey(KeyCode.Q)) // gauche
        {
            // The bound is checked before the move, so a step that starts at x -12.4 can end at
            // -12.7.
            if (transform.position.x > -12.5)
            {
                transform.position += Vector3.left * speed * Time.deltaTime;
            }
        }
        if (Input.GetKey(KeyCode.D ))
        {
            if (transform.position.x < 8.5)
            {
                transform.position += Vector3.right * speed * Time.deltaTime;
            }
        }
        if (Input.GetKey(KeyCode.Z))
        {
            if (transform.position.y < 5f)
            {
                transform.position += Vector3.up * speed * Time.deltaTime;
            }
        }
        if (Input.GetKey(KeyCode.S))
        {
            if (transform.position.y > -5f)
            {
                transform.position += Vector3.down * speed * Time.deltaTime;
            }
        }

    }
}
