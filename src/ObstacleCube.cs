using UnityEngine;

/// <summary>
/// A block the player can score on. Triggered marks it scored.
/// </summary>
public class ObstacleCube : MonoBehaviour
{
    public bool Triggered;

    /// <summary>
    /// Lights the block as a scored one is, and marks it Triggered.
    /// </summary>
    public void TurnOn()
    {
        GetComponent<MeshRenderer>().material = Resources.Load("neonPurp") as Material;
        Triggered = true;
    }
}
