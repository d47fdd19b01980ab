/*
 * Drives obstacle spawning from Start through InvokeRepeating. When LvlSelected is 0, it spawns
 * cubes every 1.5 seconds after a 0.75-second delay and one of three block prefabs every 8.8
 * seconds. Enemies spawn every 3.2 seconds whatever the level. The repeats are bound by method
 * name strings, so renaming InstatiateBlocks, InstatiateCube or InstatiateEnemy stops those spawns
 * without a compile error. Cubes and enemies appear 3 units ahead of this object's x, while blocks
 * use a fixed x of 27.5. Most spawned instances have their DestroyObjectSec component switched on.
 */
using System;
using UnityEngine;
public class Spectrum : MonoBehaviour {
    // Use this for initialization
    void Start () {
              if (PlayerPrefs.GetInt("LvlSelected") == 0 )
            {
                StartInvokes();
                InvokeRepeating("InstatiateBlocks", 0f, 8.8f);
            }
              InvokeRepeating("InstatiateEnemy", 0f, 3.2f);
	}

    public void StartInvokes()
    {
        // The first cube comes at 0.75 seconds, then every 1.5 seconds; it is started only from
        // Start, and only when LvlSelected is 0.
        InvokeRepeating("InstatiateCube", 0.75f, 1.5f);
    }

    public void InstatiateBlocks()
    {
        // Rolls 0 to 3: 0 and 1 give MusicCube (a one-in-two chance), 2 gives MusicCubeTop2 and 3
        // gives MusicCubeTop.
        int blockType = UnityEngine.Random.Range(0, 4);
        if (blockType == 0 || blockType == 1)
        {
            Instantiate(Resources.Load("MusicCube") as GameObject, new Vector3(27.5f, -2f, 2f), Quaternion.identity).GetComponent<DestroyObjectSec>().enabled = true;
        }
        else if (blockType == 2)
        {
            Instantiate(Resources.Load("MusicCubeTop2") as GameObject, new Vector3(27.5f, -1.25f, 2f), Quaternion.identity).GetComponent<DestroyObjectSec>().enabled = true;
        }
        else
        {
            Instantiate(Resources.Load("MusicCubeTop") as GameObject, new Vector3(27.5f, -1.25f, 2f), Quaternion.identity).GetComponent<DestroyObjectSec>().enabled = true;
        }
    }


    public void InstatiateCube()
    {
        float[] spectrum1 = new float[256];
       // Fills 256 spectrum samples from channel 0 with a rectangular window; the sample count
       // must be a power of two, which 256 is.
       AudioListener.GetSpectrumData(spectrum1, 0, FFTWindow.Rectangular);
        // Rolls 0 to 8, one case per prefab below; the checks re-read LvlSelected and require
        // RowSpawned to be 0 at the time of each call.
        int blockType = UnityEngine.Random.Range(0, 9);

            if (PlayerPrefs.GetInt("LvlSelected") == 0 && PlayerPrefs.GetInt("RowSpawned") == 0)
            {
                // Rolls 0 and 1 always give a pyramid, and 2 does only when PlatformUp is 0; with
                // PlatformUp nonzero, rolls 2, 4 and 6 spawn nothing on that call.
                if (blockType == 0 || blockType == 1 || (blockType == 2 && PlayerPrefs.GetInt("PlatformUp") == 0))
                {
                    Instantiate(Resources.Load("Piramid3D") as GameObject, new Vector3(transform.position.x + 3f, UnityEngine.Random.Range(0.15f, 0.5f), 2f), Quaternion.Euler(new Vector3(0f, 0f, 180f))).GetComponent<DestroyObjectSec>().enabled = true;
                }
                else if (blockType == 3)
                {
                    Instantiate(Resources.Load("Circle3D") as GameObject, new Vector3(transform.position.x + 3f, UnityEngine.Random.Range(1f, 2.5f), 2f), Quaternion.Euler(new Vector3(0f, 335f, 0f))).GetComponent<DestroyObjectSec>().enabled = true;
                }
                else if (blockType == 4 && PlayerPrefs.GetInt("PlatformUp") == 0)
                {
                    // Unlike most branches, BoostCube, Row1 and Row2 are spawned without enabling
                    // DestroyObjectSec.
                    Instantiate(Resources.Load("BoostCube") as GameObject, new Vector3(transform.position.x + 3f, UnityEngine.Random.Range(0.15f, 0.5f), 2f), Quaternion.Euler(new Vector3(0f, 0f, 180f)));
                }
                else if (blockType == 5)
                {
                    Instantiate(Resources.Load("Lazer") as GameObject, new Vector3(transform.position.x + 3f, UnityEngine.Random.Range(0.15f, 0.5f), 2f), Quaternion.Euler(new Vector3(0f, 0f, 180f))).GetComponent<DestroyObjectSec>().enabled = true;
                }
                else if (blockType == 6 && PlayerPrefs.GetInt("PlatformUp") == 0)
                {
                    // PortalX, Row1 and Row2 use a fixed height of 2.5 instead of a random one.
                    Instantiate(Resources.Load("PortalX") as GameObject, new Vector3(transform.position.x + 3f, 2.5f, 2f), Quaternion.Euler(new Vector3(0f, 0f, 0f))).GetComponent<DestroyObjectSec>().enabled = true;
                }
                else if (blockType == 7)
                {
                    Instantiate(Resources.Load("Row1") as GameObject, new Vector3(transform.position.x + 3f, 2.5f, 2f), Quaternion.Euler(new Vector3(0f, 0f, 0f)));
                }
                else if (blockType == 8)
                {
                    Instantiate(Resources.Load("Row2") as GameObject, new Vector3(transform.position.x + 3f, 2.5f, 2f), Quaternion.Euler(new Vector3(0f, 0f, 0f)));
                }
            }
    }

    public void InstatiateEnemy()
    {
        // The integer Random.Range excludes its upper bound, so Range(0, 1) always gives a height
        // of 0.
        Instantiate(Resources.Load("Roboto") as GameObject, new Vector3(transform.position.x + 3f, UnityEngine.Random.Range(0, 1), 2f), Quaternion.Euler(new Vector3(0f, 0f, 180f)));
    }
}
