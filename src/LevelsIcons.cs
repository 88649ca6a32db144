/*
 * Holds an inspector-assigned list of sprites; Start and Update do nothing.
 */
using UnityEngine;

public class LevelsIcons : MonoBehaviour {
	public Sprite[] icons;                              // сприты иконок

	void Start () {
	
	}
	
	void Update () {
	
	}
}
