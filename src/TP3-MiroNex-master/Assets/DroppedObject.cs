using UnityEngine;
using System.Collections;
public class DroppedObject : MonoBehaviour
{
    public int delayTime; //any object that gets spawned in gets a timer of 'delaytime' seconds before it gets interactable again
    // Use this for initialization
    void Start()
    {
        StartCoroutine(delayAndInit());
    }

    void reInitCollider(Collider c)
    {
        StartCoroutine(delayAndInit());
    }

    /// <summary>
    /// Enables this object's collider after delayTime seconds. WaitForSeconds uses scaled time, so
    /// a pause makes the wait longer.
    /// </summary>
    IEnumerator delayAndInit()
    {
        yield return new WaitForSeconds(delayTime);
        Collider triggerStayCol = GetComponent<Collider>();
        triggerStayCol.enabled = true;
    }
}
