using UnityEngine;

public class MApplication : MonoBehaviour
{
	public static MApplication instance;
	// Screen pixels to a sprite pixel, sprites being drawn at 100 pixels to a unit.
	public float scaleFactor;

	void Awake ()
	{
		instance = this;
		scaleFactor = Screen.height / (2 * Camera.main.orthographicSize * 100);
	}
}
