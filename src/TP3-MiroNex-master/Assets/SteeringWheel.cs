using UnityEngine;
using UnityEngine.UI;

public class SteeringWheel : MonoBehaviour {

    public AudioClip hornNoise;
    AudioSource asrc;
    // Use this for initialization
    void Start () {
		
	}

    // Update is called once per frame
    void Update()
    {
        
    }

    //shows a message when the trigger collider is entered to notify player it can make horn sound on H button
    void OnTriggerEnter(Collider col)
    {

        // Any collider that enters shows the hint, not only the player.
        GameObject msg = GameObject.FindGameObjectWithTag("MessageBox"); //draws text from msg box
        Text messBox = msg.GetComponent<Text>();
        messBox.text = "Press H to sound horn.\n" + messBox.text;
    }

    void OnTriggerStay(Collider col)
    {
        // The horn can sound only while some collider stays inside the trigger.
        if (Input.GetKeyDown(KeyCode.H))
        {
            asrc = GetComponent<AudioSource>();
            asrc.PlayOneShot(hornNoise, 0.9F);  
        }
    }
}
