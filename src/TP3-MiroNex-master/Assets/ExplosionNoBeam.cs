using UnityEngine;
//This is basically a copy of the other explosion, except it doesn't touch the beam!!!!*
//It can also destroy all the lights in the scene.
public class ExplosionNoBeam : MonoBehaviour
{
    private bool active;
    public bool destroyLights;
    public AudioClip explosionNoise;
    AudioSource asrc;
	// Use this for initialization
	void Start ()
    {
        active = true;
	}

	void OnTriggerEnter(Collider col)
	{
		if((col.gameObject.tag == "Player" || col.gameObject.tag == "PlayerWithKey") && active)
		{
            asrc = GetComponent<AudioSource>();
            asrc.PlayOneShot(explosionNoise, 0.9F);

			GameObject l = new GameObject("Explosion");
			// Unlike Explosion, the blast point is a fixed world position. It does not follow
			// where this trigger is placed.
			l.transform.position = new Vector3(-22f, -12.5f, -66.75f);
			Light explosion = l.AddComponent<Light>();
			explosion.color = Color.yellow;
			explosion.intensity = 100f;
			explosion.range = 10f;

			Rigidbody r = col.gameObject.GetComponent<Rigidbody>();
			r.AddExplosionForce (50f, l.transform.position, 10f, 0f, ForceMode.Impulse);


			Object.Destroy (l, 0.5f);
            active = false;

            Object.Destroy(this.gameObject, 3f);



            if (destroyLights)
            {
                // This removes Light components, not their GameObjects, across all loaded scenes.
                // That includes the explosion light made just above.
                Object[] allLights = Object.FindObjectsOfType(typeof(Light));

                foreach (Object thisLight in allLights)
                {
                    Object.Destroy(thisLight);  
                }
            }
		}
	}
}
