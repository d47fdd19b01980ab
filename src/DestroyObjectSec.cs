using UnityEngine;

/// <summary>
/// Once enabled, removes its object after Seconds.
/// </summary>
public class DestroyObjectSec : MonoBehaviour
{
    public float Seconds = 10f;

    void Start()
    {
        Destroy(gameObject, Seconds);
    }
}
