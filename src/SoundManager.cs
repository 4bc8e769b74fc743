using UnityEngine;
/// <summary>
/// Button click on this object's AudioSource.
/// </summary>
public class SoundManager : MonoBehaviour
{
	public void playSound ()
	{
		GetComponent<AudioSource> ().Play ();
	}
}
