/*
 * A sprite-based slider that shows a value from 0 to 1 by cropping the fill sprite's texture from
 * the left (or from the bottom when vertical) and rebuilding the sprite, with an optional knob
 * placed at the crop edge and optional arrows hidden at the ends. OnInit draws the child renderers
 * above the slider and caches the fill's full pixel size, which the value setter and OnMouseDrag
 * both crop against. Dragging turns the pointer offset into a value and calls onUpdate; setting
 * value from code does not call onUpdate.
 */
using UnityEngine;

public class MSlider : MUIComponent
{
	public delegate void Func(MSlider target);
	public Func onUpdate;

	public float DefaultValue;

	public SpriteRenderer fill;
	public SpriteRenderer point;
	public SpriteRenderer leftarrow;
	public SpriteRenderer rightarrow;
	/// <summary>
	/// Full, uncropped pixel size of the fill; every crop replaces fill.sprite, so this must be
	/// read before the first crop.
	/// </summary>
	private float fillWidth;
	private float fillHeight;
	public bool is_touchable;
	public bool is_vertical;

	protected override void OnInit() 
	{
		base.OnInit ();
		if (this.renderer != null) 
		{
			fill.renderer.sortingLayerName = this.renderer.sortingLayerName;
			// The fill draws one step above the slider, and the knob and arrows two steps above.
			fill.renderer.sortingOrder = this.renderer.sortingOrder + 1;
			if (point != null)
			{
				point.renderer.sortingLayerName = this.renderer.sortingLayerName;
				point.renderer.sortingOrder = this.renderer.sortingOrder + 2;
			}
			if (leftarrow != null)
			{
				leftarrow.renderer.sortingLayerName = this.renderer.sortingLayerName;
				leftarrow.renderer.sortingOrder = this.renderer.sortingOrder + 2;
			}
			if (rightarrow != null)
			{
				rightarrow.renderer.sortingLayerName = this.renderer.sortingLayerName;
				rightarrow.renderer.sortingOrder = this.renderer.sortingOrder + 2;
			}
				
		}
		fillWidth = fill.sprite.rect.width;
		fillHeight = fill.sprite.rect.height;
		// With DefaultValue at 0 or below, the fill keeps its full sprite while _value stays 0.
		if (DefaultValue > 0)
		{
			this.value = DefaultValue;
		}
	}



	private float _value;
	public float value {
		get {
			return this._value;
		}
		set {
			this._value = value;
			// Zero means OnInit has not run yet, so a value set before init caches the size here.
			if (fillWidth == 0)
			{
				fillWidth = fill.sprite.rect.width;
				fillHeight = fill.sprite.rect.height;
			}
			// Values below 0.001 are raised to it.
			if (this._value < 0.001f)
			{
				this._value = 0.001f;
			}
			// For example, a value of 0.25 with fillWidth 200 gives a 50-pixel crop, never
			// narrower than 1 pixel.
			Rect crop = new Rect(0, 0, Mathf.Max(1, this._value * fillWidth), fillHeight);
			if (point != null) {
			//　プログレスバー中心位置
				if (Mathf.Abs(crop.xMax - fillWidth) >= fillWidth * (1-point.sprite.rect.width*0.4f/fillWidth)) {
					point.transform.localPosition = new Vector3((fillWidth*point.sprite.rect.width*0.4f/fillWidth - fillWidth * 0.5f) / 100, 0);
				} else if (Mathf.Abs(crop.xMax-fillWidth) <= fillWidth*point.sprite.rect.width*0.4f/fillWidth) {
					point.transform.localPosition = new Vector3((fillWidth*(1 - point.sprite.rect.width*0.4f/fillWidth) - fillWidth * 0.5f) / 100, 0);
				} else {
					point.transform.localPosition = new Vector3((crop.xMax - fillWidth * 0.5f) / 100, 0);
				}
			}
			// Arrows change only when both are set: the left arrow hides below 0.01 and the right
			// arrow hides at 0.999 or above.
			if (leftarrow != null && rightarrow != null && _value <= 0.01f) {
				leftarrow.renderer.enabled = false;
				rightarrow.renderer.enabled = true;
			} else if (leftarrow != null && rightarrow != null && _value >= 0.999f) {
				leftarrow.renderer.enabled = true;
				rightarrow.renderer.enabled = false;
			} else if (leftarrow != null && rightarrow != null) {
				leftarrow.renderer.enabled = true;
				rightarrow.renderer.enabled = true;
			}
			// The pivot x of half the fill over the crop keeps the cropped sprite's left edge fixed:
			// at value 0.5 the pivot is 1.0, so the half-width fill ends at the slider's centre.
			fill.sprite = Sprite.Create(fill.sprite.texture, crop, new Vector2(fillWidth * 0.5f / crop.width, 0.5f));
		}
	}

	void OnMouseDrag()
	{
		if (fill != null && is_touchable)
		{
			Vector3 difference = Input.mousePosition-Camera.main.WorldToScreenPoint(this.transform.position);
			if (!is_vertical) {
				float halfWidth = fillWidth * 0.5f;
				// The screen offset is divided by scale and scaleFactor to get fill pixels, then
				// clamped to ±half the width. For example, width 200 and offset 40 give width 140
				// and value 0.7.
				float drawWidth = Mathf.Min(halfWidth, Mathf.Max(-halfWidth, difference.x/this.transform.localScale.x/MApplication.instance.scaleFactor));
				float width = Mathf.Max(1,halfWidth + drawWidth);
				// _value is written directly, so the setter's 0.001 floor is skipped; the smallest
				// value here is 1/fillWidth.
				this._value = Mathf.Max(0, Mathf.Min(1, width / fillWidth));

				Rect crop = new Rect(0, 0, width, fillHeight);
				if (point != null) {
					//プログレスバー中心位置
					if (Mathf.Abs(crop.xMax - fillWidth) >= fillWidth * (1-point.sprite.rect.width*0.4f/fillWidth)) {
						point.transform.localPosition = new Vector3((fillWidth*point.sprite.rect.width*0.4f/fillWidth - halfWidth) / 100, 0);
					} else if (Mathf.Abs(crop.xMax-fillWidth) <= fillWidth*point.sprite.rect.width*0.4f/fillWidth) {
						point.transform.localPosition = new Vector3((fillWidth*(1 - point.sprite.rect.width*0.4f/fillWidth) - halfWidth) / 100, 0);
					} else {
						point.transform.localPosition = new Vector3((crop.xMax - halfWidth) / 100, 0);
					}
				}
				if (leftarrow != null && rightarrow != null && _value <= 0.01f) {
					leftarrow.renderer.enabled = false;
					rightarrow.renderer.enabled = true;
				} else if (leftarrow != null && rightarrow != null && _value >= 0.999f) {
					leftarrow.renderer.enabled = true;
					rightarrow.renderer.enabled = false;
				} else if (leftarrow != null && rightarrow != null) {
					leftarrow.renderer.enabled = true;
					rightarrow.renderer.enabled = true;
				}
				// A pivot of halfWidth/width keeps the cropped sprite's left edge fixed.
				fill.sprite = Sprite.Create(fill.sprite.texture, crop, new Vector2(halfWidth / width, 0.5f));
			} else {
				float halfHeight = fillHeight * 0.5f;
				float drawHeight = Mathf.Min(halfHeight, Mathf.Max(-halfHeight, difference.y/this.transform.localScale.y/MApplication.instance.scaleFactor));
				float height = Mathf.Max(1,halfHeight + drawHeight);
				this._value = Mathf.Max(0, Mathf.Min(1, height / fillHeight));

				Rect crop = new Rect(0, 0, fillWidth, height);
				if (point != null) 
				{
					point.transform.localPosition = new Vector3(0, (crop.yMax - halfHeight) / 100);
				}
				fill.sprite = Sprite.Create(fill.sprite.texture, crop, new Vector2(0.5f, halfHeight / height));
			}
			if (onUpdate != null) 
			{
				onUpdate(this);
			}
		}
	}


}
