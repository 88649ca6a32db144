/*
 * Runs the game scene: Start creates the level, takes the saved level number as the number of
 * dinosaurs to kill and starts a coroutine that keeps the kill counter current. Update watches the
 * shared static botCount reaching zero, then once pauses time, shows the win panel, pays the
 * reward and unlocks the next level. The remaining public methods serve buttons: pause, zoom and
 * scene changes.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
public class Loader : MonoBehaviour
{
    [Header("Уровень для Загрузки")]
    public GameObject Level;
    [Header("Уровень для Загрузки")]
    private Camera cam;
    [Header("Кнопка прицела")]
    public Transform btn_aim;
    [Header("Большой прицел")]
    public Transform huge_cross,  side1, side2;
	[Header("Кнопка выхода в меню 1")]
	public Button  btn_back1;
	[Header("Кнопка выхода в меню 2")]
	public Button btn_back2;
	[Header("Кнопка играть снова")]
	public Button btn_PlayAgain;
	[Header("Кнопка играть далее")]
	public Button btn_PlayNext;
    public GameObject pistol;
    public Shooting tremor;
	/// <summary>
	/// Static so each dinosaur's death coroutine can decrement it; set again from the saved level
	/// on every Start.
	/// </summary>
	public static int botCount;
	/// <summary>
	/// Latches the win handling so Update runs it only once per scene load.
	/// </summary>
	private bool isActive;
	public int WinMoney;
	public GameObject[] Weapons;
	public GameObject PauseIcone;
	/// <summary>
	/// Starting count; the counter shows botCountMax - botCount as killed out of total.
	/// </summary>
	private int botCountMax;
	public GameObject BotCounterText;
	void Start()
	{
		Instantiate(Level);
		botCount = PlayerPrefs.GetInt ("currentlevel");
		botCountMax = PlayerPrefs.GetInt ("currentlevel");
		cam = GameObject.FindGameObjectWithTag ("Player").transform.Find ("FirstPersonCharacter").GetComponent<Camera>();// поиск объекта по тегу в иерархии компонентов (к компонентам добавляем камеру)
		cam.fieldOfView=60;
        StartCoroutine("CounterText");
    }
	void Update(){
		//проверка на количество уничтоженных врагов
		if (botCount == 0 && !isActive) {
			isActive = true;
			// With timeScale at 0 the counter coroutine's wait never ends, so the counter text is
			// written directly below.
			Time.timeScale = 0;
            GameObject.Find("Canvas").transform.Find("Panel_Game").gameObject.SetActive(true);
            GameObject.Find ("Canvas").transform.Find ("Panel_Win").gameObject.SetActive (true);
			GameObject.Find ("Canvas").transform.Find ("Panel_Game").gameObject.SetActive (false);
			GameObject.Find ("Canvas").transform.Find ("Reloading").gameObject.SetActive (false);
			// WinMoney 100 on level 3 shows "+ 300" and adds 300 to the saved money.
			GameObject.Find ("Canvas").transform.Find ("Panel_Win/Money").GetComponent<Text>().text = "+ "+(WinMoney*PlayerPrefs.GetInt ("currentlevel")).ToString();

            BotCounterText.GetComponent<Text>().text= (botCountMax-botCount).ToString()+" / "+ botCountMax.ToString();
            int a = PlayerPrefs.GetInt ("money") + WinMoney*PlayerPrefs.GetInt ("currentlevel"); // записывем в переменную сохраненные деньги плюс выигрыш, умноженный на текущий уровень
			PlayerPrefs.SetInt ("money", a);//сохраняем новое количество денег
			int max=PlayerPrefs.GetInt("maxlvl");//читаем максимальный уровень
			int current=PlayerPrefs.GetInt("currentlevel");// читаем текущий уровень
			// Progress moves only when the highest unlocked level is won, capped at 10: max 4 and
			// current 4 become 5 and 5; replaying level 2 changes neither.
			if(current==max&&max!=10)
			{
				PlayerPrefs.SetInt("maxlvl",PlayerPrefs.GetInt("maxlvl")+1);//если уровни равны, то открываем следующий и делаем его текущим
				PlayerPrefs.SetInt("currentlevel",PlayerPrefs.GetInt("currentlevel")+1);
			}
			Object.FindObjectOfType<LANRIDORFlurry>().pSetEventStr("User Win");

        }
	}
    /// <summary>
    /// Restarts itself every 0.1 s of scaled time to refresh the killed/total text.
    /// </summary>
    IEnumerator CounterText()
    {
        BotCounterText.GetComponent<Text>().text = (botCountMax - botCount).ToString() + " / " + botCountMax.ToString();
        yield return new WaitForSeconds(0.1f);
        StartCoroutine("CounterText");
    }
    public void PauseOff(){
		Time.timeScale = 1f;
	}
	public void Pause(){
        Time.timeScale = 0f;

    }
	public void GotoMenu()
	{
		Application.LoadLevel(0);
	}
	public void Aim()
	{
		// Zoom toggles only while the pistol object is inactive; showing the big crosshair narrows
		// the view to 25 and hides the pause icon, hiding it restores 60.
		if (!pistol.gameObject.active)
		{
			huge_cross.gameObject.active = !huge_cross.gameObject.active;
			side1.gameObject.active = !side1.gameObject.active;
			side2.gameObject.active = !side2.gameObject.active;

			if (huge_cross.gameObject.active){
				cam.fieldOfView = 25;
				PauseIcone.SetActive(false);
			}
			else{
				cam.fieldOfView = 60;
				PauseIcone.SetActive(true);
			}
		}
	}
	/// <summary>
	/// Leaves a PanelName key that LoadingManager reads in scene 0 to open the matching panel.
	/// </summary>
	public void Goto_Shop(){
		PlayerPrefs.SetString ("PanelName", "Buy");
		Application.LoadLevel (0);
	}
	public void Goto_Level(){
		PlayerPrefs.SetString ("PanelName", "Level");
		Application.LoadLevel(0);    
    }
	/// <summary>
	/// Reloads scene 1 with whatever currentlevel is saved; after a win on the highest unlocked
	/// level Update has already advanced it.
	/// </summary>
	public void PlayAgain(){
		Application.LoadLevel (1);
	}
	public void PlayNext(){
		// The level after the one just played, never beyond the highest unlocked level.
		PlayerPrefs.SetInt ("currentlevel", Mathf.Min (botCountMax + 1, PlayerPrefs.GetInt ("maxlvl")));
		Application.LoadLevel (1);
	}
}
