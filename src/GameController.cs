/*
 * Keeps a single controller alive across scene loads and maps its game state to the time scale
 * each frame; the static player flag it sets is read by a level when it starts.
 */
using UnityEngine;

public class GameController : MonoBehaviour {

    public static bool isPlayer2 = false;
    public static GameController Controller;

    public GameState AtualGameState;

	// Use this for initialization
	void Awake () {
	    if(Controller == null)
	    {
	        DontDestroyOnLoad(gameObject);
	        Controller = this;
	    }
	    else if(Controller != this)
	    {
	        Destroy(gameObject);
	    }
	}

	
	// Update is called once per frame
	void Update () {
	    // Reset every frame so only the Paused state stops time.
	    Time.timeScale = 1;

	    switch (AtualGameState)
	    {
	        case GameState.Playing:

	            break;
	        case GameState.Paused:
	            Time.timeScale = 0;
	            break;
	    }
	}

	public void SelectPlayer2 () {
		isPlayer2 = true;
		print ("isPlayer2");
	}
}

public enum GameState
{
    All,
    Playing,
    Paused,
    Selecting,
    GameOver,
    Win,
}
