/*
 * Opens and unlocks doors when the player collides with them, and writes hints to the on-screen
 * message box. An unlocked door is destroyed on contact. A locked door that takes an item checks
 * the player's tag: "Player" only gets hints, while "PlayerWithKey" has its carried item name
 * compared against the two accepted names. A match destroys the item's object, clears the carried
 * name, tags the player back to "Player" and removes the door. Messages are always put before the
 * old text, so the newest line shows on top.
 */
using UnityEngine;
using UnityEngine.UI;

//This is for the doors
//Functionality is as follows:
// - nullify carriedObject
// - Unlock doors with key if player picks up the right key*
// - Display messages when opening doors close to or opening the door
public class Doors : MonoBehaviour
{
    public bool isLocked;
    public bool isUnlockableWithObject;
    public string whatObjectUnlocksMe;
    public string whatObjectUnlocksMe2;
    public GameObject player;
    UnityStandardAssets.Characters.ThirdPerson.ThirdPersonUserControl playerScript;
    void OnCollisionEnter(Collision col)
    {
        // The message box is looked up on every collision, before any tag test, so a scene needs
        // an object tagged "MessageBox" with a Text component.
        GameObject msg = GameObject.FindGameObjectWithTag("MessageBox"); //Text is drawn from msg box
        Text messBox = msg.GetComponent<Text>();
        
        if (col.gameObject.tag == "Player" || col.gameObject.tag == "PlayerWithKey")
        {
            if (!isLocked)          
            {
                Destroy(this.gameObject);
            }

        }

        // An empty name gets no hint, so a door with one accepted item can leave
        // whatObjectUnlocksMe2 empty.
        if (col.gameObject.tag == "Player" && isLocked && isUnlockableWithObject)
        {
            if (whatObjectUnlocksMe != string.Empty)
            {
                messBox.text = "You need to use a " + whatObjectUnlocksMe + " to unlock this door!!" + "\n" + messBox.text;
            }
            if (whatObjectUnlocksMe2 != string.Empty)
            {
                messBox.text = "You need to use a " + whatObjectUnlocksMe2 + " to unlock this door!!" + "\n" + messBox.text;
            }

        }

        if (col.gameObject.tag == "PlayerWithKey" && isLocked && isUnlockableWithObject)
        {

            // The carried item is read from the player set in the inspector, not from the
            // colliding object.
            playerScript = player.GetComponent<UnityStandardAssets.Characters.ThirdPerson.ThirdPersonUserControl>();
            string carriedObject = playerScript.carriedObject;
            if (carriedObject.Equals(whatObjectUnlocksMe))
            {
                messBox.text = "You unlocked the door!! But you've broke the " + carriedObject + "\n" + messBox.text;

                // This finds the item by its exact object name, so the carried string has to match
                // that name.
                GameObject destroyThat = GameObject.Find(carriedObject);

                Destroy(destroyThat);
                playerScript.carriedObject = string.Empty;
                // Tagging the player back to "Player" makes later doors treat them as carrying
                // nothing.
                player.tag = "Player";
                Destroy(this.gameObject);
            }
            else { messBox.text = "You need a " + whatObjectUnlocksMe + " to unlock the door. Find the " + whatObjectUnlocksMe + "\n" + messBox.text; }


            // Both names are checked in turn, and each mismatch adds its own hint. If the item
            // matches only whatObjectUnlocksMe2, the first else adds a hint before this branch
            // unlocks the door.
            if (carriedObject.Equals(whatObjectUnlocksMe2))
            {
                messBox.text = "You unlocked the door!! But you've broke the " + carriedObject + "\n" + messBox.text;

                GameObject destroyThat = GameObject.Find(carriedObject);
                Destroy(destroyThat);
                playerScript.carriedObject = string.Empty;
                player.tag = "Player";
                Destroy(this.gameObject);
            }
            else { messBox.text = "You need a " + whatObjectUnlocksMe2 + " to unlock the door. Find the " + whatObjectUnlocksMe2 + "\n" + messBox.text; }
        }
        if (isLocked && !isUnlockableWithObject)
        {
            if (col.gameObject.tag == "Player" || col.gameObject.tag == "PlayerWithKey")
            {
                messBox.text = "This door is locked and cannot be unlocked" + "\n" + messBox.text;
            }
        }
    }
}
