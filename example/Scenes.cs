// The game's scenes, built in code as Unity's scene files would hold them: scene 1 the menu, scenes 2 to 7 levels 1 to 6.
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

public static class Scenes
{
	/// <summary>
	/// Scene 1 builds the menu and scenes 2 to 7 each build a level. Level receives the scene
	/// number itself, so level 1 runs with current_Level 2.
	/// </summary>
	public static void Register()
	{
		PlayerLoop.RegisterScene(1, Menu);
		for (int scene = 2; scene <= 7; scene++)
		{
			// The lambda needs its own copy because a for variable is one variable across all
			// passes. Capturing scene directly would build every level with 8, its value after the
			// loop.
			int level = scene;
			PlayerLoop.RegisterScene(scene, () => Level(level));
		}
	}

	/// <summary>
	/// The menu scripts are wired by hand, then Fill makes whatever is still missing, then the
	/// dialogues are hidden. Objects made during the build get Awake only after the build ends, and
	/// only those still active.
	/// </summary>
	static void Menu()
	{
		var mainMenu = new GameObject("Main_Menu");
		var menuManager = mainMenu.AddComponent<Menu_Manager>();
		var storeManager = new GameObject("Store_Manager");
		var store = storeManager.AddComponent<Store_Manager>();
		var canvas = new GameObject("Canvas_Menu");
		// Every scene builds its own Sound and SliderMgr, so each loaded scene has a fresh
		// PlaySound and sliderMgr.
		Sounds();

		// Each dialogue is a child of Main_Menu with an Animation holding one clip of length 1.
		var menu = Animated(Obj("menu", mainMenu), "menu_anim");
		var storeDialogue = Animated(Obj("store", mainMenu), "store_anim");
		var levels = Animated(Obj("levels", mainMenu), "levels_anim");
		var lifeDialogue = Obj("ad_life_dialogue", mainMenu);
		var cashDialogue = Obj("inapp_cash_dialogue", mainMenu);

		menuManager.store_manager_ = storeManager;
		menuManager.menu = menu;
		// These chained assignments give the menu and the store the same objects, so both scripts
		// act on one shared dialogue.
		menuManager.store_obj = store.store_dialogue = storeDialogue;
		menuManager.levelsDialogue = store.level = levels;
		menuManager.ad_life_dialogue = store.ad_life_dialogue = lifeDialogue;
		menuManager.inapp_cash_dialogue = store.inapp_cash_dialogue = cashDialogue;
		menuManager.quitDialogue = Animated(Obj("quitDialogue", mainMenu), "quit_anim");
		var settings = menuManager.settingDialogue = Animated(Obj("settingDialogue", mainMenu), "setting_anim 1");
		menuManager.soundOn = Obj("soundOn", settings);
		menuManager.soundOff = Obj("soundOff", settings);
		menuManager.musicOn = Obj("musicOn", settings);
		menuManager.musicOff = Obj("musicOff", settings);
		menuManager.kf = Obj("kf", menu);
		menuManager.ys = Obj("ys", menu);
		menuManager.moreBtn = Obj("moreBtn", menu);
		menuManager.rewardBtn = Obj("rewardBtn", menu);
		store.freeMoney_Btn = Obj("freeMoney_Btn", menu);

		// Objs appends the index to each name, making levels_button0 to levels_button5; the
		// disabled buttons and mission texts are named the same way.
		menuManager.levels_buttons = Objs("levels_button", 6, levels);
		menuManager.levels_disable_buttons = Objs("levels_disable_button", 6, levels);
		menuManager.plane_images = Objs("plane_image", 3, levels);
		menuManager.mission = Texts("mission", 6, levels);
		menuManager.all_objective_text = new[] { "降落在停机坪", "飞越海面降落", "穿过检查点", "雨中降落", "雾中飞行", "暴风雨中降落" };
		menuManager.missions_Text = Text("missions_Text", levels);
		menuManager.level_Number_Text = Text("level_Number_Text", levels);
		menuManager.start = Obj("start", levels);
		menuManager.start_disable = Obj("start_disable", levels);
		menuManager.locked_levels = Obj("locked_levels", levels);
		// The percent labels are GameObjects that each carry a Text, because Objs was given
		// typeof(Text).
		store.level_Accessories_percent = Objs("level_Accessories_percent", 4, levels, typeof(Text));
		store.life_cash_Levels = Text("life_cash_Levels", levels);
		store.life_cash_menu = Text("life_cash_menu", menu);
		store.cash_Menu = new[] { Text("cash_menu", menu), Text("cash_Store", storeDialogue), Text("cash_Levels", levels) };

		store.players = Objs("plane", 7, storeDialogue);
		// Prices are by plane index and match the seven planes made above, with plane 0 costing 0.
		store.prices_Val = new[] { 0, 2000, 4000, 6000, 8000, 10000, 12000 };
		store.Accessories_slider = Objs("Accessories_slider", 4, storeDialogue, typeof(Slider));
		store.Accessories_percent = Objs("Accessories_percent", 4, storeDialogue, typeof(Text));
		store.price_container = Obj("price_container", storeDialogue);
		store.plane_Price = Text("plane_Price", store.price_container);
		store.alert_cash = Obj("alert_cash", storeDialogue);
		store.cash_not_enough = Obj("cash_not_enough", store.alert_cash);
		store.cash_not_enough.AddComponent<Text>();
		store.purchase_c_bundle2 = Objs("purchase_c_bundle2_", 2, cashDialogue);
		store.purchase_c_bundle3 = Objs("purchase_c_bundle3_", 2, cashDialogue);
		// Prefabs stay out of PlayerLoop.objects, so they get no Awake, Start or Update and
		// GameObject.Find misses them until Instantiate copies one into the scene.
		store.freeMoneyPre = PlayerLoop.Prefab("freeMoneyPre");
		store.freePlanePre = PlayerLoop.Prefab("freePlanePre");
		menuManager.container_Slider = Obj("container_Slider", storeDialogue);
		// Fill must run after the hand wiring because it fills only fields that are still null.
		// The store is filled first, so its missing objects become children of the store dialogue.
		Fill(store, storeDialogue);
		Fill(menuManager, mainMenu);

		// This must follow Fill, because loading, temploading, video_panel and bg_Store_Sprite are
		// made only there and a null entry would throw. Hidden objects skip Awake until they are
		// shown.
		Inactive(storeDialogue, levels, settings, menuManager.quitDialogue, lifeDialogue, cashDialogue, menuManager.loading,
			menuManager.temploading, menuManager.video_panel, menuManager.bg_Store_Sprite, store.alert_cash, store.freeMoney_Btn);
		// All seven store planes start hidden.
		Inactive(store.players);
	}

	static void Level(int scene)
	{
		var manager = new GameObject("Game_Manager").AddComponent<Game_Manager>();
		manager.current_Level = scene;
		manager.menuLevelNumber = 1;
		// Only scene 2, the first level, is the demo level.
		manager.isDemo_level = scene == 2;
		var canvas = new GameObject("Canvas");
		var helicopters = new GameObject("Helicopters");
		// Seven helicopters, Helicopter0 to Helicopter6, share one parent.
		manager.Player_Collection = Objs("Helicopter", 7, helicopters);
		foreach (var helicopter in manager.Player_Collection)
		{
			// A disabled HeliController still gets Awake on load, but PlayerLoop gives it no Start
			// or Update until it is enabled. collisionDetect is enabled from the start.
			helicopter.AddComponent<HeliController>().enabled = false;
			helicopter.AddComponent<collisionDetect>();
		}
		new GameObject("plane_activator").AddComponent<plane_activator>();
		Sounds();

		manager.squareCheckPoint = new GameObject("squareCheckPoint");
		manager.squareCheckPoint.transform.position = new Vector3(0, 20, 50);
		manager.main_Camera = new GameObject("main_Camera").AddComponent<Camera>();
		manager.main_Camera.gameObject.AddComponent<SmoothFollow>();
		manager.Camera_Start_anim = new GameObject("Camera_Start_anim");
		manager.Camera_Start_anim.AddComponent<SmoothLookAt>();
		manager.Camera_Start_anim.AddComponent<SmoothFollow>();

		manager.fuel = Objs("fuel", 11, canvas);
		manager.gamePlay = Animated(Obj("gamePlay", canvas), "game_play");
		// gamePlay's Animation holds two clips, game_play and throttle_slide, each of length 1.
		manager.gamePlay.GetComponent<Animation>().AddClip("throttle_slide", 1);
		manager.throtle_Slider = Obj("throtle_Slider", manager.gamePlay);
		manager.throtle_Slider.AddComponent<Slider>();
		manager.handle_anim = Obj("handle_anim", manager.gamePlay);
		manager.handle_anim.AddComponent<Image>();
		manager.hand = Obj("hand", manager.gamePlay);
		manager.scoreObj = Text("scoreObj", canvas).gameObject;
		var complete = manager.completeDialogue = Obj("completeDialogue", canvas);
		manager.stars_on_Complete = Objs("star", 3, complete);
		manager.cashEarned = Text("cashEarned", complete);
		manager.lifeCash = Text("lifeCash", complete);
		manager.doubleBtn = Obj("doubleBtn", complete);
		var failed = manager.failedDialogue = Obj("failedDialogue", canvas);
		manager.fuel_end_text = Obj("fuel_end_text", failed);
		manager.Wrong_Landing = Obj("Wrong_Landing", failed);
		manager.freeMoneyPre = PlayerLoop.Prefab("freeMoneyPre");
		// The first helicopter starts as the player, and Host's hit line sends its collisions to
		// whatever player then holds.
		manager.player = manager.Player_Collection[0];
		// Fill places everything it makes under Canvas, including objects such as Alert, joyStick
		// and segull that exist only through their fields.
		Fill(manager, canvas);

		// This must follow Fill, which creates several of these objects.
		Inactive(manager.Alert, manager.fuel_Counter_bg, manager.fuel_end_text, manager.Wrong_Landing, manager.doubleBtn,
			manager.gamePlay, manager.joyStick, manager.segull);
		Inactive(manager.stars_on_Complete);
		// fuel[..10] hides fuel0 to fuel9 and leaves fuel10, the last of the 11, showing.
		Inactive(manager.fuel[..10]);
	}

	// Each scene's sound player and its sliderMgr.
	static void Sounds()
	{
		var sound = new GameObject("Sound");
		sound.AddComponent<MyAudioSettings>();
		// Fill gives each AudioSource field of PlaySound its own child of Sound, and each
		// AudioClip field a clip named after the field.
		Fill(sound.AddComponent<PlaySound>(), sound);
		var slider = new GameObject("SliderMgr").AddComponent<sliderMgr>();
		Fill(slider, slider.gameObject);
		// The loading slider starts hidden; sliderMgr.enableSlider shows it when a load begins.
		slider.loading_Slider.SetActive(false);
	}

	static GameObject Obj(string name, GameObject parent)
	{
		var created = new GameObject(name);
		// Every object sits under a parent, so Host's show line prints it inside its tree.
		created.transform.SetParent(parent.transform, false);
		return created;
	}

	static GameObject[] Objs(string name, int count, GameObject parent, System.Type component = null)
	{
		var created = new GameObject[count];
		for (int i = 0; i < count; i++)
		{
			// For example, Objs("fuel", 11, canvas) gives fuel0 to fuel10.
			created[i] = Obj(name + i, parent);
			// When component is null, the children get no component beyond their Transform.
			if (component != null) created[i].AddComponent(component);
		}
		return created;
	}

	static Text Text(string name, GameObject parent) => Obj(name, parent).AddComponent<Text>();

	static Text[] Texts(string name, int count, GameObject parent) =>
		System.Array.ConvertAll(Objs(name, count, parent, typeof(Text)), o => o.GetComponent<Text>());

	static GameObject Animated(GameObject created, string clip)
	{
		// A length of 1 is about one second of game time before Tick stops and rewinds the clip.
		created.AddComponent<Animation>().AddClip(clip, 1);
		return created;
	}

	static void Inactive(params GameObject[] objects)
	{
		// A null entry throws here, so every object passed must already exist.
		foreach (var o in objects) o.SetActive(false);
	}

	// An unwired public field gets an object named after it, under parent: a GameObject, a component on its own object, or a clip.
	static void Fill(object script, GameObject parent)
	{
		// Only public instance fields are considered; private and static fields are left alone.
		foreach (var field in script.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance))
		{
			// Fields already wired are skipped. Value-type fields are skipped too, since their
			// boxed value is never null.
			if (field.GetValue(script) != null) continue;
			// A GameObject field gets a child named after the field, and a Behaviour field other
			// than a script gets a child carrying that component. MonoBehaviour fields, arrays and
			// other types stay null.
			if (field.FieldType == typeof(GameObject)) field.SetValue(script, Obj(field.Name, parent));
			else if (field.FieldType == typeof(AudioClip)) field.SetValue(script, new AudioClip(field.Name));
			else if (typeof(Behaviour).IsAssignableFrom(field.FieldType) && !typeof(MonoBehaviour).IsAssignableFrom(field.FieldType))
				field.SetValue(script, Obj(field.Name, parent).AddComponent(field.FieldType));
		}
	}
}
