/*
 * Fades a full-screen black overlay out after a scene starts and back in before switching scenes.
 * The static flag and scene name let any script request a switch through SetTransition, and Update
 * drives the fade on each frame. Alpha falls toward 0 while no switch is pending and rises until
 * it passes 1, then the named scene is loaded, or the application quits for "Exit".
 */
using UnityEngine;

public class Transition : MonoBehaviour {

    private Texture2D theTexture;

    public float Alpha = 1f;
    public float transitionTime = 1;

    private static bool OnTransition = false;
    private static string nextScene;

    // Use this for initialization
    void Start () {
        // A single white pixel, tinted by GUI.color in OnGUI, serves as the overlay.
        theTexture = new Texture2D(1, 1);
        theTexture.SetPixel(0, 0, new Color(1f, 1f, 1f, 1f));
    }

    // Update is called once per frame
    void Update () {
        TransitionOff();

        TransitionOn();
    }

    public static void SetTransition(string SceneName)
    {
        print (SceneName);
        GameController.Controller.AtualGameState = GameState.Playing;
        nextScene = SceneName;
        OnTransition = true;
    }

    void OnGUI()
    {

        //The color of the texture
        GUI.color = new Color(0f, 0f, 0f, Alpha);

        //Draws a texture at the given position and size
        GUI.DrawTexture(new Rect(0, 0, Screen.width, Screen.height), theTexture);
        GUI.DrawTexture(new Rect(0, 0, Screen.width, Screen.height), theTexture);
    }

    public void ChangeScene (string scene) {
		if (scene != "Quit") {

				SetTransition (scene);
		}
		else
		{
			Application.Quit();
		}
	}

    public void ChangeState (string stateToChange) {
        GameController.Controller.AtualGameState = (GameState)System.Enum.Parse(typeof (GameState) , stateToChange);
    }

    #region Transition

    void TransitionOff()
    {
        if (!OnTransition)
        {
            if (Alpha > 0)
            {
                // Unscaled time keeps the fade running while Paused sets timeScale to 0; with
                // transitionTime 1 the fade takes about one second.
                Alpha -= Time.unscaledDeltaTime / transitionTime;
            }
            else
                Alpha = 0;
        }
    }

    void TransitionOn()
    {
        if (OnTransition != false && nextScene != null)
        {
            if (Alpha > 1)
            {
                if (nextScene == "Exit")
                    Application.Quit();

                else
                {
                    Application.LoadLevel(nextScene);
                    GameController.Controller.AtualGameState = GameState.Playing;
                    nextScene = null;
                    // Clearing the flag lets TransitionOff fade the new scene back in.
                    OnTransition = false;
                }
            }
            else
                Alpha += Time.unscaledDeltaTime / transitionTime;
        }
    }
    #endregion
}
