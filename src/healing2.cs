/*
 * Scores collisions for this object: a colliding object tagged Jam is destroyed for plus one, and
 * one tagged Ennemy is destroyed for minus one.
 */
using UnityEngine;
using UnityEngine.UI;

public class healing2 : MonoBehaviour {
    public Sprite Explosion;
    private SpriteRenderer spriteRenderer;
    public int score = 0;
    public Text scoreText;
    void Start () 
    {
        spriteRenderer = GetComponent<SpriteRenderer>();
    }

    void OnGUI()
    {
        // Drawn at y 35, one line below the score label at y 20, so both scores stay readable.
        GUI.Label(new Rect(20, 35, 300, 40), "Sam Rivet : " + score);
    }
	
	
	void OnCollisionEnter2D (Collision2D coll) 
    {       
        // Check the GameObject tag against our chosen tag     
        if (coll.gameObject.tag == "Jam")
        {
            DestroyObject(coll.gameObject);
            score++;
        }
        if (coll.gameObject.tag == "Ennemy")
        {
            DestroyObject(coll.gameObject);
            score--;
        }
    }

}                                    
