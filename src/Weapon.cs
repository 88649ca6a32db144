using UnityEngine;
using System.Collections;

/// <summary>
/// A gun under Shooting, beside its Ammo. The fire button calls Shoot; every shot raises ShootEvent,
/// which each dinosaur hears.
/// </summary>
public class Weapon : MonoBehaviour
{
    public static event System.Action ShootEvent;

    private bool isReloading;

    /// <summary>
    /// Takes one round and casts a ray from Shooting's camera; a dinosaur hit loses the Ammo's
    /// damage and is started. The last round starts the reload.
    /// </summary>
    public void Shoot()
    {
        Ammo ammo = GetComponent<Ammo>();
        if (ammo.ammoCount <= 0 || isReloading)
        {
            return;
        }
        ammo.ammoCount--;
        if (ShootEvent != null)
        {
            ShootEvent();
        }
        Camera cam = transform.parent.GetComponent<Shooting>().cam;
        RaycastHit hit;
        if (Physics.Raycast(cam.transform.position, cam.transform.forward, out hit))
        {
            DinoBotController dino = hit.transform.GetComponent<DinoBotController>();
            if (dino != null)
            {
                dino.healthCurrent -= ammo.damage;
                dino.starter();
            }
        }
        if (ammo.ammoCount == 0)
        {
            StartCoroutine("Reload");
        }
    }

    IEnumerator Reload()
    {
        isReloading = true;
        GameObject reloading = GameObject.Find("Canvas").transform.Find("Reloading").gameObject;
        reloading.SetActive(true);
        yield return new WaitForSeconds(transform.parent.GetComponent<Shooting>().reloadTime);
        GetComponent<Ammo>().ammoCount = GetComponent<Ammo>().Max_ammoCount;
        reloading.SetActive(false);
        isReloading = false;
    }
}
