/*
 * Spawns a random batch of "Spike" prefabs along all four screen edges, 0.5 seconds after start
 * and again 0.2 seconds after any frame in which Spawn was true. Each spike is named by its edge,
 * and SpikeMove keys its motion on those names.
 */
using UnityEngine;
using System.Collections;

public class SpawnSpikes : MonoBehaviour {

    public bool Spawn;

	// Use this for initialization
	void Start () {
        StartCoroutine("StartSpawn");
	}

    public IEnumerator StartSpawn()
    {
        yield return new WaitForSeconds(0.5f);
        // The integer Random.Range excludes its upper bound, so each edge gets 1 to 3 spikes, for
        // 4 to 12 in total.
        SpikesSpawn(Random.Range(1, 4));

    }

    public IEnumerator SpawnNow()
    {
        yield return new WaitForSeconds(0.2f);
        SpikesSpawn(Random.Range(1, 4));

    }

    void Update()
    {
        if (Spawn)
        {
            StartCoroutine("SpawnNow");
            // Clearing the flag right after starting the coroutine means each setting of Spawn
            // yields exactly one batch.
            Spawn = false;
        }
    }

    void SpikesSpawn(int SpawnUnits)
    {
        // Viewport (1,0) gives the world x of the right edge, (0,0) the bottom-left corner and
        // (0,1) the top; only the x or y of each point is used.
        Vector3 upperRight = Camera.main.ViewportToWorldPoint(new Vector3(1, 0, 0));
        Vector3 lowerLeft = Camera.main.ViewportToWorldPoint(new Vector3(0, 0, 0));
        Vector3 lowerRight = Camera.main.ViewportToWorldPoint(new Vector3(0, 0, 0));
        Vector3 topLeft = Camera.main.ViewportToWorldPoint(new Vector3(0, 1, 0));
        for (int i = 0; i < SpawnUnits; i++)
        {
            GameObject spike = (GameObject)Instantiate(Resources.Load("Spike"));
            // The x range scales with screen pixels; for example, a 1080-wide screen gives -4 to
            // 5.4.
            spike.transform.position = new Vector3(Random.Range(-1 * Screen.width / 270f, (Screen.width / 200f)), lowerRight.y, 10f);
            spike.name = "SpikeDown";
        }
        for (int i = 0; i < SpawnUnits; i++)
        {
            GameObject spike = (GameObject)Instantiate(Resources.Load("Spike"));
            spike.transform.position = new Vector3(Random.Range(-1 * Screen.width / 270f, (Screen.width / 200f)), topLeft.y, 10f);
            // Top spikes are turned 180 degrees about z, and the side spikes 90 and -90 degrees.
            spike.transform.rotation = Quaternion.Euler(new Vector3(0, 0, 180));
            spike.name = "SpikeUp";
        }

        for (int i = 0; i < SpawnUnits; i++)
        {
            GameObject spike = (GameObject)Instantiate(Resources.Load("Spike"));
            // The y range also scales with pixels; for example, a 1920-tall screen gives about
            // -7.11 to 9.6.
            spike.transform.position = new Vector3(upperRight.x, Random.Range(-1 * Screen.height / 270f, Screen.height / 200f), 10f);
            spike.transform.rotation = Quaternion.Euler(new Vector3(0, 0, 90));
            spike.name = "SpikeRight";
        }

        for (int i = 0; i < SpawnUnits; i++)
        {
            GameObject spike = (GameObject)Instantiate(Resources.Load("Spike"));
            spike.transform.position = new Vector3(lowerLeft.x, Random.Range(-1 * Screen.height / 270f, Screen.height / 200f), 10f);
            spike.transform.rotation = Quaternion.Euler(new Vector3(0, 0, -90));
            spike.name = "SpikeLeft";
        }
    }
}
