using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using UnityStandardAssets.Characters.ThirdPerson;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

//Each test builds its scene out of the game's scripts, as Unity would load it.
public class GameTests
{
    public GameTests()
    {
        // xUnit builds a new instance for every test, so this clears objects, pending destroys,
        // coroutines, scenes, quit, time, timeScale and keys left by the previous test.
        Host.Reset();
    }

    static GameObject Make(string name, string tag = "Untagged")
    {
        // The GameObject constructor registers the object with Host, so Find, Has and tag lookups
        // see it at once.
        return new GameObject(name) { tag = tag };
    }

    static bool Has(string name)
    {
        // Only active objects count, matched by exact name; if several share the name, any one
        // keeps this true.
        return GameObject.Find(name) != null;
    }

    static string Active()
    {
        return SceneManager.GetActiveScene().name;
    }

    static Text Box()
    {
        // The box starts with empty text, so an exact assert on it shows everything written to it.
        return Make("Box", "MessageBox").AddComponent<Text>();
    }

    static ThirdPersonUserControl Carrier(string tag)
    {
        ThirdPersonUserControl control = Make("Player", tag).AddComponent<ThirdPersonUserControl>();
        // Starts carrying nothing, as an empty string rather than null.
        control.carriedObject = "";
        return control;
    }

    [Fact]
    public void EndOfLevelLoadsNextSceneForThePlayerOnly()
    {
        EndOfLevel end = Make("End").AddComponent<EndOfLevel>();
        end.nextScene = "Lobby";
        // Runs Start first; the active scene is still the empty name that Reset sets.
        Host.Frame(0.1f);
        // An untagged object hitting the end leaves the scene unchanged.
        end.gameObject.SendMessage("OnCollisionEnter", new Collision(Make("Crate")));
        Assert.Equal("", Active());
        end.gameObject.SendMessage("OnCollisionEnter", new Collision(Make("Player", "Player")));
        Assert.Equal("Lobby", Active());
    }

    [Fact]
    public void CleanBoilerRoomPutsOutItsFiresForThePlayerOnly()
    {
        GameObject room = Make("BoilerRoom", "BoilerRoom");
        Make("Tutorial", "TutorialFire");
        Make("RoomFire", "Fire").transform.parent = room.transform;
        Make("HallFire", "Fire");
        GameObject trigger = Make("Trigger");
        trigger.AddComponent<CleanBoilerRoom>();
        // The crate's collider is untagged, so nothing is removed yet.
        trigger.SendMessage("OnTriggerEnter", Make("Crate").AddComponent<Collider>());
        Assert.True(Has("Tutorial") && Has("RoomFire") && Has("Trigger"));
        trigger.SendMessage("OnTriggerEnter", Make("Player", "Player").AddComponent<Collider>());
        // After the player enters, the TutorialFire, the Fire parented to the BoilerRoom and the
        // trigger itself are gone.
        Assert.False(Has("Tutorial") || Has("RoomFire") || Has("Trigger"));
        // A Fire outside the room is left burning.
        Assert.True(Has("HallFire"));
    }

    static Doors Door(bool isLocked, bool isUnlockableWithObject)
    {
        Doors door = Make("Door").AddComponent<Doors>();
        door.isLocked = isLocked;
        door.isUnlockableWithObject = isUnlockableWithObject;
        door.whatObjectUnlocksMe = "key";
        door.whatObjectUnlocksMe2 = "";
        return door;
    }

    [Fact]
    public void DoorWithoutKeyOpensOnlyIfUnlocked()
    {
        Text box = Box();
        foreach (string tag in new[] { "Player", "PlayerWithKey" })
        {
            // Every door here is named Door, so Has("Door") being false means this new one was
            // removed, whichever tag the player has.
            Door(false, false).gameObject.SendMessage("OnCollisionEnter", new Collision(Make("P", tag)));
            Assert.False(Has("Door"));
        }
        Door(true, false).gameObject.SendMessage("OnCollisionEnter", new Collision(Make("P", "Player")));
        // An exact match: the locked door that is not unlockable with an object leaves only this
        // line in the box and stays.
        Assert.Equal("This door is locked and cannot be unlocked\n", box.text);
        Assert.True(Has("Door"));
    }

    [Fact]
    public void LockedDoorOpensOnlyWithItsKey()
    {
        Text box = Box();
        ThirdPersonUserControl control = Carrier("Player");
        GameObject player = control.gameObject;
        Doors door = Door(true, true);
        door.player = player;
        // The player is still tagged Player and carries nothing, so the door asks for a key.
        door.gameObject.SendMessage("OnCollisionEnter", new Collision(player));
        Assert.Equal("You need to use a key to unlock this door!!\n", box.text);
        player.tag = "PlayerWithKey";
        // The PlayerWithKey tag with an axe carried is not enough; the door stays.
        control.carriedObject = "axe";
        door.gameObject.SendMessage("OnCollisionEnter", new Collision(player));
        // Contains rather than Equal, since the earlier messages are still in the box.
        Assert.Contains("You need a key to unlock the door. Find the key\n", box.text);
        Assert.True(Has("Door"));
        // Made only now, so its removal by the unlocking step below can be checked.
        Make("key");
        control.carriedObject = "key";
        door.gameObject.SendMessage("OnCollisionEnter", new Collision(player));
        Assert.Contains("You unlocked the door!! But you've broke the key\n", box.text);
        Assert.False(Has("key") || Has("Door"));
        // Unlocking uses the key up: the carried object goes back to empty and the tag back to
        // Player.
        Assert.Equal(("", "Player"), (control.carriedObject, player.tag));
    }

    [Fact]
    public void DroppedObjectEnablesItsColliderAfterTheDelay()
    {
        GameObject drop = Make("Drop");
        Collider col = drop.AddComponent<Collider>();
        col.enabled = false;
        drop.AddComponent<DroppedObject>().delayTime = 2;
        Host.Frame(1);
        Host.Frame(1);
        // Each frame adds one second, so the collider is still off at time 2.
        Assert.False(col.enabled);
        Host.Frame(1);
        // By time 3 the collider is on.
        Assert.True(col.enabled);
    }

    [Fact]
    public void ExplosionLightsPushesDropsTheBeamAndClearsUp()
    {
        GameObject player = Make("Player", "Player");
        player.transform.position = new Vector3(0, 2.5f, -9.5f);
        Rigidbody body = player.AddComponent<Rigidbody>();
        Rigidbody beam = Make("Beam", "Crossbeam").AddComponent<Rigidbody>();
        beam.useGravity = false;
        // 6 is FreezePositionY (4) plus the 2 bit.
        beam.constraints = (RigidbodyConstraints)6;
        GameObject trigger = Make("Trigger");
        AudioSource source = trigger.AddComponent<AudioSource>();
        Explosion explosion = trigger.AddComponent<Explosion>();
        explosion.explosionNoise = new AudioClip();
        // Runs Start before the trigger is entered.
        Host.Frame(1);
        Collider col = player.AddComponent<Collider>();
        trigger.SendMessage("OnTriggerEnter", col);
        // Entered twice; the single Light and single sound checked below show that the second
        // entry adds nothing.
        trigger.SendMessage("OnTriggerEnter", col);
        Light light = (Light)Assert.Single(Object.FindObjectsOfType(typeof(Light)));
        Assert.Equal((Color.yellow, 100f, 10f, "Explosion"), (light.color, light.intensity, light.range, light.gameObject.name));
        // AddExplosionForce here pushes along player position minus explosion point. A positive x
        // therefore means the explosion sits at lower x than the player and within its radius.
        Assert.True(body.velocity.x > 0);
        // Only the 4 bit is cleared, so 6 becomes 2, and gravity is switched back on.
        Assert.Equal(((RigidbodyConstraints)2, true), (beam.constraints, beam.useGravity));
        // Exactly one recorded play: the explosion clip at volume 0.7.
        Assert.Equal((explosion.explosionNoise, 0.7f), Assert.Single(source.played));
        Host.Frame(0.5f);
        // Delayed destroys run once time reaches their due time. At time 1.5 the Explosion object
        // is gone but the trigger is not.
        Assert.False(Has("Explosion"));
        Assert.True(Has("Trigger"));
        Host.Frame(2.5f);
        // At time 4 the trigger is gone too.
        Assert.False(Has("Trigger"));
    }

    [Fact]
    public void ExplosionNoBeamCanPutOutEveryLight()
    {
        // Tagged PlayerWithKey rather than Player, and the blast still goes off.
        GameObject player = Make("Player", "PlayerWithKey");
        player.transform.position = new Vector3(-20, -12.5f, -66.75f);
        Rigidbody body = player.AddComponent<Rigidbody>();
        Make("Lamp").AddComponent<Light>();
        GameObject trigger = Make("Trigger");
        AudioSource source = trigger.AddComponent<AudioSource>();
        trigger.AddComponent<ExplosionNoBeam>().destroyLights = true;
        Host.Frame(1);
        trigger.SendMessage("OnTriggerEnter", player.AddComponent<Collider>());
        // Placed 2 units to lower x than the player (-22 against -20), so dx is 2 and the push
        // below is in +x.
        Assert.Equal(new Vector3(-22, -12.5f, -66.75f), GameObject.Find("Explosion").transform.position);
        Assert.True(body.velocity.x > 0);
        Assert.Equal(0.9f, Assert.Single(source.played).volume);
        // With destroyLights set, no Light is left in any active object, the Lamp's included.
        Assert.Empty(Object.FindObjectsOfType(typeof(Light)));
    }

    [Fact]
    public void FallingBeamFallsAndBreaksOnlyUnderTheAxe()
    {
        ThirdPersonUserControl control = Carrier("Player");
        GameObject[] beams = { Make("Beam"), Make("Fixed") };
        foreach (GameObject beam in beams)
        {
            beam.AddComponent<Rigidbody>().useGravity = false;
            FallingBeam falling = beam.AddComponent<FallingBeam>();
            falling.player = control.gameObject;
            falling.isDestroyable = beam.name == "Beam";
        }
        // Hit without the axe, the destroyable beam drops with gravity on but survives.
        beams[0].SendMessage("OnCollisionEnter", new Collision(control.gameObject));
        Assert.True(beams[0].GetComponent<Rigidbody>().useGravity);
        Assert.True(Has("Beam"));
        control.carriedObject = "axe";
        foreach (GameObject beam in beams)
            beam.SendMessage("OnCollisionEnter", new Collision(control.gameObject));
        Assert.False(Has("Beam"));
        Assert.True(Has("Fixed"));
    }

    [Fact]
    public void FireSpreadsNearItEveryIntervalOnlyWhenOn()
    {
        GameObject fire = Make("Fire", "Fire");
        FireSpread spreader = Make("Spreader").AddComponent<FireSpread>();
        fire.transform.position = spreader.transform.position = new Vector3(10, 1, 10);
        spreader.fire = fire;
        spreader.spreadRadius = 2;
        // Six seconds with spread off still leave only the original fire.
        Host.Frame(6);
        Assert.Single(GameObject.FindGameObjectsWithTag("Fire"));
        spreader.spread = true;
        Host.Frame(1);
        Host.Frame(4);
        // With spread on, time runs to 7 and then 11, and one new fire exists by time 11.
        Assert.Equal(2, GameObject.FindGameObjectsWithTag("Fire").Length);
        Host.Frame(2);
        GameObject[] fires = GameObject.FindGameObjectsWithTag("Fire");
        // A second new fire exists by time 13.
        Assert.Equal(3, fires.Length);
        foreach (GameObject f in fires)
        {
            Vector3 p = f.transform.position;
            // Every fire stays within spreadRadius 2 of (10, 1, 10) in x and z and keeps its
            // height.
            Assert.True(p.x >= 8 && p.x <= 12 && p.y == 1 && p.z >= 8 && p.z <= 12);
        }
    }

    [Fact]
    public void GameTimerCountsDownInColourUnlessPausedAndLosesAtZero()
    {
        GameObject clock = Make("Timer");
        Text text = clock.AddComponent<Text>();
        GameTimer timer = clock.AddComponent<GameTimer>();
        timer.timeRemaining = 66;
        timer.loseScreen = "Lose";
        Host.Frame(0.5f);
        // 66 less 0.5 is 65.5 seconds, shown as 01:05 with a newline, in yellow.
        Assert.Equal(("01:05 Remaining\n", Color.yellow), (text.text, text.color));
        timer.timeRemaining = 21;
        Host.Frame(0.5f);
        // At 20.5 seconds the colour is orange.
        Assert.Equal(new Color(1, 0.65f, 0), text.color);
        timer.timeRemaining = 11;
        Host.Frame(0.5f);
        // At 10.5 seconds it is red.
        Assert.Equal(Color.red, text.color);
        Time.timeScale = 0;
        // With timeScale 0 this frame's deltaTime is 20 × 0 = 0, so 10.5 still shows as 00:10.
        // Reset restores timeScale for later tests.
        Host.Frame(20);
        Assert.Equal("00:10 Remaining\n", text.text);
        Time.timeScale = 1;
        // Eleven more seconds take 10.5 below zero, and the scene becomes loseScreen.
        Host.Frame(11);
        Assert.Equal("Lose", Active());
    }

    [Fact]
    public void MenuButtonsLoadReloadCloseAndQuit()
    {
        // Maps build index 1 to MUS for LoadSceneNumber.
        Host.scenes = new[] { "Menu", "MUS" };
        LoadOnClick menu = Make("Menu").AddComponent<LoadOnClick>();
        menu.LoadSceneNumber(1);
        Assert.Equal("MUS", Active());
        menu.LoadScene("Lobby");
        Assert.Equal("Lobby", Active());
        menu.showDedication();
        Make("Crate");
        // Reloading the active Dedication scene drops unkept objects, so the Crate goes.
        menu.reloadScene();
        Assert.Equal("Dedication", Active());
        Assert.False(Has("Crate"));
        menu.closeCurrentScene();
        // Closing leaves an empty active scene name.
        Assert.Equal("", Active());
        menu.QuitGame();
        // With Host.quit set, every later Frame returns at once.
        Assert.True(Host.quit);
    }

    [Fact]
    public void OptionsPauseTheGameAndTutorialToggles()
    {
        LoadOnClick menu = Make("Menu").AddComponent<LoadOnClick>();
        Canvas options = Make("Options", "optionsCanvas").AddComponent<Canvas>();
        Canvas tutorial = Make("Tutorial", "tutorialCanvas").AddComponent<Canvas>();
        options.enabled = tutorial.enabled = false;
        menu.toggleOptions();
        // Opening options pauses the game with timeScale 0; closing sets it back to 1.
        Assert.Equal((true, 0f), (options.enabled, Time.timeScale));
        menu.toggleOptions();
        Assert.Equal((false, 1f), (options.enabled, Time.timeScale));
        menu.toggleTutorialScreen();
        Assert.True(tutorial.enabled);
        menu.toggleTutorialScreen();
        Assert.False(tutorial.enabled);
    }

    static void LoadingScreen()
    {
        NextSceneOnDelay loader = Make("Loader").AddComponent<NextSceneOnDelay>();
        loader.delayTime = 3;
        loader.sceneToLoad = "MUS";
        loader.prevScene = "Menu";
        // Runs Start at time 1 with no keys down.
        Host.Frame(1);
    }

    [Fact]
    public void LoadingScreenLoadsAfterItsDelayAndTabPausesTheSong()
    {
        AudioSource song = Make("Song", "song").AddComponent<AudioSource>();
        song.Play();
        LoadingScreen();
        Host.Frame(1, KeyCode.Tab);
        // Tab at time 2 pauses the song tagged song, and Tab at time 3 resumes it.
        Assert.False(song.isPlaying);
        Host.Frame(1, KeyCode.Tab);
        Assert.True(song.isPlaying);
        // At time 3 no scene has been loaded yet.
        Assert.Equal("", Active());
        Host.Frame(1);
        // At time 4, three seconds after the Start frame, MUS is loaded.
        Assert.Equal("MUS", Active());
    }

    [Fact]
    public void LoadingScreenKeysSkipToLobbyOrGoBack()
    {
        LoadingScreen();
        Host.Frame(0.1f, KeyCode.Space);
        // Space goes straight to Lobby.
        Assert.Equal("Lobby", Active());
        LoadingScreen();
        Host.Frame(0.1f, KeyCode.PageUp);
        // A fresh loader with PageUp goes back to prevScene.
        Assert.Equal("Menu", Active());
    }

    [Fact]
    public void SoundtrackPlaysPausesTurnsAndWrapsAcrossScenes()
    {
        Text box = Box();
        Soundtrack music = Make("Music").AddComponent<Soundtrack>();
        AudioSource source = music.source = music.gameObject.AddComponent<AudioSource>();
        music.soundtrack = new[] { new AudioClip { name = "One" }, new AudioClip { name = "Two" } };
        music.volume = 0.5f;
        Host.Frame(0.1f);
        // After Start, the source holds the first clip at the soundtrack's volume but is not yet
        // playing.
        Assert.Equal((music.soundtrack[0], 0.5f, false), (source.clip, source.volume, source.isPlaying));
        Host.Frame(0.1f, KeyCode.P);
        Assert.True(source.isPlaying);
        // Starting playback writes the clip name to the box.
        Assert.Equal("One\n", box.text);
        Host.Frame(0.1f, KeyCode.P);
        Assert.False(source.isPlaying);
        Host.Frame(0.1f, KeyCode.Equals);
        Host.Frame(0.1f, KeyCode.Plus);
        Host.Frame(0.1f, KeyCode.Minus);
        // Across the three key frames the volume moves from 0.5 to 0.55, compared to 3 decimal
        // places.
        Assert.Equal(0.55f, source.volume, 3);
        Host.Frame(0.1f, KeyCode.RightBracket);
        Assert.Equal("Two", source.clip.name);
        Host.Frame(0.1f, KeyCode.RightBracket);
        // Past the last clip, ] wraps to the first; [ from the first wraps to the last.
        Assert.Equal("One", source.clip.name);
        Host.Frame(0.1f, KeyCode.LeftBracket);
        Assert.Equal("Two", source.clip.name);
        SceneManager.LoadScene("Lobby");
        // The Music object outlives the load while Box does not; LoadScene keeps only objects
        // passed to DontDestroyOnLoad.
        Assert.True(Has("Music"));
        Assert.False(Has("Box"));
    }

    [Fact]
    public void SteeringWheelOffersAndSoundsTheHorn()
    {
        Text box = Box();
        GameObject wheel = Make("Wheel");
        AudioSource source = wheel.AddComponent<AudioSource>();
        SteeringWheel steering = wheel.AddComponent<SteeringWheel>();
        steering.hornNoise = new AudioClip();
        Collider col = Make("Player", "Player").AddComponent<Collider>();
        wheel.SendMessage("OnTriggerEnter", col);
        // Entering the trigger offers the horn in the box.
        Assert.Equal("Press H to sound horn.\n", box.text);
        wheel.SendMessage("OnTriggerStay", col);
        // Staying without H sounds nothing.
        Assert.Empty(source.played);
        // H stays down for messages until the next frame, so this OnTriggerStay sees it and plays
        // one horn at volume 0.9.
        Host.Frame(0.1f, KeyCode.H);
        wheel.SendMessage("OnTriggerStay", col);
        Assert.Equal((steering.hornNoise, 0.9f), Assert.Single(source.played));
    }
}
