/*
 * Culls creatures by distance. Awake gathers the active objects tagged dino. While on is set, each
 * Update checks five of them in turn. It deactivates active ones at least dist from this object
 * and reactivates inactive ones within dist.
 */
using UnityEngine;

public class optimizeLOD : MonoBehaviour 
{	
	private int index=0;
	private int a=0;
	private int b=0;
	private int c=0;
	private int y=0;

	private GameObject[] dinos;
	private GameObject[] gd;
	private GameObject[] gr;
	private GameObject[] gb;
	private GameObject[] tr;

	public float dist;
	public float dist2;
	public float dist3;
	public int iupd;
	public int iupd2;
	public bool on=false;
	private Vector3 offset;

	void Awake(){
                                        
	    // Objects inactive or created after Awake are never managed.
	    dinos = GameObject.FindGameObjectsWithTag("dino");

	    Debug.Log("<color=red>OBJS:"+dinos.Length+"</color>");
	}
	
	void Update ()
	{
		if (on && dinos.Length > 0){
	    for (var d = 1; d <= 5; d+=1) 
	    {
	    	index+=1;
	    	// Wraps the round-robin index, so each object is checked once every dinos.Length/5 frames.
	    	if (index>=dinos.Length)index=0;
		    // Entries destroyed since Awake compare equal to null and are skipped.
		    if (dinos[index] != null){ 
				offset = dinos[index].transform.position-transform.position;
		   		if (dinos[index].activeSelf){
		   			if (offset.magnitude>=dist){
			      		dinos[index].SetActive(false);
			      	}
		   		}else{
		   			if (offset.magnitude <= dist){
		     			dinos[index].SetActive(true);
		   			}
		   		}		      	
			}
		}
	    }
	}

}
