// The menu's level select and options, and the rules that the level end, running, the wiper, sound and the tutorial zombie rest on.
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

public class MenuTests
{
	/// <summary>
	/// Each row gives the difficulty, the record key it reads, the record, and the levels
	/// arrowRight steps through. Steps go by 5 up to 30 and by 10 after that. A record of 49
	/// reaches 40 but not 50, so a step is offered only once the record reaches it.
	/// </summary>
	[Theory]
	[InlineData(2, "recordLevel", 5, "1 5")]
	[InlineData(2, "recordLevel", 10, "1 5 10")]
	[InlineData(1, "recordLevelEasy", 30, "1 5 10 15 20 25 30")]
	[InlineData(3, "recordLevelHard", 49, "1 5 10 15 20 25 30 40")]
	[InlineData(2, "recordLevel", 90, "1 5 10 15 20 25 30 40 50 60 70 80 90")]
	public void LevelSelect_ArrowsStepAsFarAsTheDifficultysRecordAllows(int difficulty, string key, int record, string steps)
	{
		var h = Game.Start();
		var m = h.scene.menu;
		h.scene.player.difficulty = difficulty;
		PlayerPrefs.SetInt(key, record);
		h.Run("tap NewGame");
		h.Run("tap NewGame");
		h.Run("tap go");
		h.Wait(1);
		var seen = new List<int> { m.startingLevel };
		// Run answers "tapped arrowRight" while the arrow can be hit, and seen.Count < 20 caps the
		// loop.
		while (seen.Count < 20 && h.Run("tap arrowRight") == "tapped arrowRight")
			seen.Add(m.startingLevel);
		Assert.Equal(steps, string.Join(" ", seen));
		// The level-select display entry at local y 0 is the level being shown.
		Assert.Equal("startLevel" + seen.Last(), m.levelSelectDisplay.Single(t => t.localPosition.y == 0).name);
		var back = new List<int> { m.startingLevel };
		while (back.Count < 20 && h.Run("tap arrowLeft") == "tapped arrowLeft")
			back.Add(m.startingLevel);
		// Tapping left walks back through the same levels in reverse order, and the right arrow is
		// shown again at local y 0.
		Assert.Equal(seen.AsEnumerable().Reverse(), back);
		Assert.Equal(0f, m.arrowRight.localPosition.y);
	}

	/// <summary>
	/// Each row gives a button, its prefs key (also the name of the Playercontrol field), and the
	/// values from the start through each tap.
	/// </summary>
	[Theory]
	[InlineData("Difficulty", "difficulty", "2 3 1 2")]
	[InlineData("Lives", "startingLives", "1 3 5 1")]
	[InlineData("Controls", "controlScheme", "2 1 2")]
	public void Options_EachTapCyclesTheSettingAndSavesIt(string button, string key, string cycle)
	{
		var h = Game.Start();
		var p = h.scene.player;
		h.Run("tap Options");
		h.Run("tap Options");
		h.Wait(2);
		var values = cycle.Split(' ').Select(int.Parse).ToArray();
		for (int i = 0; i < values.Length; i++)
		{
			if (i > 0)
				h.Run("tap " + button);
			Assert.Equal(values[i], PlayerPrefs.GetInt(key));
			Assert.Equal(values[i], (int)typeof(Playercontrol).GetField(key).GetValue(p));
		}
	}

	[Fact]
	public void AFreshLevelDoesNotClearOnItsFirstFramesButPastItsEnd()
	{
		var h = Game.NewGame();
		var p = h.scene.player;
		h.Wait(0.5f);
		Assert.Equal(0, p.exitSequence);
		Assert.False(p.levelClearTextRenderer.enabled);
		// In the first half second no exit starts. Placed at levelEnd's x plus 1.5, the player
		// starts exitSequence 1 within a single frame.
		p.transform.position = new Vector3(p.levelEnd.position.x + 1.5f, 0, 0);
		h.Frame();
		Assert.Equal(1, p.exitSequence);
	}

	[Fact]
	public void TheStoreStaysOpenUntilThePlayerWalksPastItsEnd()
	{
		var h = Game.Ready();
		var p = h.scene.player;
		p.transform.position = new Vector3(p.levelEnd.position.x + 1.5f, 0, 0);
		// Up to 900 frames are allowed to reach the store, then half a second more before checking
		// that it is open.
		for (int i = 0; i < 900 && p.exitSequence < 2; i++)
			h.Frame();
		h.Wait(0.5f);
		Assert.Equal(2, p.exitSequence);
		for (int i = 0; i < 40 && p.exitSequence == 2; i++)
			h.Hold("rightButton2", 0.25f);
		Assert.Equal(3, p.exitSequence);
		// Running closes the store while the player is still within 2 units past levelEnd in x.
		Assert.True(p.transform.position.x <= p.levelEnd.position.x + 2);
	}

	[Fact]
	public void RunningLeftMovesFromMidLevelAndStopsAtTheLevelStart()
	{
		var h = Game.Ready();
		var p = h.scene.player;
		float x = p.transform.position.x;
		h.Hold("leftButton2", 0.5f);
		// From mid level, half a second running left moves the player 0.8 to 1 units toward larger
		// x.
		Assert.InRange(p.transform.position.x, x + 0.8f, x + 1f);
		h.Hold("leftButton2", 5);
		Assert.Equal(p.levelStart.position.x, p.transform.position.x, 3);
	}

	[Fact]
	public void TheWiperSweepsTowardMinusXAndStopsAtItsEnd()
	{
		var h = Game.Ready();
		var wiper = h.scene.player.wiper;
		wiper.gameObject.active = true;
		h.Frame();
		// One frame after activation the wiper's local x is between 10 and 10.7. Within a second
		// it stops at 10.8 and deactivates itself.
		Assert.InRange(wiper.localPosition.x, 10f, 10.7f);
		h.Wait(1);
		Assert.False(wiper.gameObject.active);
		Assert.Equal(10.8f, wiper.localPosition.x, 3);
	}

	[Fact]
	public void SoundOnRestoresTheCarDoorSound()
	{
		var h = Game.Start();
		h.scene.menu.soundOff();
		Assert.Equal(0f, h.scene.player.carDoorSound.volume);
		h.scene.menu.soundOn();
		Assert.Equal(1f, h.scene.player.carDoorSound.volume);
	}

	[Fact]
	public void TheTutorialGivesFreshValuesToTheZombieItRaisesInSlot0()
	{
		var h = Game.Start();
		var p = h.scene.player;
		h.Run("tap Tutorial");
		h.Run("tap Tutorial");
		Game.UntilGame(h);
		// nextZombie is set to 5 and slot 0's health to 0, yet the tutorial raises slot 0, not
		// slot 5, with positive health.
		p.nextZombie = 5;
		p.zombieScripts[0].health = 0;
		h.Wait(18.3f);
		Assert.True(p.zombieScripts[0].enabled);
		Assert.True(p.zombieScripts[0].health > 0);
		Assert.False(p.zombieScripts[5].enabled);
	}
}
