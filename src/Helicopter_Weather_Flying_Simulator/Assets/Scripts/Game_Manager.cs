/*
 * Runs one level of a helicopter game. Start picks the chosen helicopter and charges saved cash
 * the first time each level from 2 to 7 is played in order, then shows the gameplay UI. Update
 * drives pause, completion and failure, and a repeating timer drains fuel. State is shared through
 * statics and the PlayerPrefs keys "p_Cash", "health_Index", "level_played", "level_Unlocked" and
 * "Demo". This class only resets isComplete and isFailed to false; Update reacts once to each when
 * it turns true. Timed steps are started by method name through Invoke, so renaming those methods
 * silently stops them.
 */
using UnityEngine;
using UnityEngine.UI;


public class Game_Manager : MonoBehaviour {



	/// <summary>
	/// When true, Start repeatedly runs play_throtle_animation to show the throttle hint.
	/// </summary>
	public bool isDemo_level;
	/// <summary>
	/// When true, level_type switches to the segull object's view instead of showing the gameplay
	/// UI.
	/// </summary>
	public bool isSegull_level;


	public GameObject segull;




	/// <summary>
	/// Static flags outlive a scene load, which is why Start resets each one.
	/// </summary>
	public static bool isPause;
	public static bool ad_bonus_health = true; 
	public static bool isComplete;
	bool isCompleteOnce;

	public static bool isLevelShow;

	public static bool isFailed;
	/// <summary>
	/// True while failure handling is still pending; Update clears it so the failed panel is built
	/// only once.
	/// </summary>
	bool isFailedOnce = true;
	bool onFailedCallOnce = true;


	public Text current_level_text; 
	int currentLevelNumber;
	/// <summary>
	/// Scene index that Continue, onMenuClick and onNextClick pass to sliderMgr.
	/// </summary>
	public int menuLevelNumber =1;
	/// <summary>
	/// Picks the entry cost in show_health and the reward in bonus_health_granted, and is saved to
	/// "level_Unlocked" on completion.
	/// </summary>
	public int current_Level = 1;



	public GameObject[] 		Player_Collection;
	public GameObject 			player;

	public GameObject  			gamePlay;

	Animation  			play_anim;

	public GameObject 			pauseDialogue;
	public GameObject  			completeDialogue;
	public GameObject 			failedDialogue;
	public GameObject 			scoreObj;
	public GameObject 			joyStick;
	public GameObject           Camera_Start_anim;

	public Camera 				main_Camera;


	Text scoreText;
	/// <summary>
	/// Persisted as "p_Cash". It is loaded in Start and raised by completion, getDouble and
	/// getFreeMoney.
	/// </summary>
	public static int score;
	int current_score;

	public GameObject 			loading;




	public Text 				life_Health;
	public GameObject           Alert;

	/// <summary>
	/// Cash balance shown as "CASH: " and persisted as "health_Index"; 100000 is what gets saved
	/// when that key does not exist yet.
	/// </summary>
	public static  int index = 100000;
	public static int current_Level_unlocked = 1;
	/// <summary>
	/// Start resets it to 0; on completion it picks a reward tier from 0 to 4, and any other value
	/// gives no stars and no score.
	/// </summary>
	public static  int sprite_obj_count;

	public GameObject[]         stars_on_Complete;


	public static bool 			isLevel_Continue;


	public Text 					cashEarned;
	public Text						lifeCash;



	public GameObject 				throtle_Slider;
	Slider   						th_Slider;
	public GameObject               handle_anim;
	public GameObject 				hand;

	bool isCamera;



	public GameObject 				squareCheckPoint;
	bool                            isSquare_Sound = true;



	int add_health_val;



	int player_number;



	public HeliController          hel;
	public static Game_Manager     instance;



	public GameObject[]        fuel;
	public GameObject          fuel_Counter_bg;  
	public GameObject          fuel_end_text;

	bool 					isConsumeFuel;
	/// <summary>
	/// Remaining fuel steps, taken from Store_Manager.fuel_amount when the component is
	/// constructed; below zero means the tank is empty.
	/// </summary>
	int 					fuel_index = Store_Manager.fuel_amount;
	/// <summary>
	/// Seconds between fuel ticks. It is read once in Start, so changing it later does not change
	/// the repeat rate.
	/// </summary>
	public float            fuel_decrease_rate = 5f;
	public static bool       end_fuel_once;
	public bool 			 isPlaying;
	public AudioSource       fuel_audio; 
	public GameObject 		 Wrong_Landing;



	int level_played;

	bool alert_fuel_once = true;

	/// <summary>
	/// The tier amounts that getDouble adds a second time.
	/// </summary>
	public int doubleScore;
	public int doubleCash;

	/// <summary>
	/// Read from Constant in Awake; it decides whether the double button and the free-money popup
	/// appear.
	/// </summary>
	public bool bReward;
	public GameObject doubleBtn;
	
	GameObject freeMoney;
	public GameObject freeMoneyPre;



	/// <summary>
	/// Runs before Start, so instance and player_number are ready by then. On first run
	/// level_played is still 0, so 0 is what gets saved.
	/// </summary>
	void Awake()
	{
		instance = this;
		player_number = Store_Manager.plane_number;
		Screen.sleepTimeout = SleepTimeout.NeverSleep;

		if(!PlayerPrefs.HasKey("level_played"))
		{		
			PlayerPrefs.SetInt("level_played",level_played);
		}
		level_played = PlayerPrefs.GetInt("level_played");
		bReward = Constant.GetInstance.getReward();

		Debug.Log ("开始游戏");
		Constant.GetInstance.changeState(2);
	}

	// Use this for initialization
	void Start () 
	{
		// Enables the HeliController of the chosen helicopter. A value outside 0 to 6 leaves
		// player and hel as set in the Inspector.
		switch(player_number)
		{
			case 0:
			player   = Player_Collection[0];
			hel = player.GetComponent<HeliController> (); 
			hel.enabled = true;
			break;




			case 1:
			player   = Player_Collection[1];
			hel = player.GetComponent<HeliController> (); 
			hel.enabled = true;
			break;





			case 2:
			player   = Player_Collection[2];
			hel = player.GetComponent<HeliController> (); 
			hel.enabled = true;
			break; 




			case 3:
			player   = Player_Collection[3];
			hel = player.GetComponent<HeliController> (); 
			hel.enabled = true;
			break; 




			case 4:
			player   = Player_Collection[4];
			hel = player.GetComponent<HeliController> (); 
			hel.enabled = true;
			break; 




			case 5:
			player   = Player_Collection[5];
			hel = player.GetComponent<HeliController> (); 
			hel.enabled = true;
			break; 




			case 6:
			player   = Player_Collection[6];
			hel = player.GetComponent<HeliController> (); 
			hel.enabled = true;
			break; 
		}

		






		// timeScale may still be 0 from a pause or 0.5 from the segull slow-down when the scene
		// loads.
		Time.timeScale = 1;
		isPause = false;
		isLevelShow = false;
		isFailed   = false; 
		isFailedOnce = true;
		isComplete = false;
		isCompleteOnce = true;
		onFailedCallOnce = true;
		isLevel_Continue = false;
		isConsumeFuel = false;
		end_fuel_once = false;
		alert_fuel_once = true;
		ad_bonus_health = true;
		fuel_audio.mute = true;


		pauseDialogue.SetActive(false);
		completeDialogue.SetActive(false);
		failedDialogue.SetActive(false);

		scoreText = scoreObj.GetComponent<Text>();


		loading.SetActive(false);

		sprite_obj_count = 0;
		current_Level_unlocked = 1;



		// With no saved cash, score keeps its static value from earlier scenes.
		if(PlayerPrefs.HasKey("p_Cash"))
		{
		 score = PlayerPrefs.GetInt("p_Cash");
		}



		// Seeds the key on first run, then always reads it back, so index always reflects saved
		// cash before show_health spends it.
		if(!PlayerPrefs.HasKey("health_Index"))
		{
			PlayerPrefs.SetInt("health_Index",index);
		}

		if(PlayerPrefs.HasKey("health_Index"))
		{
			index  = PlayerPrefs.GetInt("health_Index");	
		}


		// Must follow the load of index: it may charge the entry cost and decides whether gameplay
		// starts.
		show_health();


		Invoke("disable_start_camera",3f);

		th_Slider = throtle_Slider.GetComponent<Slider>();

		InvokeRepeating("countScore",0.2f,0.2f);

		// The first fuel tick comes after one full interval, for example 5 seconds at the default
		// rate.
		InvokeRepeating("changeFuelImage",fuel_decrease_rate,fuel_decrease_rate);

		current_level_text.text = current_Level + "" ;

		play_anim = gamePlay.GetComponent<Animation>();



		if(isDemo_level)
		{
			InvokeRepeating("play_throtle_animation",1.5f,0.2f);
		}

		Screen.sleepTimeout = SleepTimeout.NeverSleep;

	}



	/// <summary>
	/// Turns off the main camera and its follow script, shows segull, and halves game speed 2.5
	/// seconds later.
	/// </summary>
	void segull_camera()
	{
		main_Camera.enabled = false;
		main_Camera.GetComponent<SmoothFollow>().enabled = false;

		segull.SetActive(true);
		Invoke("time_scale_down",2.5f);
	}

	void time_scale_down()
	{
		Time.timeScale = 0.5f;
	}

	/// <summary>
	/// "Demo" stays 0 until the throttle goes past 0.5. Setting it to 1 then hides the hand and
	/// handle for good, even on later demo levels.
	/// </summary>
	void play_throtle_animation()
	{

		if(PlayerPrefs.GetInt("Demo") == 0 && !play_anim.IsPlaying("game_play"))
		{
			play_anim["throttle_slide"].speed = 1f;
			play_anim.Play("throttle_slide");
		}


		if(th_Slider.value > 0.5f && PlayerPrefs.GetInt("Demo") == 0)
		{
		PlayerPrefs.SetInt("Demo",1);
		handle_anim.GetComponent<Image>().enabled = false;
		handle_anim.SetActive(false);
		hand.SetActive(false);
		}



    }



    void game_Play_Sound()
	{
		PlaySound.instance.PlayFollowRouteSound();

		
	}



    void game_Play_active()
	{
		gamePlay.SetActive(true);
		play_anim.Play("game_play",PlayMode.StopSameLayer);
		PlaySound.instance.PlayIncreaseSpeedSound();
		joyStick.SetActive(true);


	
	}

 /// <summary>
 /// The first play of levels 2 to 7 costs 10000, 10000, 20000, 30000, 40000 and 50000, charged only
 /// when level_played equals current_Level minus 2. Example: level 4, level_played 2, index 25000
 /// leaves 5000 and level_played 3; with 15000 the alert appears instead. Other progress values
 /// play free. No case matches other levels, so level_type is not called from here.
 /// </summary>
 void show_health()
	{       
		switch(current_Level)
		{




			case 2:
			if(level_played == 0)
				{
				if(index >= 10000)
				{
					index -= 10000;
					level_played++;
					PlayerPrefs.SetInt("level_played",level_played);
					life_Health.text = "CASH: " + index;
					level_type();
					isPlaying = true;
				}

				else
				{
					alert_dialogue();
				}
				}

			else
			{
				life_Health.text = "CASH: "+ index;
				level_type(); 
				isPlaying = true;
			}
			break;




			case 3:
			if(level_played == 1)
			{
			if(index >= 10000)
				{
					index -= 10000; 
					level_played++;
					PlayerPrefs.SetInt("level_played",level_played);
					life_Health.text = "CASH: " + index;
					level_type();
					isPlaying = true;
				}

				else
				{
					alert_dialogue();
				}
			}

			else
			{
				life_Health.text = "CASH: "+ index;
				level_type();
				isPlaying = true;
			}
			break;





			case 4:
			if(level_played == 2)
			{
			if(index >= 20000)
				{
					index -= 20000;
					level_played++;
					PlayerPrefs.SetInt("level_played",level_played);
					life_Health.text = "CASH: " + index;
					level_type();
					isPlaying = true;
				}

				else
				{
					alert_dialogue();
				}
			}

			else
			{
				life_Health.text = "CASH: "+ index;
				level_type();
				isPlaying = true;
			}
			break;





			case 5:
			if(level_played == 3)
			{
			if(index >= 30000)
				{
					index -= 30000;
					level_played++;
					PlayerPrefs.SetInt("level_played",level_played);
					life_Health.text = "CASH: " + index;
					level_type();
					isPlaying = true;
				}

				else
				{
					alert_dialogue();
				}
			}

			else
			{
				life_Health.text = "CASH: "+ index;
				level_type();
				isPlaying = true;
			}
			break;






			case 6:

			if(level_played == 4)
			{
			if(index >= 40000)
				{
					index -= 40000;
					level_played++;
					PlayerPrefs.SetInt("level_played",level_played);
					life_Health.text = "CASH: " + index;
					level_type();
					isPlaying = true;
				}

				else
				{
					alert_dialogue();
				}
			}
			else
			{
				life_Health.text = "CASH: "+ index;
				level_type(); 
				isPlaying = true;
			}
			break;
			case 7:

			if(level_played == 5)
			{
			if(index >= 50000)
				{
					index -= 50000;
					level_played++;
					PlayerPrefs.SetInt("level_played",level_played);
					life_Health.text = "CASH: " + index;
					level_type();
					isPlaying = true;
				}

				else
				{
					alert_dialogue();
				}
			}
			else
			{
				life_Health.text = "CASH: "+ index;
				level_type(); 
				isPlaying = true;
			}
			break;
		}

		// Saves the balance whether or not it changed.
		PlayerPrefs.SetInt("health_Index",index);

    }

	/// <summary>
	/// Shown when cash is too low. It hides the controls and clears isPlaying.
	/// </summary>
	void alert_dialogue()
	{
		PlaySound.instance.flySound_Pause();
		isPlaying = false;
		gamePlay.SetActive(false);
		Alert.SetActive(true);
		joyStick.SetActive(false);
	}

	void level_type()
	{
		if(isSegull_level)
		{
			Invoke("segull_camera",2f);	
		}
		else
		{
			Invoke("game_Play_active",.5f);
			Invoke("game_Play_Sound",1f);
		}
	}

    /// <summary>
    /// Sets ad_bonus_health to true and plays the click sound.
    /// </summary>
    public void Bonus_health()
    {
    	ad_bonus_health = true; 
    	button_click_sound();

    }


    /// <summary>
    /// Adds the same amount as the current level's entry cost, then reloads this scene so
    /// show_health runs again. Example: level 5 with 12000 becomes 42000, enough for the 30000
    /// cost.
    /// </summary>
    public void bonus_health_granted()
    {
    	switch(current_Level)
    	{
    		case 2:
    		index+= 10000;
    		break;

    		case 3:
    		index+= 10000;
    		break;

    		case 4:
    		index+= 20000;
    		break;

    		case 5:
    		index+= 30000;
    		break;

    		case 6:
    		index += 40000;
    		break;


    		case 7:
    		index+= 50000;
    		break;
    	}


    	PlayerPrefs.SetInt("health_Index",index);

		currentLevelNumber = Application.loadedLevel;
		Alert.SetActive(false);
		loading.SetActive(true);
		PlaySound.instance.PlaneSoundCheck();
		PlaySound.instance.flySoundCheck();
		GameObject.Find("SliderMgr").GetComponent <sliderMgr> ().enableSlider (currentLevelNumber);


    }
	void disable_start_camera()
	{
		isCamera = true;
	}


	/// <summary>
	/// Hands the start camera from its look-at script to its follow script.
	/// </summary>
	void came_on()
	{
		Camera_Start_anim.GetComponent<SmoothLookAt>().enabled =false;
		Camera_Start_anim.GetComponent<SmoothFollow>().enabled =true;
		isCamera = false;
	}

	// Update is called once per frame
	void Update () 
	{

		// Escape toggles pause only while no complete, failed, alert or fuel-counter panel is
		// showing. Unlike onPauseClick, this path neither pauses the fly sound nor calls
		// changeState.
		if(Input.GetKeyDown(KeyCode.Escape) && !isComplete &&  !isFailed && !Alert.activeInHierarchy && !fuel_Counter_bg.activeInHierarchy)
		{
			isPause = !isPause;

			if(isPause)
			{
				Time.timeScale = 0;
				pauseDialogue.SetActive(true);
				gamePlay.SetActive(false);
				completeDialogue.SetActive(false);
				failedDialogue.SetActive(false);
				joyStick.SetActive(false);
			}

			else
			{
				Time.timeScale = 1;
				PlaySound.instance.PlaneSoundCheck();
				PlaySound.instance.flySoundCheck();
				pauseDialogue.SetActive(false);
				joyStick.SetActive(true);
				play_anim.Play("game_play",PlayMode.StopSameLayer);
				gamePlay.SetActive(true);
				completeDialogue.SetActive(false);
				failedDialogue.SetActive(false);
			}
		}

		// Clearing isCompleteOnce makes this block run once per level.
		if(isComplete && !isFailed && !isPause &&  isCompleteOnce)
		{   
			
			if(bReward)
			{
				doubleBtn.SetActive(true);
			}
			else
			{
				doubleBtn.SetActive(false);
			}

			isCompleteOnce = false;
			PlaySound.instance.flySound_Pause();

			PlaySound.instance.PlayCompleteSound();

			// The cash reward is added to the saved balance, not to the index field.
			add_health_val = PlayerPrefs.GetInt("health_Index");

			// Tier table: 0 gives 2000 and one star; 1 gives 4000 and one star; 2 gives 6000 and
			// two stars; 3 gives 8000, two stars and 10000 cash; 4 gives 10000, three stars and
			// 20000 cash. current_score starts at 0, so tier 3 shows 8000.
			switch(sprite_obj_count)
			{
				case 0:
				current_score += 2000;
				stars_on_Complete[0].SetActive(true);
				Invoke("mission_complete_Reward",0.1f) ;
				lifeCash.text  = "0";
				doubleScore = 2000;
				doubleCash = 0;
				break; 


				case 1:
				current_score += 4000;
				stars_on_Complete[0].SetActive(true);
				Invoke("mission_complete_Reward",0.1f) ;
				lifeCash.text = "0";


				doubleScore = 4000;
				doubleCash = 0;
				break;


				case 2:
				current_score += 6000;
				stars_on_Complete[0].SetActive(true);
				stars_on_Complete[1].SetActive(true);
				Invoke("mission_complete_Reward",0.1f) ;
				Invoke("mission_complete_Reward",0.4f);

				lifeCash.text = "0";

				doubleScore = 6000;
				doubleCash = 0;
				break;


				case 3:
				current_score += 8000;
				stars_on_Complete[0].SetActive(true);
				stars_on_Complete[1].SetActive(true);
				Invoke("mission_complete_Reward",0.1f) ;
				Invoke("mission_complete_Reward",0.4f);
				add_health_val+=  10000;
				lifeCash.text = "10000";

				doubleScore = 8000;
				doubleCash = 10000;
				break;
 

				case 4:
				current_score += 10000;
				stars_on_Complete[0].SetActive(true);
				stars_on_Complete[1].SetActive(true);
				stars_on_Complete[2].SetActive(true);
				Invoke("mission_complete_Reward",0.1f) ;
				Invoke("mission_complete_Reward",0.5f);
				Invoke("mission_complete_Reward",0.7f);

				lifeCash.text = "20000";
				add_health_val+=  20000;



				doubleScore = 10000;
				doubleCash = 20000;
				break;
			}


			// GetInt returns 0 for a missing key, so the first completion saves the level. The
			// value is only ever raised.
			if( PlayerPrefs.GetInt("level_Unlocked") < current_Level)
			{
				PlayerPrefs.SetInt("level_Unlocked",current_Level);
			}

			current_Level_unlocked =   current_Level;

			score += current_score;

			PlayerPrefs.SetInt("health_Index",add_health_val);

			PlayerPrefs.SetInt("p_Cash",score);


			gamePlay.SetActive(false);
			completeDialogue.SetActive(true);
			joyStick.SetActive(false);
			Invoke("mission_complete_Welldone",0.96f);
			cashEarned.text = current_score + "";

			// Restores normal speed in case the segull view slowed it to 0.5.
			Time.timeScale = 1;
			
			Debug.Log ("insert 成功");
			
			openFreeMoney();
			Constant.GetInstance.changeState(3);
		}


		if(isFailed && !isPause && !isComplete && isFailedOnce)
		{
			isFailedOnce = false;




			// && binds tighter than ||, so each collision test is paired with fuel_index >= 0. A
			// collision with fuel left shows Wrong_Landing; an empty tank before mission time runs
			// out shows fuel_end_text.
			if(collisionDetect.isWaterDetected && fuel_index >= 0 || collisionDetect.environment_collision && fuel_index >= 0) 
			{
				if(Wrong_Landing)
				{
					Wrong_Landing.SetActive(true);
				}			
			}
			else
			if(fuel_index < 0 &&  !plane_activator.is_missionTimeOver)
			{
				fuel_end_text.SetActive(true);
				
			}

			PlaySound.instance.flySound_Pause();
			PlaySound.instance.PlayFailedSound();
			gamePlay.SetActive(false);
			joyStick.SetActive(false);
			failedDialogue.SetActive(true);

			if(onFailedCallOnce)
			{
				onFailedCallOnce = false;
				
			}
			
			Debug.Log ("insert 失败");
			
			openFreeMoney();
			Constant.GetInstance.changeState(3);
		}
	}

	void mission_complete_Welldone()
	{
		PlaySound.instance.PlayWelldoneSound();
	}

	void mission_complete_Reward()
	{
		PlaySound.instance.PlayStarSound();
	}


	/// <summary>
	/// Only plays the pass-through sound, once, the first time a tick finds the player within 70
	/// units of squareCheckPoint.
	/// </summary>
	void countScore()
	{
		if( squareCheckPoint)
		{
		float distance = Vector3.Distance(player.transform.position, squareCheckPoint.transform.position);

			if(distance <70f && isSquare_Sound)
			{
				isSquare_Sound = false;
				PlaySound.instance.PlayPassThroughSound();

			}


		}    

    }


	/// <summary>
	/// Acts only when isPause turns true; resuming goes through onResumeClick. A second call while
	/// paused only clears isPause.
	/// </summary>
	public void onPauseClick()
	{
		isPause = !isPause;

		if(isPause)
		{
			button_click_sound();
			PlaySound.instance.flySound_Pause();
			Time.timeScale = 0;
			pauseDialogue.SetActive(true);
			gamePlay.SetActive(false);
			completeDialogue.SetActive(false);
			failedDialogue.SetActive(false);
			joyStick.SetActive(false);

			Debug.Log ("insert 暂停");
			Constant.GetInstance.changeState(0);
		}
	}


	public void onResumeClick()
	{
		Time.timeScale = 1;
		PlaySound.instance.PlaneSoundCheck();
		PlaySound.instance.flySoundCheck();
		isPause = false;
		button_click_sound();
		pauseDialogue.SetActive(false);
		play_anim.Play("game_play",PlayMode.StopSameLayer);
		gamePlay.SetActive(true);
		completeDialogue.SetActive(false);
		failedDialogue.SetActive(false);
		joyStick.SetActive(true);
	}


	/// <summary>
	/// isLevel_Continue is static, so it stays set across the scene load until a Game_Manager Start
	/// resets it.
	/// </summary>
	public void Continue()
	{
		Time.timeScale = 1;
		isPause = false;
		button_click_sound();
		isLevel_Continue = true;
		loading.SetActive(true);
		GameObject.Find("SliderMgr").GetComponent <sliderMgr> ().enableSlider (menuLevelNumber);
	}



	public void onMenuClick()
	{
		Time.timeScale = 1;
		button_click_sound();
		Alert.SetActive(false);
		isLevelShow = true;
		loading.SetActive(true);
		GameObject.Find("SliderMgr").GetComponent <sliderMgr> ().enableSlider (menuLevelNumber);
	}



	/// <summary>
	/// Same as onMenuClick: it loads menuLevelNumber with isLevelShow set.
	/// </summary>
	public void onNextClick()
	{
		Time.timeScale = 1;
		button_click_sound();
		isLevelShow = true;
		Alert.SetActive(false);
		loading.SetActive(true);
		GameObject.Find("SliderMgr").GetComponent <sliderMgr> ().enableSlider (menuLevelNumber);
	}


	public void onRestartClick()
	{
		Time.timeScale = 1;
		// Application.loadedLevel is the build index of the running scene, so this reloads the
		// same level.
		currentLevelNumber = Application.loadedLevel;
		Alert.SetActive(false);
		loading.SetActive(true);
		GameObject.Find("SliderMgr").GetComponent <sliderMgr> ().enableSlider (currentLevelNumber);
		button_click_sound();
	}

	public void fbShare()
	{
	}

	void button_click_sound()
	{
		PlaySound.instance.PlayButtonSound();
	}



	   /// <summary>
	   /// Draining starts at the first tick with the throttle above 0 and stays on. A step is used
	   /// only after HeliController.islanded_Success, while nothing is paused, failed or complete
	   /// and the fuel counter is hidden. The fuel array needs more than fuel_index entries.
	   /// Example: fuel_index 5 drops to 4 and only fuel[4] stays visible.
	   /// </summary>
	   void changeFuelImage()
    {

    	if(throtle_Slider.GetComponent<Slider>().value > 0 && !isConsumeFuel)
    	{
    		isConsumeFuel = true;	
    	}

    	if(isConsumeFuel && !isPause && !isFailed && !isComplete && HeliController.islanded_Success &&
    	 						  !fuel_Counter_bg.activeInHierarchy)
    	{


    		fuel_index--;

    		foreach(GameObject f in fuel)
    		{
    			if(fuel_index >= 0)
    			{
    				if(f == fuel[fuel_index])
    				{
    					f.SetActive(true);
    				}
    				else
    				{
    					f.SetActive(false);
    				}
    			}
    			else
    			{
    				// Runs once for each element of fuel. It opens the fuel counter, which blocks
    				// later ticks, and sends fuel_end_force down the player's hierarchy.
    				close_fuel_bonus();
    				fuel_audio.mute = true;
    				player.transform.BroadcastMessage("fuel_end_force", SendMessageOptions.DontRequireReceiver);
    			}
    		}
    	}
    	

    }



   public void Buy_player_Health()
   {
   }


   public void Buy_player_Health2()
   {
   }


   /// <summary>
   /// Replaces the balance with the bundle amount rather than adding to it, then reloads this
   /// scene.
   /// </summary>
   public void inap_player_Health_granted()
   {
   		PlayerPrefs.SetInt("health_Index",Store_Manager.healthBundle1_amount);
		index  = PlayerPrefs.GetInt("health_Index");	

		currentLevelNumber = Application.loadedLevel;
		Alert.SetActive(false);
		loading.SetActive(true);
		PlaySound.instance.PlaneSoundCheck();
		PlaySound.instance.flySoundCheck();
		GameObject.Find("SliderMgr").GetComponent <sliderMgr> ().enableSlider (currentLevelNumber);
	

   }


   public void inap_player_Health_granted2()
   {
   		PlayerPrefs.SetInt("health_Index",Store_Manager.healthBundle2_amount);
		index  = PlayerPrefs.GetInt("health_Index");	

		currentLevelNumber = Application.loadedLevel;
		Alert.SetActive(false);
		loading.SetActive(true);
		PlaySound.instance.PlaneSoundCheck();
		PlaySound.instance.flySoundCheck();
		GameObject.Find("SliderMgr").GetComponent <sliderMgr> ().enableSlider (currentLevelNumber);

   }


   public void inapp_fuel()
   {
   		button_click_sound();
   }


   /// <summary>
   /// Clears ad_bonus_health after the click sound.
   /// </summary>
   public void Bonus_fuel()
   {
   		button_click_sound();
   		ad_bonus_health = false;
   }

   /// <summary>
   /// Refills to fuel_val. The immediate tick uses a step and redraws only if the fuel counter has
   /// already been hidden; until then, ticks change nothing.
   /// </summary>
   public void bonus_fuel_granted(int fuel_val)
   {

   		fuel_audio.mute = true;
   		fuel_index = fuel_val;
   		end_fuel_once = false;
   		changeFuelImage();


   }

   /// <summary>
   /// Showing fuel_Counter_bg also blocks Escape pausing. end_fuel_once is cleared 2 seconds later.
   /// </summary>
   public void close_fuel_bonus()
   {
   		fuel_audio.mute = false;
   		Invoke("active_gameplay",2f);
   		fuel_Counter_bg.SetActive(true);
   }


   void active_gameplay()
   {
   		end_fuel_once = false;
   }


   	/// <summary>
   	/// Adds the tier's score and cash a second time on top of the completion values, then hides the
   	/// button. Example: tier 4 adds another 10000 to p_Cash and 20000 to health_Index.
   	/// </summary>
   	public void getDouble()
	{
	 	score = score + doubleScore;
		add_health_val+=  doubleCash;
		PlayerPrefs.SetInt("p_Cash",score);
		PlayerPrefs.SetInt("health_Index",add_health_val);

		doubleBtn.SetActive(false);
	}
	
	/// <summary>
	/// Called on both completion and failure. Parenting with worldPositionStays false keeps the
	/// popup's UI layout under the object named "Canvas".
	/// </summary>
	public void openFreeMoney()
	{
		if(bReward)
		{
			freeMoney = Instantiate(freeMoneyPre);
			Instantiate(freeMoney);
			freeMoney.transform.SetParent(GameObject.Find("Canvas").transform,false);
		}
	}
	
	/// <summary>
	/// freeMoney exists only after openFreeMoney has run with bReward true.
	/// </summary>
	public void closeFreeMoney()
	{
		freeMoney.SetActive(false);
	}
	
	/// <summary>
	/// Adds 1000 to the saved cash, not the score field, then syncs score to match.
	/// </summary>
	public void getFreeMoney()
	{
		int sco = PlayerPrefs.GetInt("p_Cash");
		PlayerPrefs.SetInt("p_Cash",sco+1000);
		score = sco+1000;
		freeMoney.SetActive(false);
	}
	
	public void openVideo(int num)
	{
		 Constant.GetInstance.openVideo(num); 
	}
}
