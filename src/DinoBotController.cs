using UnityEngine;
using System.Collections;
using UnityEngine.UI;
/// <summary>
/// A spawned dinosaur that stays idle until a shot rolls its aggro chance or starter is called,
/// then closes in or turns away depending on its prefab name, and ends the round as a loss once
/// within 10 units of the player.
/// </summary>
public class DinoBotController : MonoBehaviour
{
    public int healthMax = 100;
    public int healthCurrent;

    public float speed = 1f;
    bool isAlive = true;
	[Header ("Деньги за победу")]
	public int money=100;
	[Header ("Шанс вызвать агру у динозавра в процентах")]
	public int probability=10;
    private Animation anim;
    private GameObject player;
    private float delta;
    private static int botCount = 0;
	[Header ("Звук Нападения")]
	public AudioClip mainSound;
	[Header ("Звук Смерти")]
	public AudioClip secondSound;
	private bool isRunning;
	private bool isStarted=false;
    private AudioSource audio;
	private static string dinoname;

    void OnEnable()
    {//вешает Weapon_ShootEvent на ShootEvent (стреляем)
        Weapon.ShootEvent += Weapon_ShootEvent;
    }

    void Weapon_ShootEvent()
    {
		// Random.Range with ints excludes the upper bound, so the roll is 0..99 and probability 10
		// gives a 10% chance per shot; 0 never triggers and 100 always does.
		if (Random.Range(0,100)<probability && isAlive && !isRunning) {                     // если шанс выпал, является живым и не запущен

			isStarted = true;
			// Prefab identity is taken from the instance name, so renaming a prefab changes which
			// animation and movement branch it gets.
			if (name == "brontosaurus(Clone)") {                        // если название(идентификатор) бронтозавра
				anim.Play ("walk");
				Debug.Log (transform.name);
			} else {
				anim.Play ("run");
				Debug.Log (transform.name);
			}
			// включаем анимацию движения и ставим флаг запущен
		}
	}

	/// <summary>
	/// Unlike the shot handler, this sets isRunning, so later shots no longer roll the aggro chance.
	/// </summary>
	public void starter(){
		if (!isRunning) {                     // если не запущен
			if (name == "brontosaurus(Clone)") {                        // если название(идентификатор) бронтозавра
				anim.Play ("walk");
				isRunning = true;                    //включаем флаг запущен
			} else {
				anim.Play ("run");
				isRunning = true;                    // включаем флаг
			}
			isStarted = true;
		}
	}
    bool isDone = false;

    void Awake()
    {
		healthCurrent=healthMax;                                    // cтавит значение Текущего на максимум
    }

    void Start()
    {
		//получаем компонент анимации
        anim = GetComponent<Animation>();                           
        anim.Play("idle");                                          // запускаем анимацию ожидания
		//получаем источник звука
		audio = GetComponent<AudioSource>();
		//находит гейм объект по тегу
        player = GameObject.FindGameObjectWithTag("Player");
        // This writes the shared static counter, but the kill count that ends the round is the one
        // in Loader.
        botCount = PlayerPrefs.GetInt("currentlevel");
        audio.PlayOneShot(mainSound);
    }
	
    void FixedUpdate()//каждый шаг рассчета физики
    {
        // A hit that brings health to 0 or below starts Death; isDone keeps the coroutine from
        // starting twice.
        if (healthCurrent <= 0 && !isDone)                   // если текущее хп не больше 0 и не заверщено
        {
            StartCoroutine("Death");                        //начать смерть
			isAlive=false;                                  // флаг жив = нет
        }
		// The loss check runs every physics step, even for dead dinosaurs lying within range.
		if (Vector3.Distance (player.transform.position, this.transform.position) < 10) {//если расстояние игрока и этого объекта <10
			Time.timeScale = 0;//время стоит
			GameObject.Find ("Canvas").transform.Find ("Panel_Game").gameObject.SetActive (true);// панель активна
			GameObject.Find ("Canvas").transform.Find ("Panel_Loose").gameObject.SetActive (true);// панель активна
			GameObject.Find ("Canvas").transform.Find ("Reloading").gameObject.SetActive (false); // перезарядка неактивна
			Object.FindObjectOfType<LANRIDORFlurry> ().pSetEventStr ("User Lose");
		}
		if (isStarted && isAlive) {                             // если запущен и жив
			// These three prefabs turn their back to the player and move away instead of charging.
			if (this.name == "triceratops(Clone)" || this.name == "brontosaurus(Clone)" || this.name == "parasaurolophus(Clone)") {                                             // если конкретный динозавр
				transform.rotation = Quaternion.Slerp (transform.rotation, Quaternion.LookRotation (-player.transform.position + transform.position), Time.deltaTime * 1); // поворачиваем спиной к игроку
                // The step is per physics tick, not scaled by time: speed 1 moves 2 units every
                // FixedUpdate.
                transform.position += transform.forward * speed * 2;                                                                                                        // двигаем прочь от игрока с учетом скорости динозавра
            } else { 
				transform.rotation = Quaternion.Slerp (transform.rotation, Quaternion.LookRotation (player.transform.position - transform.position), Time.deltaTime * 1);// поворачиваем к игроку
                transform.position += transform.forward * speed * 2;                                                                                                        // двигаем вперед с учетом скорости динозавра
            }
		}
    }

    IEnumerator Death()
    {
		//проигрываем анимацию смерти, ждем ее окончания и выключаем анимацию
        isDone = true;
        Debug.Log("Death");
        anim.Play("die");
        audio.PlayOneShot(secondSound);
        // Animation is switched off 0.2 s before the clip ends so the body stays in its fallen
        // pose.
        yield return new WaitForSeconds(anim["die"].length - 0.2f);
        anim.enabled = false;
        // The counter drops only after the death animation, so the win panel appears with that
        // delay.
        Loader.botCount--;
    }

    void OnDisable()
    {
		//отписка от события 
        Weapon.ShootEvent -= Weapon_ShootEvent;
    }
}
