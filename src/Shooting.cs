/*
 * Sets up a weapon switcher at startup. Saved ownership flags decide which weapon icons show, the
 * first child weapon is enabled and tinted orange, and four buttons get click handlers. Each
 * handler works only while the camera field of view is exactly 60: it disables the four child
 * weapons, resets icon tints, enables the chosen child and tints its icon orange. Child, icon,
 * button and ownership indices all refer to the same slot.
 */
using UnityEngine;
using UnityEngine.UI;

public class Shooting : MonoBehaviour {

    [Header("Оружие")]
    public GameObject[] guns; // оружие
    GameObject gun; // выбранное оружие
    [Header("Время Перезарядки")]
    public int reloadTime = 3; // перезарядка
    private float delay = 0;
    private int ammo_temp;
    int dd, currWeap;
    [Header("Амплитуда тряски рук")]
    public int tremor = 5;// амплитуда тряски рук
    RaycastHit hit;
    float x, y;

    public GameObject[] WeaponIcons;
    bool canShoot = true;

    float SVD_delay = 0.8f;
    float m4_delay = 0.01f;
    float SRC_delay = 1f;

    ParticleEmitter PE;
    public AudioClip[] audioclip;

    /// <summary>
    /// Ownership per slot, 1 when owned; its size of 4 sets how many slots the loading loop and the
    /// handlers cover.
    /// </summary>
    int[] BoughtWeapon = new int[4];

    public GameObject[] buttons;
    public Camera cam;
    GameObject AimButton;
  

    private void Start()
    {
        // The button starts hidden because slot 0, enabled below, is the one that hides it.
        AimButton = GameObject.Find("Canvas").transform.Find("Panel_Game/AIM").gameObject;
        AimButton.SetActive(false);
       
        // The int overload excludes the upper bound, so only clip 0 or 1 can play.
        GetComponent<AudioSource>().PlayOneShot(audioclip[Random.Range(0, 2)]);

        for(int i=0; i <=BoughtWeapon.Length-1;i++)
        {
            // A missing key returns 0, so a slot with no saved value counts as not owned and its
            // icon is hidden.
            BoughtWeapon[i] = PlayerPrefs.GetInt("weapon" + i);
            if(BoughtWeapon[i]==0)
            {
                WeaponIcons[i].SetActive(false);
            }
        }
        // Slot 0 is owned whatever was saved, so button 0's ownership check always passes.
        BoughtWeapon[0] = 1;
        WeaponIcons[0].SetActive(true);

        transform.GetChild(0).gameObject.active = true;
        WeaponIcons[0].GetComponent<Image>().color = new Color32(255, 125, 0,255);
        // This loop also turns off child 0, enabled just above, so the activation after it is what
        // leaves the first weapon on.
        for (int d = 0; d < guns.Length; d++)
            transform.GetChild(d).gameObject.active = false; // выключаем остальное оружие

        transform.GetChild(0).gameObject.active = true; // включаем первое оружие

        buttons[0].GetComponent<Button>().onClick.AddListener(() =>
        {
            // Exact float comparison; any other field of view value blocks switching.
            if(cam.fieldOfView==60)
            {
                if (BoughtWeapon[0] == 1)
                {
                    for (int d = 0; d < BoughtWeapon.Length; d++)
                    {
                        transform.GetChild(d).gameObject.active = false;
                        WeaponIcons[d].GetComponent<Image>().color = new Color32(255, 255, 255,255);
                    }
                    transform.GetChild(0).gameObject.active = true;
                    WeaponIcons[0].GetComponent<Image>().color = new Color32(255, 125, 0,255);
                }
                    // Runs whenever the field of view is 60, independent of the ownership check.
                    AimButton.SetActive(false);
            }
            
        });
        buttons[1].GetComponent<Button>().onClick.AddListener(() =>
        {
            if (cam.fieldOfView == 60&&BoughtWeapon[1]==1)
            {
                // Loops over four slots rather than guns.Length, so the transform needs at least
                // four children and four icons.
                for (int d = 0; d < BoughtWeapon.Length; d++)
                {
                    transform.GetChild(d).gameObject.active = false;
                    WeaponIcons[d].GetComponent<Image>().color = new Color32(255, 255, 255, 255);
                }
                transform.GetChild(1).gameObject.active = true;
                    AimButton.SetActive(true);
                WeaponIcons[1].GetComponent<Image>().color = new Color32(255, 125, 0, 255);
            }
        });
        buttons[2].GetComponent<Button>().onClick.AddListener(() =>
        {
            if (cam.fieldOfView == 60&&BoughtWeapon[2]==1)
            {
                for (int d = 0; d < BoughtWeapon.Length; d++)
                {
                    transform.GetChild(d).gameObject.active = false;
                    WeaponIcons[d].GetComponent<Image>().color = new Color32(255, 255, 255, 255);
                }
                transform.GetChild(2).gameObject.active = true;
                    AimButton.SetActive(true);
                WeaponIcons[2].GetComponent<Image>().color = new Color32(255, 125, 0, 255);
            }
        });
        buttons[3].GetComponent<Button>().onClick.AddListener(() =>
        {
            if (cam.fieldOfView == 60&&BoughtWeapon[3]==1)
            {
                for (int d = 0; d < BoughtWeapon.Length; d++)
                {
                    transform.GetChild(d).gameObject.active = false;
                    WeaponIcons[d].GetComponent<Image>().color = new Color32(255, 255, 255, 255);
                }
                transform.GetChild(3).gameObject.active = true;
                    AimButton.SetActive(true);
                WeaponIcons[3].GetComponent<Image>().color = new Color32(255, 125, 0, 255);
            }
        });
    }
}
