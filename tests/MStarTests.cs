using UnityEngine;
using Xunit;

public class MStarTests
{
	[Fact]
	public void TheStarShowsFullWhenEnabledAndItsFirstSpriteWhenNot()
	{
		SpriteRenderer shown = MSliderTests.Part(20, 20);
		Sprite first = shown.sprite;
		MStar star = new MStar { renderer = shown, fullStar = MSliderTests.Part(20, 20).sprite };
		// Start comes first, so disabling the star later restores the sprite shown before it.
		star.SendMessage("Start");
		star.enabled = true;
		star.SendMessage("Update");
		Assert.Same(star.fullStar, shown.sprite);
		star.enabled = false;
		star.SendMessage("Update");
		Assert.Same(first, shown.sprite);
	}
}
