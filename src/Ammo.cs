/*
 * Unity component that only stores ammo and damage values; Start and Update are empty.
 */
using UnityEngine;
using UnityEngine.UI;

public class Ammo : MonoBehaviour
{
    public int Max_ammoCount;
    public int ammoCount;
    public int damage;

    void Start()
    {
    }

    void Update()
    {
    }
}
