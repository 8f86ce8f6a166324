using System;
using UnityEngine;
using Xunit;

public class MenuTests : GameTest
{
	[Fact]
	public void A_first_start_saves_the_starting_progress_and_a_second_start_finds_it()
	{
		// The oppo channel shows the kf, ys and more buttons; with HELI_REWARD unset getReward
		// answers false, so no reward button is shown.
		Environment.SetEnvironmentVariable("HELI_CHANNEL", "oppo");
		Start();
		// A first start finds no file and saves 5000 cash, 30000 health, level 1 unlocked and no
		// level played.
		Assert.Equal(5000, PlayerPrefs.GetInt("p_Cash"));
		Assert.Equal(30000, PlayerPrefs.GetInt("health_Index"));
		Assert.Equal(1, PlayerPrefs.GetInt("level_Unlocked"));
		Assert.Equal(0, PlayerPrefs.GetInt("level_played"));
		Assert.Equal("true", PlayerPrefs.GetString("AdStatus"));
		Assert.Equal("30000", TextOf("life_cash_menu"));
		Assert.Equal("5000", TextOf("cash_menu"));
		Assert.True(Menu_Manager.instance.soundOn.activeSelf && Menu_Manager.instance.musicOn.activeSelf);
		Assert.True(Shown("kf") && Shown("ys") && Shown("moreBtn"));
		Assert.False(Shown("rewardBtn"));
		Assert.Contains("MainActivity.changeState(1)", output.ToString());

		// The 100 is parsed to an int; after Restart the menu reads 5100 back from the saved file.
		Play("send Store_Manager Update_Cash 100");
		Restart();
		Assert.Equal("5100", TextOf("cash_menu"));
	}

	[Fact]
	public void Settings_turn_sound_effects_and_music_off_saved_and_back_on()
	{
		Start();
		// The arguments false become bools; turning both off saves 0 for SFX and BackgroundSound
		// and mutes all three looping sources.
		Play("send Main_Menu setting", "send Main_Menu MenuSound_click false", "send Main_Menu MenuMusic_click false");
		Assert.False(Shown("menu"));
		Assert.Equal(0, PlayerPrefs.GetInt("SFX"));
		Assert.Equal(0, PlayerPrefs.GetInt("BackgroundSound"));
		Assert.True(Shown("soundOff") && Shown("musicOff"));
		Assert.False(Shown("soundOn") || Shown("musicOn"));
		var sound = PlaySound.instance;
		Assert.True(sound.planeSound.mute && sound.flySound.mute && sound.bgMusic.mute);

		Play("send Main_Menu MenuSound_click true");
		Assert.Equal(1, PlayerPrefs.GetInt("SFX"));
		Assert.True(Shown("soundOn"));
		Assert.False(sound.planeSound.mute);

		// The sound button on its own toggles the effects back off.
		Play("send Main_Menu sound");
		Assert.True(Shown("soundOff"));
		// wait 1 gives the return to the menu 50 frames to finish.
		Play("send Main_Menu backToMenu", "wait 1");
		Assert.True(Shown("menu"));
		Assert.False(Shown("settingDialogue"));
	}

	[Fact]
	public void The_hangar_shows_one_plane_at_a_time_and_falls_back_to_plane_0_when_unowned()
	{
		Start();
		// The hangar opens on plane 0, which is owned from the start, so no price and no previous
		// button are shown.
		Play("send Main_Menu play", "wait 1");
		Assert.True(Shown("store") && Shown("plane0") && Shown("owned"));
		Assert.False(Shown("price_container") || Shown("previous"));

		Play("send Store_Manager Next_player");
		Assert.True(Shown("plane1") && Shown("previous"));
		Assert.False(Shown("plane0") || Shown("owned"));
		// Plane 1 is not owned, so its price of 2000 is shown.
		Assert.Equal("2000", TextOf("plane_Price"));
		Assert.Equal("60 %", TextOf("Accessories_percent0"));

		// Plane 6 is the last plane, so the next button is hidden.
		Play("send Store_Manager plane6_click");
		Assert.False(Shown("next"));
		// Leaving the hangar while an unowned plane 3 is shown sets the static plane_number back
		// to 0 and shows plane 0 again.
		Play("send Store_Manager plane3_click", "send Main_Menu storeToMenu", "wait 1");
		Assert.True(Shown("menu"));
		Assert.Equal(0, Store_Manager.plane_number);
		Assert.True(Store_Manager.instance.players[0].activeSelf);
	}

	[Fact]
	public void Buying_a_plane_takes_its_price_and_too_little_cash_alerts_for_half_a_second()
	{
		Start();
		// 5000 cash minus plane 1's 2000 leaves 3000, and plane_1 is saved as 1.
		Play("send Main_Menu play", "wait 1", "send Store_Manager plane1_click", "send Store_Manager buy_plane");
		Assert.Equal(3000, PlayerPrefs.GetInt("p_Cash"));
		Assert.Equal(1, PlayerPrefs.GetInt("plane_1"));
		Assert.True(Shown("owned") && Shown("select_to_level"));

		// Plane 4 costs more than the 3000 left: the alert shows, nothing is paid, and 25 frames
		// later the alert is gone.
		Play("send Store_Manager plane4_click", "send Store_Manager buy_plane");
		Assert.Equal("没有足够的金钱 !", TextOf("cash_not_enough"));
		Assert.Equal(0, PlayerPrefs.GetInt("plane_4"));
		Assert.Equal(3000, PlayerPrefs.GetInt("p_Cash"));
		Play("wait 0.5");
		Assert.False(Shown("alert_cash"));

		// Even with 23000 cash plane 5 cannot be bought; the alert shows a different text and
		// plane_5 stays 0.
		Play("send Store_Manager Update_Cash 20000", "send Store_Manager plane5_click", "send Store_Manager buy_plane");
		Assert.Equal("敬请期待...!", TextOf("cash_not_enough"));
		Assert.Equal(0, PlayerPrefs.GetInt("plane_5"));
	}

	[Fact]
	public void The_levels_dialogue_types_the_objective_and_enables_start_only_when_unlocked()
	{
		Start();
		// The dialogue starts on level 1 with a cost of 10000; the objective text is filled in
		// over time and is complete after 1.5 s.
		Play("send Store_Manager select_level_dialogue");
		Assert.True(Shown("levels") && Shown("levels_button0") && Shown("start"));
		Assert.Equal("50 %", TextOf("level_Accessories_percent0"));
		Assert.Equal("1", TextOf("level_Number_Text"));
		Assert.Equal("花费 : 10000", TextOf("missions_Text"));
		Play("wait 1.5");
		Assert.Equal("降落在停机坪", TextOf("mission0"));

		// Level 3 is locked at a first start, so the cost text is empty and the disabled start
		// button replaces start.
		Play("send Main_Menu level3_Button");
		Assert.Equal("3", TextOf("level_Number_Text"));
		Assert.Equal("", TextOf("missions_Text"));
		Assert.True(Shown("levels_button2") && Shown("start_disable"));
		Assert.False(Shown("start"));

		Play("send Main_Menu levelToMenu", "wait 1");
		Assert.False(Shown("levels"));
	}

	[Fact]
	public void Starting_a_level_loads_it_after_2_s_or_with_too_little_health_opens_the_life_dialogue()
	{
		Start();
		// 5000 health is below the 10000 cost, so the life dialogue opens and scene 1 stays; with
		// exactly 10000 the loading slider shows and scene 2 is loaded within 2 s.
		PlayerPrefs.SetInt("health_Index", 5000);
		Play("send Store_Manager select_level_dialogue", "send Main_Menu load_level", "wait 2");
		Assert.True(Shown("ad_life_dialogue"));
		Assert.Equal(1, Application.loadedLevel);

		PlayerPrefs.SetInt("health_Index", 10000);
		Play("send Main_Menu load_level");
		Assert.True(Shown("loading"));
		Play("wait 2");
		Assert.Equal(2, Application.loadedLevel);
	}

	[Fact]
	public void Health_rewards_raise_it_everywhere_and_close_the_life_dialogue_and_none_left_opens_it()
	{
		Start();
		// reward_life adds 10000 to the starting 30000, and the menu, store and levels health
		// texts all show 40000.
		Play("send Store_Manager Show_ad_life_dialogue", "send Store_Manager reward_life");
		Assert.False(Shown("ad_life_dialogue"));
		Assert.Equal("40000", TextOf("life_cash_menu"));
		Assert.Equal("40000", Store_Manager.instance.life_cash_Store.text);
		Assert.Equal("40000", Store_Manager.instance.life_cash_Levels.text);
		// The four bundles together add 290000: 40000 + 290000 = 330000.
		Play("send Store_Manager reward_life_Bundle1", "send Store_Manager reward_life_Bundle2",
			"send Store_Manager reward_life_bundle1_inapp", "send Store_Manager reward_life_bundle2_inapp");
		Assert.Equal(330000, PlayerPrefs.GetInt("health_Index"));
		Play("send Store_Manager Show_ad_life_dialogue", "send Store_Manager close_Purchase_life_dialogue");
		Assert.False(Shown("ad_life_dialogue"));

		// Zero health saved through Restart makes the new start open the life dialogue.
		PlayerPrefs.SetInt("health_Index", 0);
		Restart();
		Assert.True(Shown("ad_life_dialogue"));
		Assert.Equal("0", TextOf("life_cash_menu"));
	}

	[Theory]
	[InlineData(20, 30000)]
	[InlineData(3, 0)]
	public void The_store_adds_10000_health_for_each_6_minutes_since_lastTime_at_most_3(int minutes, int bonus)
	{
		Start();
		// 20 minutes hold three 6-minute steps, so 30000 is added and lastTime is rewritten; 3
		// minutes hold none, so health is unchanged and lastTime stays as set.
		var lastTime = DateTime.Now.AddMinutes(-minutes).ToString();
		PlayerPrefs.SetString("lastTime", lastTime);
		Restart();
		Assert.Equal(30000 + bonus, PlayerPrefs.GetInt("health_Index"));
		Assert.Equal((30000 + bonus).ToString(), TextOf("life_cash_menu"));
		Assert.Equal(bonus > 0, PlayerPrefs.GetString("lastTime") != lastTime);
	}

	[Fact]
	public void The_cash_dialogue_shows_the_bundles_of_the_ad_status_and_a_purchase_adds_cash()
	{
		Start();
		// With AdStatus "true", as saved at the first start, the _0 bundles are shown; the 30000
		// purchase makes 35000 and closes the dialogue.
		Play("send Store_Manager inapp_cash");
		Assert.True(Shown("inapp_cash_dialogue") && Shown("purchase_c_bundle2_0") && Shown("purchase_c_bundle3_0"));
		Assert.False(Shown("purchase_c_bundle2_1"));
		Play("send Store_Manager Update_Cash 30000");
		Assert.Equal(35000, PlayerPrefs.GetInt("p_Cash"));
		Assert.Equal("35000", TextOf("cash_menu"));
		Assert.False(Shown("inapp_cash_dialogue"));

		// AdStatus "false" switches to the _1 bundle, and the view-ad purchase sets the static
		// coin_reward.
		PlayerPrefs.SetString("AdStatus", "false");
		Play("send Store_Manager inapp_cash");
		Assert.True(Shown("purchase_c_bundle2_1"));
		Play("send Store_Manager buy_Coins_From_View_add", "send Store_Manager close_inapp_dialogue");
		Assert.True(Store_Manager.coin_reward);
		Assert.False(Shown("inapp_cash_dialogue"));
	}

	[Fact]
	public void The_reward_channel_gives_free_money_and_free_planes()
	{
		Environment.SetEnvironmentVariable("HELI_REWARD", "true");
		Start();
		// With rewards on, the menu makes a free-money offer under Canvas_Menu; taking it adds
		// 1000 and removes the offer.
		Assert.Equal("Canvas_Menu", GameObject.Find("freeMoneyPre(Clone)").transform.parent.name);
		Play("send Store_Manager getFreeMoney");
		Assert.Equal(6000, PlayerPrefs.GetInt("p_Cash"));
		Assert.False(Shown("freeMoneyPre(Clone)"));

		// With rewards on, an unowned plane is offered free; taking it saves plane_1 as owned
		// without paying.
		Play("send Main_Menu play", "wait 1", "send Store_Manager Next_player");
		Assert.True(Shown("freePlane_Btn") && Shown("freePlanePre(Clone)"));
		Play("send Store_Manager getFreePlane");
		Assert.Equal(1, PlayerPrefs.GetInt("plane_1"));
		Assert.True(Shown("owned"));
		Assert.False(Shown("freePlane_Btn") || Shown("freePlanePre(Clone)"));

		// Trying to buy plane 6 without the cash brings the free-money offer back.
		Play("send Store_Manager plane6_click", "send Store_Manager buy_plane");
		Assert.True(Shown("freeMoneyPre(Clone)"));
	}

	[Fact]
	public void Escape_on_the_menu_opens_the_quit_dialogue_noButton_returns_and_yesButton_quits()
	{
		Start();
		// Escape on the menu opens the quit dialogue; noButton returns to the menu over the next
		// 50 frames.
		Play("key Escape");
		Assert.True(Shown("quitDialogue"));
		Assert.False(Shown("menu"));
		Play("send Main_Menu noButton", "wait 1");
		Assert.True(Shown("menu"));
		Assert.False(Shown("quitDialogue"));

		// yesButton quits, and Application.Quit saves PlayerPrefs, so the value 1 set just before
		// is read back by the next Start.
		PlayerPrefs.SetInt("p_Cash", 1);
		Play("send Main_Menu yesButton");
		Assert.True(PlayerLoop.hasQuit);
		Start();
		Assert.Equal(1, PlayerPrefs.GetInt("p_Cash"));
		Play("send Main_Menu MainQuit");
		Assert.True(PlayerLoop.hasQuit);
	}

	[Fact]
	public void Escape_goes_back_from_the_levels_dialogue_the_store_settings_and_the_cash_and_life_dialogues()
	{
		Start();
		// Each Escape goes back one step: from the levels dialogue to the store, then from the
		// store to the menu with its static plane and background, clearing isPlay.
		Play("send Main_Menu store_View", "wait 2", "send Store_Manager select_level_dialogue", "key Escape", "wait 2");
		Assert.True(Shown("store"));
		Assert.False(Shown("levels"));
		Play("key Escape", "wait 2");
		Assert.True(Shown("menu") && Shown("static_plane") && Shown("bg_Menu_Sprite"));
		Assert.False(Shown("store") || Menu_Manager.isPlay);
		Play("send Main_Menu setting", "key Escape", "wait 2");
		Assert.True(Shown("menu"));
		Assert.False(Shown("settingDialogue"));
		Play("send Store_Manager inapp_cash", "key Escape", "wait 2");
		Assert.False(Shown("inapp_cash_dialogue"));
		// The life dialogue closes on Escape within the key's own frame, with no wait.
		Play("send Store_Manager Show_ad_life_dialogue", "key Escape");
		Assert.False(Shown("ad_life_dialogue"));
		Assert.True(Shown("menu"));
	}

	[Fact]
	public void Channel_calls_reach_the_plug_in_and_the_video_flag_follows_the_panel()
	{
		Start();
		// share reaches moreGame, openVideo passes its int 3 through, and opening the settings
		// sends changeState(0); the plug-in prints each call into the captured output.
		Play("send Main_Menu share", "send Main_Menu clickYS", "send Store_Manager openVideo 3", "send Main_Menu setting");
		Assert.Contains("MainActivity.moreGame()", output.ToString());
		Assert.Contains("MainActivity.clickYS()", output.ToString());
		Assert.Contains("MainActivity.openVideo(3)", output.ToString());
		Assert.Contains("MainActivity.changeState(0)", output.ToString());
		Play("send Main_Menu watch_video");
		Assert.True(Menu_Manager.is_videoForlevel);
		Play("send Main_Menu close_videoPanel");
		Assert.False(Menu_Manager.is_videoForlevel);
	}

	[Fact]
	public void Delete_clears_PlayerPrefs()
	{
		Start();
		// Delete clears every key in memory, p_Cash among them; nothing is saved here.
		Play("key Delete");
		Assert.False(PlayerPrefs.HasKey("p_Cash"));
	}
}
