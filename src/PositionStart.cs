/*
 * On start, sets the height randomly between min and max, keeping x and z.
 */
using UnityEngine;

public class PositionStart : MonoBehaviour {

    public float min;
    public float max;

	// Use this for initialization
	void Start () {
        transform.position = new Vector3(transform.position.x, Random.Range(min, max), transform.position.z);
	}
}
