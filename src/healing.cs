/*
 * Keeps a score for this object: a colliding object tagged Jam is destroyed and adds one, and one
 * tagged Ennemy is destroyed and subtracts one.
 */
using UnityEngine;
using UnityEngine.UI;

public class healing : MonoBehaviour {
    public Sprite Explosion;
    private SpriteRenderer spriteRenderer;
    public int score = 0;
    public Text scoreText;
    void Start () {
            spriteRenderer = GetComponent<SpriteRenderer>();
        
    }
    void OnGUI(){
        // Redrawn on every GUI pass at pixel 20, 20; the score starts at 0 and can go below zero.
        GUI.Label(new Rect(20, 20, 300, 40), "Alex Marlow : " + score);
    }

	void OnCollisionEnter2D (Collision2D coll) {       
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
