using UnityEngine;

/// <summary>
/// The UFO's animation state, set by the player it takes in.
/// </summary>
public class UfoAnimate : MonoBehaviour
{
    public bool teleportSuck;
    public bool enter;
}
