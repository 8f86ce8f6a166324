// Stand-in for the game's Android plug-in com.unity.www.MainActivity (channel SDK and ads), which is not rebuilt.
// getChannel answers the setting HELI_CHANNEL (default "none"), getReward the setting HELI_REWARD (true or false, default false);
// the other calls print a line naming the call and do nothing more: no ad plays and nothing is granted. exit quits the game.
using System;
using UnityEngine;

namespace com.unity.www
{
	public static class MainActivity
	{
		public static string getChannel() => Environment.GetEnvironmentVariable("HELI_CHANNEL") ?? "none";
		public static bool getReward() => Environment.GetEnvironmentVariable("HELI_REWARD") == "true";
		public static void changeState(int state) => Console.WriteLine("MainActivity.changeState(" + state + ")");
		public static void clickYS() => Console.WriteLine("MainActivity.clickYS()");
		public static void moreGame() => Console.WriteLine("MainActivity.moreGame()");
		public static void openVideo(int num) => Console.WriteLine("MainActivity.openVideo(" + num + ")");
		public static void setFreeMoneyBtn() => Console.WriteLine("MainActivity.setFreeMoneyBtn()");
		public static void exit() => Application.Quit();
	}
}
