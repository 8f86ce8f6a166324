using System.Text;
using System;

using UnityEngine;
using UnityEngine.UI;

using UnityEngine.EventSystems;

using Object = UnityEngine.Object;

public class Store_Manager : MonoBehaviour
{

	public GameObject[] players;  // array for storing multiple planes

	public static int plane_number;  //variable for storing which plane currently in use

	public GameObject[] Accessories_slider;  // array for storing sliders of individual plane accessories

	public GameObject[] Accessories_percent;  // array for storing text fields of individual plane accessories

	public GameObject[] level_Accessories_percent;  //array for storing text fields of selects levels menu

	public GameObject level;  //variable for level menu

	public GameObject ad_life_dialogue;  //variable for ad life dialogue 

	public GameObject store_dialogue; //variable for store dialogue 

	public GameObject select_to_level; //variable for level selection button dialogue 

	public static int CoinBundle1_amount = 30000;  //amount to be rewarded on individual coin bundle

	public static int CoinBundle2_amount = 80000; //amount to be rewarded on individual coin bundle

	public static int CoinBundle3_amount = 200000; //amount to be rewarded on individual coin bundle

	public Text plane_Price;  //text field for plane price


	public int[] prices_Val;  //array for saving plane prices

	private int[] owned_Plane = new int[7];   // array for storing owner ship of planes
	// 7 is number of current planes in game

	public GameObject owned;   // gameobject for storing owner ship of planes

	public GameObject price_container;       //container for plane price buy_button and plane price text

	public Text[] cash_Menu;    //array for storing text fields of cash and it's in the three dialogues


	public static int healthBundle1_amount = 40000;      //amount to be rewarded on individual health bundle

	public static int healthBundle2_amount = 100000;	//amount to be rewarded on individual health bundle

	public static int fuel_amount = 11;		//amount for fuels for level 


	private int cash;						//local cash amount used in menu and store

	private int health_val = 30000;          //starting health points 30K

	public GameObject alert_cash;              // gameobject for alert text dialogue

	public GameObject cash_not_enough;         //text message to be displayed when don't have cash to purchase

	public Text life_cash_menu;                 //text field for health in menu

	public Text life_cash_Store;				//text field for health in store

	public Text life_cash_Levels;				// text field for health in levels selection menu

	public GameObject inapp_cash_dialogue;       //container for inapp dialogue on purchase health and cash

    
	public static Store_Manager instance;    // the store dialogues for use in other scripts

	public GameObject next;  // button for right to next plane

	public GameObject previous;  // button for left, to move to previous plane

	static DateTime thisTime;
	static DateTime lastTime;
	static TimeSpan diffTime;

    public bool buy_All_plane=false;


    //Use reward add for coins---------------------
    public static bool coin_reward = false;

    //InApp purchase coinbun2---------
    public GameObject[] purchase_c_bundle2;                 //0-With out Ads purchase ,1- Nitro Pack purchase

    //InApp purchase coinbun3--------
    public GameObject[] purchase_c_bundle3; 				//0-With out Ads purchase ,1- Nitro Pack purchase

    public bool bReward = false;
    public GameObject freeMoney_Btn;
    public GameObject freeMoneyPre;
    private GameObject freeMoney;
    public GameObject freePlane_Btn;
    private GameObject freePlane;
    public GameObject freePlanePre;
    
	void Awake ()  // assigning of store dialog to instance
	{
		instance = this;  // for accessing instance in other scripts

		// plane_number is static and shared, so each Awake sends the store back to plane 0.
		plane_number = 0;
        // Writes ownership of planes 1-4 before the loads below, so they read back as owned.
        // Planes 5 and 6 are not affected.
        if (buy_All_plane==true)
        {
            PlayerPrefs.SetInt("plane_1", 1);
            PlayerPrefs.SetInt("plane_2", 1);
            PlayerPrefs.SetInt("plane_3", 1);
            PlayerPrefs.SetInt("plane_4", 1);
        }
		// PlayerPrefs.GetInt returns 0 for a missing key, so planes never bought load as not
		// owned. Index 0 is not loaded; plane_prices treats plane 0 as owned anyway.
		owned_Plane[1] = PlayerPrefs.GetInt ("plane_1");         //loading owner ship of planes
		owned_Plane[2] = PlayerPrefs.GetInt ("plane_2");         // on plane apperence in shop
		owned_Plane[3] = PlayerPrefs.GetInt ("plane_3");
		owned_Plane[4] = PlayerPrefs.GetInt ("plane_4");
        owned_Plane[5] = PlayerPrefs.GetInt("plane_5");
        owned_Plane[6] = PlayerPrefs.GetInt("plane_6");
		
		if (!PlayerPrefs.HasKey ("health_Index"))    //setting a inital 30000 life points
		{ 
			PlayerPrefs.SetInt("health_Index",health_val);    
		}
		
		if (!PlayerPrefs.HasKey ("p_Cash"))			//setting a inital 5000 cash
		{ 
			PlayerPrefs.SetInt("p_Cash",5000);   
		}
		
		// Runs after the seeding above, so health_val is the saved value or the freshly seeded
		// 30000.
		if (PlayerPrefs.HasKey ("health_Index"))			//loading the saved life points
		{ 
			health_val=PlayerPrefs.GetInt("health_Index");    
		}

        // Seeding lastTime with the current time means the first Start finds almost no elapsed
        // time and grants no bonus.
        if (!PlayerPrefs.HasKey("lastTime"))
		{
			thisTime=DateTime.Now;
			// Stored with DateTime.ToString and read back with Convert.ToDateTime. Both use the
			// current culture, so the round trip relies on the culture staying the same.
			// Sub-second precision is lost.
			PlayerPrefs.SetString("lastTime", thisTime.ToString());
			lastTime=Convert.ToDateTime(PlayerPrefs.GetString("lastTime"));
		}
        bReward = Constant.GetInstance.getReward();
	}

	void showAdmobBanner(){
        if (PlayerPrefs.GetString("AdStatus") == "true")
        {
        }
	}
	
	void hideAdmobBanner(){
    }
	
	/// <summary>
	/// Grants 10000 life per full 6 minutes since lastTime, capped at 3 grants. Example: 20 minutes
	/// gives 20 - 2 = 18, 18 / 6 = 3, so 30000. 90 minutes gives 15, clamped to 3, also 30000. 5
	/// minutes gives 0, so nothing is granted.
	/// </summary>
	void caluculate_Time_for_bonus ()   // life bonus for every 6 minutes passed since last time, at most 3 bonuses
	{
		thisTime=DateTime.Now;
		diffTime=thisTime-lastTime;
		double  time_T=diffTime.TotalHours;
		// Elapsed time is rounded to whole minutes, so 5.6 minutes counts as 6 and earns one
		// grant.
		double  time=Math.Round(time_T*60);	//60 minutes for 1 hour
		double back_Val=time - (time % 6);     //every 6 minutes
		double answer=back_Val/6;				//every 6 minutes
		// When no grant is made, lastTime is left alone so minutes keep adding up toward the next
		// 6.
		if (answer % 1 == 0 && answer!=0)
		{   
			// lastTime moves to now, not forward by the granted minutes. Any leftover under 6
			// minutes is dropped, and extra time past 18 minutes is lost.
			lastTime=thisTime;
			PlayerPrefs.SetString("lastTime", lastTime.ToString());
			
			int answer_Val=Convert.ToInt32(answer);                      //converting double to Int32
			answer_Val=Mathf.Clamp(answer_Val,1,3);                      //maintaing the bonus with in the range of 1 - 3 for proper economy system
			
			if (answer_Val <=1)                       //if answer value is 1 then simply *10000
				answer_Val=1;
			
			
			Update_Life (10000*answer_Val);        //updating the values with respective get time
		} 
		
	}

	public void buy_Coins_From_View_add()   // buying cash from view add
	{
		click_sound ();
		coin_reward=true;
	}


	public void buy_CoinBundle1 ()    // coin bundle 1 button
	{
		click_sound ();
    }

	public void buy_CoinBundle2 ()     // coin bundle 2 button
	{
		click_sound ();
    }

	public void buy_CoinBundle3 ()    // coin bundle 3 button
	{
		click_sound ();
    }
	
	// update cash by sending message from store_Bundle
	public void Update_Cash (int pass_coins)   // upadting cash from purchase_Init
	{
		// coin_reward is set by buy_Coins_From_View_add and cleared by buy_life_From_View_add. It
		// is also cleared here once cash has been credited.
		coin_reward = false;
		// Adds to the cash cached by Update, then saves it back to PlayerPrefs.
		cash=cash+pass_coins;
		PlayerPrefs.SetInt ("p_Cash", cash);
		inapp_cash_dialogue.SetActive (false);
	}

	/// <summary>
	/// A negative value takes life away. A result at or below zero is shown as 0 and opens the life
	/// dialog. Above zero it closes the dialog.
	/// </summary>
	void Update_Life (int bar_Number)   // updating the life from other functions using the value pass by function
	{
		health_val=health_val+bar_Number;
		PlayerPrefs.SetInt("health_Index",health_val);
		if (health_val > 0) {
			life_cash_menu.text=health_val+string.Empty;
			life_cash_Store.text=health_val+string.Empty;
			life_cash_Levels.text=health_val+string.Empty;
			if (ad_life_dialogue.activeInHierarchy)
			{
				ad_life_dialogue.SetActive(false);  //if life is grater than zero then close ad_life_dialogue automatically 
			}
		}
		else
		{
			health_val=0;                         
			life_cash_menu.text=health_val+string.Empty; 
			life_cash_Store.text=health_val+string.Empty;
			life_cash_Levels.text=health_val+string.Empty;
			if (!ad_life_dialogue.activeInHierarchy)
			{
				ad_life_dialogue.SetActive(true);  //if life is less than zero then open ad_life_dialogue automatically  
			}
		}
	}
	
	public void buy_life_bundle1_inapp(){     // Nitro Pack bundle1 button
        click_sound();
    }

	public void buy_life_bundle2_inapp ()    // Nitro Pack bundle2 button
	{
		click_sound ();
	}
	
	public void reward_life_bundle1_inapp ()    // UnityReward Nitro pack bundle healthBundle1_amount points
	{
		Update_Life (healthBundle1_amount);
		ad_life_dialogue.SetActive (false);
		hideAdmobBanner ();
	}
	
	public void reward_life_bundle2_inapp ()     // UnityReward Nitro pack bundle healthBundle2_amount points
	{
		Update_Life (healthBundle2_amount);
		ad_life_dialogue.SetActive (false);
		hideAdmobBanner ();
	}
	
	public void buy_life_From_View_add ()        // buy Nitro pack from view add 
	{
		click_sound ();
		coin_reward = false;
	}

	public void reward_life ()           // UnityReward life  10 000
	{
		Update_Life (10000);
		close_ad_life_dialogue ();
		hideAdmobBanner ();
	}

	public void reward_life_Bundle1 ()   // UnityReward life  50 000
	{
		Update_Life (50000);
		close_ad_life_dialogue ();
		hideAdmobBanner ();
	}

	public void reward_life_Bundle2 ()   // UnityReward life  100 000
	{
		Update_Life (100000);
		close_ad_life_dialogue ();
		hideAdmobBanner ();	
	}

	public void close_ad_life_dialogue(){    // close ad_life_ dialogue
		click_sound ();
		ad_life_dialogue.SetActive (false);
		hideAdmobBanner ();
	}


	public void Show_ad_life_dialogue(){     // open ad_life_ dialogue
		click_sound ();
		ad_life_dialogue.SetActive (true);
	}

	public void select_level_dialogue ()        // select level for using plane
	{
		click_sound ();
		store_dialogue.SetActive (false);
		level.SetActive (true);

		instance.active_plane_acessaries ();
		
		GameObject mainMenu=GameObject.Find ("Main_Menu"); 
		// Target method names are matched as strings under Main_Menu. DontRequireReceiver means no
		// error is raised when nothing answers.
		if (!Game_Manager.isLevel_Continue) {
				mainMenu.transform.BroadcastMessage ("level1_Button", SendMessageOptions.DontRequireReceiver);
		} else {
			// Only levels 2-6 send a message. Any other value sends nothing.
			switch(Game_Manager.current_Level_unlocked){

			case 2:
				mainMenu.transform.BroadcastMessage ("level2_Button", SendMessageOptions.DontRequireReceiver);
				break;

			case 3:
				mainMenu.transform.BroadcastMessage ("level3_Button", SendMessageOptions.DontRequireReceiver);
				break;

			case 4:
				mainMenu.transform.BroadcastMessage ("level4_Button", SendMessageOptions.DontRequireReceiver);
				break;

			case 5:
				mainMenu.transform.BroadcastMessage ("level5_Button", SendMessageOptions.DontRequireReceiver);
				break;

			case 6:
				mainMenu.transform.BroadcastMessage ("level6_Button", SendMessageOptions.DontRequireReceiver);
				break;
			} 
		}
		Debug.Log ("insert 选择关卡");
	}
	
	
	void Start ()      // start method called always after or before update
	{

		if (PlayerPrefs.GetString ("AdStatus") == "true") {    //check for type of cash and plane reward inapp
			purchase_c_bundle2[0].SetActive(true);
			purchase_c_bundle2[1].SetActive(false);
			
			purchase_c_bundle3[0].SetActive(true);
			purchase_c_bundle3[1].SetActive(false);

		} else {
			purchase_c_bundle2[0].SetActive(false);
			purchase_c_bundle2[1].SetActive(true);
			
			purchase_c_bundle3[0].SetActive(false);
			purchase_c_bundle3[1].SetActive(true);

		}

		// lastTime must be loaded here before caluculate_Time_for_bonus, which measures elapsed
		// time from it.
		if (PlayerPrefs.HasKey ("lastTime"))    //calculating last time 
		{
			string time_Last=PlayerPrefs.GetString("lastTime");
			DateTime dTime=Convert.ToDateTime(time_Last);
			lastTime=dTime;
		}

		caluculate_Time_for_bonus ();   // life bonus for the time since lastTime

		// Start needs at least 10000 life to hide the life dialog. Anything lower is shown as 0
		// and opens it. Update_Life instead only checks for above zero.
		if (health_val >= 10000) {
			life_cash_menu.text = health_val + string.Empty;
			life_cash_Store.text = health_val + string.Empty;
			life_cash_Levels.text = health_val + string.Empty;
			ad_life_dialogue.SetActive (false);  // set ad_life_dialogue false at the beginning 
		}
		else
		{
			health_val=0;
			life_cash_menu.text=health_val+string.Empty;
			life_cash_Store.text=health_val+string.Empty;
			life_cash_Levels.text=health_val+string.Empty;
			ad_life_dialogue.SetActive (true);  // set ad_life_dialogue true at the beginning 
		}

		// plane_number is 0 here after Awake, so the first plane and its stats are shown and the
		// previous arrow is hidden.
		plane_acessaries (plane_number);    // set accesssoires for plane_number = 0 planes
		players [plane_number].SetActive (true);
		previous.SetActive (false);        // previous button false for plane starting menu

		plane_prices (plane_number);     // assign prices for corresponding planes
		cash_Menu[0].text = cash + string.Empty;
		cash_Menu[1].text = cash + string.Empty;
		cash_Menu[2].text = cash + string.Empty;

		alert_cash.SetActive (false);    // close the cash alert massege
        freePlane_Btn.SetActive (false);
        setFreeMoneyBtn(); 
        if (bReward) {
            openFreeMoney();
        }

    }
	
	void Update ()      // update method called while playing app
	{
		//refresh the cash alwayes
		cash = PlayerPrefs.GetInt ("p_Cash");
		if(cash_Menu[0].text!=cash+string.Empty && cash_Menu[1].text!=cash+string.Empty && cash_Menu[2].text!=cash+string.Empty){
			cash_Menu[0].text = cash + string.Empty;
			cash_Menu[1].text = cash + string.Empty;
			cash_Menu[2].text = cash + string.Empty;
		}
		// Index 6 is taken as the last plane, so players needs at least 7 entries.
		if (players [0].activeInHierarchy) {
			previous.SetActive(false);
		}
		if (players [6].activeInHierarchy) {
			next.SetActive(false);
		}
		if (Input.GetKeyDown(KeyCode.Delete)) {

			PlayerPrefs.DeleteAll();

		}
	}
	
	public void active_plane_acessaries ()         //active current_level_plane_accessaries
	{       
		plane_acessaries_level (plane_number);
	}
	
	public void buy_plane ()         //plane purchase
	{
        click_sound();
        // Plane 0 is always owned, so case 0 does nothing.
        switch (plane_number) {
		case 0:

			break;

		case 1:
			if (cash >= prices_Val [1]) {   //check for cash

				cash = cash - prices_Val [1];
				// Cash is saved before ownership. Both keys must stay the ones Awake reads.
				PlayerPrefs.SetInt ("p_Cash", cash);
				owned_Plane[1]=1;
				PlayerPrefs.SetInt("plane_1",owned_Plane[1]);

				// These three toggles mirror the owned branch of plane_prices, so the screen
				// matches what a refresh would show.
				owned.SetActive (true);   // after purchasing the plane show that as saleOut

				if (Menu_Manager.isPlay)   // check for ready and run the code
				{
					select_to_level.SetActive (true);  // if isPlay then player select level directly 
				}

				price_container.SetActive (false);   // after purchasing disable price container
				
			} else {
				noMoney();
			}
				break;

		case 2:
			if (cash >= prices_Val [2]) {

				cash = cash - prices_Val [2];
				PlayerPrefs.SetInt ("p_Cash", cash);
				owned_Plane[2]=1;
				PlayerPrefs.SetInt("plane_2",owned_Plane[2]);
				owned.SetActive (true);

				if (Menu_Manager.isPlay)
				{
					select_to_level.SetActive (true);  // if isPlay then player select level directly 
				}

				price_container.SetActive (false);
			} else {
				noMoney();
			}
				break;

		case 3:
			if (cash >= prices_Val [3]) {

				cash = cash - prices_Val [3];
				PlayerPrefs.SetInt ("p_Cash", cash);
				owned_Plane[3]=1;
				PlayerPrefs.SetInt("plane_3",owned_Plane[3]);
				owned.SetActive (true);

				if (Menu_Manager.isPlay)
				{
					select_to_level.SetActive (true);  // if isPlay then player select level directly 
				}

				price_container.SetActive (false);
			} else {
				noMoney();
			}
				break;

		case 4:
			if (cash >= prices_Val [4]) {

				cash = cash - prices_Val [4];
				PlayerPrefs.SetInt ("p_Cash", cash);
				owned_Plane[4]=1;
				PlayerPrefs.SetInt("plane_4",owned_Plane[4]);
				owned.SetActive (true);

				if (Menu_Manager.isPlay)
				{
					select_to_level.SetActive (true);  // if isPlay then player select level directly 
				}

				price_container.SetActive (false);
			} else {
				noMoney();
			}
				break;

		case 5:
			if (cash >= prices_Val [5]) {
                // For planes 5 and 6 this branch only shows the alert text. It does not take cash
                // or mark the plane owned.
                alert_cash.SetActive(true);
                cash_not_enough.GetComponent<Text>().text = "敬请期待...!";
                // Invoke finds the method by its string name, so renaming disable_Alert would
                // quietly stop the alert from closing.
                Invoke("disable_Alert", 0.5f);
            }
			else {
				noMoney();
			}
				break;
		case 6:

			if (cash >= prices_Val [6]) {
                alert_cash.SetActive(true);
                cash_not_enough.GetComponent<Text>().text = "敬请期待...!";
                Invoke("disable_Alert", 0.5f);
            } 
			else {
				noMoney();
			}
				break;
		}
	}

	/// <summary>
	/// Both uses of Invoke hide the alert after 0.5 seconds. With bReward set, the free-money popup
	/// is also opened first.
	/// </summary>
	public void noMoney(){
        if (bReward) {
            openFreeMoney();
            Constant.GetInstance.changeState(0);
        }
            alert_cash.SetActive(true);             // alert massage to player for no cash
            cash_not_enough.GetComponent<Text>().text = "没有足够的金钱 !";
            Invoke("disable_Alert", 0.5f);          
        }

	/// <summary>
	/// Also puts back the default alert text, so the message set for planes 5 and 6 does not carry
	/// over to the next alert.
	/// </summary>
	void disable_Alert()    // simple method to close alert massage
	{
		alert_cash.SetActive (false);
		cash_not_enough.GetComponent<Text>().text = "没有足够的金钱 !";
	}

	/// <summary>
	/// Expects 4 entries in each Accessories array. Values per plane must match
	/// plane_acessaries_level, which shows the same stats on the level menu.
	/// </summary>
	void plane_acessaries (int p_number)               // assigning accessories numbers to sliders and text, sliders has a set value (progress bar value and % text value)
	{  
		switch (p_number) {
		case 0:
			Accessories_slider [0].GetComponent<Slider> ().value = 50; 
			Accessories_percent [0].GetComponent<Text> ().text = "50 %";

			Accessories_slider [1].GetComponent<Slider> ().value = 30;
			Accessories_percent [1].GetComponent<Text> ().text = "30 %";

			Accessories_slider [2].GetComponent<Slider> ().value = 40;
			Accessories_percent [2].GetComponent<Text> ().text = "40 %";

			Accessories_slider [3].GetComponent<Slider> ().value = 55;
			Accessories_percent [3].GetComponent<Text> ().text = "55 %";
			break;
					
		case 1:
			Accessories_slider [0].GetComponent<Slider> ().value = 60;
			Accessories_percent [0].GetComponent<Text> ().text = "60 %";
					
			Accessories_slider [1].GetComponent<Slider> ().value = 40;
			Accessories_percent [1].GetComponent<Text> ().text = "40 %";
					
			Accessories_slider [2].GetComponent<Slider> ().value = 60;
			Accessories_percent [2].GetComponent<Text> ().text = "60 %";
					
			Accessories_slider [3].GetComponent<Slider> ().value = 60;
            Accessories_percent [3].GetComponent<Text> ().text = "60 %";
					break;
					
		case 2:
			Accessories_slider [0].GetComponent<Slider> ().value = 65; 
			Accessories_percent [0].GetComponent<Text> ().text = "65 %";
					
			Accessories_slider [1].GetComponent<Slider> ().value = 60;
			Accessories_percent [1].GetComponent<Text> ().text = "60 %";
					
			Accessories_slider [2].GetComponent<Slider> ().value = 70;
			Accessories_percent [2].GetComponent<Text> ().text = "70 %";
					
			Accessories_slider [3].GetComponent<Slider> ().value = 50;
			Accessories_percent [3].GetComponent<Text> ().text = "50 %";
					break;
					
		case 3:
			Accessories_slider [0].GetComponent<Slider> ().value = 80; 
			Accessories_percent [0].GetComponent<Text> ().text = "80 %";
					
			Accessories_slider [1].GetComponent<Slider> ().value = 50;
			Accessories_percent [1].GetComponent<Text> ().text = "50 %";
					
			Accessories_slider [2].GetComponent<Slider> ().value = 80;
			Accessories_percent [2].GetComponent<Text> ().text = "80 %";
					
			Accessories_slider [3].GetComponent<Slider> ().value = 80;
			Accessories_percent [3].GetComponent<Text> ().text = "80 %";
					break;
					
		case 4:
			Accessories_slider [0].GetComponent<Slider> ().value = 85; 
			Accessories_percent [0].GetComponent<Text> ().text = "85 %";
					
			Accessories_slider [1].GetComponent<Slider> ().value = 60;
			Accessories_percent [1].GetComponent<Text> ().text = "60 %";
					
			Accessories_slider [2].GetComponent<Slider> ().value = 80;
			Accessories_percent [2].GetComponent<Text> ().text = "80 %";
					
			Accessories_slider [3].GetComponent<Slider> ().value = 70;
			Accessories_percent [3].GetComponent<Text> ().text = "70 %";
					break;
					
		case 5:
			Accessories_slider [0].GetComponent<Slider> ().value = 90; 
			Accessories_percent [0].GetComponent<Text> ().text = "90 %";
					
			Accessories_slider [1].GetComponent<Slider> ().value = 85;
			Accessories_percent [1].GetComponent<Text> ().text = "85 %";
					
			Accessories_slider [2].GetComponent<Slider> ().value = 90;
			Accessories_percent [2].GetComponent<Text> ().text = "90 %";
					
			Accessories_slider [3].GetComponent<Slider> ().value = 80;
			Accessories_percent [3].GetComponent<Text> ().text = "80 %";
					break;
					
		case 6:
			Accessories_slider [0].GetComponent<Slider> ().value = 100; 
			Accessories_percent [0].GetComponent<Text> ().text = "100 %";
					
			Accessories_slider [1].GetComponent<Slider> ().value = 85;
			Accessories_percent [1].GetComponent<Text> ().text = "85 %";
					
			Accessories_slider [2].GetComponent<Slider> ().value = 95;
			Accessories_percent [2].GetComponent<Text> ().text = "95 %";
					
			Accessories_slider [3].GetComponent<Slider> ().value = 85;
			Accessories_percent [3].GetComponent<Text> ().text = "85 %";
					break;
				
		}
	}
	
	public void plane_price_refresh ()                 // refresh price display for the current plane
	{ 
		plane_prices (plane_number);
	}
	
	/// <summary>
	/// Every case sets owned, select_to_level and price_container together. A price shows only for
	/// a plane not yet owned. select_to_level turns on only when owned and Menu_Manager.isPlay is
	/// set.
	/// </summary>
	void plane_prices (int p_number)                   // plane price setting text and value using numbers
	{ 
		switch (p_number) {
		case 0:
			
			plane_Price.text = prices_Val [0] + string.Empty;
			owned.SetActive (true);

			if (Menu_Manager.isPlay)
			{
				select_to_level.SetActive (true);  // if isPlay then player select level directly after sussesfull purchase
			}
			else
			{
				select_to_level.SetActive (false); // if isPlay false then player couldn't select a level no training methods 
			}

			// Plane 0 never shows a price, whatever prices_Val[0] holds.
			price_container.SetActive (false);             // plane 0 is always owned by player
			break;
		case 1:
			if (owned_Plane [1] == 0) {                     // plane 1's owner check
				plane_Price.text = prices_Val [1] + string.Empty;
				owned.SetActive (false);
				select_to_level.SetActive (false);
				price_container.SetActive (true);
			}
			else
			{
				owned.SetActive (true);                    // if owned owership display and not sale menu

				if (Menu_Manager.isPlay)
				{
					select_to_level.SetActive (true);  // if isPlay then player select level directly 
				}
				else
				{
					select_to_level.SetActive (false); // if isPlay false then player couldn't select a level no training methods 
				}

				price_container.SetActive (false);     // disable container if owned
			}
			break;
		case 2:
			if (owned_Plane [2] == 0) {
				plane_Price.text = prices_Val [2] + string.Empty;
				owned.SetActive (false);
				select_to_level.SetActive (false);
				price_container.SetActive (true);
			}
			else
			{
				owned.SetActive (true);
				price_container.SetActive (false);

				if (Menu_Manager.isPlay)
				{
					select_to_level.SetActive (true);  // if isPlay then player select level directly 
				}
				else
				{
					select_to_level.SetActive (false); // if isPlay false then player couldn't select a level no training methods 
				}
			}
			break;
		case 3:
			if (owned_Plane [3] == 0) {
				plane_Price.text = prices_Val [3] + string.Empty;
				owned.SetActive (false);
				select_to_level.SetActive (false);
				price_container.SetActive (true);
			}
			else
			{

				owned.SetActive (true);
				price_container.SetActive (false);

				if (Menu_Manager.isPlay)
				{
					select_to_level.SetActive (true);  // if isPlay then player select level directly 
				}
				else
				{
					select_to_level.SetActive (false); // if isPlay false then player couldn't select a level no training methods 
				}
			}
			break;
		case 4:
			if (owned_Plane [4] == 0) {
				plane_Price.text = prices_Val [4] + string.Empty;
				owned.SetActive (false);
				select_to_level.SetActive (false);
				price_container.SetActive (true);
			}
			else
			{
				owned.SetActive (true);
				price_container.SetActive (false);

				if (Menu_Manager.isPlay)
				{
					select_to_level.SetActive (true);  // if isPlay then player select level directly 
				}
				else
				{
					select_to_level.SetActive (false); // if isPlay false then player couldn't select a level no training methods 
				}
			}
			break;
		case 5:
			if (owned_Plane [5] == 0) {
				plane_Price.text = prices_Val [5] + string.Empty;
				owned.SetActive (false);
				select_to_level.SetActive (false);
				price_container.SetActive (true);
			}
			else 
			{
				owned.SetActive (true);
				price_container.SetActive (false);

				if (Menu_Manager.isPlay)
				{
					select_to_level.SetActive (true);  // if isPlay then player select level directly 
				}
				else
				{
					select_to_level.SetActive (false); // if isPlay false then player couldn't select a level no training methods 
				}
			}
			break;
		case 6:
			if (owned_Plane [6] == 0) {
				plane_Price.text = prices_Val [6] + string.Empty;
				owned.SetActive (false);
				select_to_level.SetActive (false);
				price_container.SetActive(true);
			}
			else
			{
				owned.SetActive (true);
				price_container.SetActive (false);

				if (Menu_Manager.isPlay)
				{
					select_to_level.SetActive (true);  // if isPlay then player select level directly 
				}
				else
				{
					select_to_level.SetActive (false); // if isPlay false then player couldn't select a level no training methods 
				}

			}
			break;
		}
	}
	
	/// <summary>
	/// An unowned plane falls back to plane 0 and resets plane_number. When plane_number is 0
	/// nothing is changed.
	/// </summary>
	public void enable_plane_OnBack ()                  // if player purchase and directly back, this method called to active bought plane in background
	{    
		switch(plane_number)
		{                                                 // check for plane number and owner ship then active that particular plane if bought
		case 1:
			if(owned_Plane[1]==1)
			{
				players[1].SetActive(true);
				deactive_players(1);
			}
			else 
			{
					deactive_players(0);
					players[0].SetActive(true);	
					plane_number=0;	
			}        
			break;
					
		case 2:	
			if(owned_Plane[2]==1)
			{
				players[2].SetActive(true);
				deactive_players(2);
			}
			else 
			{
					deactive_players(0);
				    players[0].SetActive(true);	
				    plane_number=0;	
			}
			break;
					
		case 3:
			if(owned_Plane[3]==1)
			{
				players[3].SetActive(true);
				deactive_players(3);
			}
			else 
			{
						deactive_players(0);
						players[0].SetActive(true);		
						plane_number=0;	
			}
			break;		
					
		case 4:                         
			if(owned_Plane[4]==1)
			{
				players[4].SetActive(true);
				deactive_players(4);
			}
			else 
			{
						deactive_players(0);
						players[0].SetActive(true);		
						plane_number=0;	
			}        
			break;
					
		case 5:                 
			if(owned_Plane[5]==1)
			{
				players[5].SetActive(true);
				deactive_players(5);
			}
			else 
			{
						deactive_players(0);
						players[0].SetActive(true);	
						plane_number=0;	
			}        
			break;
					
		case 6:                
			if(owned_Plane[6]==1)
			{
				players[6].SetActive(true);
				deactive_players(6);
			}
			else 
			{
						deactive_players(0);
						players[0].SetActive(true);		
						plane_number=0;	
			}        
			break;
					
		}
	}

	void plane_selection ()                           // selecting plane
	{
			switch(plane_number)
			{
				case 0:
					players[0].SetActive(true);
				    plane_prices(0);
			        plane_acessaries(0);
				    deactive_players(0);
			        break;
				
				case 1:
					players[1].SetActive(true);
					plane_prices(1);
				    plane_acessaries(1);
				    deactive_players(1);
				    break;
				
				case 2:
					players[2].SetActive(true);
					plane_prices(2);
				    plane_acessaries(2);
				    deactive_players(2);
				    break;
				
				case 3:
					players[3].SetActive(true);
					plane_prices(3);
				    plane_acessaries(3);
				    deactive_players(3);
				    break;
				
				case 4:
					players[4].SetActive(true);
					plane_prices(4);
				    plane_acessaries(4);
				    deactive_players(4);
				    break;
				
				case 5:
					players[5].SetActive(true);
					plane_prices(5);
				    plane_acessaries(5);
				    deactive_players(5);
				    break;
				
				case 6:
					players[6].SetActive(true);
					plane_prices(6);
				    plane_acessaries(6);
				    deactive_players(6);
				    break;
            }
	}
	
	/// <summary>
	/// Compares by reference, so only the GameObject at players[execpt_p_number] is left as it was.
	/// </summary>
	void deactive_players(int execpt_p_number)        // removing all player other than execpt player
	{  
		foreach (GameObject plane in players)
		{
			if(plane != players[execpt_p_number])
				plane.SetActive(false);
		}
	}
	
	public void plane0_click()           //selecting plane customer action
	{
		click_sound ();
		plane_number = 0;
		plane_selection ();
	}
	
	public void plane1_click()           //selecting plane customer action
	{
		click_sound ();
		plane_number = 1;
		plane_selection ();
	}
	
	public void plane2_click()          //selecting plane customer action
	{
		click_sound ();
		plane_number = 2;
		plane_selection ();
	}
	
	public void plane3_click()            //selecting plane customer action
	{ 
		click_sound ();
		plane_number = 3;
		plane_selection (); 
	}
	
	public void plane4_click()            //selecting plane customer action
	{ 
		click_sound ();
		plane_number = 4;
		plane_selection (); 
	}
	
	public void plane5_click()           //selecting plane customer action
	{ 
		click_sound ();
		plane_number = 5;
		plane_selection ();
	}
	
	public void plane6_click()           //selecting plane customer action
	{ 
		click_sound ();
		plane_number = 6;
		plane_selection ();
	}


	public void inapp_cash ()          // to store using cash
	{
		click_sound ();

		// Same rule as in Start. Keep the two in step so the same bundle variant shows in both
		// places.
		if (PlayerPrefs.GetString ("AdStatus") == "true") {    //check for type of cash and plane reward inapp
			purchase_c_bundle2[0].SetActive(true);
			purchase_c_bundle2[1].SetActive(false);
			
			purchase_c_bundle3[0].SetActive(true);
			purchase_c_bundle3[1].SetActive(false);
			
		} else {
			purchase_c_bundle2[0].SetActive(false);
			purchase_c_bundle2[1].SetActive(true);
			
			purchase_c_bundle3[0].SetActive(false);
			purchase_c_bundle3[1].SetActive(true);
			
		}

		inapp_cash_dialogue.SetActive (true);

	}
	
	public void close_inapp_dialogue()      // close cash purchase dialogue
	{ 
		click_sound ();
		inapp_cash_dialogue.SetActive (false);
	}
	
	
	public void close_Purchase_life_dialogue()     // close life purchase dialogue
	{ 
		click_sound ();

		ad_life_dialogue.SetActive (false);
	}

	/// <summary>
	/// Must be kept in step with the table in plane_acessaries.
	/// </summary>
	void plane_acessaries_level (int p_number)   //planes_accessaries to be active in current_level_menu
	{
		switch (p_number) {

		case 0:
			level_Accessories_percent [0].GetComponent<Text> ().text = "50 %";
			level_Accessories_percent [1].GetComponent<Text> ().text = "30 %";
			level_Accessories_percent [2].GetComponent<Text> ().text = "40 %";
			level_Accessories_percent [3].GetComponent<Text> ().text = "55 %";
			break;

		case 1:
			level_Accessories_percent [0].GetComponent<Text> ().text = "60 %";
			level_Accessories_percent [1].GetComponent<Text> ().text = "40 %";
			level_Accessories_percent [2].GetComponent<Text> ().text = "60 %";
			level_Accessories_percent [3].GetComponent<Text> ().text = "60 %";
			break;

		case 2:
			level_Accessories_percent [0].GetComponent<Text> ().text = "65 %"; 
			level_Accessories_percent [1].GetComponent<Text> ().text = "60 %";
			level_Accessories_percent [2].GetComponent<Text> ().text = "70 %";
			level_Accessories_percent [3].GetComponent<Text> ().text = "50 %";
			break;

		case 3:
			level_Accessories_percent [0].GetComponent<Text> ().text = "80 %";
			level_Accessories_percent [1].GetComponent<Text> ().text = "50 %";
			level_Accessories_percent [2].GetComponent<Text> ().text = "80 %";
			level_Accessories_percent [3].GetComponent<Text> ().text = "80 %";
			break;

		case 4:
			level_Accessories_percent [0].GetComponent<Text> ().text = "85 %";
			level_Accessories_percent [1].GetComponent<Text> ().text = "60 %";
			level_Accessories_percent [2].GetComponent<Text> ().text = "80 %";
			level_Accessories_percent [3].GetComponent<Text> ().text = "70 %";
			break;

		case 5:
			level_Accessories_percent [0].GetComponent<Text> ().text = "90 %"; 
			level_Accessories_percent [1].GetComponent<Text> ().text = "85 %";
			level_Accessories_percent [2].GetComponent<Text> ().text = "90 %";
			level_Accessories_percent [3].GetComponent<Text> ().text = "80 %";
			break;

		case 6:
			level_Accessories_percent [0].GetComponent<Text> ().text = "100 %";
			level_Accessories_percent [1].GetComponent<Text> ().text = "85 %";
			level_Accessories_percent [2].GetComponent<Text> ().text = "95 %";
			level_Accessories_percent [3].GetComponent<Text> ().text = "85 %";
			break;
		}
	}
	
	/// <summary>
	/// The arrows are set from the index before it moves. With 7 planes, leaving index 5 for 6
	/// hides next. This method itself does no bounds check and relies on next being hidden on the
	/// last plane.
	/// </summary>
	public void Next_player()                         //Right arrow btn Next formation in planes number (changing)
	{
		players [plane_number].SetActive (false);

		if (plane_number >= players.Length - 2) {
			next.SetActive (false);
			previous.SetActive (true);
		} else {
			next.SetActive (true);
			previous.SetActive (true);
		}

		plane_number = plane_number + 1;
		players [plane_number].SetActive (true);
		plane_selection ();
		click_sound ();
        setFreePlaneBtn();
    }
	
	public void Previous_player()                      //left arrow btn Next formation in planes number  (changing)
	{
		players [plane_number].SetActive (false);
		
		// Leaving index 1 for 0 hides previous, so index 0 is never stepped below.
		if (plane_number <= 1) {
			previous.SetActive (false);
			next.SetActive (true);
		} else {
			previous.SetActive (true);
			next.SetActive (true);
		}
		
		plane_number = plane_number - 1;
		players [plane_number].SetActive (true);
		plane_selection ();
		click_sound ();
        setFreePlaneBtn();
    }

    /// <summary>
    /// Only planes 1 and 3 are offered for free, and only while unowned and bReward is set. Moving
    /// onto either one also opens the popup.
    /// </summary>
    public void setFreePlaneBtn() {
        
        if (bReward) {
            if ((owned_Plane[1] == 0 && plane_number == 1) || (owned_Plane[3] == 0 && plane_number == 3)) {
                freePlane_Btn.SetActive(true);
                openFreePlane();
            }
            else {
                freePlane_Btn.SetActive(false);
            }
           
        }
        else {
            freePlane_Btn.SetActive(false);
        }
    }
	
	//--------public metods for Main_Menu manager----------
	void click_sound()
	{
		PlaySound.instance.PlayButtonSound();
	}

    //------------------ad 免费赠送金额入口--------------

    public void closeFreeMoneyBtn(){
        freeMoney_Btn.SetActive(false);
    }

    public void openFreeMoneyBtn() {
        freeMoney_Btn.SetActive(true);
    }

    /// <summary>
    /// Calls a static Java method by name. The string must match a method on that class.
    /// </summary>
    public void setFreeMoneyBtn(){
        AndroidJavaClass mainActivity = new AndroidJavaClass("com.unity.www.MainActivity"); // "com.unity.www.MainActivity" = package name of earlier created Android plugin project, MainActivity = main activity in that project
        mainActivity.CallStatic("setFreeMoneyBtn");
    }

    public void openFreeMoney(){
        // Each call makes a new copy. freeMoney tracks only the latest, and that is the one
        // closeFreeMoney and getFreeMoney hide.
        freeMoney = Instantiate(freeMoneyPre);
        // Passing false keeps the prefab's local layout under Canvas_Menu rather than its world
        // position.
        freeMoney.transform.SetParent(GameObject.Find("Canvas_Menu").transform, false);
    }

    public void closeFreeMoney(){
        freeMoney.SetActive(false);
    }
    public void getFreeMoney() {
        // Writes straight to PlayerPrefs. The cached cash and the display pick it up in the next
        // Update.
        int currentMoney=PlayerPrefs.GetInt("p_Cash");
        PlayerPrefs.SetInt("p_Cash",currentMoney+1000);
        freeMoney.SetActive(false);
        freeMoney_Btn.SetActive(false);
    }


    //----------ad-免费购买飞机入口-------------------
    public void closeFreePlaneBtn() {
        freePlane_Btn.SetActive(false);
    }

    public void openFreePlane() {
        if (bReward) {
            // Like openFreeMoney, each call makes a new copy, and freePlane tracks only the
            // latest.
            freePlane = Instantiate(freePlanePre);
            freePlane.transform.SetParent(GameObject.Find("Canvas_Menu").transform, false);
            Constant.GetInstance.changeState(0);
        }
    }

    public void closeFreePlane() {
        freePlane.SetActive(false);
    }
    /// <summary>
    /// Grants the plane now shown without cost and sets the same UI as a paid purchase in
    /// buy_plane.
    /// </summary>
    public void getFreePlane() {
        owned_Plane[plane_number] = 1;
        // The key is built from plane_number, so planes 1-6 match the keys Awake loads.
        PlayerPrefs.SetInt("plane_" + plane_number, owned_Plane[plane_number]);
        owned.SetActive(true);
        if (Menu_Manager.isPlay) {
            select_to_level.SetActive(true);
        }
        price_container.SetActive(false);
        freePlane.SetActive(false);
        freePlane_Btn.SetActive(false);
    }

    public void openVideo(int num) {
        Constant.GetInstance.openVideo(num);
    }
}
