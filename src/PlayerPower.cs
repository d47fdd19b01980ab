/*
 * Each frame while the "GameOver" pref is 0, copies seven power flags from the Powers of a scene
 * TexAnimHandler into static fields that other scripts can read. When the gamemanager on the main
 * camera reports GameStarted and the Eye flag is set, it counts the objects tagged Player. It
 * stores that count in the "Life" pref and shows the same number of the six numbered children
 * under "Power Bar". Nothing here writes Powers, so the flags only mirror that array. The bar is
 * driven purely by the player count, with no state carried between frames.
 */
using _313;
using UnityEngine;
using UnityEngine.UI;
/// <summary>
/// Player Power.
/// </summary>
public class PlayerPower : MonoBehaviour
{

    /// <summary>
    /// Static, so other scripts can read the current power flags without a reference to this
    /// component; each one is overwritten every frame from Powers while the game is not over.
    /// </summary>
    public static bool Fire = false;
    bool refill = true;
    public static bool Beam = false;
    public static bool Eye = false;
    public static bool Life = false;
    public static bool SlowMo = false;
    public static bool Ufo = false;
    public static bool Skull = false;
    public GameObject BeamPower;

    void Start()
    {
    
    }
  

    void Update()
    {
        // PlayerPrefs.GetInt returns 0 for a missing key, so the sync runs from the first frame
        // until "GameOver" is stored as a nonzero value.
        if(PlayerPrefs.GetInt("GameOver")==0)
        {
            // Looked up in the scene on every frame; Powers is read by index 0 to 6 below, so it
            // must hold at least seven entries.
            var abilities = FindObjectOfType<TexAnimHandler>().Powers;
            Fire = abilities[0];
            Beam = abilities[1];
            Eye = abilities[2];
            Life = abilities[3];
            // Index 4 feeds Ufo and index 5 feeds SlowMo, which is not the order the fields are
            // declared in; keep this mapping if the Powers layout changes.
            Ufo = abilities[4];
            SlowMo = abilities[5];
            Skull = abilities[6];
            if (Camera.main.GetComponent<gamemanager>().GameStarted&&Eye)
            {
                // FindGameObjectsWithTag returns only active objects, so inactive players count
                // neither toward "Life" nor toward the visible segments.
                var players = GameObject.FindGameObjectsWithTag("Player");
                PlayerPrefs.SetInt("Life", players.Length);
                // Each branch shows children "1" through N of "Power Bar" and hides the rest, for
                // N from 1 to 6; for example, three players leave "1", "2" and "3" active and "4"
                // to "6" hidden.
                if (players.Length == 1)
                {
                    GameObject.Find("Power Bar").transform.FindChild("1").gameObject.SetActive(true);
                    GameObject.Find("Power Bar").transform.FindChild("2").gameObject.SetActive(false);
                    GameObject.Find("Power Bar").transform.FindChild("3").gameObject.SetActive(false);
                    GameObject.Find("Power Bar").transform.FindChild("4").gameObject.SetActive(false);
                    GameObject.Find("Power Bar").transform.FindChild("5").gameObject.SetActive(false);
                    GameObject.Find("Power Bar").transform.FindChild("6").gameObject.SetActive(false);
                }
                else if (players.Length == 2)
                {
                    GameObject.Find("Power Bar").transform.FindChild("1").gameObject.SetActive(true);
                    GameObject.Find("Power Bar").transform.FindChild("2").gameObject.SetActive(true);
                    GameObject.Find("Power Bar").transform.FindChild("3").gameObject.SetActive(false);
                    GameObject.Find("Power Bar").transform.FindChild("4").gameObject.SetActive(false);
                    GameObject.Find("Power Bar").transform.FindChild("5").gameObject.SetActive(false);
                    GameObject.Find("Power Bar").transform.FindChild("6").gameObject.SetActive(false);
                }
                else if (players.Length == 3)
                {
                    GameObject.Find("Power Bar").transform.FindChild("1").gameObject.SetActive(true);
                    GameObject.Find("Power Bar").transform.FindChild("2").gameObject.SetActive(true);
                    GameObject.Find("Power Bar").transform.FindChild("3").gameObject.SetActive(true);
                    GameObject.Find("Power Bar").transform.FindChild("4").gameObject.SetActive(false);
                    GameObject.Find("Power Bar").transform.FindChild("5").gameObject.SetActive(false);
                    GameObject.Find("Power Bar").transform.FindChild("6").gameObject.SetActive(false);
                }
                else if (players.Length == 4)
                {
                    GameObject.Find("Power Bar").transform.FindChild("1").gameObject.SetActive(true);
                    GameObject.Find("Power Bar").transform.FindChild("2").gameObject.SetActive(true);
                    GameObject.Find("Power Bar").transform.FindChild("3").gameObject.SetActive(true);
                    GameObject.Find("Power Bar").transform.FindChild("4").gameObject.SetActive(true);
                    GameObject.Find("Power Bar").transform.FindChild("5").gameObject.SetActive(false);
                    GameObject.Find("Power Bar").transform.FindChild("6").gameObject.SetActive(false);
                }
                else if (players.Length == 5)
                {
                    GameObject.Find("Power Bar").transform.FindChild("1").gameObject.SetActive(true);
                    GameObject.Find("Power Bar").transform.FindChild("2").gameObject.SetActive(true);
                    GameObject.Find("Power Bar").transform.FindChild("3").gameObject.SetActive(true);
                    GameObject.Find("Power Bar").transform.FindChild("4").gameObject.SetActive(true);
                    GameObject.Find("Power Bar").transform.FindChild("5").gameObject.SetActive(true);
                    GameObject.Find("Power Bar").transform.FindChild("6").gameObject.SetActive(false);
                }
                else if (players.Length == 6)
                {
                    GameObject.Find("Power Bar").transform.FindChild("1").gameObject.SetActive(true);
                    GameObject.Find("Power Bar").transform.FindChild("2").gameObject.SetActive(true);
                    GameObject.Find("Power Bar").transform.FindChild("3").gameObject.SetActive(true);
                    GameObject.Find("Power Bar").transform.FindChild("4").gameObject.SetActive(true);
                    GameObject.Find("Power Bar").transform.FindChild("5").gameObject.SetActive(true);
                    GameObject.Find("Power Bar").transform.FindChild("6").gameObject.SetActive(true);
                }
                else
                {
                    // Zero players, or more than six, hides all six segments.
                    GameObject.Find("Power Bar").transform.FindChild("1").gameObject.SetActive(false);
                    GameObject.Find("Power Bar").transform.FindChild("2").gameObject.SetActive(false);
                    GameObject.Find("Power Bar").transform.FindChild("3").gameObject.SetActive(false);
                    GameObject.Find("Power Bar").transform.FindChild("4").gameObject.SetActive(false);
                    GameObject.Find("Power Bar").transform.FindChild("5").gameObject.SetActive(false);
                    GameObject.Find("Power Bar").transform.FindChild("6").gameObject.SetActive(false);
                }
            }
        }
    }
}
