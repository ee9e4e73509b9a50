using UnityEngine;
using UnityEngine.UI;
//This manages all the audio.
public class Soundtrack : MonoBehaviour
{

	// Use this for initialization
    public AudioClip[] soundtrack;
    public bool isPlaying;
    public AudioSource source;
    public int playingTrackIndex;
    public float volume;
    void Awake()
    {
        //This is for the lobby scene. This ensures that you don't play the same lobby music repeatedly since the object isn't destroyed on load. 
        DontDestroyOnLoad(this.gameObject);
    }
	void Start ()
    {
        // Init does not start playback. P flips isPlaying and then plays or pauses.
        Init();
	}
	
	// Update is called once per frame
	void Update ()
    {
        if(Input.GetKeyDown(KeyCode.P))
        {
            isPlaying = !isPlaying;

            if (isPlaying)
            {
                PlaySong();
            }

            else
            {
                PauseSong();
            }
        }

        //Volume Up and Down. Found no "GreaterThan" keybind in unity.
        if (Input.GetKeyDown(KeyCode.Equals) || Input.GetKeyDown(KeyCode.Plus))
        {
            //send a type of input when a button is pressed
            VolumeUp();
            Debug.Log("Volume +");
        }
        if(Input.GetKeyDown(KeyCode.Minus))
        {
            VolumeDown();
            Debug.Log("Volume -");
        }

        //Next and Previous song
        if (Input.GetKeyDown(KeyCode.RightBracket))
        {
            NextSong();
            Debug.Log("Track +");
        }
        if(Input.GetKeyDown(KeyCode.LeftBracket))
        {
            PreviousSong();
            Debug.Log("Track -");
        }
    }

    void Init()
    {
        playingTrackIndex = 0;
        // soundtrack must hold at least one clip.
        source.clip = soundtrack[playingTrackIndex];
        source.volume = volume;
    }

    void PlaySong()
    {
        source.clip = soundtrack[playingTrackIndex];
        source.Play();
        // The message box is optional here, so a scene without one still plays the track.
        GameObject msg = GameObject.FindGameObjectWithTag("MessageBox");

        Text messBox = null;
        if (msg != null)
        {
            messBox = msg.GetComponent<Text>();
        }
        
        if (messBox != null)
        {
            messBox.text = source.clip.name + "\n" + messBox.text;
        }
    }

    void PauseSong()
    {
        source.Pause();
    }

    void VolumeUp()
    {
        // volume changes by 0.05 with no limit, while AudioSource keeps its own value in 0 to 1.
        // Starting at 1.0, three ups leave volume at 1.15, and the fourth down is the first to
        // make the sound quieter.
        volume += 0.05f;
        source.volume = volume;
    }
    void VolumeDown()
    {
        volume -= 0.05f;
        source.volume = volume;
    }
    void NextSong()
    {
        playingTrackIndex++;
        // Wraps to the first track after the last one. For example, with 4 clips, index 3 goes to
        // 0.
        if (playingTrackIndex == soundtrack.Length)
        {
            playingTrackIndex = 0;
        }

        // Changing track always plays the new one and shows its name; isPlaying is left unchanged.
        PlaySong();
    }
    void PreviousSong()
    {
        playingTrackIndex--;
        // Wraps from the first track to the last one, at index soundtrack.Length - 1.
        if (playingTrackIndex == -1)
        {
            playingTrackIndex = soundtrack.Length - 1;
        }

        PlaySong();
    }
}
