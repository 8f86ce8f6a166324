using UnityEngine;

public class Constant {

	static Constant instance;

	AndroidJavaClass mainActivity = new AndroidJavaClass("com.unity.www.MainActivity");  // the channel plug-in

	public static Constant GetInstance
	{
		get
		{
			if(instance == null)
			{
				instance = new Constant();
			}
			return instance;
		}
	}

	public bool getReward()      // reward ads on this channel
	{
		return mainActivity.CallStatic<bool>("getReward");
	}

	public string getChannel()   // channel name: none, overseas, oppo, vivo...
	{
		return mainActivity.CallStatic<string>("getChannel");
	}

	public void changeState(int state)   // 0 dialogue, 1 menu, 2 game play, 3 mission ended
	{
		mainActivity.CallStatic("changeState", state);
	}

	public void clickYS()
	{
		mainActivity.CallStatic("clickYS");
	}

	public void exit()
	{
		mainActivity.CallStatic("exit");
	}

	public void moreGame()
	{
		mainActivity.CallStatic("moreGame");
	}

	public void openVideo(int num)
	{
		mainActivity.CallStatic("openVideo", num);
	}
}
