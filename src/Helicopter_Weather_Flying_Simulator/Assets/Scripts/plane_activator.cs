/*
 * Counts mission_time down by game time only while the level is playing, unpaused and undecided;
 * reaching zero marks time over and fails the level.
 */
using UnityEngine;

public class plane_activator : MonoBehaviour {

	public static bool is_missionTimeOver;
	public float mission_time = 300f;   // seconds to finish the level

	void Start()
	{
		is_missionTimeOver = false;
	}

	void Update()
	{
		if(Game_Manager.instance.isPlaying && !Game_Manager.isPause && !Game_Manager.isComplete && !Game_Manager.isFailed)
		{
			mission_time -= Time.deltaTime;

			if(mission_time <= 0)
			{
				is_missionTimeOver = true;
				Game_Manager.isFailed = true;
			}
		}
	}
}
