/*
 * Clones the first two prefabs on start and keeps the clones, so both can be hidden or shown
 * together through the two public methods.
 */
using UnityEngine;

public class LoadTerrain : MonoBehaviour 
{
	public GameObject[] prefs;                                                  // список объектов
    /// <summary>
    /// Fixed at two entries and filled in Start, so prefs must hold at least two elements.
    /// </summary>
    private GameObject[] clones = new GameObject[2];                            // список клонов

	void Start ()
    {
        clones[0] = Instantiate(prefs[0]);                                      // клонируем объекты
        clones[1] = Instantiate(prefs[1]);
	}
    public void DisActiveTerrain()                                              // метод дизактивации объектов в цикле
    {
        for(int i = 0; i< clones.Length; i++)
        {
            clones[i].SetActive(false);
        }
    }
    public void ActiveTerrain()                                                 // метод активации объектов в цикле
    {
        for (int i = 0; i < clones.Length; i++)
        {
            clones[i].SetActive(true);
        }
    }
}
