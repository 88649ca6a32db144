using UnityEngine;

public class RotateOnTriggerEnter : MonoBehaviour
{
    private bool pushed = false;

    void OnTriggerEnter(Collider col)
	{
		// pushed latches on the first player contact, so the push and spin fire only once.
		if (!pushed && col.tag == "playercat") 
		{
            pushed = true;
            GetComponent<Rigidbody>().AddForce(new Vector3(0.0f, 1400f, 0.0f));
            GetComponent<Rigidbody>().AddTorque(new Vector3(30000.0f, 0.0f, 0.0f));
        }
	}
}
