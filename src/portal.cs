/*
 * Behaviour depends on the object's name. "Portal" or its clone destroys anything tagged Cubes
 * that enters its 3D trigger. "Portal 1" reacts once to an object named Player: it swaps its
 * button children, plays a sound, spawns an explosion and, one second later, disables the
 * BoxCollider on the sibling "Electricity". From the press onward, Update pulls that sibling's
 * "Target" child toward y = -1.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
/// <summary>
/// Portal.
/// </summary>
public class portal : MonoBehaviour {

    /// <summary>
    /// A one-way latch: once set, the press is never handled again and the Target pull continues
    /// every frame.
    /// </summary>
    bool pressed = false;

  
   
    void OnTriggerEnter(Collider col)
    {
        if (gameObject.name == "Portal" || gameObject.name == "Portal(Clone)")
        {
            if (col.gameObject.tag == "Cubes")
            {
                Destroy(col.gameObject);
            }
        }
        else if (gameObject.name == "Portal 1")
        {
            // Compares the object's name, not its tag, so only an object named exactly Player
            // triggers the press.
            if (col.gameObject.name == "Player" && !pressed)
            {
                pressed = true;
                StartCoroutine("LazerOff");
            }
        }

    }

    void Update()
    {
        if (pressed)
        {
            var posOld = transform.parent.transform.FindChild("Electricity").transform.FindChild("Target").transform.position;
           // Eases Target toward y = -1 by deltaTime * 3.5 of the gap each frame, keeping its x
           // and z.
           transform.parent.transform.FindChild("Electricity").transform.FindChild("Target").transform.position = Vector3.Lerp(posOld, new Vector3(posOld.x, -1f, posOld.z), Time.deltaTime * 3.5f);
        }
    }

    IEnumerator LazerOff()
    {
        transform.FindChild("PortalBtn").gameObject.SetActive(false);
        transform.FindChild("PortalBtnON").gameObject.SetActive(true);
        GameObject.Find("Main Camera").GetComponent<AudioSource>().PlayOneShot(Resources.Load("Portal") as AudioClip);
        Object.Instantiate(Resources.Load("ExplodeFx") as GameObject, transform.position, transform.rotation);
        yield return new WaitForSeconds(1f);
        transform.parent.transform.FindChild("Electricity").GetComponent<BoxCollider>().enabled = false;
    }
       
}
