using UnityEngine;

public class rotate : MonoBehaviour {

	// Use this for initialization
	void Start () 
	{
	
	}
	
	// Update is called once per frame
	void Update () 
	{
		// Tilt oscillates with the sine of time, and a timeScale of 0 freezes it.
		transform.Rotate(Mathf.Sin(Time.time) / 30.0f * Time.timeScale, 0, 0 ,Space.Self);
	}
}
