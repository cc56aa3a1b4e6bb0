/*
 * Loads the menu and gallery scenes through Game.Run and checks what they draw, the high score
 * kept in PlayerPrefs, the fade, the music option, and the gallery's sliding and spinning items.
 * The score is set in MotoScore.playerScore before the load so the menu reads it.
 */
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>
/// The menu and the gallery, as the example builds them.
/// </summary>
public class MenuTests {

	/// <summary>
	/// Shows the menu for one frame after a run that beats the high score by 1000, and returns that score.
	/// </summary>
	static int MenuAfterARecord () {
		// Adding 1000 to the stored value makes every call a new record.
		int score = PlayerPrefs.GetInt("HighScore", 0) + 1000;
		MotoScore.playerScore = score;
		Game.Run("load MenuScene");
		Game.Run("1");
		return score;
	}

	/// <summary>
	/// The digit images that the menu draws for a score.
	/// </summary>
	static string Digits (int score) {
		return string.Join(" ", score.ToString().ToCharArray());
	}

	[Fact]
	public void MenuShowsTheScoreRaisesTheHighScoreFadesInAndPlaysMusic () {
		int score = MenuAfterARecord();
		Game.Run("29");
		// The background comes first and the score digits follow it; the high score digits start
		// at index 9.
		Assert.Equal("background " + Digits(score), GameTests.Drawn(0, score.ToString().Length + 1));
		Assert.Equal(Digits(score), GameTests.Drawn(9, score.ToString().Length));
		Assert.Equal(score, PlayerPrefs.GetInt("HighScore", 0));
		// After 30 frames the fade is drawn last at 0.50; 160 frames later it is gone.
		Assert.Equal("fade@0.50", Scene.drawn.Last());
		Assert.All(Scene.All<AudioSource>(), music => Assert.True(music.enabled));
		Game.Run("160");
		Assert.DoesNotContain(Scene.drawn, d => d.StartsWith("fade"));
	}

	[Fact]
	public void HighScoreIsKeptWhenALowerScoreFollows () {
		int high = MenuAfterARecord();
		MotoScore.playerScore = 5;
		Game.Run("load MenuScene");
		Game.Run("1");
		Assert.Equal("5 blank", GameTests.Drawn(1, 2));
		Assert.Equal(Digits(high), GameTests.Drawn(9, high.ToString().Length));
	}

	[Fact]
	public void MusicIsOffWhenTheOptionIsOff () {
		OptionMenu.musicOn = 0;
		Game.Run("load MenuScene");
		Game.Run("1");
		// Restored before the assertion, so a failure still leaves music on for later tests.
		OptionMenu.musicOn = 1;
		Assert.All(Scene.All<AudioSource>(), music => Assert.False(music.enabled));
	}

	static float[] ItemsX () {
		return Game.One<gallery_script>().gallery_items.Select(i => i.pointer.position.x).ToArray();
	}

	[Fact]
	public void GalleryStepsWithASlideSpinsItemsAndItsButtonsLoadGalleries () {
		Game.Run("load gallery");
		Game.Run("1");
		// Items sit 2 apart; Next slides them one step left, partway there after 11 frames.
		Assert.Equal(new float[] { 0, 2, 4 }, ItemsX());
		Game.Run("11 click=Next");
		Assert.InRange(ItemsX()[1], 0.1f, 1.9f);
		Game.Run("20");
		Assert.Equal(new float[] { -2, 0, 2 }, ItemsX());
		Assert.Equal("gallery item 2", Scene.drawn.Last());
		gallery_item item = Game.One<gallery_script>().gallery_items[0];
		// The yaw turns 26 degrees per second of game time; with rotate off it rests at 90.
		Assert.Equal(Time.time * 26 % 360, item.pointer.eulerAngles.y, 2);
		Game.One<gallery_script>().rotate = false;
		Game.Run("1");
		Assert.Equal(90, item.pointer.eulerAngles.y, 3);
		foreach ((string button, string level) in new[] { ("Shells", "gallery 3"), ("Animations", "gallery 2"), ("Items", "gallery") }) {
			Game.Run("1 click=" + button);
			Assert.Equal(level, Scene.level);
		}
	}

	[Fact]
	public void GalleryStepIsClampedAtEachEnd () {
		Game.Run("load gallery");
		// Previous does nothing at the first item; three Next clicks stop after two steps, at the
		// last item.
		Game.Run("30 click=Previous");
		Assert.Equal(new float[] { 0, 2, 4 }, ItemsX());
		for (int i = 0; i < 3; i++)
			Game.Run("30 click=Next");
		Assert.Equal(new float[] { -4, -2, 0 }, ItemsX());
	}
}
