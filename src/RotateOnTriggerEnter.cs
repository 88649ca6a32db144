using UnityEngine;

public class RotateOnTriggerEnter : MonoBehaviour
{
    private bool x = false;

    void OnTriggerEnter(Collider col)
	{
		// x latches on the first player contact, so the push and spin fire only once.
		if (!x && col.tag == "playercat") 
		{
            x = true;
            GetComponent<Rigidbody>().AddForce(new Vector3(0.0f, 1400f, 0.0f));
            GetComponent<Rigidbody>().AddTorque(new Vector3(30000.0f, 0.0f, 0.0f));
        }
	}
}
