using UnityEngine;

public class RotateSample : MonoBehaviour
{
	void Start ()
	{
		// RotateBy takes .25 in full turns, so this is a quarter turn on X, looping back and
		// forth.
		iTween.RotateBy (gameObject, iTween.Hash ("x", .25, "easeType", "easeInOutBack", "loopType", "pingPong", "delay", .4));
	}
	
	/// <summary>
	/// Rotation is handled very similarly to MoveTo and MoveFrom methods.
	/// Here, since we are doing a relative tween, we have elected to use
	/// RotateBy instead of RotateTo or RotateFrom.  We simply pass it .25
	/// for the amount of rotation as well as an easing type (Back) and we
	/// state that we want it to ping pong back and forth while waiting .4
	/// seconds at the beginning of each new rotation.
	/// </summary>
}
