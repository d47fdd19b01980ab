using UnityEngine;
/// <summary>
/// Restart button.
/// </summary>
public class RestartButton : MonoBehaviour {

    /// <summary>
    /// Reloads the scene that is currently loaded, which resets every object in it.
    /// </summary>
    void OnMouseDown()
    {
        Application.LoadLevel(Application.loadedLevel);
    }

}
