using UnityEngine;
/// <summary>
/// Menu music on this object's AudioSource, playing from the splash on. A level pauses it.
/// </summary>
public class MusicManager : MonoBehaviour
{
	void Start ()
	{
		GetComponent<AudioSource> ().Play ();
	}
	public void pauseMusic ()
	{
		GetComponent<AudioSource> ().Pause ();
	}
	public void resumeMusic ()
	{
		GetComponent<AudioSource> ().UnPause ();
	}
}
