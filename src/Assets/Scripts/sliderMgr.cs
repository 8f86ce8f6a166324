using UnityEngine;

public class sliderMgr : MonoBehaviour {

	public GameObject loading_Slider;   // shown while the next scene loads

	public void enableSlider(int level)   // scene 1 the menu, scenes 2 to 7 levels 1 to 6
	{
		loading_Slider.SetActive(true);
		Application.LoadLevel(level);
	}
}
