using UnityEngine;

//Basically crossbeam falling script. This activates upon crossbeam collision
//Functionality is as follows:
// - When a collision occurs, gravity is activated for the falling crossbeam* (mentioned before)
// - Crossbeam is broken if collided with axe
public class FallingBeam : MonoBehaviour
{
    public GameObject player;
    UnityStandardAssets.Characters.ThirdPerson.ThirdPersonUserControl playerScript;
    public bool isDestroyable;
    void OnCollisionEnter(Collision col)
    {
        if(col.gameObject.tag == "Player" || col.gameObject.tag == "PlayerWithKey")
        {
            GetComponent<Rigidbody>().useGravity = true;
        }

        // This check runs on every collision, not only the player's. Carrying the axe during any
        // contact hides a destroyable beam.
        playerScript = player.GetComponent<UnityStandardAssets.Characters.ThirdPerson.ThirdPersonUserControl>();
        string carriedObject = playerScript.carriedObject;
        if (carriedObject == "axe" && isDestroyable)
        {
            // SetActive(false) hides the beam instead of destroying it.
            this.gameObject.SetActive(false);
        }
   }
   
}
