/*
 * Drives the player character for one level. Awake reads the saved stats through the GameManager
 * on the same object and fills the health, energy and food bars. It also sets the mission text,
 * destroys part of the dinos array and places the player at one of two spawn points. Start then
 * pauses the game and shows that level's tutorial panel. While the state is Game, Update runs the
 * frame loop: XP milestones, hunger, bar refresh, then AnimUpdate, DinoEvents, turning and
 * movement from gm.JoyPos, and finally the death and win checks. Jump, eat and attack each arm a
 * countdown that blocks every action until AnimUpdate runs it down to zero.
 */
using UnityEngine;
using UnityEngine.UI;

public class PlayerController : MonoBehaviour 
{    
	public GameObject player;
    public float runSpeed;
    public float turnSpeed;
    public float attackSpeed;
    public float jumpSpeed;
    public Transform trJump;
    public Transform trForward;    
    public Transform trCenter;
  
    public int healthMax;
    public int healthCurrent;  
    public int energyMax;
    public int energyCurrent; 
    public int foodMax;
    public int foodCurrent;

  
    public Bar barHealth;
    public Bar barEnergy;
    public Bar barFood;   
    public Bar barHealthE;
    public Bar barEnergyE;
    public Bar barFoodE;
    public Text counterXP;
    public Text counterLEVEL;
    public Text winXP;
    public Text evolveXP;
    /// <summary>
    /// Copy of the saved PLEVEL, taken in Awake before that value is clamped to at least 1.
    /// </summary>
    public int PPL;
     
    /// <summary>
    /// Length of a jump in seconds; Awake sets it to 0.8.
    /// </summary>
    public float jumptimer;
    /// <summary>
    /// Seconds left in the running jump. Zero means no jump, and each action checks this before it
    /// starts.
    /// </summary>
    public float jumpf=0;
    /// <summary>
    /// Set once the jump push has been applied, so AnimUpdate gives it only once per jump.
    /// </summary>
    public bool inair=false;
    
    public float eattimer;
    /// <summary>
    /// Seconds left in eating. DinoEvents consumes the food only while more than 0.2 s remain.
    /// </summary>
    public float eatf = 0;
    
    public float attacktimer;
    /// <summary>
    /// Seconds left in an attack. While it is above zero, AnimUpdate keeps animstate at 4.
    /// </summary>
    public float attackf=0;
    
    public PlayerTriggerCollider PTC;
    public GameObject btnFood;

    /// <summary>
    /// Per-species kill counters that Update compares with each level's target;
    /// counter1Velociraptor also serves as the level 8 target.
    /// </summary>
    public int counter1Velociraptor=0;
    public int counter2Ankylosaurus=0;
    public int counter3Brontosaurus=0;
    public int counter4Carnosaurus=0;
    public int counter5Parasaurolophuses=0;
    public int counter6Stegosaurus=0;
    public int counter7Triceraptors=0;
    
    public int counterRat=0;
    public int counterRatEat=0;
    public int counterCat=0;
    public int counterDog=0;
    public int counterBird=0;
    public int counterCop=0;
  
    /// <summary>
    /// Animation on the object named velociraptorPlayer, found in Awake; AnimUpdate cross-fades its
    /// clips.
    /// </summary>
    private Animation anim;
    /// <summary>
    /// Read by AnimUpdate: 0 and 10 give idle, 1 and 5 give walk, and 2 (jump), 3 (eat) and 4
    /// (attack) all give bite.
    /// </summary>
    public int animstate;
    
    
    public Text TEXTMISS;
    public Sprite[] SPRITEMISS;
    public GameObject textmission;

    /// <summary>
    /// Tutorial panels indexed by level minus one, plus index 8, which level 1 also shows.
    /// </summary>
    public GameObject[] tutorials;  
    /// <summary>
    /// Spawn point for odd levels; L2TR is used for even levels.
    /// </summary>
    public Transform L1TR;
    public Transform L2TR;
  
    private GameManager gm;    
    /// <summary>
    /// Seconds since the last food drain; Update resets it after 6.
    /// </summary>
    private float hungerTimer = 0;
    
    
    /// <summary>
    /// Number of XP milestones (300, 600, 1000, 1500, 2000) already rewarded, so none of them
    /// raises PLEVEL twice.
    /// </summary>
    private int lvl = 0;
    private float tbtn = 0;
    /// <summary>
    /// Counts to one second; when it passes, Update flattens trForward for that frame.
    /// </summary>
    private float trForwardTimer = 0;

    /// <summary>
    /// Awake destroys a level-specific range of these by index, up to index 10, so the array needs
    /// at least 11 entries.
    /// </summary>
    public GameObject[] dinos;
    private GameObject testObj;

    /// <summary>
    /// Plays the AudioSource on the active scene object named s. If no such object exists, or it
    /// has no AudioSource, the call throws.
    /// </summary>
    public void SoundPlay(string s)
    {
        Debug.Log("snd:" + s);
        GameObject.Find(s).GetComponent<AudioSource>().Play();
    }
 
    /// <summary>
    /// Runs after Awake, so gm is already set. Levels outside 1 to 8 show no tutorial.
    /// </summary>
    void Start()
    {
        gm.ChangeState("Pause");
        if (gm.playerInfo.LevelCurrent == 1){ 
           // Level 1 shows two panels: index 8 and its own index 0.
           tutorials[8].SetActive(true);
           tutorials[0].SetActive(true);
        }
        else if (gm.playerInfo.LevelCurrent == 2){ 
           tutorials[1].SetActive(true);
        }
        else if (gm.playerInfo.LevelCurrent == 3){ 
           tutorials[2].SetActive(true);
        }
        else if (gm.playerInfo.LevelCurrent == 4){  
           tutorials[3].SetActive(true);
        }
        else if (gm.playerInfo.LevelCurrent == 5){  
           tutorials[4].SetActive(true);
        }
        else if (gm.playerInfo.LevelCurrent == 6){  
           tutorials[5].SetActive(true);
        }
        else if (gm.playerInfo.LevelCurrent == 7){  
           tutorials[6].SetActive(true);
        }
        else if (gm.playerInfo.LevelCurrent == 8){  
           tutorials[7].SetActive(true);
        }
        Debug.Log ("<color=green><b>Level "+gm.playerInfo.LevelCurrent+" was loaded...</b></color>");
    }

	/// <summary>
	/// Spends XP to raise one evolution bar by 5 and saves the bar's new value into playerInfo:
	/// health costs 50, energy 20, food 100. Nothing changes if XP is short, the bar's pcur equals
	/// pmax, or s names none of the three. Example: with XP 60 and the health bar below max, XP
	/// drops to 10 and SetCurrent is asked for pcur+5.
	/// </summary>
	public void BuyXP(string s)
	{ 		
		if (s == "health"){ 
 			if (gm.playerInfo.XP >= 50)
 			{  
		    	if (!(barHealthE.pcur == barHealthE.pmax))
		    	{
 					gm.playerInfo.XP-=50;
			    	barHealthE.SetCurrent(barHealthE.pcur+5);
			    	gm.playerInfo.PHEALTH=barHealthE.pcur;
			    }
			}
		}else if (s == "energy"){ 
 			if (gm.playerInfo.XP >= 20) 
 			{ 
		    	if (!(barEnergyE.pcur == barEnergyE.pmax))
		    	{
					gm.playerInfo.XP-=20;
			    	barEnergyE.SetCurrent(barEnergyE.pcur+5);
			    	gm.playerInfo.PENERGY=barEnergyE.pcur;
			    }
		    }
		}else if (s == "food"){ 
 			if (gm.playerInfo.XP >= 100) 
 			{ 
		    	if (!(barFoodE.pcur == barFoodE.pmax))
		    	{
			    	gm.playerInfo.XP-=100;
			    	barFoodE.SetCurrent(barFoodE.pcur+5);
			    	gm.playerInfo.PFOOD=barFoodE.pcur; 		     		
		    	}
		    }
		}   
		// Refreshes the XP label whether or not a purchase happened.
		evolveXP.text = "XP "+gm.playerInfo.XP.ToString();   

	}

    void Awake () 
    {      
		// GameManager must sit on this same object; its LoadPlayerData runs before the saved stats
		// are read below.
		gm = GetComponent<GameManager>();		      	
		anim = GameObject.Find("velociraptorPlayer").GetComponent<Animation>();
		
		animstate=0;
		jumptimer=0.8f;
		eattimer = 1.0f;
		attacktimer = 0.5f;
		      		
		// Bar maxima come from the inspector fields, while current values come from the saved
		// data.
		barHealth.SetMax(healthMax);	
		barEnergy.SetMax(energyMax);
		barFood.SetMax(foodMax);		

		gm.LoadPlayerData();

		healthCurrent = gm.playerInfo.PHEALTH;
		energyCurrent = gm.playerInfo.PENERGY;
		foodCurrent = gm.playerInfo.PFOOD;
		// XP starts at zero for each loaded level, and it is zeroed again after the bars are
		// filled.
		gm.playerInfo.XP = 0;
		
		PPL = gm.playerInfo.PLEVEL;			
		if (gm.playerInfo.PLEVEL<=1) {gm.playerInfo.PLEVEL=1;}
		// A save with health 0 or less restarts all three stats at 25 and costs one PLEVEL, not
		// going below 1. Example: saved PLEVEL 3 with health 0 gives PLEVEL 2 and 25/25/25.
		if (healthCurrent <= 0){ 
 			gm.playerInfo.PHEALTH = 25;
 			gm.playerInfo.PENERGY = 25;
 			gm.playerInfo.PFOOD = 25; 					
 			healthCurrent = gm.playerInfo.PHEALTH;	
	        energyCurrent = gm.playerInfo.PENERGY;
	        foodCurrent = gm.playerInfo.PFOOD;  
	        gm.playerInfo.PLEVEL-=1;
	        if (gm.playerInfo.PLEVEL<=1) {gm.playerInfo.PLEVEL=1;}
		}	
        barHealth.SetCurrent(healthCurrent);
        barEnergy.SetCurrent(energyCurrent);
        barFood.SetCurrent(foodCurrent);   
        gm.playerInfo.XP = 0; 

        // Each level sets its mission text and destroys the unused creatures among indices 0 to
        // 10. Level 2 keeps 5 and 6, level 4 keeps 10, level 5 keeps 7 to 10, level 7 keeps 0 to
        // 4, and levels 1, 3 and 6 keep none.
        if (gm.playerInfo.LevelCurrent == 1){
            textmission.GetComponent<Text>().text = "Find and kill Velociraptor";

            for(var i = 0; i <= 10; i++) 
               Destroy(dinos[i]);

        }else if (gm.playerInfo.LevelCurrent == 2){
            textmission.GetComponent<Text>().text = "Kill 3 Ankylosaurus";
            
            for(var i = 0; i <= 4; i++) 
               Destroy(dinos[i]);

 	        for(var i = 7; i <= 10; i++) 
               Destroy(dinos[i]);

        }else if (gm.playerInfo.LevelCurrent == 3){  
           	textmission.GetComponent<Text>().text = "Fight and kill Brontosaurus";
           	      
            for(var i = 0; i <= 10; i++) 
               Destroy(dinos[i]);

        }else if (gm.playerInfo.LevelCurrent == 4){
            textmission.GetComponent<Text>().text = "Kill 3 Carnotaurus";
            
            for(var i = 0; i <= 9; i++) 
               Destroy(dinos[i]);

        }else if (gm.playerInfo.LevelCurrent == 5){  
            textmission.GetComponent<Text>().text = "Kill 4 Parasaurolophuses";
            
             for(var i = 0; i <= 6; i++) 
               Destroy(dinos[i]);

        }else if (gm.playerInfo.LevelCurrent == 6){
            textmission.GetComponent<Text>().text = "Kill 5 Stegosaurus";

            for(var i = 0; i <= 10; i++) 
               Destroy(dinos[i]);
           
        }else if (gm.playerInfo.LevelCurrent == 7){
            textmission.GetComponent<Text>().text = "Kill 10 Triceraptors";
            
            for(var i = 5; i <= 10; i++) 
               Destroy(dinos[i]);
           
        }else if (gm.playerInfo.LevelCurrent == 8){
            textmission.GetComponent<Text>().text = "YOU MUST SURVIVE!";        
            // Level 8 destroys nothing. It hides btnMis, which GameObject.Find can only locate
            // while that object is active.
            GameObject.Find("btnMis").SetActive(false);     
        }

        TEXTMISS.text = textmission.GetComponent<Text>().text;    
        // Odd levels spawn at L1TR and even levels at L2TR: level 3 uses L1TR, level 4 uses L2TR.
        if ((gm.playerInfo.LevelCurrent%2) == 1) {
          player.transform.position = L1TR.transform.position;  
        }else {
          player.transform.position = L2TR.transform.position;
        }  
     
    
    }
    
    public int GetXP()
	{
	    return gm.playerInfo.XP;
	}	
	public void SetXP (int x)
	{
		gm.playerInfo.XP = x;
	}
	public int GetPLEVEL()
	{
	    return gm.playerInfo.PLEVEL;
	}	
	public void SetPLEVEL (int x)
	{
		gm.playerInfo.PLEVEL = x;
	}	

	/// <summary>
	/// Integer division: XP 57 gives PLEVEL 5. This overwrites any level earned through Update's
	/// milestones.
	/// </summary>
	public void UpdateXP()
	{
	    SetPLEVEL(GetXP()/10);
	}
	
    /// <summary>
    /// Turns the player around Y by JoyPos.x times twice turnSpeed per call, so the turn rate
    /// depends on the frame rate. When no action runs and the stick is near zero vertically, an x
    /// below 0.6 in size gives idle and a larger one gives state 5.
    /// </summary>
    public void RotatePlayer()
    {
      
        if ((jumpf==0) && (eatf == 0) && (attackf == 0) && (Mathf.Abs(gm.JoyPos.y) < 0.1f))
        {
           if (Mathf.Abs(gm.JoyPos.x) < 0.6f){
               animstate=0; 
           }else{
          	  animstate=5;
           }      
        }  
      
        player.transform.Rotate(new Vector3(0,gm.JoyPos.x*turnSpeed*2,0));        
	}
      
    /// <summary>
    /// Moves only while no action countdown runs. Forward input moves at runSpeed scaled by y and
    /// frame time, and backward input at half that with state 5. Walk state 1 needs y above 0.2, so
    /// a small forward push moves without changing the animation.
    /// </summary>
    public void MovePlayer()
    {
    
        if ((jumpf==0) && (eatf == 0) && (attackf == 0)){ 
            if (gm.JoyPos.y > 0.2f) animstate=1;
            if (gm.JoyPos.y > 0.0f) { 
                // The direction is this component's transform.forward, which Translate treats as a
                // vector in the player's local space.
                player.transform.Translate(transform.forward * runSpeed * Time.deltaTime * gm.JoyPos.y); 
            }else if (gm.JoyPos.y < 0.0f){ 
 		       animstate=5;     
                player.transform.Translate(transform.forward * runSpeed * Time.deltaTime * gm.JoyPos.y/2);    
            }
       }
    }    
    
    public void PlayerAttack()
    {
        if ((jumpf==0) && (eatf == 0) && (attackf == 0)){ 

             SoundPlay("soundPunch1");  
             
             // Random.Range(1,5) returns 1 to 4, so one attack in four costs one energy, floored
             // at zero.
             if (Random.Range(1,5)==2)   energyCurrent-=1;              
             if (energyCurrent<0)
                 energyCurrent = 0;


             attackf = attacktimer; 
             Debug.Log(PTC.coltag+attackf);
             // attackf was just set to attacktimer (0.5 from Awake), so this hit check passes
             // whenever attacktimer exceeds 0.2 and a dino is in the trigger.
             if ((attackf > 0.2) && (PTC.coltag == "dino"))
             {
                if(PTC.colobj != null)
                   PTC.colobj.GetComponent<BotController>().healthCurrent-=5;
                
 	             // Range(1,4) returns 1 to 3, so soundDamage3 plays one hit in three.
 	             if (Random.Range(1,4)==2) 
             	    SoundPlay("soundDamage3");
             	 else  
             	    SoundPlay("soundDamage2");   
             }

             animstate=4;   
             // The attack lunges the body forward by setting its velocity directly.
             player.GetComponent<Rigidbody>().velocity =((player.transform.forward)*attackSpeed); 

        }
    }
    
    public void PlayerFood()
    {
       // Eating can start only while the food button is shown, that is, while DinoEvents sees food
       // in the trigger.
       if (btnFood.activeSelf==true){
        if (jumpf==0 && eatf == 0 && attackf == 0) 
        {
          animstate=3;        
          eatf = eattimer;    
          Debug.Log("FOOD+");
     
        }}
    }
      
    /// <summary>
    /// Only arms the countdown; AnimUpdate applies the upward push on its next run.
    /// </summary>
    public void PlayerJump()
    {
        if ((jumpf==0) && (eatf == 0) && (attackf == 0)) 
        { 
            animstate=2;    
            SoundPlay ("soundJump");
            jumpf = jumptimer;
        }
    }
    
    /// <summary>
    /// Once eating runs with more than 0.2 s of eatf left, the food gives 5 health, 5 energy and 10
    /// food, with no clamping here. Destroy takes effect at frame end, after which colobj compares
    /// equal to null, so the reward is given once.
    /// </summary>
    public void DinoEvents()
    {
        if ((PTC.coltag == "food") && (PTC.colobj != null))
        {
   	       btnFood.SetActive(true);  
           if (eatf>0.2f)
           {
             healthCurrent+=5; 
             energyCurrent+=5;  
             foodCurrent+=10;
             Destroy(PTC.colobj);
             btnFood.SetActive(false);
             SoundPlay ("soundEat");
           }     
        }else{ 
          btnFood.SetActive(false);           
        }               
    }
    
    public void AnimUpdate()
    {        
		jumpf -= Time.deltaTime;        
        
        if (jumpf < 0) {  
            inair = false; 				
            jumpf = 0;
        } 
         
        // On the first frame of a jump, velocity is set toward trJump in proportion to the offset
        // times 0.7 jumpSpeed; inair blocks repeats until jumpf drops below zero.
        if ((!inair) && (jumpf>0))
        { 
            inair = true;         
			player.GetComponent<Rigidbody>().velocity =((trJump.position - player.transform.position)*jumpSpeed*0.7f);
        }      
		eatf -= Time.deltaTime;
        
        if (eatf < 0) {  
            eatf = 0;
        }
      
		attackf -= Time.deltaTime;
        
        if (attackf < 0) {  
            attackf = 0;
        }else{ 
           animstate=4;
        }        
        
       if (animstate == 0)
        {
          anim.CrossFade("idle");  
        }else if (animstate == 1)
        {
          anim.CrossFade("walk"); 
        }else if (animstate == 2)
        {
          anim.CrossFade("bite"); 
        }else if (animstate == 3)
        {
           anim.CrossFade("bite"); 
        }else if (animstate == 10)
        {
          anim.CrossFade("idle");  
        }else if (animstate == 4)
        { 
         if (Random.Range(1,3) == 2) {anim.CrossFade("bite");}
         else {anim.CrossFade("bite");}
          
        }else if (animstate == 5)
        {
          anim.CrossFade("walk"); 
        }         
    }

    /// <summary>
    /// Copies the in-level bar values to the evolution bars and into playerInfo, then plays the win
    /// sound, hides GameMenu, shows XP and calls gm.Win. GameMenu must still be active for
    /// GameObject.Find to locate it.
    /// </summary>
    public void WINWIN()
    {
        barHealthE.SetCurrent(barHealth.pcur);
        barEnergyE.SetCurrent(barEnergy.pcur);
        barFoodE.SetCurrent(barFood.pcur);    		     		
	    gm.playerInfo.PHEALTH = barHealth.pcur;
	    gm.playerInfo.PENERGY = barEnergy.pcur;
	    gm.playerInfo.PFOOD = barFood.pcur; 
	    gm.playerInfo.XP = GetXP();
	                    
	    SoundPlay("soundWin");
	    GameObject.Find("GameMenu").SetActive(false);
	    winXP.text = "XP "+GetXP().ToString();
	    evolveXP.text = "XP "+GetXP().ToString();
	    gm.playerInfo.XP = GetXP();
	    gm.Win();
    }
  
    void Update()
    {
        // trForward keeps depth 0.4 except on the one frame each second when the timer passes 1,
        // which sets depth 0.01.
        trForward.localScale = new Vector3(0.35f,2.28f,0.4f);
        trForwardTimer+=Time.deltaTime;
        if (trForwardTimer>1) {trForwardTimer=0;
        trForward.localScale = new Vector3(0.35f,2.28f,0.01f);}
        tbtn+=Time.deltaTime;
        if (tbtn>1) {tbtn=0;
        }
        // All gameplay below runs only in the Game state, so the Pause set in Start halts it until
        // GameManager changes the state.
        if(gm.gameState == GameManager.GameState.Game)
        {       
            
            // Milestones fire in order, one per frame at most, each adding one PLEVEL. XP jumping
            // from 0 to 700 takes two frames to award both.
            if ((lvl == 0) && (gm.playerInfo.XP > 300))
            { 
              lvl+=1;   
              gm.playerInfo.PLEVEL+=1;
              SoundPlay("soundCoin");
            }else if ((lvl == 1) && (gm.playerInfo.XP > 600))
            { 
              lvl+=1;  
              gm.playerInfo.PLEVEL+=1;    
              SoundPlay("soundCoin");        
            }else if ((lvl == 2) && (gm.playerInfo.XP > 1000))
            { 
              lvl+=1;  
              gm.playerInfo.PLEVEL+=1;  
              SoundPlay("soundCoin");          
            }else if ((lvl == 3) && (gm.playerInfo.XP > 1500))
            { 
              lvl+=1;  
              gm.playerInfo.PLEVEL+=1;  
              SoundPlay("soundCoin");          
            }else if ((lvl == 4) && (gm.playerInfo.XP > 2000))
            { 
              lvl+=1;  
              gm.playerInfo.PLEVEL+=1;  
              SoundPlay("soundCoin");          
            }


            // Every 6 seconds food falls by 1; once it reaches 0, each later tick costs one health
            // instead.
            hungerTimer+=Time.deltaTime;
            if (hungerTimer > 6.0f){
              hungerTimer = 0;
              foodCurrent-=1; 
              if (foodCurrent <= 0){  
 			    healthCurrent-=1;      
 			    foodCurrent = 0; 					
              }           
            }            
            barHealth.SetCurrent(healthCurrent);
            barEnergy.SetCurrent(energyCurrent);
            barFood.SetCurrent(foodCurrent); 
		  
			counterXP.text = gm.playerInfo.XP.ToString();
			counterLEVEL.text = gm.playerInfo.PLEVEL.ToString();
				
            AnimUpdate();  
            DinoEvents();
            if (gm.JoyPos.x < 0.0f)
            {
               RotatePlayer();
            }
            else if (gm.JoyPos.x > 0.0f)
            {
               RotatePlayer();
            }            
            if ((gm.JoyPos.x == 0.0f)&&(gm.JoyPos.y == 0.0f))
            {
              	// The joystick background is invisible while the stick is centred and 10% opaque
              	// while it is in use.
              	GameObject.Find("SingleJoyBack").GetComponent<GUITexture>().color = new Color(1.0f,1.0f,1.0f,0.00f);            
            }else{
 	            GameObject.Find("SingleJoyBack").GetComponent<GUITexture>().color = new Color(1.0f,1.0f,1.0f,0.1f);             
            }
            
            if ((gm.JoyPos.y > 0.1f)||(gm.JoyPos.y < 0.2f))
            {
              	MovePlayer();               
            } 
            
            // Idle needs a centred stick with no eating or jump; a running attack still restores
            // state 4 in AnimUpdate.
            if ((gm.JoyPos.y == 0.0f) && (gm.JoyPos.x == 0.0f) && (eatf == 0) && (jumpf==0)){ 
              animstate=0; 
            }
            
            if ((gm.JoyPos.y == 0.0f) && (gm.JoyPos.x == 0.0f)){ 
                // Range(1,300) returns 1 to 299, so resting gains one energy with chance 1 in 299
                // per frame, capped at 100.
                if (Random.Range(1,300)==7) energyCurrent+=1;
                if (energyCurrent >= 100) energyCurrent = 100;
            }
            
        
            // Speed follows energy: 0 gives 4, 60 gives 9 and 100 gives about 12.33.
            runSpeed = (energyCurrent/12.0f)+4.0f;
         
            // Death resets the fields and playerInfo to 25 each before calling gm.Lose.
            if (healthCurrent <= 0){ 

 			     gm.playerInfo.PHEALTH = 25;
 			     gm.playerInfo.PENERGY = 25;
 			     gm.playerInfo.PFOOD = 25; 					
 			     healthCurrent = 25;	
	             foodCurrent = 25;
	             energyCurrent = 25;  
	             SoundPlay("soundDie");
				 gm.Lose();
            }   
             
 	        // Per-level win targets compared against the kill counters; level 8 needs 1000
 	        // velociraptor kills.
 	        if (gm.playerInfo.LevelCurrent == 1){
	          	if (counter1Velociraptor >= 1)
	           	{  
		             WINWIN();
		        }   
            }else if (gm.playerInfo.LevelCurrent == 2){
                if (counter2Ankylosaurus >= 3)
                { 
		              WINWIN();
                }  
            }else if (gm.playerInfo.LevelCurrent == 3){  
                if (counter3Brontosaurus >= 1)
                {  
		              WINWIN();
		        }  
            }else if (gm.playerInfo.LevelCurrent == 4){
                if (counter4Carnosaurus >= 3)
                { 
		              WINWIN();
		        }		        
            }else if (gm.playerInfo.LevelCurrent == 5){  
                if (counter5Parasaurolophuses >= 4)
                { 
		              WINWIN();
		        }		        
            }else if (gm.playerInfo.LevelCurrent == 6){
                if (counter6Stegosaurus >= 5)
                { 
		              WINWIN();
		        }		        
            }else if (gm.playerInfo.LevelCurrent == 7){ 
                if (counter7Triceraptors >= 10)
                { 
		              WINWIN();
		        }                
            }else if (gm.playerInfo.LevelCurrent == 8){  
                if (counter1Velociraptor >= 1000)
                {// Win Finish all level - SURVIVE!
		              WINWIN();
		        }            
            }
         }
    }
}
