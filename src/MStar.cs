using UnityEngine;

public class MStar : MonoBehaviour {

	public bool enabled;

	public Sprite fullStar;
	public Sprite emptyStar;

	// Use this for initialization
	void Start () {
		// With no empty sprite assigned, the sprite shown at start serves as the empty picture.
		if (emptyStar == null) {
			emptyStar = (renderer as SpriteRenderer).sprite;
		}
	}
	
	// Update is called once per frame
	void Update () {
		(renderer as SpriteRenderer).sprite = (enabled)? fullStar : emptyStar;	
	}
}
