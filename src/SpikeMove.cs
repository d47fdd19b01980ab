/*
 * Slides a spike toward the screen marker matching its name ("Down", "Top", "Right" or "Left") for
 * 0.5 seconds, then stops, and enables its collider 0.5 seconds after that. When SpikeBackDown is
 * set, it disables the collider and pulls the spike 0.35 units out past the same marker. A
 * collision with anything tagged Spike destroys this spike. A hit on an object tagged Ball leaves
 * an outline, destroys the ball, plays a crash sound and shows the "Retry Panel".
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class SpikeMove : MonoBehaviour {

    public bool SpikeBackDown;
    public bool StartMove;
	// Use this for initialization
	void Start () {
        // StartMove is true only until StopMoving clears it half a second later.
        StartMove = true;
        SpikeBackDown = false;
        StartCoroutine(StopMoving());
	}
	
	// Update is called once per frame
	void Update () {
       
        // The edge markers are found by name every frame and inset 0.1 units, so the spikes stop
        // just inside them.
        float left = GameObject.Find("Left").GetComponent<RectTransform>().position.x + 0.1f;
        float right = GameObject.Find("Right").GetComponent<RectTransform>().position.x - 0.1f;
        float top = GameObject.Find("Top").GetComponent<RectTransform>().position.y - 0.1f;
        float down = GameObject.Find("Down").GetComponent<RectTransform>().position.y + 0.1f;

        if (gameObject.name == "SpikeDown")
        {
            if (StartMove)
            {
                // Lerp with t = deltaTime * 2.4 covers that fraction of the remaining gap each
                // frame; at 60 fps t is 0.04, so the spike eases in without quite reaching the
                // target.
                transform.position = Vector3.Lerp(transform.position, new Vector3(transform.position.x, down, 10f), Time.deltaTime * 2.4f);
            }
        }

        if (gameObject.name == "SpikeUp")
        {
            if (StartMove)
            {
                transform.position = Vector3.Lerp(transform.position, new Vector3(transform.position.x, top, 10f), Time.deltaTime * 2.4f);
            }

        }

        if (gameObject.name == "SpikeRight")
        { if (StartMove)
            {
                transform.position = Vector3.Lerp(transform.position, new Vector3(right, transform.position.y, 10f), Time.deltaTime * 2.4f);
            }

        }

        if (gameObject.name == "SpikeLeft")
        {
            if (StartMove)
            {
            transform.position = Vector3.Lerp(transform.position, new Vector3(left, transform.position.y, 10f), Time.deltaTime * 2.4f);
            }

        }

        // This check is independent of StartMove, so both pulls run in the same frame if
        // SpikeBackDown is set during the first half second.
        if (SpikeBackDown)
        {
            // The collider is disabled on every frame the flag is set, which also undoes the
            // enabling done at one second by StopMoving.
            GetComponent<PolygonCollider2D>().enabled = false;
            if (gameObject.name == "SpikeDown")
            {
                // Each target lies 0.35 units beyond its marker, toward the outside of the screen.
                transform.position = Vector3.Lerp(transform.position, new Vector3(transform.position.x, down - 0.35f, 10f), Time.deltaTime * 2.4f);
            }

            if (gameObject.name == "SpikeUp")
            {
                transform.position = Vector3.Lerp(transform.position, new Vector3(transform.position.x, top + 0.35f, 10f), Time.deltaTime * 2.4f);
            }


            if (gameObject.name == "SpikeRight")
            {
                transform.position = Vector3.Lerp(transform.position, new Vector3(right + 0.35f, transform.position.y, 10f), Time.deltaTime * 2.4f);

            }


            if (gameObject.name == "SpikeLeft")
            {

                transform.position = Vector3.Lerp(transform.position, new Vector3(left - 0.35f, transform.position.y, 10f), Time.deltaTime * 2.4f);

            }
        }
    }

    IEnumerator StopMoving()
    {
        yield return new WaitForSeconds(0.5f);
            StartMove = false;

            yield return new WaitForSeconds(0.5f);
            // The collider is enabled only after the slide has stopped, a full second after start.
            GetComponent<PolygonCollider2D>().enabled = true;
    }

    void OnCollisionEnter2D(Collision2D col)
    {

        if (col.gameObject.tag == "Spike")
        {
            Destroy(this.gameObject);
        }
       

        if (col.gameObject.tag == "Ball")
        {   
            Instantiate(Resources.Load("Ball Outline") as GameObject, transform.position, transform.rotation);
            Destroy(col.gameObject);
            GameObject.Find("Main Camera").GetComponent<AudioSource>().PlayOneShot(Resources.Load("Crash Hit") as AudioClip, .5f);
            // Finds the "Retry Panel" child under "GUI Settings" and shows it, ending the round
            // from the player's view.
            GameObject.Find("GUI Settings").transform.FindChild("Retry Panel").gameObject.SetActive(true);
        }
    }
}
