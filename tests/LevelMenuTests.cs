/*
 * Saves level results through PlayerPrefs, opens the level menu and, one frame later, reads its
 * stars, locks and buttons, then checks moving between the menus.
 */
using UnityEngine;
using Xunit;

public class LevelMenuTests : Play {
	static void Saved(int level, int best, int total) {
		PlayerPrefs.SetInt("LVL" + level, best);
		PlayerPrefs.SetInt("LVL" + level + "Total", total);
	}

	static string Stars(int level) {
		var button = Find("L" + level).transform;
		string shown = "";
		for (int s = 1; s <= 3; s++)
			if (button.FindChild("ButtonGraphicStar" + s).gameObject.activeSelf) shown += s;
		return shown;
	}

	static bool Unlocked(int level) {
		return !Shown("lock" + level) && Find("L" + level).GetComponent<tk2dUIItem>().enabled;
	}

	[Fact]
	public void StarTiersFollowTheSavedBestAgainstTheTotal() {
		Saved(1, 4, 9);
		Saved(2, 5, 9);
		Saved(3, 6, 9);
		Saved(4, 8, 9);
		Saved(5, 9, 9);
		ToLevelMenu();
		Run("frames 1");
		// Against a total of 9: best 4 shows no star, 5 one, 6 and 8 two, 9 three; level 6, with
		// nothing saved, none.
		Assert.Equal(new[] { "", "1", "2", "2", "3", "" }, new[] { Stars(1), Stars(2), Stars(3), Stars(4), Stars(5), Stars(6) });
	}

	[Fact]
	public void ALevelWithAResultIsUnlockedAndUnlocksTheNext() {
		Saved(1, 4, 4);
		Saved(2, 2, 4);
		Saved(10, 1, 4);
		ToLevelMenu();
		Run("frames 1");
		Assert.True(Unlocked(2));
		Assert.True(Unlocked(3));
		Assert.False(Unlocked(4));
		// Level 10 hides its own lock from its saved result, though level 9 has none.
		Assert.False(Shown("lock10"));
	}

	[Fact]
	public void LevelButtonsLoadTheirLevelALockedOneTakesNoClickAndBackReturns() {
		ToLevelMenu();
		Run("frames 1", "tap L2", "frames 1");
		// L2 is still locked, so the tap is refused and the scene stays.
		Assert.Contains("no button L2 takes a click", Out.ToString());
		Assert.Equal("LevelMenu", Engine.Scene);
		Run("tap backBtn");
		Assert.True(Shown("loading"));
		Run("frames 1");
		Assert.Equal("StartMenu", Engine.Scene);
		Run("tap startGame", "frames 1", "frames 1", "tap L1");
		Assert.True(Shown("loading"));
		Run("frames 1");
		Assert.Equal("LVL1", Engine.Scene);
	}
}
