using UnityEngine;

/// <summary>
/// Hides "dino"-tagged objects at or beyond dist from this object, and shows them again within
/// dist. It checks five objects per frame in turn.
/// </summary>
public class optimizeLOD : MonoBehaviour 
{	
	private int x=0;
	private int a=0;
	private int b=0;
	private int c=0;
	private int y=0;

	private GameObject[] g;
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
	private Vector3 vdist;

	void Awake(){
                                        
	    // Only finds objects active at Awake, because inactive objects are never returned. Later
	    // spawns aren't tracked.
	    g = GameObject.FindGameObjectsWithTag("dino");

	    Debug.Log("<color=red>OBJS:"+g.Length+"</color>");
	}
	
	void Update ()
	{
		if (on && g.Length > 0){
	    for (var d = 1; d <= 5; d+=1) 
	    {
	    	x+=1;
	    	// Wraps the round-robin index, so each object is checked once every g.Length/5 frames.
	    	if (x>=g.Length)x=0;
		    if (g[x] != null){ 
				vdist = g[x].transform.position-transform.position;
		   		if (g[x].activeSelf){
		   			if (vdist.magnitude>=dist){
			      		g[x].SetActive(false);
			      	}
		   		}else{
		   			if (vdist.magnitude <= dist){
		     			g[x].SetActive(true);
		   			}
		   		}		      	
			}
		}
	    }
	}

}
