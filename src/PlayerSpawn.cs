using UnityEngine;

public class PlayerSpawn : MonoBehaviour
{
    public GameObject[] spawnPlace; // место спавна объекта

    void Start()
    {
        // The upper bound is exclusive, so every spawn point can be picked.
        transform.position = spawnPlace[Random.Range(0, spawnPlace.Length)].transform.position; // выполнение рандомного перемещения в спавнплэйс
    }

    void Update()
    {

    }
}
