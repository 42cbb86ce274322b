/*
 * Moves this object with the arrow keys, checking bounds before each step: x from -12.5 to 8.5 and
 * y from -5 to 5, which it can overshoot by at most one step.
 */
using UnityEngine;

public class playerscript : MonoBehaviour {
    Rigidbody2D rb;
    // Vitesse de déplacement du vaisseau
    public float speed = 1f;
    public float maphight = 5f;
	// Use this for initialization
	void Start () {
		
		rb = GetComponent<Rigidbody2D>();

	}
	void FixedUpdate () {
		if (Input.GetKey(KeyCode.LeftArrow)) // gauche
        // event sur clavier touche FLECHE gauche
        {
            if (transform.position.x > -12.5)
            {
                transform.position += Vector3.left * speed * Time.deltaTime;
            }
        }
        // Holding left and right together inside the bounds applies both moves, and they cancel
        // out.
        if (Input.GetKey(KeyCode.RightArrow))
        {
            if (transform.position.x < 8.5)
            {
                transform.position += Vector3.right * speed * Time.deltaTime;
            }
        }
        // The horizontal and vertical checks are separate, so a diagonal press moves the object
        // along both axes in the same step.
        if (Input.GetKey(KeyCode.UpArrow))
        {
            if (transform.position.y < 5f)
            {
                transform.position += Vector3.up * speed * Time.deltaTime;
            }
        }
        if (Input.GetKey(KeyCode.DownArrow))
        {
            if (transform.position.y > -5f)
            {
                transform.position += Vector3.down * speed * Time.deltaTime;
            }
        }

    }
}
