using UnityEngine;

//outdated. currently fire spread is implemented through animation prefabs directly.
public class FireSpread : MonoBehaviour
{
    public GameObject fire;
    private float time; 
    public float timeInterval = 5f;
    public int spreadRadius;
    private Transform trans;
    public bool spread;
    // Use this for initialization
    void Start()
    {
        trans = gameObject.GetComponent<Transform>();
        time = timeInterval;
    }

    // Update is called once per frame
    void Update()
    {
        time -= Time.deltaTime;
        // time keeps counting below zero while spread is false, so turning spread on later spawns
        // on the very next frame.
        if(time < 0f && spread)
        {
            time = timeInterval;
            trans = gameObject.GetComponent<Transform>();
            //spread out every timeInterval secs
            Instantiate(fire, new Vector3(Random.Range(trans.position.x - spreadRadius, trans.position.x + spreadRadius), trans.position.y, Random.Range(trans.position.z - spreadRadius, trans.position.z + spreadRadius)), trans.rotation);
        }
    }
}
