using System.Linq;
using UnityEngine;
using Xunit;

// Screen, Camera.main, Input and MApplication.instance are shared by all tests.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class MSliderTests
{
	internal static SpriteRenderer Part(int width, int height)
	{
		return new SpriteRenderer { sprite = Sprite.Create(new Texture2D(width, height), new Rect(0, 0, width, height), new Vector2(0.5f, 0.5f)) };
	}

	// A slider as a scene sets it up, 200 pixels long with a 20-pixel handle, at the origin of a
	// screen 6 world units high.
	static MSlider Slider(float defaultValue, int screenHeight = 600, bool isVertical = false)
	{
		// The width keeps the screen at 4:3, so the screen centre scales with the height.
		Screen.width = screenHeight * 4 / 3;
		Screen.height = screenHeight;
		Camera.main = new Camera { orthographicSize = 3 };
		new MApplication().SendMessage("Awake");
		MSlider slider = new MSlider { renderer = new SpriteRenderer { sortingLayerName = "UI", sortingOrder = 5 }, fill = isVertical ? Part(20, 200) : Part(200, 20), point = Part(20, 20),
			leftarrow = Part(10, 10), rightarrow = Part(10, 10), is_touchable = true, is_vertical = isVertical, DefaultValue = defaultValue };
		slider.SendMessage("Awake");
		return slider;
	}

	static float Drag(MSlider slider, float x, float y)
	{
		Input.mousePosition = new Vector3(x, y);
		slider.SendMessage("OnMouseDrag");
		return slider.value;
	}

	[Fact]
	public void AwakeSortsThePartsAndAppliesTheDefault()
	{
		MSlider slider = Slider(0.5f);
		// Awake puts the fill one order and the handle and arrows two orders above the slider's 5,
		// on the same layer.
		Assert.Equal("UI6 UI7 UI7 UI7", string.Join(" ", new[] { slider.fill, slider.point, slider.leftarrow, slider.rightarrow }.Select(part => part.renderer.sortingLayerName + part.renderer.sortingOrder)));
		Assert.Equal(100, slider.fill.sprite.rect.width);
	}

	[Fact]
	public void SettingTheValueCropsTheFillPlacesTheHandleAndShowsTheArrows()
	{
		MSlider slider = Slider(0);
		slider.value = 1;
		slider.value = 0.25f;
		Assert.Equal(new Rect(0, 0, 50, 20), slider.fill.sprite.rect);
		// Pivot x is 100 / width, which keeps the full fill's left edge in place: 100 / 50 = 2.
		Assert.Equal(2, slider.fill.sprite.pivot.x);
		// The handle sits at (value - 0.5) * 2 units: (0.25 - 0.5) * 2 = -0.5.
		Assert.Equal(-0.5f, slider.point.transform.localPosition.x, 5);
		Assert.True(slider.rightarrow.renderer.enabled);
	}

	[Fact]
	public void DraggingFollowsThePointer()
	{
		MSlider slider = Slider(0.5f);
		MSlider updated = null;
		slider.onUpdate = target => updated = target;
		Assert.Equal(0.75f, Drag(slider, 450, 300));
		Assert.Equal(150, slider.fill.sprite.rect.width);
		Assert.Equal(100f / 150, slider.fill.sprite.pivot.x, 5);
		Assert.Equal(0.5f, slider.point.transform.localPosition.x, 5);
		Assert.Same(slider, updated);

		slider = Slider(0, isVertical: true);
		Assert.Equal(0.25f, Drag(slider, 0, 250));
		Assert.Equal(new Rect(0, 0, 20, 50), slider.fill.sprite.rect);
		Assert.Equal(2, slider.fill.sprite.pivot.y);
		Assert.Equal(-0.5f, slider.point.transform.localPosition.y, 5);
	}

	[Fact]
	public void ValuesAtTheEndsFloorTheFillHoldTheHandleInAndHideAnArrow()
	{
		MSlider slider = Slider(0);
		slider.value = -1;
		// Values are floored to 0.001, which leaves a 1-pixel fill, and the handle stops at ±0.92.
		Assert.Equal(0.001f, slider.value);
		Assert.Equal(1, slider.fill.sprite.rect.width);
		Assert.Equal(-0.92f, slider.point.transform.localPosition.x, 5);
		Assert.False(slider.leftarrow.renderer.enabled);
		slider.value = 1;
		Assert.Equal(0.92f, slider.point.transform.localPosition.x, 5);
		Assert.True(slider.leftarrow.renderer.enabled);
		Assert.False(slider.rightarrow.renderer.enabled);
	}

	[Fact]
	public void DraggingPastEitherEndStopsAtTheEnd()
	{
		MSlider slider = Slider(0.5f);
		Assert.Equal(1, Drag(slider, 900, 300));
		Assert.False(slider.rightarrow.renderer.enabled);
		// Dragging past the left end floors the value at 0.005, not 0.001.
		Assert.Equal(0.005f, Drag(slider, -100, 300));
		Assert.False(slider.leftarrow.renderer.enabled);
	}

	[Fact]
	public void ZeroDefaultLeavesTheFillAsItIs()
	{
		MSlider slider = Slider(0);
		// A zero default leaves the fill uncropped at 200.
		Assert.Equal(0, slider.value);
		Assert.Equal(200, slider.fill.sprite.rect.width);
	}

	[Fact]
	public void TheSameDragGivesTheSameValueOnAScreenTwiceTheSize()
	{
		// At 1200 pixels high a unit is 200 pixels, so 100 pixels right of the centre at 800 is
		// again half a unit, which gives 0.75.
		Assert.Equal(0.75f, Drag(Slider(0.5f, 1200), 900, 600));
	}
}
