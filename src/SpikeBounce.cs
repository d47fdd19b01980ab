/*
 * On start, picks one of four diagonal directions and shifts the spike to a matching random
 * offset. It then sets its Rigidbody2D velocity to that unit diagonal times Speed, and enables the
 * collider 0.75 seconds later. Every collision plays a tap sound through the Main Camera's
 * AudioSource. A hit on an object tagged Ball also spawns crash particles, plays a crash sound and
 * destroys the ball.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
/// <summary>
/// Spike bounce.
/// </summary>

public class SpikeBounce : MonoBehaviour {

    public float Speed = 2f;
    private Rigidbody2D spikeRB;
    int position;
    Vector2 dir;

    void Start()
    {

        spikeRB = gameObject.GetComponent<Rigidbody2D>();

        // Gives 0 to 3, one of four equally likely diagonals.
        position = UnityEngine.Random.Range(0, 4);
        
        if (position == 0)
        {
            // Normalizing keeps the speed at Speed: (-1,1) becomes about (-0.707,0.707), so with
            // Speed 2 the velocity is about (-1.41,1.41).
            dir = new Vector2(-1, 1).normalized;
            // Translate works in local space by default; the x shift is opposite to the direction
            // of travel, so the spike starts on the side it moves away from.
            spikeRB.transform.Translate(new Vector2(1.5f, UnityEngine.Random.Range(-0.6f, 0.8f)));
        }
        else if (position == 1)
        {
            dir = new Vector2(1, -1).normalized;
            // The downward-moving cases start higher (1.2 to 2.4), and the upward ones lower (-0.6
            // to 0.8).
            spikeRB.transform.Translate(new Vector2(-1.5f, UnityEngine.Random.Range(1.2f, 2.4f)));
        }
        else if (position == 2)
        {
            dir = new Vector2(1, 1).normalized;
            spikeRB.transform.Translate(new Vector2(-1.5f, UnityEngine.Random.Range(-0.6f, 0.8f)));
        }
        else
        {
            dir = new Vector2(-1, -1).normalized;
            spikeRB.transform.Translate(new Vector2(1.5f, UnityEngine.Random.Range(1.2f, 2.4f)));
        }
           GetComponent<Rigidbody2D>().velocity = dir * Speed;
        StartCoroutine("EnableCollider");
      
    }



    void OnCollisionEnter2D(Collision2D col)
    {
        GameObject.Find("Main Camera").GetComponent<AudioSource>().PlayOneShot(Resources.Load("ButtonTap") as AudioClip, 0.6f);
        if (col.gameObject.tag == "Ball")
        {
            // Particles spawn at z 9 rather than at the spike's own z.
            Instantiate(Resources.Load("CrashParticles") as GameObject, new Vector3(transform.position.x, transform.position.y, 9f), transform.rotation);
            GameObject.Find("Main Camera").GetComponent<AudioSource>().PlayOneShot(Resources.Load("Crash Hit") as AudioClip, 0.6f);
            Destroy(col.gameObject);
        }
    }

    IEnumerator EnableCollider()
    {
        yield return new WaitForSeconds(0.75F);
        GetComponent<PolygonCollider2D>().enabled = true;
    }
}
