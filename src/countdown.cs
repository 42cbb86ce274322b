/*
 * Runs a 60-second countdown shown on screen and loads the scene at build index 0 once it reaches
 * zero.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class countdown : MonoBehaviour
{
    float timeLeft = 60f;                                                   

    // Update is called every frame, if the MonoBehaviour is enabled
    void Update()                                                           
    {                                                                       
        // Subtracting frame time makes the count follow real seconds: at 60 frames per second each
        // frame removes about 0.0167, so zero is reached after about 60 seconds whatever the frame
        // rate.
        timeLeft -= Time.deltaTime;                                         

        // If timeLeft is less than or equal to 0, call GameOver
        if (timeLeft <= 0)                        
        {                                                                   
            GameOver();                        
        }                                                                   
    }                   
    void GameOver()                               
    {                                      
        SceneManager.LoadScene(0);                   
    }                                      

    void OnGUI()
    {
        // Prints the raw float with its decimals at fixed screen pixels 500, 35.
        GUI.Label(new Rect(500, 35, 300, 40), timeLeft.ToString());

    }
}                                                                       
