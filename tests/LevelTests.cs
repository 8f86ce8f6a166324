/*
 * Drives whole missions through the host's typed lines: each test starts on the menu, flies level
 * 1 (scene 2) or another level, then checks PlayerPrefs, statics and which named objects are
 * active. Every line except wait and quit is followed by one 0.02 s frame, and wait N runs N/0.02
 * frames, rounded, so wait 0.5 is 25 frames of game time. hit makes a tagged object outside the
 * scene and sends OnCollisionEnter to the flying helicopter in place of physics. RuleTests uses
 * the same base to check collision, sound and mission-time rules.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class LevelTests : GameTest
{
	[Fact]
	public void The_chosen_plane_flies_level_1_paying_its_cost_and_the_throttle_hint_plays_until_the_throttle_passes_half()
	{
		Start();
		// Buying plane 1 before flying makes it the level's helicopter, which the assert on
		// Helicopter1 checks.
		Play("send Store_Manager plane1_click", "send Store_Manager buy_plane");
		FlyLevel1();
		Assert.Equal(2, Application.loadedLevel);
		Assert.Equal("Helicopter1", Game_Manager.instance.player.name);
		Assert.True(Game_Manager.instance.hel.enabled);
		// The starting 30000 health less the level's 10000 cost leaves 20000, and life_Health
		// shows the same number.
		Assert.Equal(20000, PlayerPrefs.GetInt("health_Index"));
		Assert.Equal(1, PlayerPrefs.GetInt("level_played"));
		Assert.Equal("CASH: 20000", TextOf("life_Health"));
		Assert.Equal("2", TextOf("current_level_text"));
		// Game play is still hidden right after the 2 s load wait and appears within the next 25
		// frames.
		Assert.False(Shown("gamePlay"));
		Play("wait 0.5");
		Assert.True(Shown("gamePlay") && Shown("joyStick") && Shown("hand"));

		Play("wait 1.5");
		Assert.True(Game_Manager.instance.gamePlay.GetComponent<Animation>().IsPlaying("throttle_slide"));
		// 0.6 is past half the slider; the 10 frames that follow are enough for Demo to be saved
		// as 1 and both hints hidden.
		Play("set throtle_Slider 0.6", "wait 0.2");
		Assert.Equal(1, PlayerPrefs.GetInt("Demo"));
		Assert.False(Shown("hand") || Shown("handle_anim"));
	}

	[Fact]
	public void A_level_is_paid_once_and_too_little_health_in_a_level_shows_the_alert_and_no_game_play()
	{
		Start();
		FlyLevel1();
		Play("send Game_Manager onMenuClick", "wait 0.1");
		Assert.True(Shown("menu"));
		// Going back to the menu and flying level 1 again must not charge a second time, so health
		// stays at 20000.
		FlyLevel1();
		Assert.Equal(20000, PlayerPrefs.GetInt("health_Index"));

		// Clearing level_played makes the restart charge again, and 5000 is below the 10000 cost,
		// so the alert shows instead of game play.
		PlayerPrefs.SetInt("level_played", 0);
		PlayerPrefs.SetInt("health_Index", 5000);
		Play("send Game_Manager onRestartClick", "wait 1");
		Assert.True(Shown("Alert"));
		Assert.False(Shown("gamePlay") || Game_Manager.instance.isPlaying);
		Assert.Equal(0, PlayerPrefs.GetInt("level_played"));
	}

	[Fact]
	public void Pause_and_resume_by_button_and_by_Escape()
	{
		Start();
		FlyLevel1();
		// Pausing sets timeScale to 0, so later frames have zero deltaTime and add no game time
		// until resume sets it back to 1.
		Play("send Game_Manager onPauseClick");
		Assert.Equal(0, Time.timeScale);
		Assert.True(Shown("pauseDialogue"));
		Play("send Game_Manager onResumeClick");
		Assert.Equal(1, Time.timeScale);
		Assert.False(Shown("pauseDialogue"));
		// Each key line holds Escape for exactly one frame, so each press toggles the pause once.
		Play("key Escape");
		Assert.True(Game_Manager.isPause && Shown("pauseDialogue"));
		Play("key Escape");
		Assert.False(Game_Manager.isPause || Shown("pauseDialogue"));
	}

	[Fact]
	public void Fuel_burns_an_image_each_5_s_of_throttle_refills_by_bonus_and_running_out_fails_the_mission()
	{
		Start();
		FlyLevel1();
		// About 9 s of full throttle leaves fuel9 as the highest image shown; the argument 11 is
		// parsed to an int and brings fuel10 back.
		Play("wait 1", "set throtle_Slider 1", "wait 9");
		Assert.True(Shown("fuel9"));
		Assert.False(Shown("fuel10"));
		Play("send Game_Manager bonus_fuel_granted 11");
		Assert.True(Shown("fuel10"));
		Play("send Game_Manager Bonus_fuel");
		Assert.False(Game_Manager.ad_bonus_health);

		// 60 more seconds burn the rest of the fuel; HeliController's fuel_end_force then clears
		// islanded_Success and sets isFailed.
		Play("wait 60");
		Assert.True(Shown("fuel_Counter_bg") && Shown("failedDialogue") && Shown("fuel_end_text"));
		Assert.False(HeliController.islanded_Success);
		Assert.True(Game_Manager.isFailed);
	}

	[Fact]
	public void Landing_on_the_target_completes_the_level_saving_cash_health_and_unlock_and_pays_the_double_once()
	{
		// HELI_REWARD set to true makes getReward answer true, which the double button depends on.
		Environment.SetEnvironmentVariable("HELI_REWARD", "true");
		Start();
		FlyLevel1();
		Play("hit Finish");
		Assert.True(Shown("completeDialogue") && Shown("star0") && Shown("doubleBtn"));
		Assert.False(Shown("star1"));
		// 5000 cash plus the 2000 earned is 7000; health stays 20000 because it is paid only at
		// the start, and level 2 is unlocked.
		Assert.Equal("2000", TextOf("cashEarned"));
		Assert.Equal(7000, PlayerPrefs.GetInt("p_Cash"));
		Assert.Equal(20000, PlayerPrefs.GetInt("health_Index"));
		Assert.Equal(2, PlayerPrefs.GetInt("level_Unlocked"));
		// Free money adds 1000 and the double adds another 2000: 7000 + 1000 + 2000 = 10000, and
		// the double button is then hidden so it pays only once.
		Play("send Game_Manager getFreeMoney", "send Game_Manager getDouble");
		Assert.Equal(10000, PlayerPrefs.GetInt("p_Cash"));
		Assert.False(Shown("doubleBtn"));
	}

	[Fact]
	public void Landing_in_water_fails_with_the_wrong_landing_text()
	{
		Start();
		FlyLevel1();
		Play("hit Water");
		Assert.True(Shown("failedDialogue") && Shown("Wrong_Landing"));
		Assert.False(Shown("fuel_end_text"));
	}

	[Fact]
	public void After_a_level_health_bonuses_reload_it_and_Continue_opens_the_store_choosing_the_next_level()
	{
		Start();
		FlyLevel1();
		// After a failure the health bonus adds 10000 to the 20000 left and reloads scene 2, which
		// clears isFailed; the in-app grant then raises health to 100000.
		Play("hit Water", "send Game_Manager bonus_health_granted", "wait 0.1");
		Assert.Equal(2, Application.loadedLevel);
		Assert.Equal(30000, PlayerPrefs.GetInt("health_Index"));
		Assert.False(Game_Manager.isFailed);
		Play("send Game_Manager inap_player_Health_granted2", "wait 0.1");
		Assert.Equal(100000, PlayerPrefs.GetInt("health_Index"));

		// Continue after completing loads scene 1 with the store open, and the levels dialogue
		// then offers level 2 at the same cost.
		Play("hit Finish", "send Game_Manager Continue", "wait 0.1");
		Assert.Equal(1, Application.loadedLevel);
		Assert.True(Shown("store"));
		Assert.False(Shown("menu"));
		Play("send Store_Manager select_level_dialogue");
		Assert.Equal("2", TextOf("level_Number_Text"));
		Assert.Equal("花费 : 10000", TextOf("missions_Text"));
	}

	[Fact]
	public void Restart_from_level_2_loads_level_2_again()
	{
		Start();
		// The values are set in memory and saved by Restart's quit, so the new start reads them
		// from the file.
		PlayerPrefs.SetInt("level_Unlocked", 2);
		PlayerPrefs.SetInt("level_played", 1);
		Restart();
		Play("send Store_Manager select_level_dialogue", "send Main_Menu level2_Button", "send Main_Menu load_level", "wait 2");
		// Level 2 is scene 3; restarting reloads scene 3, and health shows that the 10000 cost was
		// taken from 30000 only once.
		Assert.Equal(3, Application.loadedLevel);
		Play("send Game_Manager onRestartClick", "wait 0.1");
		Assert.Equal(3, Application.loadedLevel);
		Assert.Equal(20000, PlayerPrefs.GetInt("health_Index"));
	}

	[Fact]
	public void The_reward_channel_offers_free_money_at_the_end_of_a_mission()
	{
		Environment.SetEnvironmentVariable("HELI_REWARD", "true");
		Start();
		// Closing the menu's free-money offer first means the one found later is the offer made
		// under the level's Canvas.
		Play("send Store_Manager closeFreeMoney");
		FlyLevel1();
		Play("hit Water");
		Assert.Equal("Canvas", GameObject.Find("freeMoneyPre(Clone)").transform.parent.name);
		Play("send Game_Manager getFreeMoney");
		// 5000 + 1000 = 6000.
		Assert.Equal(6000, PlayerPrefs.GetInt("p_Cash"));
		Assert.False(Shown("freeMoneyPre(Clone)"));
	}

	[Fact]
	public void The_checkpoint_plays_the_pass_through_sound_once_the_helicopter_is_within_70()
	{
		Start();
		FlyLevel1();
		// 15 frames after the load are enough for the helicopter at its start to be within 70 of
		// the checkpoint.
		Play("wait 0.3");
		Assert.Equal("passThroughClip", PlaySound.instance.effects.clip.name);
	}
}

public class RuleTests : GameTest
{
	[Fact]
	public void PlaySound_follows_the_saved_settings_silent_and_muted_when_off()
	{
		Start();
		// Both settings are saved by Restart's quit, so PlaySound reads them as 0 at the new
		// start.
		PlayerPrefs.SetInt("SFX", 0);
		PlayerPrefs.SetInt("BackgroundSound", 0);
		Restart();
		var sound = PlaySound.instance;
		Assert.True(sound.bgMusic.mute && sound.planeSound.mute && sound.flySound.mute);
		Assert.False(sound.bgMusic.isPlaying);
		Play("send Main_Menu setting");
		Assert.Null(sound.effects.clip);

		// The host parses the argument true to a bool before it reaches the methods.
		Play("send Main_Menu MenuSound_click true", "send Main_Menu MenuMusic_click true", "send Main_Menu setting");
		Assert.True(sound.bgMusic.isPlaying && sound.planeSound.isPlaying);
		Assert.False(sound.bgMusic.mute || sound.flySound.mute);
		Assert.Equal("buttonClip", sound.effects.clip.name);
	}

	[Fact]
	public void A_collision_completes_on_the_target_fails_on_water_or_anything_else_and_changes_nothing_once_ended()
	{
		Start();
		FlyLevel1();
		// Once the level is complete, a later hit on water changes nothing: isFailed and
		// isWaterDetected stay false.
		Play("hit Finish", "hit Water");
		Assert.True(Game_Manager.isComplete);
		Assert.False(Game_Manager.isFailed || collisionDetect.isWaterDetected);

		// Failing on water first means a later hit on the target must not complete the level.
		Play("send Game_Manager onRestartClick", "wait 0.1", "hit Water", "hit Finish");
		Assert.True(Game_Manager.isFailed && collisionDetect.isWaterDetected);
		Assert.False(Game_Manager.isComplete);

		// A tag other than Finish or Water counts as an environment collision and also shows the
		// wrong-landing text.
		Play("send Game_Manager onRestartClick", "wait 0.1", "hit Rock");
		Assert.True(Game_Manager.isFailed && collisionDetect.environment_collision);
		Assert.False(collisionDetect.isWaterDetected);
		Assert.True(Shown("Wrong_Landing"));
	}

	[Fact]
	public void The_mission_time_running_out_fails_the_mission_but_not_while_paused()
	{
		Start();
		FlyLevel1();
		// With timeScale 0 the 301 s wait adds no game time, so the mission timer cannot run out;
		// after resuming, 301 s of game time must be enough to fail the mission.
		Play("send Game_Manager onPauseClick", "wait 301");
		Assert.False(Game_Manager.isFailed || plane_activator.is_missionTimeOver);
		Play("send Game_Manager onResumeClick", "wait 301");
		Assert.True(Game_Manager.isFailed && plane_activator.is_missionTimeOver);
		Assert.True(Shown("failedDialogue"));
		Assert.False(Shown("fuel_end_text") || Shown("Wrong_Landing"));
	}
}
