using UnityEngine;

/// <summary>
/// Game manager, on the Main Camera. GameStarted lets taps jump and the power bar refresh.
/// </summary>
public class gamemanager : MonoBehaviour
{
    public bool GameStarted;

    /// <summary>
    /// The Main Menu button's handler: a run begins, with "GameOver" back to 0.
    /// </summary>
    public void StartGame()
    {
        PlayerPrefs.SetInt("GameOver", 0);
        GameStarted = true;
    }
}
