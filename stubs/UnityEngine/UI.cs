// Stand-in for Unity's UI (UnityEngine.UI) and UnityEngine.EventSystems: the members the game calls.
namespace UnityEngine.UI
{
	public class Text : Behaviour
	{
		public string text = "";
	}

	public class Slider : Behaviour
	{
		public float value;
	}

	public class Image : Behaviour { }
}

namespace UnityEngine.EventSystems
{
	public class EventSystem : MonoBehaviour { }
}
