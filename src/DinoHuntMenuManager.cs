using UnityEngine;
using UnityEngine.UI;
/// <summary>
/// Main menu: unlocks level buttons from the saved max level, shows money and runs the weapon shop.
/// </summary>
public class DinoHuntMenuManager : MonoBehaviour
{
	[Header ("Панели")]
	public GameObject[] Panels;                                             // список панелей
	[Header ("Картинки оружия")]
	public GameObject[] weaponImage;                                        // список иконок оружия
	[Header ("Картинка количества денег")]
	public Text MyMoneyCount;                                               // иконка количества денег
	[Header ("Кнопка покупки второго оружия")]
	public Button btn_buy_2;                                                // кнопка покупки второго оружия
	[Header ("Кнопка покупки третьего оружия")]
	public Button btn_buy_3;                                                // кнопка покупки третьего оружия
	[Header ("Кнопка покупки четвертого оружия")]
	public Button btn_buy_4;                                                // кнопка покупки четвертого оружия
	[Header ("Кнопки переключения оружия")]
	public Button btn_right_next, btn_left_next;                            // кнопки совершения действия в магазине (вправо и влево)
	[Header ("Кнопки уровней")]
	public GameObject[] btns_level;                                         // кнопки уровней
	[Header ("Кнопка лицензии")]
	public GameObject btns_license,text_license,text_tut,tutorial;			
	private Image image;
	private Sprite[] levelIcons;
	private int money;
	private int maxLvl;
	private int currentLvl;
	private int currentWeapon;

    /// <summary>
    /// Index i mirrors PlayerPrefs key "weapon"+i, where 1 means owned.
    /// </summary>
    private int[] BoughtWeapon = new int[4];                                //  массив для конкретного оружия 
    /// <summary>
    /// Prices share indices with BoughtWeapon and weaponImage; index 0 is the free starting weapon.
    /// </summary>
    private int[] WeaponsCost = new int[] { 0, 1000, 5000, 10000 };         // маасив содержащий цены на каждое оружие
	
    void Start()
    {
        if (PlayerPrefs.HasKey("maxlvl"))                           // если есть переменная максимального уровня
        {
            maxLvl = PlayerPrefs.GetInt("maxlvl");                  // устанавливает значение максимального левела
        }
        else
        {
            PlayerPrefs.SetInt("maxlvl", 1);                        // если нет, устанавливает значение максимального левела в 1
        }
        Time.timeScale = 1;                                         // устанавливаем таймер на скрость 1
        // Read back from the key because on a first launch maxLvl stays 0 while the key was just
        // set to 1.
        currentLvl = PlayerPrefs.GetInt("maxlvl");                  // устанавливаем значение текущего уровня на значение максимального

		// Buttons up to currentLvl are unlocked; for example, with max level 3 indices 0..2 show
		// their child.
		for (int a = 0; a <= btns_level.Length-1; a++) {                         // перебираем все кнопки уровней
			if(a<=currentLvl-1)
			{                                                       // если индекс меньше текущего уровня
				
				btns_level[a].transform.GetChild(0).gameObject.SetActive(true); // делаем активным дочерний объект
				btns_level[a].transform.GetChild(0).transform.GetChild(0).transform.GetChild(0).gameObject.SetActive(true);// его детей тоже
           }
			// The latest unlocked level hides this nested object, unlike the earlier ones.
			if(a==currentLvl-1){
                btns_level[a].transform.GetChild(0).transform.GetChild(0).transform.GetChild(0).gameObject.SetActive(false); // у текущего уровня отключаем вложенный объект
			}
			// Index 9 always shows the nested object, whatever the progress.
			if(a==9){
                btns_level[a].transform.GetChild(0).transform.GetChild(0).transform.GetChild(0).gameObject.SetActive(true); // у десятого уровня делаем его активным
			}
		}
        if (!PlayerPrefs.HasKey("money"))                   // если ключа денег нет
        {
            PlayerPrefs.SetInt("money", 0);                 // создаем его со значением 0
        }
        MyMoneyCount.text = PlayerPrefs.GetInt("money").ToString();// в панель  денег занисываем переменную денег
        btns_license.GetComponent<Button>().onClick.AddListener(() => {     // добавляем обработчик нажатия, переключающий видимость лицензии
            text_license.active = !text_license.active;
        });
		text_tut.GetComponent<Button>().onClick.AddListener(() => {  // тоже самое для обучения
			
			tutorial.active = !tutorial.active;
			
		});
        for (int a = 0; a <= BoughtWeapon.Length - 1; a++)                  // читаем ключи оружия, отсутствующие записываем как 0
        {
            if (PlayerPrefs.HasKey("weapon" + a))
            {
                BoughtWeapon[a] = PlayerPrefs.GetInt("weapon" + a);
            }
            else
            {
                BoughtWeapon[a] = 0;
                PlayerPrefs.SetInt("weapon" + a, 0);
            }
            Debug.Log("weapon" + a + ": - " + BoughtWeapon[a]);
        }
        // The first weapon is owned unconditionally, overriding any saved value.
        BoughtWeapon[0] = 1;    
        PlayerPrefs.SetInt("weapon" + 0, 1);                                // делаем первый элемент массива = 1
        if (PlayerPrefs.GetInt("weapon" + 1) == 1)                          // проводим проверки на значение ключей массива 
        {
            btn_buy_2.transform.GetChild(0).GetComponent<Text>().text = " Purchased ";         // если оружие куплено, то записываем его статус (Куплено)
        }
        if (PlayerPrefs.GetInt("weapon" + 2) == 1)
        {
            btn_buy_3.transform.GetChild(0).GetComponent<Text>().text = " Purchased ";
        }
        if (PlayerPrefs.GetInt("weapon" + 3) == 1)
        {
            btn_buy_4.transform.GetChild(0).GetComponent<Text>().text = " Purchased ";
        }
        btn_right_next.GetComponent<Button>().onClick.AddListener(() => {                                 // добавляем обработчика нажатия
            // The loop stops one short of the end, so when the last image is shown there is
            // nothing to step right to.
            for (int a = 0; a < weaponImage.Length - 1; a++)                                            // проводим цикл по дине массива  картинок оружия
            {
                if (weaponImage[a].gameObject.active)                                                   // если картинка активна
                {
                    weaponImage[a].gameObject.SetActive(false);                                         // скрываем текущее оружие
                    weaponImage[a + 1].gameObject.SetActive(true);                                      // показываем следующее
                    currentWeapon = a + 1;                                                              // увеличиваем индекс оружия

                    if (currentWeapon == weaponImage.Length - 1)                                        // если текущее оружие последнее
                    {
                        btn_right_next.gameObject.SetActive(false);                                     // отключаем эту кнопку
                    }
                    else
                    {
                        btn_right_next.gameObject.SetActive(true);                                      // иначе включаем
                    }
                    if (currentWeapon == 0)                                                             // если текущее равно 0
                    {
                        btn_left_next.gameObject.SetActive(false);                                      // скрываем левую кнопку
                    }
                    else
                    {
                        btn_left_next.gameObject.SetActive(true);                                       // иначе включаем
                    }
                    break;                                                                              // прерываем цикл
                }
            }
        });
        btn_left_next.GetComponent<Button>().onClick.AddListener(() => {                                // добавляем обработчик нажатия
            // Walks down to index 1 only, so the first image can never step further left.
            for (int a = weaponImage.Length - 1; a > 0; a--)                                            // проводим цикл по дине массива  картинок оружия (в другей последовательности)
            {
                if (weaponImage[a].gameObject.active)                                                   // если картинка активна
                {
                    weaponImage[a].gameObject.SetActive(false);                                         // скрываем текущее оружие
                    weaponImage[a - 1].gameObject.SetActive(true);                                      // показываем предыдущее
                    currentWeapon = a - 1;                                                              // уменьшаем индекс оружия

                    if (currentWeapon == weaponImage.Length - 1)                                        // если текущее оружие последнее
                    {
                        btn_right_next.gameObject.SetActive(false);                                     // отключаем правую кнопку
                    }
                    else
                    {
                        btn_right_next.gameObject.SetActive(true);                                      // иначе включаем
                    }
                    if (currentWeapon == 0)                                                             // если текущее равно 0
                    {
                        btn_left_next.gameObject.SetActive(false);                                      // скрываем левую кнопку
                    }
                    else
                    {
                        btn_left_next.gameObject.SetActive(true);                                       // иначе включаем
                    }
                    break;                                                                              // прерываем цикл
                }
            }
        });
        btn_buy_2.GetComponent<Button>().onClick.AddListener(() => {                                    // добавляем слушатель события на второе оружие
            // Both money and ownership are rechecked on each click, so repeated clicks cannot buy
            // twice or overdraw.
            if (PlayerPrefs.GetInt("money") >= WeaponsCost[1] && BoughtWeapon[1] != 1)                  // если денег достаточно и оружие еще не куплено
            {
                int a = PlayerPrefs.GetInt("money");                                                            // создаем целочисленную переменную в которой хранятся деньги
                a -= WeaponsCost[1];                                                                            // вычитаем из нее стоимость этого оружия
                PlayerPrefs.SetInt("money", a);                                                                 // сохраняем новое значение денег
                BoughtWeapon[1] = 1;                                                                            // в элемент массива куплено делаем 1
                PlayerPrefs.SetInt("weapon" + 1, 1);                                                            // в ключе делаем запись
                btn_buy_2.transform.GetChild(0).GetComponent<Text>().text = "purchased";                        // и устанавливаем статус купленного оружия
                MyMoneyCount.text = PlayerPrefs.GetInt("money").ToString();                                     // и вывдим значение оставшихся денег
            }
        });
        btn_buy_3.GetComponent<Button>().onClick.AddListener(() => {                                            // тоже самое для другого оружия
            if (PlayerPrefs.GetInt("money") >= WeaponsCost[2] && BoughtWeapon[2] != 1)
            {
                int a = PlayerPrefs.GetInt("money");
                a -= WeaponsCost[2];
                PlayerPrefs.SetInt("money", a);
                BoughtWeapon[2] = 1;
                PlayerPrefs.SetInt("weapon" + 2, 1);
                btn_buy_3.transform.GetChild(0).GetComponent<Text>().text = "purchased";
                MyMoneyCount.text = PlayerPrefs.GetInt("money").ToString();
            }
        });
        btn_buy_4.GetComponent<Button>().onClick.AddListener(() => {                                        // тоже самое
            if (PlayerPrefs.GetInt("money") >= WeaponsCost[3] && BoughtWeapon[3] != 1)
            {
                int a = PlayerPrefs.GetInt("money");
                a -= WeaponsCost[3];
                PlayerPrefs.SetInt("money", a);
                BoughtWeapon[3] = 1;
                PlayerPrefs.SetInt("weapon" + 3, 1);
                btn_buy_4.transform.GetChild(0).GetComponent<Text>().text = "purchased";
                MyMoneyCount.text = PlayerPrefs.GetInt("money").ToString();
            }
        });
    }
    /// <summary>
    /// Adds to the saved total and shows the new sum; a negative amount lowers it.
    /// </summary>
    public void EarnMoney(int money)                                                                    // метод добавляющий деньги
    {
        int a = PlayerPrefs.GetInt("money") + money;                                                    // считаем новое кол-во
        PlayerPrefs.SetInt("money", a);                                                                 // сохраняем новое кол-во
        MyMoneyCount.text = a.ToString();                                                               // устанавливаем в панель количество 
		Debug.Log ("Earn Money");
    }
}
