using UnityEngine;

public class Scroll_ground : MonoBehaviour {

    // Position Setting
    // The speed to move the texture
    public float moveSpeed = 1f;

    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        // Moves at the full moveSpeed, which is faster than the layer in scroll.
        transform.Translate(Vector3.left * moveSpeed * Time.deltaTime);
        if (transform.position.x < -13f)
        {
            // Past x = -13 the ground jumps back to x = 11.4, so a strip about 24.4 units wide
            // repeats.
            transform.position = new Vector3(11.4f, 2f, 0);
            
        }
    }
}
