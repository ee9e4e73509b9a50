/*
 * Provides public handlers for UI buttons: scene loading, reloading and unloading, quitting, and
 * toggling the options canvas, the tutorial canvas and pause. Each toggle flips its own bool field
 * and shows or hides the canvas that matches it. Opening or closing options also calls pauseGame,
 * so the menu and the pause stay in step only while both flags change together.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

//This is for the following:
//- the play button in "start menu"
//- portal to the MUS level
//- opening and closing optionsmenu
//- toggle tutorial
//- enable pause
//- enabling dedication
//- QuitGame
//- Reload Scene (restart)
public class LoadOnClick : MonoBehaviour
{
    private bool active;
    private bool controls;
    GameObject optionsPanel;
    GameObject tutorialScreen;
    private bool paused;
    Canvas optionsCanvas;
    public Scene prevLevel;
    public void LoadSceneNumber(int level)
    {
        SceneManager.LoadScene(level);
    }

    public void LoadScene(string level)
    {
        SceneManager.LoadScene(level);
    }

    public void toggleOptions()
    {
        active = !active;
        // The panel is only checked for null and logged. The canvas found by tag is what gets
        // shown or hidden.
        optionsPanel = GameObject.FindGameObjectWithTag("options");
        optionsCanvas = GameObject.FindGameObjectWithTag("optionsCanvas").GetComponent<Canvas>();
        if (optionsPanel == null)
            Debug.Log("null in loadonclick.cs");

        if (active)
        {
            optionsCanvas.enabled = active;
            pauseGame();
        }
        else
        {
            optionsCanvas.enabled = active;
            pauseGame();
        }
    }
    public void toggleTutorialScreen()
    {
        controls = !controls;
        optionsPanel = GameObject.FindGameObjectWithTag("tutorial");
        optionsCanvas = GameObject.FindGameObjectWithTag("tutorialCanvas").GetComponent<Canvas>();
        if (optionsPanel == null)
            Debug.Log("null options panel in loadonclick.cs");

        if (controls)
        {
            optionsCanvas.enabled = controls;
        }
        else
        {
            optionsCanvas.enabled = controls;
        }
    }

    public void pauseGame()
    {
        paused = !paused;
        if (paused)
        {
            // A time scale of zero freezes physics and scaled time until pauseGame is called
            // again.
            Time.timeScale = 0;
        }
        else
        {
            Time.timeScale = 1;
        }
    }

    public void showDedication()
    {
        SceneManager.LoadScene("Dedication", LoadSceneMode.Single);

    }
    public void closeCurrentScene()
    {
        // The active scene is unloaded by name, which does not wait for the unload to finish.
        SceneManager.UnloadSceneAsync(SceneManager.GetActiveScene().name);
    }
	public void reloadScene()
	{
		SceneManager.LoadScene (SceneManager.GetActiveScene ().name);
	}
    public void QuitGame()
    {
        Application.Quit();
    }
}
