using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

//This is for the loading screens
public class NextSceneOnDelay : MonoBehaviour
{
    public int delayTime;
    public string sceneToLoad;

    bool playing = true; //for the song

    //initiate a delay. Upon delay end, call Delay function
	public string prevScene; //Goes back to the level you were in
    // Use this for initialization
    void Start ()
    {
        // The timed load still happens if the player neither skips nor goes back.
        StartCoroutine(delay());	
	}
	
    private void Update()
    {
        //If spacebar is pressed, go to the lobby. This skips the delay.
        if (Input.GetKeyDown(KeyCode.Space))
        {
            // Space goes to Lobby, not to sceneToLoad.
            SceneManager.LoadScene("Lobby", LoadSceneMode.Single);
        }

        if(Input.GetKeyDown(KeyCode.PageUp))
        {
            // PageUp returns to prevScene, which is set in the inspector.
            SceneManager.LoadScene(prevScene, LoadSceneMode.Single);
        }
        
        if(Input.GetKeyDown(KeyCode.Tab))
        {
            GameObject speaker = GameObject.FindGameObjectWithTag("song");
            AudioSource track = speaker.GetComponent<AudioSource>();
            // playing starts true on every load, so the first Tab always calls Pause.
            if(playing)
            {
                track.Pause();
                
            }
            else
            {
                track.UnPause();
            }

            playing = !playing;
        }
         

    }
    //function that passes a delaytime that you set in the engine.

    
    IEnumerator delay()
    {
        // This wait uses scaled time, so with Time.timeScale at 0 the load never happens.
        yield return new WaitForSeconds(delayTime); //wait for set time
        SceneManager.LoadScene(sceneToLoad, LoadSceneMode.Single); //load the scene you want from inspector
    }
}
