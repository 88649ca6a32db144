/*
 * Drives one dinosaur bot, and only while the game manager is in GameState.Game. It wanders by
 * random state changes, chases and bites the player object gm.PL once aggressive and near, and on
 * death awards XP, bumps a per-species counter and is destroyed after a timer. Animation clips are
 * chosen by comparing the GameObject's name against a fixed list of species names. Damage, sounds
 * and counters go through a PlayerController looked up on the GameManager object at each use.
 */
using UnityEngine;

public class BotController : MonoBehaviour
{
    /// <summary>
    /// distToFollow is the chase radius around the player; distToAttack sets the thresholds for
    /// running (beyond twice it) and slowing (under three quarters of it).
    /// </summary>
    public float distToFollow, distToAttack;
    public float speedDino;
    /// <summary>
    /// Any value below healthMax makes the bot aggressive, and zero or less starts the one-time
    /// death handling.
    /// </summary>
    public int healthCurrent;
    public int healthMax;
    /// <summary>
    /// Only aggressive bots chase, and once set to true it is never cleared here.
    /// </summary>
    public bool agressive;
    /// <summary>
    /// State 1 runs, 2 walks, 0 idles and 7 plays an attack clip; only states 1 and 2 move the
    /// body.
    /// </summary>
    public int state;
    /// <summary>
    /// Bite range is measured from this object to the player, not from the bot's own position.
    /// </summary>
    public GameObject heddog;
    /// <summary>
    /// Reverses movement; while chasing, the bot faces away from the player and moves backward
    /// toward it.
    /// </summary>
    public bool moveback;

    /// <summary>
    /// runSpeed starts at zero and is assigned only in the dino-tag branch, so other bots never
    /// move; turnSpeed is set only on entering state 1 and keeps turning the bot in state 2 as
    /// well.
    /// </summary>
    private float runSpeed, turnSpeed;
    private bool isDead;
    private Animation anim;
    /// <summary>
    /// Seconds the corpse remains before the GameObject is destroyed.
    /// </summary>
    private float deadTimer;
    private bool rt;
    private GameManager gm;
    private Vector3 tv;
    /// <summary>
    /// Keeps the look-at rotation toward the player so its yaw can be reused or flipped by 180
    /// degrees.
    /// </summary>
    private Quaternion facing;
    private bool fly;

    void Awake()
    {
        deadTimer = 30;
        // Health is filled only here; OnEnable resets the state but not the health.
        healthCurrent = healthMax;
        anim = GetComponent<Animation>();
        anim.Play("walk");
        // Needs an object named GameManager carrying a GameManager component to exist at wake-up.
        gm = GameObject.Find("GameManager").GetComponent<GameManager>();
    }

    void OnEnable()
    {
        state = 2;
        anim.Play("walk");
    }

    /// <summary>
    /// Sets the state and plays the clip for the species named; a name outside the list changes the
    /// state without playing any clip.
    /// </summary>
    void ChangeState(int a)
    {
        state = a;
        if (a == 0)
        {
            if (name == "velociraptor" || name == "triceratops" || name == "ankylosaurus" || name == "brontosaurus" || name == "stegosaurus" || name == "parasaurolophus" || name == "carnotaurus" || name == "spinosaurus")
            {
                anim.Play("idle");
            }
        }
        else if (a == 1)
        {
            // A new yaw rate between -65 and 65 degrees per second is drawn on every entry into
            // state 1.
            turnSpeed = Random.Range(-65f, 65f);
            if (name == "velociraptor" || name == "triceratops" || name == "ankylosaurus" || name == "stegosaurus" || name == "parasaurolophus" || name == "carnotaurus" || name == "spinosaurus")
            {
                anim.Play("run");
            }
            else if (name == "brontosaurus")
            {
                anim.Play("walk");
            }
        }
        else if (a == 2)
        {
            if (name == "velociraptor" || name == "triceratops" || name == "ankylosaurus" || name == "brontosaurus" || name == "stegosaurus" || name == "parasaurolophus" || name == "carnotaurus" || name == "spinosaurus")
            {
                anim.Play("walk");
            }
        }
        else if (a == 7)
        {
            if (name == "velociraptor")
            {
                anim.Play("bite");
            }
            else if (name == "triceratops")
            {
                anim.Play("attack");
            }
            else if (name == "ankylosaurus")
            {
                anim.Play("swing1");
            }
            else if (name == "brontosaurus")
            {
                anim.Play("bite_or_attack");
            }
            else if (name == "stegosaurus")
            {
                anim.Play("swing");
            }
            else if (name == "parasaurolophus")
            {
                anim.Play("eat");
            }
            else if (name == "carnotaurus")
            {
                anim.Play("bite");
            }
            else if (name == "spinosaurus")
            {
                anim.Play("bite");
            }
        }
    }

    void Update()
    {
        // Outside the Game state nothing runs, including the corpse countdown.
        if (gm.gameState == GameManager.GameState.Game)
        {
            if (!isDead)
            {
                if (healthCurrent > 0)
                {
                    if (healthCurrent < healthMax)
                    {
                        agressive = true;
                    }

                    if (state == 1)
                    {
                        // Only yaw is kept, so pitch and roll are zeroed each frame while the bot
                        // turns at turnSpeed.
                        transform.rotation = Quaternion.Euler(new Vector3(0f, transform.rotation.eulerAngles.y + turnSpeed * Time.deltaTime, 0f));
                        if (!moveback)
                        {
                            // Running covers five times runSpeed units per second; walking below
                            // uses three times.
                            transform.position += transform.forward * runSpeed * 5f * Time.deltaTime;
                        }
                        else
                        {
                            transform.position -= transform.forward * runSpeed * 5f * Time.deltaTime;
                        }
                    }
                    else if (state == 2)
                    {
                        transform.rotation = Quaternion.Euler(new Vector3(0f, transform.rotation.eulerAngles.y + turnSpeed * Time.deltaTime, 0f));
                        if (!moveback)
                        {
                            transform.position += transform.forward * runSpeed * 3f * Time.deltaTime;
                        }
                        else
                        {
                            transform.position -= transform.forward * runSpeed * 3f * Time.deltaTime;
                        }
                    }

                    // Every 12th frame a state is drawn. Random.Range with int arguments excludes
                    // the upper bound, so st is 1 to 79, and only 1 (run) and 2 (walk) change the
                    // state, each with a 1 in 79 chance.
                    if (Time.frameCount % 12 == 0)
                    {
                        int st = Random.Range(1, 80);

                        if (st == 0)
                        {
                            ChangeState(0);
                        }
                        if (st == 1)
                        {
                            ChangeState(1);
                        }
                        if (st == 2)
                        {
                            ChangeState(2);
                        }
                    }


                    // Only objects tagged dino check the player's distance or get a nonzero
                    // runSpeed.
                    if (gameObject.tag == "dino")
                    {
                        float dist = Vector3.Distance(gm.PL.transform.position, transform.position);

                        if (dist < distToFollow && agressive)
                        {
                            runSpeed = 4;
                            transform.rotation = Quaternion.Euler(new Vector3(0f, facing.eulerAngles.y, 0f));
                            // Looks straight at the player, then keeps only that rotation's yaw
                            // below so the bot stays upright.
                            transform.rotation = Quaternion.LookRotation(gm.PL.transform.position - transform.position, Vector3.up);
                            facing = transform.rotation;
                            if (!moveback)
                            {
                                transform.rotation = Quaternion.Euler(new Vector3(0f, facing.eulerAngles.y, 0f));
                            }
                            else
                            {
                                transform.rotation = Quaternion.Euler(new Vector3(0f, facing.eulerAngles.y + 180f, 0f));
                            }

                            // Every 10th frame st is 0 to 7. A value of 0 bites for 2 damage if
                            // the player is within 7 units of heddog, and 1 switches to walking
                            // when inside twice distToAttack. Beyond that distance the bot
                            // switches to running whatever st is.
                            if (Time.frameCount % 10 == 0)
                            {
                                int st = Random.Range(0, 8);

                                if (st == 0 && Vector3.Distance(gm.PL.transform.position, heddog.transform.position) < 7f)
                                {
                                    GameObject.Find("GameManager").GetComponent<PlayerController>().healthCurrent -= 2;
                                    GameObject.Find("GameManager").GetComponent<PlayerController>().SoundPlay("soundDamage");
                                    ChangeState(7);
                                }
                                else if (st == 1 && dist < distToAttack * 2f)
                                {
                                    ChangeState(2);
                                }

                                if (dist > distToAttack * 2f)
                                {
                                    ChangeState(1);
                                }

                            }

                            // For example, with distToAttack 4 and speedDino 8, runSpeed is 2
                            // under 3 units and 8 otherwise, and beyond 8 units state 1 moves the
                            // bot 40 units per second.
                            if (dist < distToAttack * 0.75f)
                            {
                                runSpeed = speedDino / 4;
                            }
                            else
                            {
                                runSpeed = speedDino;
                            }

                        }
                        else
                        {
                            // Outside chase range, or while not aggressive, wandering uses the
                            // full speedDino.
                            runSpeed = speedDino;
                        }

                    }
                }
                else
                {
                    // isDead makes this branch run once, and later frames only count down the
                    // corpse timer.
                    isDead = true;
                    // Each listed species gives 100 XP and plays die. Brontosaurus and carnotaurus
                    // keep their tag, and spinosaurus increments no counter; an unlisted name only
                    // plays the sound.
                    GameObject.Find("GameManager").GetComponent<PlayerController>().SoundPlay("soundDie");
                    if (name == "velociraptor")
                    {
                        gm.playerInfo.XP += 100;
                        GameObject.Find("GameManager").GetComponent<PlayerController>().counter1Velociraptor++;
                        anim.Play("die");
                        gameObject.tag = "food";
                    }
                    else if (name == "triceratops")
                    {
                        gm.playerInfo.XP += 100;
                        GameObject.Find("GameManager").GetComponent<PlayerController>().counter7Triceraptors++;
                        anim.Play("die");
                        gameObject.tag = "food";
                    }
                    else if (name == "ankylosaurus")
                    {
                        gm.playerInfo.XP += 100;
                        GameObject.Find("GameManager").GetComponent<PlayerController>().counter2Ankylosaurus++;
                        anim.Play("die");
                        gameObject.tag = "food";
                    }
                    else if (name == "brontosaurus")
                    {
                        gm.playerInfo.XP += 100;
                        GameObject.Find("GameManager").GetComponent<PlayerController>().counter3Brontosaurus++;
                        anim.Play("die");
                    }
                    else if (name == "stegosaurus")
                    {
                        gm.playerInfo.XP += 100;
                        GameObject.Find("GameManager").GetComponent<PlayerController>().counter6Stegosaurus++;
                        anim.Play("die");
                        gameObject.tag = "food";
                    }
                    else if (name == "parasaurolophus")
                    {
                        gm.playerInfo.XP += 100;
                        GameObject.Find("GameManager").GetComponent<PlayerController>().counter5Parasaurolophuses++;
                        anim.Play("die");
                        gameObject.tag = "food";
                    }
                    else if (name == "carnotaurus")
                    {
                        gm.playerInfo.XP += 100;
                        GameObject.Find("GameManager").GetComponent<PlayerController>().counter4Carnosaurus++;
                        anim.Play("die");
                    }
                    else if (name == "spinosaurus")
                    {
                        gm.playerInfo.XP += 100;
                        anim.Play("die");
                        gameObject.tag = "food";
                    }
                }
            }
            else
            {
                // The corpse lasts deadTimer seconds, counted only during GameState.Game.
                deadTimer -= Time.deltaTime;
                // The timer starts at 30 in Awake, so by default the corpse lasts thirty seconds
                // of game time.
                if (deadTimer < 0)
                {
                    Destroy(gameObject);
                }
            }



        }
    }


}
