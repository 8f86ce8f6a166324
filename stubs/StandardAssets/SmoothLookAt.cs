// Stand-in for Unity's Standard Assets camera script SmoothLookAt: the game only turns it on and off.
using UnityEngine;

public class SmoothLookAt : MonoBehaviour { }
