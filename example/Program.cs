// Does Unity's part for the scripts: builds the scene objects, sends them Unity's messages and
// feeds them the pointer, one line of standard input a frame.
using System;
using System.Globalization;
using UnityEngine;

// Invariant culture makes float.Parse read, and the output print, a point as the decimal mark on
// any machine.
CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
Screen.width = 800;
Screen.height = 600;
// orthographicSize is half the view height, so 600 pixels span 6 units, which is 100 pixels a
// unit.
Camera.main = new Camera { orthographicSize = 3 };
new MApplication().SendMessage("Awake");

MSlider horizontal = Slider(0, false, 0.5f);
MSlider vertical = Slider(2, true, 0);
MStar star = new MStar { renderer = Part(20, 20), fullStar = Part(20, 20).sprite };
star.SendMessage("Start");
Console.WriteLine($"layer {horizontal.fill.renderer.sortingLayerName}: slider {horizontal.renderer.sortingOrder}, fill {horizontal.fill.renderer.sortingOrder}, handle and arrows {horizontal.point.renderer.sortingOrder}");
Show(horizontal);
Show(vertical);

string line;
while ((line = Console.ReadLine()) != null)
{
	string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
	// A blank line yields no words and falls through to the help text. A missing or non-numeric
	// number throws and ends the run.
	switch (words.Length > 0 ? words[0] : "")
	{
		case "value":
			horizontal.value = float.Parse(words[1]);
			Show(horizontal);
			break;
		case "drag":
		case "vdrag":
			MSlider slider = words[0] == "drag" ? horizontal : vertical;
			// The pointer is in screen pixels. As the tests show, "drag 450 300" sets the
			// horizontal slider to 0.75.
			Input.mousePosition = new Vector3(float.Parse(words[1]), float.Parse(words[2]));
			slider.SendMessage("OnMouseDrag");
			Show(slider);
			break;
		case "star":
			// Any word but "on" disables the star.
			star.enabled = words[1] == "on";
			star.SendMessage("Update");
			Console.WriteLine("star: " + ((star.renderer as SpriteRenderer).sprite == star.fullStar ? "full" : "empty"));
			break;
		default:
			Console.WriteLine("lines: value V, drag X Y, vdrag X Y, star on, star off");
			break;
	}
}

SpriteRenderer Part(int width, int height)
{
	return new SpriteRenderer { sprite = Sprite.Create(new Texture2D(width, height), new Rect(0, 0, width, height), new Vector2(0.5f, 0.5f)) };
}

MSlider Slider(float x, bool isVertical, float defaultValue)
{
	MSlider slider = new MSlider { renderer = new SpriteRenderer { sortingLayerName = "UI", sortingOrder = 5 }, fill = isVertical ? Part(20, 200) : Part(200, 20), point = Part(20, 20),
		leftarrow = Part(10, 10), rightarrow = Part(10, 10), is_touchable = true, is_vertical = isVertical, DefaultValue = defaultValue,
		onUpdate = target => Console.WriteLine("onUpdate: " + target.value) };
	slider.transform.position = new Vector3(x, 0);
	slider.SendMessage("Awake");
	return slider;
}

void Show(MSlider slider)
{
	Vector3 handle = slider.point.transform.localPosition;
	Console.WriteLine($"{(slider.is_vertical ? "vertical slider" : "slider")}: value {slider.value}, fill {slider.fill.sprite.rect.width}x{slider.fill.sprite.rect.height} pivot ({slider.fill.sprite.pivot.x}, {slider.fill.sprite.pivot.y}), handle ({handle.x}, {handle.y}), arrows"
		+ (slider.leftarrow.renderer.enabled ? " left" : "") + (slider.rightarrow.renderer.enabled ? " right" : ""));
}
