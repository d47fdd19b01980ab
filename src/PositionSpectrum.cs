/*
 * On start, moves this object under the object named "Camera". If it is named "Spectrum", it then
 * gets a fixed position and scale 0.2 seconds later.
 */
using UnityEngine;
using System.Collections;

public class PositionSpectrum : MonoBehaviour {

	// Use this for initialization
	void Start () {
        Transform TransParent = GameObject.Find("Camera").transform;
        gameObject.transform.parent = TransParent;
        if (gameObject.name == "Spectrum")
        {            
            StartCoroutine("PosAfter");
        }
	}

    IEnumerator PosAfter()
    {
        // The delay lets other start-up code run before the fixed placement is applied.
        yield return new WaitForSeconds(0.2f);
        Vector3 pos = new Vector3(0f, -3f, 10f);
        Vector3 size = new Vector3(1.5f, 3f, 1f);
        Transform center = GameObject.Find("Spectrum").transform;
        center.transform.position = pos;
        center.transform.localScale = size;
    }
}
