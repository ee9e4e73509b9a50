using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using UnityStandardAssets.Characters.ThirdPerson;

//Builds one small level out of the game's scripts, as its scene would, and walks the player through it.
//After each step it prints what the level shows.
public class Level
{
    static string shown = "";
    static AudioSource[] speakers;

    static void Main()
    {
        // Loaded before anything is built: LoadScene drops every object not kept, so objects made
        // earlier would be gone, and it sets the active scene name that Show prints.
        SceneManager.LoadScene("MUS");
        GameObject player = new GameObject("Player") { tag = "Player" };
        player.transform.position = new Vector3(-20f, -12.5f, -66.75f);
        player.AddComponent<Rigidbody>();
        // This collider is the argument that every OnTriggerEnter and OnTriggerStay message below
        // passes.
        Collider col = player.AddComponent<Collider>();
        ThirdPersonUserControl control = player.AddComponent<ThirdPersonUserControl>();
        control.carriedObject = "";
        // Show looks the box up by this tag, not by its name.
        new GameObject("MessageBox") { tag = "MessageBox" }.AddComponent<Text>();

        GameObject music = new GameObject("Soundtrack");
        Soundtrack soundtrack = music.AddComponent<Soundtrack>();
        soundtrack.source = music.AddComponent<AudioSource>();
        soundtrack.soundtrack = new[] { new AudioClip { name = "Lobby Theme" }, new AudioClip { name = "Fire Escape" } };
        soundtrack.volume = 0.5f;

        GameObject timer = new GameObject("Timer");
        timer.AddComponent<Text>();
        GameTimer gameTimer = timer.AddComponent<GameTimer>();
        gameTimer.timeRemaining = 90;
        gameTimer.loseScreen = "LoseScreen";

        Doors door = new GameObject("Door").AddComponent<Doors>();
        door.isLocked = door.isUnlockableWithObject = true;
        door.whatObjectUnlocksMe = "key";
        door.whatObjectUnlocksMe2 = "";
        door.player = player;
        // Named like whatObjectUnlocksMe, so the level holds an object with the name the door is
        // given.
        new GameObject("key");

        GameObject wheel = new GameObject("SteeringWheel");
        AudioSource horn = wheel.AddComponent<AudioSource>();
        wheel.AddComponent<SteeringWheel>().hornNoise = new AudioClip { name = "Horn" };

        GameObject blast = new GameObject("ExplosionNoBeam");
        AudioSource boom = blast.AddComponent<AudioSource>();
        blast.AddComponent<ExplosionNoBeam>().explosionNoise = new AudioClip { name = "Explosion" };

        EndOfLevel end = new GameObject("EndOfLevel").AddComponent<EndOfLevel>();
        end.nextScene = "Lobby";
        // Show reads and then clears the played list of just these three sources, in this order.
        speakers = new[] { soundtrack.source, horn, boom };

        // The first frame runs Start on every behaviour made above, before anything is shown or
        // touched.
        Host.Frame(1);
        Show("The level starts");
        door.gameObject.SendMessage("OnCollisionEnter", new Collision(player));
        Host.Frame(1);
        Show("The player walks into the locked door");
        // The controller's carried object and the player's tag are both changed, as the door tests
        // do.
        control.carriedObject = "key";
        player.tag = "PlayerWithKey";
        Host.Frame(1);
        Show("The player picks up the key");
        door.gameObject.SendMessage("OnCollisionEnter", new Collision(player));
        Host.Frame(1);
        Show("The player walks into the door with the key");
        wheel.SendMessage("OnTriggerEnter", col);
        // Keys given to Frame stay down for messages sent until the next frame, so the
        // OnTriggerStay after it sees H pressed; sent before this frame, it would not.
        Host.Frame(1, KeyCode.H);
        wheel.SendMessage("OnTriggerStay", col);
        Show("The player gets in the car and presses H");
        // No message is sent here; these keys reach only the Update calls of this frame.
        Host.Frame(1, KeyCode.P);
        Show("The player presses P");
        Host.Frame(1, KeyCode.RightBracket);
        Show("The player presses ]");
        blast.SendMessage("OnTriggerEnter", col);
        Host.Frame(1);
        Show("The player walks into the explosion");
        end.gameObject.SendMessage("OnCollisionEnter", new Collision(player));
        Host.Frame(1);
        Show("The player reaches the end of the level");
    }

    static void Show(string step)
    {
        GameObject msg = GameObject.FindGameObjectWithTag("MessageBox");
        GameObject timer = GameObject.Find("Timer");
        string text = msg == null ? shown : msg.GetComponent<Text>().text;
        string played = "";
        foreach (AudioSource speaker in speakers)
        {
            foreach ((AudioClip clip, float volume) in speaker.played)
                played += clip.name + " at " + volume + " ";
            speaker.played.Clear();
        }
        Debug.Log(step);
        // Drops as many trailing characters as shown holds and prints the rest, with lines joined
        // by " | ". For example, shown "A\n" and text "B\nA\n" print "B". With no box, text equals
        // shown and nothing is printed.
        Debug.Log("  message box: " + text.Substring(0, text.Length - shown.Length).TrimEnd().Replace("\n", " | "));
        Debug.Log("  timer: " + (timer == null ? "" : timer.GetComponent<Text>().text.Trim()));
        Debug.Log("  played: " + played);
        Debug.Log("  scene: " + SceneManager.GetActiveScene().name);
        // Kept so that the next Show prints only what was added since this one.
        shown = text;
    }
}
