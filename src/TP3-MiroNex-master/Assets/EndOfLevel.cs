using UnityEngine;
using UnityEngine.SceneManagement;

//This is just for the level MUS.
public class EndOfLevel : MonoBehaviour
{
	public string nextScene;
	//Uses same stuff as doors.
	void OnCollisionEnter(Collision col)
	{
		if(col.gameObject.tag == "Player" || col.gameObject.tag == "PlayerWithKey")
		{
			// nextScene must name a scene that is included in the build settings.
			SceneManager.LoadScene(nextScene);
		}
	}
}
