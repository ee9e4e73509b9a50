using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

//Counts down the level time and loads the lose screen when it runs out.
public class GameTimer : MonoBehaviour
{
    public float timeRemaining;
    private Text timerText;
    public string loseScreen;
	// Use this for initialization
	void Start ()
    {
        timerText = GetComponent<Text>();
        timerText.color = Color.yellow;
    }
	
	// Update is called once per frame
	void Update ()
    {
        timeRemaining -= Time.deltaTime;

        // The scene load happens later, so the rest of Update still runs this frame.
        if(timeRemaining <= 0)
        {
            SceneManager.LoadScene(loseScreen);
        }

        // The casts drop the fraction, so 125.7 s shows as 02:05.
        int seconds = (int)(timeRemaining % 60);
        int minutes = (int)(timeRemaining / 60);
        string secString = seconds.ToString().PadLeft(2, '0');
        string minString = minutes.ToString().PadLeft(2, '0');
        timerText.text = minString + ":" + secString + " Remaining" + "\n";
        
        Color c = new Color(1, 0.65f, 0);

        // The text is orange from 20 down to 11 s, red from 10 s down, and yellow otherwise.
        if(minutes == 0 && seconds <= 20 && seconds > 10)
        {
	        timerText.color = c;
        }

        else if(minutes == 0 && seconds <= 10)
        {
	        timerText.color = Color.red;
        }

        else
        {
	        timerText.color = Color.yellow;
        }

    }
}
