/*
 * Plays scene 0 of the runner through the stub engine and checks the game's rules from outside.
 * Each test loads the scene, drives it with taps, button presses, clicks, contacts and Engine.Run
 * or Engine.Frame, then reads back positions, velocities, shown objects, clone counts and
 * PlayerPrefs. Sounds and animator triggers are checked as the "sound: CLIP" and "animator OBJECT:
 * TRIGGER" lines that the AudioSource and Animator stubs print. The stub PlayerPrefs is a static
 * store that only DeleteAll empties, so tests that load more than once clear keys between runs or
 * rely on them carrying over.
 */
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using Object = UnityEngine.Object;

public class RunnerTests : SceneTest
{
    /// <summary>
    /// Clone names of every obstacle kind, counted together to tell whether any obstacle was
    /// spawned.
    /// </summary>
    static readonly string[] ObstacleClones = { "Piramid3D(Clone)", "Circle3D(Clone)", "BoostCube(Clone)", "Lazer(Clone)", "PortalX(Clone)", "Row1(Clone)", "Row2(Clone)" };
    /// <summary>
    /// Clone names of the music blocks; exactly one of them exists right after load.
    /// </summary>
    static readonly string[] BlockClones = { "MusicCube(Clone)", "MusicCubeTop(Clone)", "MusicCubeTop2(Clone)" };

    /// <summary>
    /// Whether each of the Power Bar's children named 1 to 6 is active, in that order, so index 0
    /// is child 1.
    /// </summary>
    static bool[] Segments()
    {
        return Enumerable.Range(1, 6).Select(i => Find("Power Bar").transform.FindChild(i.ToString()).gameObject.activeSelf).ToArray();
    }

    /// <summary>
    /// A Life of 1 makes the next damaging hit the fatal one, which the game-over tests need.
    /// </summary>
    static void LastLife()
    {
        Get<PlayerMovement>("Player").Life = 1;
    }

    [Fact]
    public void MainMenuStartsARunAndTapsWaitForIt()
    {
        // GameOver starts at 1 to show that clicking Main Menu resets it to 0.
        PlayerPrefs.SetInt("GameOver", 1);
        Load(0);
        // Before Main Menu is clicked, a tap does not jump.
        Tap(960f);
        Assert.Equal(0f, Get<Rigidbody>("Player").velocity.y);
        Click("Main Menu");
        Assert.True(Get<gamemanager>("Main Camera").GameStarted);
        Assert.Equal(0, PlayerPrefs.GetInt("GameOver"));
    }

    [Fact]
    public void TapsJumpTwiceUntilAFloorContact()
    {
        Load(0);
        Click("Main Menu");
        Rigidbody body = Get<Rigidbody>("Player");
        Tap(960f);
        // Assert.Equal uses the stub Vector3's default struct Equals, so all three floats must
        // match exactly.
        Assert.Equal(new Vector3(0f, 5f, 0f), body.velocity);
        Assert.Equal(1, Said("sound: Jump"));
        body.velocity = Vector3.zero;
        // A second tap before any floor contact still jumps; the third one below does not.
        Tap(960f);
        Assert.Equal(5f, body.velocity.y);
        body.velocity = Vector3.zero;
        Tap(960f);
        Assert.Equal(0f, body.velocity.y);
        // After a floor contact jumps work again.
        Hit("Floor");
        // A tap at Screen.height / 6 (320 pixels at the stub's default 1920 height) is ignored,
        // while one pixel higher jumps.
        Tap(Screen.height / 6f);
        Assert.Equal(0f, body.velocity.y);
        Tap(Screen.height / 6f + 1f);
        Assert.Equal(5f, body.velocity.y);
    }

    [Fact]
    public void GravitySwitchSlowsTimeInStepsPushesUpAndTurnsJumpsDown()
    {
        Load(0);
        Click("Main Menu");
        Press("GravitySwitch");
        Assert.True(Shown("GravityUp"));
        Assert.False(Shown("GravityDown"));
        // Records Time.timeScale only when it changes, starting from its value right after the
        // press, so the list is the step sequence: down from 0.6 to 0.4, then up through 0.65, 0.8
        // and 0.95 to 1.
        var scales = new System.Collections.Generic.List<float> { Time.timeScale };
        for (int i = 0; i < 120; i++)
        {
            Engine.Frame();
            if (Time.timeScale != scales.Last())
            {
                scales.Add(Time.timeScale);
            }
        }
        Assert.Equal(new[] { 0.6f, 0.4f, 0.65f, 0.8f, 0.95f, 1f }, scales);
        Rigidbody body = Get<Rigidbody>("Player");
        // While switched, gravity is off and the player is pushed upward, so its vertical velocity
        // grows over 0.1 s.
        Assert.False(body.useGravity);
        float rising = body.velocity.y;
        Engine.Run(0.1f);
        Assert.True(body.velocity.y > rising);
        // A jump while switched sets a downward velocity of 5.
        Tap(960f);
        Assert.Equal(-5f, body.velocity.y);
        // Switching back shows the down icon and turns gravity on again within 0.1 s.
        Press("GravitySwitch");
        Assert.True(Shown("GravityDown"));
        Engine.Run(0.1f);
        Assert.True(body.useGravity);
    }

    [Fact]
    public void BoostSpendsPowerRunsAheadAndEasesBack()
    {
        Load(0);
        Image bar = Get<Image>("Power Bar");
        Transform player = Find("Player").transform;
        Press("Boost");
        // Image.fillAmount starts at 1 in the stub, so one boost costs 0.4 of the bar; three
        // decimals allow for float rounding.
        Assert.Equal(0.6f, bar.fillAmount, 3);
        Engine.Run(0.25f);
        Assert.True(player.position.x > 1f);
        Engine.Run(8f);
        // After the boost the player settles back at x = -1.1.
        Assert.Equal(-1.1f, player.position.x, 2);
        // A bar at exactly 0.4 is not enough: the boost is refused, the bar keeps 0.4 and the
        // player stays put.
        bar.fillAmount = 0.4f;
        Press("Boost");
        Engine.Run(0.25f);
        Assert.Equal(0.4f, bar.fillAmount);
        Assert.Equal(-1.1f, player.position.x, 2);
    }

    [Fact]
    public void DropNeedsSpeedCrashesOnTheFloorAndKillsRobotsForAWhile()
    {
        Load(0);
        Click("Main Menu");
        Rigidbody body = Get<Rigidbody>("Player");
        // Drop does nothing before a jump: no Fall sound.
        Press("Drop");
        Assert.Equal(0, Said("sound: Fall"));
        Tap(960f);
        Press("Drop");
        // After one jump, Drop replaces the upward velocity of 5 with a downward one of 5.
        Assert.Equal(new Vector3(0f, -5f, 0f), body.velocity);
        Assert.Equal(1, Said("sound: Fall"));
        Hit("Floor");
        Assert.Equal(1, Count("CrashParticles(Clone)"));
        Assert.Equal(1, Said("sound: DropKill"));
        // Right after the drop lands, a robot contact destroys the robot and the object "2" stays
        // shown, so no life is lost.
        Hit("Roboto(Clone)");
        Assert.Equal(0, Count("Roboto(Clone)"));
        Assert.True(Shown("2"));
        // 1.2 s later that window has closed: a fresh robot contact hides "2".
        Engine.Run(1.2f);
        Object.Instantiate(Resources.Load("Roboto"));
        Hit("Roboto(Clone)");
        Assert.False(Shown("2"));
        // With gravity switched and the player rising, Drop no longer forces a downward velocity.
        Press("GravitySwitch");
        body.velocity = new Vector3(0f, 5f, 0f);
        Press("Drop");
        Assert.True(body.velocity.y > 0f);
    }

    [Fact]
    public void FloorsCubesAndTriggersScoreAndLightBlocks()
    {
        Load(0);
        // A floor contact marks the floor triggered and gives it the neonPurp material but scores
        // nothing.
        Hit("Floor");
        Assert.True(Get<ObstacleCube>("Floor").Triggered);
        Assert.Equal("neonPurp", Get<MeshRenderer>("Floor").material.name);
        Assert.Equal(0, PlayerPrefs.GetInt("Score"));
        Object.Instantiate(Resources.Load("MusicCube"));
        // Only checks that a music cube contact logs no exception.
        Hit("MusicCube(Clone)");
        Assert.DoesNotContain("exception", Printed.ToString());
        // A cube contact scores 1 and spawns one outline; entering the cube's trigger then hides
        // its Obstacle child, spawns particles and adds a second point shown in Score Points.
        Hit("Cube");
        Assert.Equal(1, PlayerPrefs.GetInt("Score"));
        Assert.True(Get<ObstacleCube>("Cube").Triggered);
        Assert.Equal("neonPurp", Get<MeshRenderer>("Cube").material.name);
        Assert.Equal(1, Count("CubeOutline(Clone)"));
        Enter("Cube");
        Assert.False(Find("Cube").transform.FindChild("Obstacle").gameObject.activeSelf);
        Assert.Equal(1, Count("CircleParticles(Clone)"));
        Assert.Equal(2, PlayerPrefs.GetInt("Score"));
        Assert.Equal("2", Get<Text>("Score Points").text);
    }

    [Fact]
    public void HitsFollowShieldLifeAndEye()
    {
        // With a shield, a robot contact removes the robot but no life, and even the saw on the
        // last life does not end the game.
        PlayerPrefs.SetInt("Shield", 1);
        Load(0);
        Hit("Roboto(Clone)");
        Assert.Equal(0, Count("Roboto(Clone)"));
        Assert.True(Shown("2"));
        LastLife();
        Enter("Saw");
        Assert.False(Shown("Saw"));
        Assert.Equal(0, PlayerPrefs.GetInt("GameOver"));

        // Without a shield the robot costs a life (Life becomes 1), and the saw on that last life
        // ends the game and hides the player.
        PlayerPrefs.DeleteAll();
        Load(0);
        Hit("Roboto(Clone)");
        Assert.False(Shown("2"));
        Assert.Equal(1, PlayerPrefs.GetInt("Life"));
        Assert.Equal(0, Count("Roboto(Clone)"));
        Enter("Saw");
        Assert.Equal(1, PlayerPrefs.GetInt("GameOver"));
        Assert.False(Shown("Player"));

        PlayerPrefs.DeleteAll();
        // With skin 2 and 3 lives, Eye is set after a 0.1 s run; a robot contact then takes one
        // life and hides the player with a crash, but the game goes on.
        PlayerPrefs.SetInt("CharacterSelect", 2);
        PlayerPrefs.SetInt("Life", 3);
        Load(0);
        Engine.Run(0.1f);
        Assert.True(PlayerPower.Eye);
        Hit("Roboto(Clone)");
        Assert.Equal(2, PlayerPrefs.GetInt("Life"));
        Assert.False(Shown("Player"));
        Assert.Equal(1, Count("CrashParticles(Clone)"));
        Assert.Equal(0, PlayerPrefs.GetInt("GameOver"));
    }

    [Fact]
    public void GameOverStopsTheRunAndKeepsTheBestScore()
    {
        PlayerPrefs.SetInt("HighScore", 5);
        Load(0);
        // Score is set after load and a frame runs before the hit, so 7 is what the game over
        // compares with the stored best of 5.
        PlayerPrefs.SetInt("Score", 7);
        Engine.Frame();
        LastLife();
        // The game over resets a slowed time scale to 1.
        Time.timeScale = 0.4f;
        Hit("Roboto(Clone)");
        Assert.Equal(1, PlayerPrefs.GetInt("GameOver"));
        Assert.Equal(1f, Time.timeScale);
        Assert.False(Get<PlayerPower>("Main Camera").enabled);
        Assert.True(Shown("Retry Panel"));
        Assert.True(Shown("HighScorePanel"));
        Assert.False(Get<ScoreUpdate>("Score Points").enabled);
        Assert.Equal(7, PlayerPrefs.GetInt("HighScore"));
        Assert.False(Shown("Player"));
        Assert.False(Shown("Boost"));
        Assert.Equal(1, Said("sound: Crash Hit"));
    }

    [Fact]
    public void HighScoreKeysFollowTheLevel()
    {
        // Level 100 keeps its best in HighScoreX and shows the high-score panel; level 5 writes
        // neither key and keeps the panel hidden.
        foreach (int level in new[] { 100, 5 })
        {
            PlayerPrefs.DeleteAll();
            PlayerPrefs.SetInt("LvlSelected", level);
            Load(0);
            PlayerPrefs.SetInt("Score", 4);
            Engine.Frame();
            LastLife();
            Hit("Roboto(Clone)");
            Assert.Equal(level == 100 ? 4 : 0, PlayerPrefs.GetInt("HighScoreX"));
            Assert.Equal(0, PlayerPrefs.GetInt("HighScore"));
            Assert.Equal(level == 100, Shown("HighScorePanel"));
        }
    }

    [Fact]
    public void FinishLineUnlocksTheNextLevelNeverLowerAndEndsAtFifteen()
    {
        // Finishing level 3 ends the run, unlocks level 4, sets RestartNext and changes the retry
        // texts to the next-level labels.
        PlayerPrefs.SetInt("LvlSelected", 3);
        Load(0);
        Enter("FinishLine");
        Assert.Equal(1, PlayerPrefs.GetInt("GameOver"));
        Assert.Equal(4, PlayerPrefs.GetInt("LvlUnlocked"));
        Assert.Equal(1, PlayerPrefs.GetInt("RestartNext"));
        Assert.Equal("下一关", Get<Text>("Txt1").text);
        Assert.Equal("挑战成功", Get<Text>("Title").text);
        Assert.True(Shown("Retry Button"));
        Assert.False(Shown("Player"));

        // No key is cleared before this load, so with LvlSelected still 3 the next level, 4, is
        // below 9 and LvlUnlocked keeps 9.
        PlayerPrefs.SetInt("LvlUnlocked", 9);
        Load(0);
        Enter("FinishLine");
        Assert.Equal(9, PlayerPrefs.GetInt("LvlUnlocked"));

        // Level 15 is the last: finishing shows the retry panel without the retry button.
        PlayerPrefs.SetInt("LvlSelected", 15);
        Load(0);
        Enter("FinishLine");
        Assert.True(Shown("Retry Panel"));
        Assert.False(Shown("Retry Button"));
    }

    [Fact]
    public void UfoTakesThePlayerInAndItsTeleportLiftsIt()
    {
        Load(0);
        // enter is set by hand; the plane contact clears it, starts the pull and spawns one
        // entrance effect.
        Get<UfoAnimate>("UFO Plane").enter = true;
        Hit("UFO Plane");
        Assert.True(Get<UfoAnimate>("UFO Plane").teleportSuck);
        Assert.False(Get<UfoAnimate>("UFO Plane").enter);
        Assert.Equal(1, Count("UfoEnterance(Clone)"));
        GameObject player = Find("Player");
        // While taken in, the player is untagged and its renderer, collider and movement are off.
        Assert.Equal("Untagged", player.tag);
        Assert.False(player.GetComponent<MeshRenderer>().enabled);
        Assert.False(player.GetComponent<BoxCollider>().enabled);
        Assert.False(player.GetComponent<PlayerMovement>().enabled);

        Load(0);
        // Entering the teleport instead turns movement and gravity off and lifts the player.
        Enter("UfoTeleport");
        Assert.False(Get<PlayerMovement>("Player").enabled);
        Assert.False(Get<Rigidbody>("Player").useGravity);
        Assert.True(Get<Rigidbody>("Player").velocity.y > 0f);
    }

    [Fact]
    public void PowersFollowTheShownCharacterAndEyeShowsOneSegmentAPlayer()
    {
        Load(0);
        // Skin 1 gives Beam; skin 2 gives Eye after a frame and clears Beam.
        Click("Next");
        Assert.True(PlayerPower.Beam);
        Click("Next");
        Engine.Frame();
        Assert.True(PlayerPower.Eye);
        Assert.False(PlayerPower.Beam);
        // With Eye set but the run not started, no segment shows.
        Assert.All(Segments(), Assert.False);
        Click("Main Menu");
        // A copy of the player makes two Player objects, so Life reads 2 and the first two
        // segments show.
        Object.Instantiate(Find("Player"));
        Engine.Frame();
        Assert.Equal(2, PlayerPrefs.GetInt("Life"));
        Assert.Equal(new[] { true, true, false, false, false, false }, Segments());
        // After a game over, browsing to another skin leaves Eye set.
        PlayerPrefs.SetInt("GameOver", 1);
        Click("Next");
        Engine.Frame();
        Assert.True(PlayerPower.Eye);
    }

    [Fact]
    public void PowerBarShowsNoSegmentForNoPlayerOrMoreThanSix()
    {
        PlayerPrefs.SetInt("CharacterSelect", 2);
        Load(0);
        Click("Main Menu");
        Engine.Frame();
        Assert.True(Segments()[0]);
        // With no object tagged Player, Life is 0 and no segment shows.
        Find("Player").tag = "Untagged";
        Engine.Frame();
        Assert.Equal(0, PlayerPrefs.GetInt("Life"));
        Assert.All(Segments(), Assert.False);
        Find("Player").tag = "Player";
        // Six copies plus the original make 7 players, more than the six segments, so Life is 7
        // and every segment is off.
        for (int i = 0; i < 6; i++)
        {
            Object.Instantiate(Find("Player"));
        }
        Engine.Frame();
        Assert.Equal(7, PlayerPrefs.GetInt("Life"));
        Assert.All(Segments(), Assert.False);
    }

    [Fact]
    public void SkinsBrowseRoundTheSevenWithLabelsFramesAndPowers()
    {
        Load(0);
        // Skin 1 starts locked: its power, price and unlock labels show with the lock.
        Click("Next");
        Assert.Equal(1, PlayerPrefs.GetInt("CharacterSelect"));
        Assert.Equal("技能：射击闪电", Get<Text>("PowerUpTxt").text);
        Assert.Equal("250钻石解锁", Get<Text>("Bubble Text").text);
        Assert.Equal("解锁角色", Find("Change").transform.FindChild("Text").GetComponent<Text>().text);
        Assert.True(Shown("Lock"));
        // After 0.2 s the player shows the skin's first texture frame and only the second power
        // flag is set.
        Engine.Run(0.2f);
        Assert.Equal("EvilRobot 0", Get<MeshRenderer>("Player").material.mainTexture.name);
        Assert.Equal(new[] { false, true, false, false, false, false, false }, Get<TexAnimHandler>("Player").Powers);
        // Owning Skin1 switches the labels to the skin's name and the select text within one
        // frame, and hides the lock.
        PlayerPrefs.SetInt("Skin1", 1);
        Engine.Frame();
        Assert.Equal("闪电先生", Get<Text>("Bubble Text").text);
        Assert.Equal("选择", Find("Change").transform.FindChild("Text").GetComponent<Text>().text);
        Assert.False(Shown("Lock"));
        // Seven skins wrap round: six more Next clicks from 1 reach 0, and Previous from 0 goes to
        // 6.
        for (int i = 0; i < 6; i++)
        {
            Click("Next");
        }
        Assert.Equal(0, PlayerPrefs.GetInt("CharacterSelect"));
        Assert.Equal("方块先生", Get<Text>("Bubble Text").text);
        Click("Previous");
        Assert.Equal(6, PlayerPrefs.GetInt("CharacterSelect"));
        Assert.Equal("2500钻石解锁", Get<Text>("Bubble Text").text);
        // CharacterSelect stays 6 across the reload, so the scene opens on skin 6's power text.
        Load(0);
        Assert.Equal("技能：使用防护罩", Get<Text>("PowerUpTxt").text);
    }

    [Fact]
    public void SelectingAnOwnedSkinClosesThePicker()
    {
        Load(0);
        // Main Menu is disabled first to show that selecting the owned start skin turns it back
        // on.
        Get<Button>("Main Menu").enabled = false;
        Click("Change");
        Assert.Equal(1, Said("animator Main Camera: SkinsOff"));
        Assert.Equal(1, Said("animator Cube Panel: Next"));
        Assert.True(Shown("Select"));
        Assert.False(Shown("Change"));
        Assert.True(Get<Button>("Main Menu").enabled);
    }

    [Fact]
    public void BuyingASkinNeedsItsPriceInDiamonds()
    {
        PlayerPrefs.SetInt("CharacterSelect", 2);
        PlayerPrefs.SetInt("Diamonds", 499);
        Load(0);
        // Skin 2 costs 500: with 499 the purchase is refused with the bubble's Scale trigger and
        // nothing changes; with 520 it is bought, leaving 20.
        Click("Change");
        Assert.Equal(1, Said("animator Buble: Scale"));
        Assert.Equal(0, PlayerPrefs.GetInt("Skin2"));
        Assert.Equal(499, PlayerPrefs.GetInt("Diamonds"));
        Assert.True(Shown("Change"));
        PlayerPrefs.SetInt("Diamonds", 520);
        Click("Change");
        Assert.Equal(1, PlayerPrefs.GetInt("Skin2"));
        Assert.Equal(20, PlayerPrefs.GetInt("Diamonds"));
        Assert.False(Shown("Change"));
    }

    [Fact]
    public void AShotShowsThePlayersTexture()
    {
        Load(0);
        // Runs the shot for 1 s with no logged exception, then checks it picks up the player's
        // current texture within a frame.
        GameObject shot = Scenes.Shot();
        Engine.Run(1f);
        Assert.DoesNotContain("exception", Printed.ToString());
        Texture2D look = new Texture2D(1, 1);
        Get<MeshRenderer>("Player").material.mainTexture = look;
        Engine.Frame();
        Assert.Same(look, shot.GetComponent<MeshRenderer>().material.mainTexture);
    }

    [Fact]
    public void TutorialStepsThroughItsBubble()
    {
        Load(0);
        Text bubble = Find("Tutorial Bubble").transform.FindChild("Tutorial").GetComponent<Text>();
        // The first click opens the tutorial with the greeting and switches the skins view on.
        Click("Tutorial Guide");
        Assert.Equal("你好，我是方先生", bubble.text);
        Assert.True(Get<Animator>("Tutorial Guide").enabled);
        Assert.Equal(1, Said("animator Tutorial: On"));
        Assert.Equal(1, Said("animator Main Camera: Skins"));
        // The four tips follow, each with the player's animator enabled.
        foreach (string tip in new[] { "Jump on Obstacles and Dont fall!", "Here you can change player",
            "See Extras and informations there", "Control gravity boost \n and drop charge with buttons" })
        {
            Click("Tutorial Guide");
            Assert.Equal(tip, bubble.text);
            Assert.True(Get<Animator>("Player").enabled);
        }
        // The sixth click ends it: Enjoy!, skins view off, player animator disabled, guide Off
        // trigger.
        Click("Tutorial Guide");
        Assert.Equal("Enjoy!", bubble.text);
        Assert.Equal(1, Said("animator Main Camera: SkinsOff"));
        Assert.False(Get<Animator>("Player").enabled);
        Assert.Equal(1, Said("animator Tutorial Guide: Off"));
        // A further click starts over at the greeting; each of the seven clicks fired the player's
        // Next trigger once.
        Click("Tutorial Guide");
        Assert.Equal("你好，我是方先生", bubble.text);
        Assert.Equal(7, Said("animator Player: Next"));
    }

    [Fact]
    public void ScoreTextsShowTheirPrefs()
    {
        PlayerPrefs.SetInt("Score", 9);
        PlayerPrefs.SetInt("PercentageInt", 40);
        PlayerPrefs.SetInt("HighScore", 12);
        PlayerPrefs.SetInt("HighScoreX", 30);
        Load(0);
        // Right after load the score text reads 0 though Score was 9; once Score is 3, one frame
        // updates it.
        Assert.Equal("0", Get<Text>("Score Points").text);
        PlayerPrefs.SetInt("Score", 3);
        // The high-score panel is activated by hand so its percentage and best texts update.
        Find("Score").transform.FindChild("HighScorePanel").gameObject.SetActive(true);
        Engine.Frame();
        Assert.Equal("3", Get<Text>("Score Points").text);
        Assert.Equal("40%", Get<Text>("Percentage").text);
        Assert.Equal("Best 12", Get<Text>("Best Score").text);
        // Level 100 switches the best text to the HighScoreX value with the Extreme label.
        PlayerPrefs.SetInt("LvlSelected", 100);
        Engine.Frame();
        Assert.Equal("Extreme 30", Get<Text>("Best Score").text);
    }

    [Fact]
    public void RestartBuildsTheSceneAnew()
    {
        Load(0);
        GameObject player = Find("Player");
        PlayerPrefs.SetInt("Score", 5);
        LastLife();
        Hit("Roboto(Clone)");
        // The restart object's OnMouseDown builds a fresh scene: a new Player object, no retry
        // panel and Score back to 0.
        Find("Restart").SendMessage("OnMouseDown", null);
        Assert.NotNull(Find("Player"));
        Assert.NotSame(player, Find("Player"));
        Assert.False(Shown("Retry Panel"));
        Assert.Equal(0, PlayerPrefs.GetInt("Score"));
    }

    [Fact]
    public void SpectrumSpawnsObstaclesBlocksAndRobotsOnTime()
    {
        Load(0);
        // At load one robot and one music block already exist.
        Assert.Equal(1, Count("Roboto(Clone)"));
        Assert.Equal(1, Count(BlockClones));
        GameObject block = Engine.Scene.First(go => BlockClones.Contains(go.name));
        // The first obstacle appears between 0.7 and 0.8 s, a second by 2.3 s, and a second robot
        // by 3.3 s.
        Engine.Run(0.7f);
        Assert.Equal(0, Count(ObstacleClones));
        Engine.Run(0.1f);
        Assert.Equal(1, Count(ObstacleClones));
        Engine.Run(1.5f);
        Assert.Equal(2, Count(ObstacleClones));
        Engine.Run(1f);
        Assert.Equal(2, Count("Roboto(Clone)"));
        // The first block is still there at 3.3 s and gone by 10.3 s.
        Assert.Contains(block, Engine.Scene);
        Engine.Run(7f);
        Assert.DoesNotContain(block, Engine.Scene);
    }

    [Fact]
    public void SpectrumGatesObstaclesByRowSpawnedPlatformUpAndLevel()
    {
        // With RowSpawned set, thirty spawn calls make no obstacle; with PlatformUp set instead,
        // sixty make no boost cube or portal.
        PlayerPrefs.SetInt("RowSpawned", 1);
        Load(0);
        Spectrum spectrum = Get<Spectrum>("Spectrum");
        for (int i = 0; i < 30; i++)
        {
            spectrum.InstatiateCube();
        }
        Assert.Equal(0, Count(ObstacleClones));
        PlayerPrefs.SetInt("RowSpawned", 0);
        PlayerPrefs.SetInt("PlatformUp", 1);
        for (int i = 0; i < 60; i++)
        {
            spectrum.InstatiateCube();
        }
        Assert.Equal(0, Count("BoostCube(Clone)", "PortalX(Clone)"));

        PlayerPrefs.DeleteAll();
        // On level 2 the first 3.5 s bring robots but no obstacles or blocks.
        PlayerPrefs.SetInt("LvlSelected", 2);
        Load(0);
        Engine.Run(3.5f);
        Assert.Equal(0, Count(ObstacleClones.Concat(BlockClones).ToArray()));
        Assert.Equal(2, Count("Roboto(Clone)"));
    }

    [Fact]
    public void SpectrumGoesUnderTheCameraAndIsPlacedLater()
    {
        Load(0);
        Transform spectrum = Find("Spectrum").transform;
        // The spectrum is a child of Camera at once but takes its place (0, -3, 10) and its scale
        // only within 0.25 s.
        Assert.Same(Find("Camera").transform, spectrum.parent);
        Assert.NotEqual(new Vector3(0f, -3f, 10f), spectrum.position);
        Engine.Run(0.25f);
        Assert.Equal(new Vector3(0f, -3f, 10f), spectrum.position);
        Assert.Equal(new Vector3(1.5f, 3f, 1f), spectrum.localScale);
    }

    [Fact]
    public void PlatformAndDiamondTakeRandomPlaces()
    {
        // The platform is at x = 20 with y in 0..2; the diamond lies in x 21..28.5, y 1..3.5, z 0.
        Load(0);
        Vector3 platform = Find("Platform").transform.position;
        Assert.InRange(platform.y, 0f, 2f);
        Assert.Equal(20f, platform.x);
        Vector3 diamond = Find("Diamond").transform.position;
        Assert.InRange(diamond.x, 21f, 28.5f);
        Assert.InRange(diamond.y, 1f, 3.5f);
        Assert.Equal(0f, diamond.z);
    }

    [Fact]
    public void PortalsSwallowCubesAndPortalOneSwitchesTheLaserOff()
    {
        Load(0);
        // A cube entering Portal is removed.
        Enter("Portal", "Cube");
        Assert.Equal(0, Count("Cube"));
        // Portal 1 swaps the button for its lit form, plays the portal sound and explodes once.
        Enter("Portal 1");
        Assert.False(Shown("PortalBtn"));
        Assert.True(Shown("PortalBtnON"));
        Assert.Equal(1, Said("sound: Portal"));
        Assert.Equal(1, Count("ExplodeFx(Clone)"));
        Transform target = Find("Target").transform;
        // At 0.5 s the target is between -1 and 1.9 and the electricity collider is still on; it
        // is off by 1.1 s and the target rests near -1 by 6.1 s.
        Engine.Run(0.5f);
        Assert.InRange(target.position.y, -1f, 1.9f);
        Assert.True(Get<BoxCollider>("Electricity").enabled);
        Engine.Run(0.6f);
        Assert.False(Get<BoxCollider>("Electricity").enabled);
        Engine.Run(5f);
        Assert.Equal(-1f, target.position.y, 1);
    }
}
