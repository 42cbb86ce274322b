/*
 * Shows an explosion effect for one second each time this object collides with an object tagged
 * Ennemy.
 */
using System.Collections;
using UnityEngine;

public class boom2 : MonoBehaviour {
        public Sprite Explosion1;
        public Sprite Player;
        private SpriteRenderer spriteRenderer;
        public GameObject Explosion;
        int cpt = 1;
        void Start () {
                spriteRenderer = GetComponent <SpriteRenderer>();                 
        	
        }      
	        void OnCollisionEnter2D (Collision2D coll) {                
                if (coll.gameObject.tag == "Ennemy")                
                {                                                

                        // Each hit runs its own coroutine, so overlapping explosions are each
                        // removed one second after they spawn.
                        StartCoroutine(Gen());

                }         
        }
        IEnumerator Gen(){
                // The effect stays where this object was at impact and does not follow it
                // afterwards.
                GameObject expl = GameObject.Instantiate(Explosion, transform.position, Quaternion.identity);
                yield return new WaitForSeconds(1);
                Object.DestroyObject(expl);
        }
}                
