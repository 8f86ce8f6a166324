/*
 * Decides a helicopter's outcome on contact: a Finish-tagged object completes the level, Water
 * fails it and sets the water flag, and anything else fails it as an environment collision. Once
 * an outcome is set, later collisions change nothing.
 */
using UnityEngine;

public class collisionDetect : MonoBehaviour {

	public static bool isWaterDetected;
	public static bool environment_collision;

	void Start()
	{
		isWaterDetected = false;
		environment_collision = false;
	}

	void OnCollisionEnter(Collision other)
	{
		if(Game_Manager.isComplete || Game_Manager.isFailed)
		{
			return;
		}

		if(other.gameObject.tag == "Finish")   // the landing target
		{
			Game_Manager.isComplete = true;
		}
		else if(other.gameObject.tag == "Water")
		{
			isWaterDetected = true;
			Game_Manager.isFailed = true;
		}
		else
		{
			environment_collision = true;
			Game_Manager.isFailed = true;
		}
	}
}
