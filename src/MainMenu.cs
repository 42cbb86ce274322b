/*
 * Button handlers that load the mainLvl1 scene or quit the application.
 */
using UnityEngine;

public class mainMenu: MonoBehaviour {

    public void lanceLeJeux()
    {
        Application.LoadLevel("mainLvl1");
    }

    public void fermeLeJeux()
    {
        Application.Quit();
    }

}
