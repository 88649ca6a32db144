/*
 * Hides every carm renderer on wake-up; after a playercat collider has entered the trigger, each
 * later entry by any collider moves the car one unit along its local forward axis.
 */
using UnityEngine;

public class CarTrigger : MonoBehaviour
{
    public GameObject car;
    public GameObject[] carm;

    private bool act;

    void Awake()
    {
        for (int i = 0; i < carm.Length; i++)
        {
            carm[i].GetComponent<Renderer>().enabled = false;
        }
    }

    void OnTriggerEnter(Collider col)
    {
        if (!act && col.gameObject.tag == "playercat")
        {
            act = true;
        }
        if (act)
        {
            car.transform.Translate(Vector3.forward);
        }
    }
}
