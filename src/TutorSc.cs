/*
 * Waits 6 seconds, slides upward 230 units per second, then destroys itself at 10 seconds.
 */
using UnityEngine;

public class TutorSc : MonoBehaviour 
{	
	private float t=0;
	
	void Update ()
	{	
	   
	   t+=Time.deltaTime;
	   if (t>6.0f){	   
	      transform.localPosition += new Vector3(0,230*Time.deltaTime,0);
	   }

	   if (t>10.0f){ 
	       Destroy (gameObject);  
	   }
	}

}
