using UnityEngine;

//Upon the player entering a trigger collider that covers the boiler room area, all game objects tagged with
//"TutorialFire" and all game objects tagged with "Fire" that are children of the boiler room get destroyed.

public class CleanBoilerRoom : MonoBehaviour {

	void OnTriggerEnter(Collider col)
	{
		if(col.gameObject.tag == "Player")
		{

			GameObject[] allMyTutorialFires = GameObject.FindGameObjectsWithTag("TutorialFire");

			foreach(GameObject fire in allMyTutorialFires)
			{
				Destroy(fire);
			}

			// Only a Fire whose direct parent is tagged BoilerRoom is removed; one nested deeper
			// stays.
			GameObject[] allMyFireClones = GameObject.FindGameObjectsWithTag("Fire");
			foreach (GameObject fire in allMyFireClones)
				if (fire.transform.parent != null && fire.transform.parent.tag == "BoilerRoom") //Only deletes ones that are in boiler room
					Destroy(fire);

			// Removing the trigger makes the sweep run only once.
			Destroy (this.gameObject);
		}
	}

}
