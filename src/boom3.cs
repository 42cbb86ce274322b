/*
 * Removes this object when it collides with an object tagged Player or DestructionWall, and swaps
 * in the Explosion1 sprite first on a Player hit.
 */
using UnityEngine;

public class boom3 : MonoBehaviour {
    public Sprite Explosion1;
    private SpriteRenderer spriteRenderer;
	// Use this for initialization
	void Start () {
        spriteRenderer = GetComponent<SpriteRenderer>();
    }
	
	void OnCollisionEnter2D (Collision2D coll) {
        if (coll.gameObject.tag == "Player")
            {
                gameObject.GetComponent<SpriteRenderer>().sprite = Explosion1;
                Destroy(gameObject);
            }
        if (coll.gameObject.tag == "DestructionWall")
        {
            Destroy(gameObject);
        }
    }
}
