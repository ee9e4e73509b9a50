using UnityEngine;

//This is the explosion script.
//Functionality is as follows:
//- Create an explosion if the player enters the trigger (is complicated due to the band of that crossbeam position)*
//- 1 sec later, destroy the explosion
public class Explosion : MonoBehaviour
{
    private bool active;
    public AudioClip explosionNoise;
    AudioSource asrc;
	// Use this for initialization
	void Start ()
    {
        active = true;
	}

	void OnTriggerEnter(Collider col)
	{
		if( (col.gameObject.tag == "Player" || col.gameObject.tag == "PlayerWithKey") && active)
		{
			GameObject l = new GameObject("Explosion");
			l.transform.position = new Vector3(this.gameObject.transform.eulerAngles.x - 2f, 2.5f, (this.gameObject.transform.eulerAngles.z - 9.5f));
			Light explosion = l.AddComponent<Light>();
			explosion.color = Color.yellow;
			explosion.intensity = 100f;
			explosion.range = 10f;
			Rigidbody r = col.gameObject.GetComponent<Rigidbody>();
			// This is an impulse of 50 with a radius of 10 and no upward lift. The entering
			// collider needs a Rigidbody.
			r.AddExplosionForce (50f, l.transform.position, 10f, 0f, ForceMode.Impulse);


            //This is basically the crossbeam falling. Before that, it was a ".SetActive(false)", which is deleting it without dramatic effect.
            //Unfreeze rigidbody constraints (was frozen before) and lets gravity take hold of the beam
			GameObject theBeam = GameObject.FindGameObjectWithTag ("Crossbeam");
			Rigidbody rig = theBeam.GetComponent<Rigidbody>();
            // Only the Y-position freeze is cleared. Any other frozen axes stay as they were set.
            rig.constraints &= ~RigidbodyConstraints.FreezePositionY;
            rig.useGravity = true;

            asrc = GetComponent<AudioSource>();
            asrc.PlayOneShot(explosionNoise, 0.7F);
			Object.Destroy (l, 0.5f); //destroys the explosion evil giant light after 0.5 secs
            // This is cleared before the 3-second delayed destroy, so entering again during that
            // time does not set off a second blast.
            active = false;
            Object.Destroy(this.gameObject, 3f); //destroys the explosion (invisible box) after 3 seconds
		}
	}
}
