using UnityEngine;

public class MUIComponent : MonoBehaviour
{
	// Awake, not Start, so that a component is set up before another script reaches it.
	void Awake ()
	{
		OnInit ();
	}

	protected virtual void OnInit ()
	{
	}
}
