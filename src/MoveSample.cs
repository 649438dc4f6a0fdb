using UnityEngine;

public class MoveSample : MonoBehaviour
{
	void Start ()
	{
		// Moves 2 units on local X, looping back and forth with a 0.1 s delay each way.
		iTween.MoveBy (gameObject, iTween.Hash ("x", 2, "easeType", "easeInOutExpo", "loopType", "pingPong", "delay", .1));
	}
	
	/// Moving something is one of the simplest tasks in iTween. We simply tell
	/// the object to tween along it's local X axis two units in either direction
	/// using the Exponential In and Out easing type. We also set it to ping pong
	/// back and forth nonsop while also waiting .1 seconds at the beginning of each
	/// new tween.
}
