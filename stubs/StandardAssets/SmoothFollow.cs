// Stand-in for Unity's Standard Assets camera script SmoothFollow: the game only turns it on and off.
using UnityEngine;

public class SmoothFollow : MonoBehaviour { }
