/*
 * Runs a player object in a side-scrolling runner. Mouse clicks and CFInput buttons drive jumps,
 * gravity flips, forward boosts and downward drops, and collisions and triggers score touched
 * cubes, spend lives, finish levels or end the run. The fields Grounded, doubleJump, Drop,
 * DropKill, boost and gravityReversed are shared state: input methods set them, and collision
 * handlers and coroutines reset them. Lives, score, shield, level progress and the game-over flag
 * live in PlayerPrefs keys, so they outlast this object. Losing a spare life usually destroys this
 * object after lowering the stored Life, while GameOver saves high scores and opens the retry
 * panel.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using ChartboostSDK;

public class PlayerMovement : MonoBehaviour
{
    /// <summary>
    /// Size of the vertical push in Jump and StartDrop. Velocity is zeroed before each push, so
    /// every jump or drop starts from rest.
    /// </summary>
    public int force = 250;
    /// <summary>
    /// Set by StartDrop and cleared by Update on the first frame the player is Grounded again, so
    /// the landing effects play once per drop.
    /// </summary>
    private bool Drop;
    /// <summary>
    /// While true, touching an object named Roboto(Clone) destroys that object instead of costing a
    /// life. StartDrop sets it, and DisableDropKill clears it 1.1 seconds after the landing.
    /// </summary>
    private bool DropKill;
    /// <summary>
    /// Set true by touching Floor or Cubes colliders, and false by each jump or drop.
    /// </summary>
    private bool Grounded;
    /// <summary>
    /// Score parsed from the on-screen text at game over and compared against the stored high
    /// scores.
    /// </summary>
    private int ScoreLast;
    /// <summary>
    /// Jump counter: 0 after landing, 1 after the first jump, 2 after the second. Jump ignores
    /// presses at 2, and only a Floor collision resets it to 0.
    /// </summary>
    private int doubleJump;
    /// <summary>
    /// Raised by the Boost button in Update and lowered 0.3 seconds later by BoostStart.
    /// </summary>
    public bool boost;
    /// <summary>
    /// Copy of PlayerPrefs "Life". Update refreshes it only while PlayerPower.Eye or
    /// PlayerPower.Life is true.
    /// </summary>
    public int Life;
    /// <summary>
    /// Flipped by gravity(). While true, FixedUpdate pushes the body upward, Jump pushes downward,
    /// and drops are refused.
    /// </summary>
    private bool gravityReversed;
    /// <summary>
    /// X position the player eases back to whenever it is not boosting.
    /// </summary>
    public float StartPos;

    /// <summary>
    /// A root named "EyeClone(Clone)" keeps its spawn x as home. Any other player returns to x =
    /// -1.1.
    /// </summary>
    void Start() {

        if (gameObject.transform.root.gameObject.name == "EyeClone(Clone)") {
            StartPos = transform.position.x;

        } else {
            StartPos = -1.1f;
        }

    }

    /// <summary>
    /// When reversed, Unity gravity is turned off and an upward force of 2.5 times the gravity
    /// magnitude is applied each physics step. Otherwise gravity is restored and the camera rolls
    /// toward z = 360. Because Lerp clamps t and t is Time.time * 3, after about 0.34 seconds of
    /// game time the target rotation is simply set each step.
    /// </summary>
    void FixedUpdate() {

        if (gravityReversed == true) {
            GetComponent<Rigidbody>().AddForce(Vector3.up * Physics.gravity.magnitude * 2.5f);
            GetComponent<Rigidbody>().useGravity = false;

        } else {
            GetComponent<Rigidbody>().useGravity = true;
            var startRotation = Camera.main.transform.rotation;
            Camera.main.transform.rotation = Quaternion.Lerp(startRotation, Quaternion.Euler(new Vector3(0, 0, 360)), Time.time * 3);
        }


    }

    /// <summary>
    /// Runs once per frame in this order: life sync, jump, gravity switch, boost, horizontal
    /// easing, drop input, then landing after a drop.
    /// </summary>
    void Update() {

        if (PlayerPower.Eye || PlayerPower.Life) {
            Life = PlayerPrefs.GetInt("Life");
        }

        // Jumps need GameStarted on the camera's gamemanager and a click above the bottom sixth of
        // the screen. For example, on a 1920-pixel-high screen the limit is 1920 / 6 = 320, so
        // only clicks with y above 320 jump.
        if (Input.GetMouseButtonDown(0) && Camera.main.gameObject.GetComponent<gamemanager>().GameStarted && Input.mousePosition.y > Screen.height / 6) {
            Jump();

        }

        if (CFInput.GetButtonDown("GravitySwitch")) {
            gravity();
        }

        // A boost needs no boost already running and more than 0.4 of the power bar. StopCoroutine
        // clears any timers from an earlier boost, so the new 0.3-second window counts from this
        // frame.
        if (CFInput.GetButtonDown("Boost") && !boost && GameObject.Find("Power Bar").GetComponent<Image>().fillAmount > 0.4f) {
            boost = true;
            StopCoroutine("BoostStart");
            // Costs 0.4 of the bar, so a fill of 0.5 drops to 0.1. The cost is skipped when the
            // root is named "EyeClone".
            if (gameObject.transform.root.gameObject.name != "EyeClone") {
                GameObject.Find("Power Bar").GetComponent<Image>().fillAmount = GameObject.Find("Power Bar").GetComponent<Image>().fillAmount - 0.4f;
            }
        }

        if (boost == true) {
            // Moving 2 * deltaTime of the way toward a point 5 units ahead advances x by 10 *
            // deltaTime, which is about 10 units per second.
            transform.position = Vector3.Lerp(transform.position, new Vector3(transform.position.x + 5, transform.position.y, transform.position.z), 2 * Time.deltaTime);
            // This starts a new BoostStart coroutine on every frame that boost is set, so boost
            // clears 0.3 seconds after the first of them; later ones only set it false again,
            // until the next boost stops them.
            StartCoroutine("BoostStart");
        } else {
            // Closes a fraction deltaTime of the gap to StartPos each frame. At 60 fps that is
            // about 1.7 percent of the remaining distance per frame.
            transform.position = Vector3.Lerp(transform.position, new Vector3(StartPos, transform.position.y, transform.position.z), Time.deltaTime);
        }

        if (CFInput.GetButtonDown("Drop")) {
            // A drop is allowed only while vertical speed is above 2 in either direction and
            // gravity is normal. StartDrop repeats the gravity check and also requires nonzero
            // speed.
            if (GetComponent<Rigidbody>().velocity.y < -2 || GetComponent<Rigidbody>().velocity.y > 2) {
                if (!gravityReversed) {
                    StartDrop();
                }
            }
        }

        // Landing after a drop plays crash effects and starts the 1.1-second countdown that ends
        // DropKill. Clearing Drop keeps this from repeating on later frames.
        if (Drop && Grounded) {
            Instantiate(Resources.Load("CrashParticles") as GameObject, transform.position, transform.rotation);
            GameObject.Find("Main Camera").GetComponent<AudioSource>().PlayOneShot(Resources.Load("DropKill") as AudioClip);

            StartCoroutine("DisableDropKill");
            Drop = false;
        }



    }

    /// <summary>
    /// Starts the slow-motion coroutine, then shows a direction indicator under "Stuff" before
    /// toggling the flag. GravityDown appears when returning to normal gravity and GravityUp when
    /// reversing. Nothing here hides either indicator again.
    /// </summary>
    public void gravity() {
        StartCoroutine("GravityTime");

        if (gravityReversed == true) {
            GameObject.Find("Stuff").transform.FindChild("GravityDown").gameObject.SetActive(true);
        } else {
            GameObject.Find("Stuff").transform.FindChild("GravityUp").gameObject.SetActive(true);
        }

        gravityReversed = !gravityReversed;

    }



    /// <summary>
    /// Ends a boost after 0.3 seconds of scaled time.
    /// </summary>
    IEnumerator BoostStart() {
        yield return new WaitForSeconds(0.3f);
        boost = false;
    }

    /// <summary>
    /// Slows time and then ramps it back to 1. WaitForSeconds counts scaled time, so the real waits
    /// are about 0.33, 0.5, 0.15, 0.125 and 0.21 seconds, roughly 1.3 seconds in total. The
    /// GravitySwitch key stays at 1 for the first 0.5 scaled seconds.
    /// </summary>
    IEnumerator GravityTime() {


        PlayerPrefs.SetInt("GravitySwitch", 1);
        Time.timeScale = 0.6f;
        yield return new WaitForSeconds(0.2f);
        Time.timeScale = 0.4f;
        yield return new WaitForSeconds(0.2f);
        Time.timeScale = 0.65f;
        yield return new WaitForSeconds(0.1f);
        PlayerPrefs.SetInt("GravitySwitch", 0);
        Time.timeScale = 0.8f;
        yield return new WaitForSeconds(0.1f);
        Time.timeScale = 0.95f;
        yield return new WaitForSeconds(0.2f);
        Time.timeScale = 1f;
    }

    /// <summary>
    /// Allows two jumps before landing. Zeroing velocity makes each jump the same height however
    /// fast the player was falling. A third press does nothing until a Floor collision resets
    /// doubleJump. Under reversed gravity the push points down.
    /// </summary>
    public void Jump() {



        if (gravityReversed == true) {
            if (doubleJump == 0) {
                Grounded = false;
                GetComponent<Rigidbody>().velocity = Vector3.zero;
                GetComponent<Rigidbody>().AddForce(Vector3.down * force);
                GameObject.Find("Main Camera").GetComponent<AudioSource>().PlayOneShot(Resources.Load("Jump") as AudioClip, 0.4f);
                doubleJump = 1;

            } else
            if (doubleJump == 1) {
                Grounded = false;
                GetComponent<Rigidbody>().velocity = Vector3.zero;
                GetComponent<Rigidbody>().AddForce(Vector3.down * force);
                GameObject.Find("Main Camera").GetComponent<AudioSource>().PlayOneShot(Resources.Load("Jump") as AudioClip, 0.4f);
                doubleJump = 2;
            }



        } else {

            if (doubleJump == 0) {
                Grounded = false;
                GetComponent<Rigidbody>().velocity = Vector3.zero;
                GetComponent<Rigidbody>().AddForce(Vector3.up * force);
                GameObject.Find("Main Camera").GetComponent<AudioSource>().PlayOneShot(Resources.Load("Jump") as AudioClip, 0.4f);
                doubleJump = 1;

            } else
            if (doubleJump == 1) {
                Grounded = false;
                GetComponent<Rigidbody>().velocity = Vector3.zero;
                GetComponent<Rigidbody>().AddForce(Vector3.up * force);
                GameObject.Find("Main Camera").GetComponent<AudioSource>().PlayOneShot(Resources.Load("Jump") as AudioClip, 0.4f);
                doubleJump = 2;
            }

        }



    }

    /// <summary>
    /// Public, so it can be called from outside Update. It slams the player down from rest, arms
    /// Drop and DropKill, and clears Grounded. It does nothing at zero vertical speed or under
    /// reversed gravity.
    /// </summary>
    public void StartDrop() {

        if (GetComponent<Rigidbody>().velocity.y != 0 && !gravityReversed) {
            GetComponent<Rigidbody>().velocity = Vector3.zero;
            GetComponent<Rigidbody>().AddForce(Vector3.down * force);
            GameObject.Find("Main Camera").GetComponent<AudioSource>().PlayOneShot(Resources.Load("Fall") as AudioClip);
            Drop = true;
            Grounded = false;
            DropKill = true;
        }
    }

    /// <summary>
    /// The tag and name checks below are separate ifs, not else-ifs, so one contact can run more
    /// than one branch.
    /// </summary>
    void OnCollisionEnter(Collision col) {

        // Entering the UFO plane hides the player, removes its collider and tag, and disables this
        // script. It also sets the UfoAnimate flags on the plane.
        if (col.gameObject.name == "UFO Plane") {
            Instantiate(Resources.Load("UfoEnterance") as GameObject, transform.position, transform.rotation);
            col.gameObject.GetComponent<UfoAnimate>().teleportSuck = true;
            col.gameObject.GetComponent<UfoAnimate>().enter = false;
            gameObject.tag = "Untagged";
            GetComponent<MeshRenderer>().enabled = false;
            GetComponent<BoxCollider>().enabled = false;
            GetComponent<PlayerMovement>().enabled = false;
        }

        // Landing on Floor restores both jumps. Every Floor object except MusicCube(Clone) must
        // carry an ObstacleCube, because TurnOn is called on it.
        if (col.gameObject.tag == "Floor") {
            Grounded = true;
            doubleJump = 0;

            if (col.gameObject.tag == "Floor" && col.gameObject.name != "MusicCube(Clone)") {
                col.gameObject.GetComponent<ObstacleCube>().TurnOn();

            }
        }

        // Touching a Cubes object adds 1 to the stored Score, recolors the cube and marks it
        // Triggered. It also counts as ground for drops but does not restore jumps. The outline
        // spawns 0.1 below the object found by the name "Player".
        if (col.gameObject.tag == "Cubes") {
            GameObject.Find("Main Camera").GetComponent<AudioSource>().PlayOneShot(Resources.Load("ButtonTap") as AudioClip);
            PlayerPrefs.SetInt("Score", PlayerPrefs.GetInt("Score") + 1);
            col.gameObject.GetComponent<MeshRenderer>().material = Resources.Load("neonPurp") as Material;
            col.gameObject.GetComponent<ObstacleCube>().Triggered = true;
            Grounded = true;
            Instantiate(Resources.Load("CubeOutline") as GameObject, new Vector3(GameObject.Find("Player").transform.position.x, GameObject.Find("Player").transform.position.y - 0.1f, GameObject.Find("Player").transform.position.z), transform.rotation);
        }


        //*****************************CUBES***************************

        if (col.gameObject.tag == "Cubes2") {
            // In Eye mode a hit runs a life ladder: Life n from 2 to 6 stores n - 1 and destroys
            // this object, and Life 1 ends the game. For example, Life 4 stores 3. Any other Life
            // value does nothing, and the Life field itself is not changed.
            if (PlayerPower.Eye == true) {
                // A Roboto hit during DropKill destroys the Roboto and costs nothing.
                if (col.gameObject.name == "Roboto(Clone)") {
                    if (DropKill == true) {
                        Instantiate(Resources.Load("ExplodeFx") as GameObject, transform.position, transform.rotation);
                        Destroy(col.gameObject);

                    } else {
                        if (Life == 1) {
                            GameOver();

                        } else if (Life == 2) {
                            PlayerPrefs.SetInt("Life", 1);
                            Instantiate(Resources.Load("CrashParticles") as GameObject, gameObject.transform.position, gameObject.transform.rotation);
                            Destroy(gameObject);

                        } else if (Life == 3) {
                            PlayerPrefs.SetInt("Life", 2);
                            Instantiate(Resources.Load("CrashParticles") as GameObject, gameObject.transform.position, gameObject.transform.rotation);
                            Destroy(gameObject);

                        } else if (Life == 4) {
                            PlayerPrefs.SetInt("Life", 3);
                            Instantiate(Resources.Load("CrashParticles") as GameObject, gameObject.transform.position, gameObject.transform.rotation);
                            Destroy(gameObject);

                        } else if (Life == 5) {
                            PlayerPrefs.SetInt("Life", 4);
                            Instantiate(Resources.Load("CrashParticles") as GameObject, gameObject.transform.position, gameObject.transform.rotation);
                            Destroy(gameObject);

                        } else if (Life == 6) {
                            PlayerPrefs.SetInt("Life", 5);
                            Instantiate(Resources.Load("CrashParticles") as GameObject, gameObject.transform.position, gameObject.transform.rotation);
                            Destroy(gameObject);
                        }
                    }
                } else {

                    // Other Cubes2 objects in Eye mode use the same ladder with no DropKill
                    // exemption.
                    if (Life == 1) {
                        GameOver();

                    } else
                    if (Life == 2) {
                        PlayerPrefs.SetInt("Life", 1);
                        Instantiate(Resources.Load("CrashParticles") as GameObject, gameObject.transform.position, gameObject.transform.rotation);
                        Destroy(gameObject);

                    } else
                    if (Life == 3) {
                        PlayerPrefs.SetInt("Life", 2);
                        Instantiate(Resources.Load("CrashParticles") as GameObject, gameObject.transform.position, gameObject.transform.rotation);
                        Destroy(gameObject);

                    } else
                    if (Life == 4) {
                        PlayerPrefs.SetInt("Life", 3);
                        Instantiate(Resources.Load("CrashParticles") as GameObject, gameObject.transform.position, gameObject.transform.rotation);
                        Destroy(gameObject);

                    } else
                    if (Life == 5) {
                        PlayerPrefs.SetInt("Life", 4);
                        Instantiate(Resources.Load("CrashParticles") as GameObject, gameObject.transform.position, gameObject.transform.rotation);
                        Destroy(gameObject);

                    } else
                    if (Life == 6) {
                        PlayerPrefs.SetInt("Life", 5);
                        Instantiate(Resources.Load("CrashParticles") as GameObject, gameObject.transform.position, gameObject.transform.rotation);
                        Destroy(gameObject);
                    }

                }

            } else {
                // Outside Eye mode a Roboto is destroyed free with Shield set to 1 or during
                // DropKill. Otherwise Life 2 spends the spare life and the player survives, while
                // any other Life ends the game.
                if (col.gameObject.name == "Roboto(Clone)") {

                    if (PlayerPrefs.GetInt("Shield") == 1) {
                        Instantiate(Resources.Load("ExplodeFx") as GameObject, transform.position, transform.rotation);
                        Destroy(col.gameObject);
                    } else {

                        if (DropKill == true) {
                            Instantiate(Resources.Load("ExplodeFx") as GameObject, transform.position, transform.rotation);
                            Destroy(col.gameObject);

                        }

                        else {


                            if (Life == 2) {
                                // Hides the object named "2", then destroys the Roboto and lowers
                                // Life to 1 in both PlayerPrefs and the field.
                                GameObject.Find("2").gameObject.SetActive(false);

                                Instantiate(Resources.Load("ExplodeFx") as GameObject, transform.position, transform.rotation);
                                GameObject.Find("Main Camera").GetComponent<AudioSource>().PlayOneShot(Resources.Load("Point 8Bit") as AudioClip);
                                GameObject.Find("Main Camera").GetComponent<AudioSource>().PlayOneShot(Resources.Load("Drop") as AudioClip);
                                Destroy(col.gameObject);
                                PlayerPrefs.SetInt("Life", 1);

                                Life = 1;
                            } else {
                                GameOver();
                            }
                        }
                    }

                } else {

                    // With a shield, a Cubes2 object is destroyed unless its root is tagged Floor,
                    // which still ends the game. Without a shield every such hit ends the game.
                    if (PlayerPrefs.GetInt("Shield") == 1) {
                        if (col.transform.root.tag != "Floor") {
                            Instantiate(Resources.Load("ExplodeFx") as GameObject, transform.position, transform.rotation);
                            Destroy(col.gameObject);
                        } else {
                            GameOver();
                        }
                    } else {
                        GameOver();

                    }
                }

            }
        }
    }

    /// <summary>
    /// Runs from the landing, so DropKill lasts 1.1 scaled seconds after touching ground.
    /// </summary>
    IEnumerator DisableDropKill() {
        yield return new WaitForSeconds(1.1f);
        DropKill = false;
    }

    /// <summary>
    /// Also split into separate ifs, so one trigger can match several branches.
    /// </summary>
    void OnTriggerEnter(Collider col) {

        // Disabling this script stops FixedUpdate from turning gravity back on, so the upward push
        // carries the player away. The push is 30000 * deltaTime, so a deltaTime of 0.02 gives
        // 600.
        if (col.gameObject.name == "UfoTeleport") {
            GetComponent<PlayerMovement>().enabled = false;
            GetComponent<Rigidbody>().useGravity = false;
            GetComponent<Rigidbody>().velocity = Vector3.zero;

            GetComponent<Rigidbody>().AddForce(Vector3.up * 3000 * Time.deltaTime * 10);
        }

        //***************************************OBSTACLES**************************************

        if (col.gameObject.tag == "Obstacle") {

            // Eye mode uses the same Life ladder as the Cubes2 collisions: store Life - 1 and
            // destroy this object, or end the game at Life 1.
            if (PlayerPower.Eye == true) {
                if (Life == 1) {
                    GameOver();

                } else if (Life == 2) {
                    PlayerPrefs.SetInt("Life", 1);
                    Instantiate(Resources.Load("CrashParticles") as GameObject, gameObject.transform.position, gameObject.transform.rotation);
                    Destroy(gameObject);

                } else if (Life == 3) {
                    PlayerPrefs.SetInt("Life", 2);
                    Instantiate(Resources.Load("CrashParticles") as GameObject, gameObject.transform.position, gameObject.transform.rotation);
                    Destroy(gameObject);

                } else if (Life == 4) {
                    PlayerPrefs.SetInt("Life", 3);
                    Instantiate(Resources.Load("CrashParticles") as GameObject, gameObject.transform.position, gameObject.transform.rotation);
                    Destroy(gameObject);

                } else if (Life == 5) {
                    PlayerPrefs.SetInt("Life", 4);
                    Instantiate(Resources.Load("CrashParticles") as GameObject, gameObject.transform.position, gameObject.transform.rotation);
                    Destroy(gameObject);

                } else if (Life == 6) {
                    PlayerPrefs.SetInt("Life", 5);
                    Instantiate(Resources.Load("CrashParticles") as GameObject, gameObject.transform.position, gameObject.transform.rotation);
                    Destroy(gameObject);
                }
            }


            else {
                // Obstacles not named "Floor / Celling": at Life 2 the spare life is spent, a
                // small hop up follows and the obstacle stays. Otherwise a shield destroys the
                // obstacle unless its parent's root is tagged Floor, and anything else ends the
                // game.
                if (col.gameObject.name != "Floor / Celling") {

                    if (Life == 2) {
                        GameObject.Find("2").gameObject.SetActive(false);
                        Instantiate(Resources.Load("ExplodeFx") as GameObject, transform.position, transform.rotation);
                        GameObject.Find("Main Camera").GetComponent<AudioSource>().PlayOneShot(Resources.Load("Point 8Bit") as AudioClip);
                        GameObject.Find("Main Camera").GetComponent<AudioSource>().PlayOneShot(Resources.Load("Drop") as AudioClip);
                        PlayerPrefs.SetInt("Life", 1);

                        Life = 1;

                        GetComponent<Rigidbody>().AddForce(Vector3.up * 100);
                    } else {
                        if (col.transform.parent.root.tag != "Floor") {

                            if (PlayerPrefs.GetInt("Shield") == 1) {

                                Instantiate(Resources.Load("ExplodeFx") as GameObject, transform.position, transform.rotation);
                                Destroy(col.gameObject);
                            } else {
                                GameOver();
                            }
                        } else {
                            GameOver();
                        }
                    }
                } else {
                    // "Floor / Celling" ignores Life: it is destroyed with a shield and ends the
                    // game without one.
                    if (PlayerPrefs.GetInt("Shield") == 1) {

                        Instantiate(Resources.Load("ExplodeFx") as GameObject, transform.position, transform.rotation);
                        Destroy(col.gameObject);
                    } else {
                        GameOver();

                    }
                }
            }
        }


        // Passing through a Cubes or Floor trigger hides its child "Obstacle", adds 1 to the
        // stored Score, recolors it and marks it Triggered. A child with that name must exist.
        if (col.gameObject.tag == "Cubes" || col.gameObject.tag == "Floor") {
            col.gameObject.transform.FindChild("Obstacle").gameObject.SetActive(false);
            Instantiate(Resources.Load("CircleParticles") as GameObject, col.transform.position, transform.rotation);
            GameObject.Find("Main Camera").GetComponent<AudioSource>().PlayOneShot(Resources.Load("Enter1") as AudioClip);

            PlayerPrefs.SetInt("Score", PlayerPrefs.GetInt("Score") + 1);
            col.gameObject.GetComponent<MeshRenderer>().material = Resources.Load("neonPurp") as Material;
            col.gameObject.GetComponent<ObstacleCube>().Triggered = true;
        }

        // Reaching the finish sets GameOver to 1 and unlocks the next level. With LvlSelected 4
        // and LvlUnlocked 4, LvlUnlocked becomes 5. With LvlSelected 2 and LvlUnlocked 5 it is
        // left alone.
        if (col.gameObject.name == "FinishLine") {
            PlayerPrefs.SetInt("GameOver", 1);

            if (PlayerPrefs.GetInt("LvlSelected") + 1 >= PlayerPrefs.GetInt("LvlUnlocked")) {
                PlayerPrefs.SetInt("LvlUnlocked", PlayerPrefs.GetInt("LvlSelected") + 1);
            }

            PlayerPrefs.SetInt("RestartNext", 1);
            GameObject.Find("Main Camera").GetComponent<AudioSource>().PlayOneShot(Resources.Load("Crash Hit") as AudioClip);
            // Reuses the game-over retry panel with new button and title text, and sets
            // RestartNext.
            GameObject.Find("GUI Settings").transform.FindChild("Retry Panel").gameObject.SetActive(true);
            GameObject.Find("Retry Panel").transform.FindChild("Retry Button").transform.FindChild("Txt1").GetComponent<Text>().text = "下一关";
            GameObject.Find("Retry Panel").transform.FindChild("Title").GetComponent<Text>().text = "挑战成功";

            GameObject.Find("Main Camera").GetComponent<AudioSource>().PlayOneShot(Resources.Load("BoostSFx") as AudioClip);
            GameObject.Find("Main Camera").GetComponent<AudioSource>().PlayOneShot(Resources.Load("MissionComplete") as AudioClip);


            Instantiate(Resources.Load("CrashParticles") as GameObject, transform.position, transform.rotation);

            // Level 15 hides the retry button so no next level is offered.
            if (PlayerPrefs.GetInt("LvlSelected") == 15) {
                GameObject.Find("Retry Panel").transform.FindChild("Retry Button").gameObject.SetActive(false);
            }

            Destroy(gameObject);

        }


    }

    /// <summary>
    /// Random.Range(0, 5) on ints returns 0 to 4, so an interstitial shows on about one game over
    /// in five. Resetting timeScale to 1 undoes any slow motion, and destroying this object also
    /// stops its coroutines.
    /// </summary>
    public void GameOver() {

        if (Random.Range(0, 5) == 0) {
            Chartboost.showInterstitial(CBLocation.Default);
        }
        Camera.main.GetComponent < PlayerPower>().enabled = false;
        PlayerPrefs.SetInt("GameOver", 1);
        Time.timeScale = 1f;
        Camera.main.GetComponent<PlayerPower > ().enabled = false;
        Camera.main.GetComponent<AudioSource>().PlayOneShot(Resources.Load("Crash Hit") as AudioClip);
        GameObject.Find("GUI Settings").transform.FindChild("Retry Panel").gameObject.SetActive(true);
        // Levels 0 and 100 are score runs: they show the high-score panel and stop ScoreUpdate.
        if (PlayerPrefs.GetInt("LvlSelected") == 0 || PlayerPrefs.GetInt("LvlSelected") == 100) {
            GameObject.Find("Score").transform.FindChild("HighScorePanel").gameObject.SetActive(true);

            GameObject.Find("Score Points").GetComponent<ScoreUpdate>().enabled = false;
        }

        // If "Score Points" is absent, ScoreLast keeps its earlier value, which starts at 0.
        if (GameObject.Find("Score Points") != null) {
            ScoreLast = int.Parse(GameObject.Find("Score Points").GetComponent<Text>().text);
        }
        // Level 0 keeps its best in HighScore and level 100 keeps its best in HighScoreX. A tie
        // does not overwrite either.
        if (ScoreLast > PlayerPrefs.GetInt("HighScore") && PlayerPrefs.GetInt("LvlSelected") == 0) {
            PlayerPrefs.SetInt("HighScore", ScoreLast);
        }

        if (ScoreLast > PlayerPrefs.GetInt("HighScoreX") && PlayerPrefs.GetInt("LvlSelected") == 100) {
            PlayerPrefs.SetInt("HighScoreX", ScoreLast);
        }
        Instantiate(Resources.Load("CrashParticles") as GameObject, transform.position, transform.rotation);
        Destroy(GameObject.Find("Boost"));
        Destroy(gameObject);
    }
}
