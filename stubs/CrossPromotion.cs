// Stand-in for the cross-promotion service: prints that its icon would be shown.
using UnityEngine;

public class CrossPromotion : MonoBehaviour
{
	public void showCPIcon ()
	{
		Debug.Log ("[cross-promotion] icon");
	}
}
