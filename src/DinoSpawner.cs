/*
 * Spawns one random dinosaur prefab per spawn point, in order, up to the saved current level's
 * count.
 */
using UnityEngine;

public class DinoSpawner : MonoBehaviour {
	public GameObject[] Spawners;
	public GameObject[] Dinos;
	private int DinoCount;
	private void Start(){
		DinoCount = PlayerPrefs.GetInt ("currentlevel");
		int spawned = 0;
		for (int i = 0; i < Spawners.Length; i++) {
			// Level 3 with five spawners fills only the first three; a level above the spawner
			// count fills them all.
			if (spawned <= DinoCount - 1) {
				Instantiate (Dinos [Random.Range (0, Dinos.Length)], Spawners [i].transform.position, Quaternion.identity);
				spawned++;
			}
		}
	}
	private void Update(){
	}
}
