using UnityEngine;

public class HeliController : MonoBehaviour {

	public static bool islanded_Success;   // standing ready on its pad: fuel burns only while set

	void Start()
	{
		islanded_Success = true;
	}

	void fuel_end_force()   // broadcast by Game_Manager when the fuel runs out
	{
		islanded_Success = false;   // engine cut
		Game_Manager.isFailed = true;
	}
}
