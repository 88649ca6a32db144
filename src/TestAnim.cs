using UnityEngine;

public class TestAnim : MonoBehaviour {


	public	Animator animator;
	public	int		value = 1;

	// Use this for initialization
	void Start () 
	{
	
	}
	
	// Update is called once per frame
	void Update () 
	{
		// Sent every frame, so changing value in the inspector switches the animation at once.
		animator.SetInteger("switch", value);
	}
}
