/*
 * Builds the two playable scenes in code, as named, tagged and parented objects with components,
 * placed where the scripts look for them with Find, FindChild and tags. Register gives the
 * builders to SceneManager by index, so that Application.LoadLevel can build either scene. Make
 * creates and parents an object, Place sets its world position, Click wires button handlers, and
 * Frames fills the texture arrays. The GameObject constructor runs Awake at once, so an Awake sees
 * only the objects made before it. Objects switched off here stay hidden from Find until a script
 * turns them on.
 */
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// The scenes the editor would hold, built as objects named as the scripts find them.
/// </summary>
public static class Scenes
{
    /// <summary>
    /// Registers the runner as scene 0 and the spikes game as scene 1.
    /// </summary>
    public static void Register()
    {
        SceneManager.Register(0, Runner);
        SceneManager.Register(1, Spikes);
    }

    /// <summary>
    /// The endless runner: camera, player, power bar, panels, texts, skin picker, tutorial and things to touch.
    /// </summary>
    public static void Runner()
    {
        GameObject camera = Make("Camera", null);
        // Only the Main Camera carries the MainCamera tag, which is what Camera.main looks for,
        // and it holds the game manager whose StartGame the menu button calls.
        GameObject mainCamera = Make("Main Camera", camera, typeof(Camera), typeof(AudioSource), typeof(Animator), typeof(gamemanager), typeof(PlayerPower));
        mainCamera.tag = "MainCamera";
        Make("2", null);

        GameObject player = Place(Make("Player", null, typeof(Rigidbody), typeof(BoxCollider), typeof(MeshRenderer), typeof(Animator), typeof(PlayerMovement), typeof(TexAnimHandler)), -1.1f, 0f, 2f);
        player.tag = "Player";
        // The life count is set after Make, so the player's Awake runs before Life is 2.
        player.GetComponent<PlayerMovement>().Life = 2;
        // Kept so that the skin buttons below can call this player's handler.
        TexAnimHandler frames = Frames(player.GetComponent<TexAnimHandler>());

        GameObject powerBar = Make("Power Bar", null, typeof(Image));
        // Six hidden segments, named 1 to 6 under the bar, match what Program.Show reads through
        // FindChild.
        for (int i = 1; i <= 6; i++)
        {
            Make(i.ToString(), powerBar).SetActive(false);
        }
        GameObject stuff = Make("Stuff", null);
        Make("GravityUp", stuff).SetActive(false);
        Make("GravityDown", stuff).SetActive(false);
        // The retry panel is made inactive, so the button and title added under it stay invisible
        // to Find until the panel is shown.
        GameObject retryPanel = RetryPanel();
        Make("Txt1", Make("Retry Button", retryPanel), typeof(Text)).GetComponent<Text>().text = "Retry";
        Make("Title", retryPanel, typeof(Text)).GetComponent<Text>().text = "Game Over";

        GameObject score = Make("Score", null);
        GameObject highScorePanel = Make("HighScorePanel", score);
        Make("Best Score", highScorePanel, typeof(Text), typeof(ScoreUpdate));
        // Switched off after Best Score is made, so Best Score's Awake ran while it was still
        // active.
        highScorePanel.SetActive(false);
        Make("Score Points", score, typeof(Text), typeof(ScoreUpdate));
        Make("Percentage", score, typeof(Text), typeof(ScoreUpdate));
        Make("Boost", null);
        Make("Spectrum", null, typeof(Spectrum), typeof(PositionSpectrum));

        Make("Bubble Text", null, typeof(Text));
        Make("PowerUpTxt", null, typeof(Text));
        GameObject cubePanel = Make("Cube Panel", null, typeof(Animator));
        Make("Lock", Make("Buble", cubePanel, typeof(Animator)));
        Click(Make("Next", cubePanel, typeof(Button)), frames.NextSkin);
        Click(Make("Previous", cubePanel, typeof(Button)), frames.PreviousSkin);
        GameObject textName = Make("TextName", null);
        Make("Text", Click(Make("Change", textName, typeof(Button)), frames.SelectSkin), typeof(Text));
        Make("Select", textName).SetActive(false);

        GameObject mainMenu = Click(Make("Main Menu", null, typeof(Button)), mainCamera.GetComponent<gamemanager>().StartGame);
        Make("Tutorial", mainMenu, typeof(Animator));
        GameObject guide = Make("Tutorial Guide", null, typeof(Animator), typeof(Tutorial), typeof(Button));
        guide.GetComponent<Animator>().enabled = false;
        Click(guide, guide.GetComponent<Tutorial>().Next);
        // Two objects are named "Tutorial". While both are active, Find returns the one under Main
        // Menu, because it was made first.
        Make("Tutorial", Make("Tutorial Bubble", guide), typeof(Text));

        // Floor sits at x 0 and Cube at x 3, both at y -1, tagged "Floor" and "Cubes".
        Block("Floor", "Floor", 0f);
        Block("Cube", "Cubes", 3f);
        // The saw sits at x 6 under Hazards and is the only object tagged "Obstacle".
        Place(Make("Saw", Make("Hazards", null), typeof(BoxCollider)), 6f, 0f, 2f).tag = "Obstacle";
        Place(Make("FinishLine", null, typeof(BoxCollider)), 30f, 0f, 2f);
        Place(Make("UFO Plane", null, typeof(BoxCollider), typeof(UfoAnimate)), 9f, 2f, 2f);
        Place(Make("UfoTeleport", null, typeof(BoxCollider)), 9f, 3f, 2f);
        Place(Make("Portal", null, typeof(BoxCollider), typeof(portal)), 12f, 0f, 2f);
        GameObject gate = Make("Gate", null);
        GameObject portalOne = Place(Make("Portal 1", gate, typeof(BoxCollider), typeof(portal)), 15f, 0f, 2f);
        Make("PortalBtn", portalOne);
        // PortalBtnON starts hidden, and PortalBtn is shown in its place.
        Make("PortalBtnON", portalOne).SetActive(false);
        Place(Make("Target", Make("Electricity", gate, typeof(BoxCollider))), 17f, 2f, 2f);
        GameObject platform = Place(Make("Platform", null), 20f, -3f, 2f);
        // AddComponent runs Awake before max is set to 2, so Awake sees the component's default
        // max.
        platform.AddComponent<PositionStart>().max = 2f;
        Place(Make("Diamond", null), 22f, 1f, 2f).AddComponent<ranPos>();
    }

    /// <summary>
    /// The spikes game: camera, the four screen edges, the spawner, the ball and a bouncing spike.
    /// </summary>
    public static void Spikes()
    {
        // The tag is set before the next line, because Camera.main is only found through it.
        Place(Make("Main Camera", null, typeof(Camera), typeof(AudioSource)), 0f, 0f, -10f).tag = "MainCamera";
        // The two viewport corners give the edges' world x and y; Left, Right, Top and Down are
        // placed on them at z 10.
        Vector3 lowerLeft = Camera.main.ViewportToWorldPoint(new Vector3(0f, 0f, 0f));
        Vector3 upperRight = Camera.main.ViewportToWorldPoint(new Vector3(1f, 1f, 0f));
        Place(Make("Left", null, typeof(RectTransform)), lowerLeft.x, 0f, 10f);
        Place(Make("Right", null, typeof(RectTransform)), upperRight.x, 0f, 10f);
        Place(Make("Top", null, typeof(RectTransform)), 0f, upperRight.y, 10f);
        Place(Make("Down", null, typeof(RectTransform)), 0f, lowerLeft.y, 10f);
        Make("Spawner", null, typeof(SpawnSpikes));
        Place(Make("Ball", null), 0f, 0f, 10f).tag = "Ball";
        // The bouncer's polygon collider starts switched off, so Program.Touch reports no contact
        // for it until a script enables it.
        Place(Make("Bouncer", null, typeof(Rigidbody2D), typeof(PolygonCollider2D), typeof(SpikeBounce)), 0f, 0f, 10f).GetComponent<PolygonCollider2D>().enabled = false;
        // Scene 1 gets a retry panel with only a Restart child and no Retry Button.
        RetryPanel();
    }

    /// <summary>
    /// A shot, as the beam power would fire one (that power's script is not among these), with the player's frames.
    /// </summary>
    public static GameObject Shot()
    {
        // Made by the shot command; Program.Show prints its texture while it exists.
        GameObject shot = Make("Shot", null, typeof(MeshRenderer), typeof(TexAnimHandler));
        Frames(shot.GetComponent<TexAnimHandler>());
        return shot;
    }

    static GameObject RetryPanel()
    {
        GameObject retryPanel = Make("Retry Panel", Make("GUI Settings", null));
        Make("Restart", retryPanel, typeof(RestartButton));
        retryPanel.SetActive(false);
        return retryPanel;
    }

    static void Block(string name, string tag, float x)
    {
        GameObject block = Place(Make(name, null, typeof(MeshRenderer), typeof(BoxCollider), typeof(ObstacleCube)), x, -1f, 2f);
        block.tag = tag;
        Make("Obstacle", block);
    }

    /// <summary>
    /// The components' Awake runs inside the constructor, before the parent is set, so Awake sees
    /// the object at the root.
    /// </summary>
    static GameObject Make(string name, GameObject parent, params Type[] components)
    {
        GameObject go = new GameObject(name, components);
        go.transform.parent = parent == null ? null : parent.transform;
        return go;
    }

    static GameObject Place(GameObject go, float x, float y, float z)
    {
        go.transform.position = new Vector3(x, y, z);
        return go;
    }

    static GameObject Click(GameObject go, Action handler)
    {
        // The object must already have a Button component, as every caller gives it through Make.
        go.GetComponent<Button>().onClick.AddListener(handler);
        return go;
    }

    /// <summary>
    /// The characters' animation frames, blank textures named by array and index, as the editor would assign them.
    /// </summary>
    static TexAnimHandler Frames(TexAnimHandler frames)
    {
        // The array lengths are frame counts, from 2 to 7 frames each.
        frames.Robot = Blank("Robot", 3);
        frames.EvilRobot = Blank("EvilRobot", 5);
        frames.EyeTexures = Blank("EyeTexures", 7);
        frames.SmileTexures = Blank("SmileTexures", 2);
        frames.Alein = Blank("Alein", 6);
        frames.EvilSkull = Blank("EvilSkull", 2);
        frames.Zombie = Blank("Zombie", 2);
        return frames;
    }

    static Texture2D[] Blank(string name, int count)
    {
        // For example, Blank("Zombie", 2) gives two 1x1 textures named "Zombie 0" and "Zombie 1".
        return Enumerable.Range(0, count).Select(i => new Texture2D(1, 1) { name = name + " " + i }).ToArray();
    }
}
