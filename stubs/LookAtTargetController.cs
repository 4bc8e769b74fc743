// Stand-in for the look-at asset: turns its object toward Target each frame.
using UnityEngine;

public class LookAtTargetController : MonoBehaviour
{
	public Transform Target;

	void Update ()
	{
		if (Target)
			transform.LookAt (Target);
	}
}
