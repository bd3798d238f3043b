// One test for each job of the game (shared/jobs.md), played the way a player plays it.
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>
/// Game's assembly attribute turns off test parallelization, so these tests run one at a time even
/// though they share PlayerPrefs, Time.timeScale, Application.quitRequested and Console output.
/// Each test builds its own scene through Game.
/// </summary>
public class JobTests
{
	[Fact]
	public void Job01_TitleSequence_WritesDefaultsShowsRecordsRevealsMenuAndQuits()
	{
		// Game.Start clears PlayerPrefs first, so every value read below was written by the title
		// sequence itself. Its waits leave the menu timer at 15, where it stops for a tap.
		var h = Game.Start();
		var m = h.scene.menu;
		var p = h.scene.player;
		Assert.Equal(1.1f, PlayerPrefs.GetFloat("version"));
		Assert.Equal(2, p.difficulty);
		Assert.Equal(1, PlayerPrefs.GetInt("skin"));
		Assert.Equal(1, PlayerPrefs.GetInt("startingLives"));
		Assert.Equal(2, PlayerPrefs.GetInt("controlScheme"));
		// With cleared prefs both record rows hold a single zero, so Digits groups the clones into
		// two rows and joins them as "0 0".
		Assert.Equal("0 0", Game.Digits(p.menuScreen));
		Assert.Equal(15f, m.timer);
		// A single NewGame tap moves the timer from 15 to 20. Escape then sets quitRequested,
		// which was still false just before.
		h.Run("tap NewGame");
		Assert.Equal(20f, m.timer);
		Assert.False(Application.quitRequested);
		h.Run("key escape");
		Assert.True(Application.quitRequested);
	}

	[Fact]
	public void Job02_NewGame_CharacterSelectThenLevelSelectStartsTheChosenGame()
	{
		var h = Game.Start();
		var m = h.scene.menu;
		var p = h.scene.player;
		// A record of 12 on the default difficulty 2 lets the level select reach 10 but not 15:
		// two arrowRight taps go 1 to 5 to 10, and a third finds no arrow.
		PlayerPrefs.SetInt("recordLevel", 12);
		h.Run("tap NewGame");
		h.Run("tap NewGame");
		Assert.Equal(21f, m.timer);
		// Console output is redirected only around the minigore tap, where opening the link
		// appears as text starting with OpenURL. The previous writer is restored before the
		// assert, so a failure does not leave Console redirected.
		var console = System.Console.Out;
		var opened = new System.IO.StringWriter();
		System.Console.SetOut(opened);
		h.Run("tap minigore");
		System.Console.SetOut(console);
		Assert.StartsWith("OpenURL", opened.ToString());
		// names and skins are parallel arrays. Tapping characterN must set characterSelect to
		// skins[N] and the name plate to names[N]. It must also set the red channel of that
		// portrait's material to 1 and of the six others to 0.65.
		string[] names = { "Ninja", "S.W.A.T.", "The Survivor", "John Gore", "Clown", "Doctor", "Foreman" };
		int[] skins = { 2, 5, 1, 4, 3, 6, 7 };
		for (int i = 0; i < 7; i++)
		{
			h.Run("tap character" + i);
			Assert.Equal(skins[i], m.characterSelect);
			Assert.Equal(names[i], m.namePlate.text);
			for (int j = 0; j < 7; j++)
				Assert.Equal(j == i ? 1f : 0.65f, m.CSRenderers[j].sharedMaterial.color.r, 3);
		}
		// Run answers "no X in view" for a target it cannot hit, so once the characters have been
		// tapped the minigore button is out of reach.
		Assert.Equal("no minigore in view", h.Run("tap minigore"));
		h.Run("tap go");
		h.Wait(1);
		Assert.Equal(23f, m.timer);
		h.Run("tap arrowRight");
		h.Run("tap arrowRight");
		Assert.Equal(10, m.startingLevel);
		Assert.Equal("no arrowRight in view", h.Run("tap arrowRight"));
		h.Run("tap go");
		Game.UntilGame(h);
		Assert.True(p.gameActive);
		Assert.Equal(10, p.level);
		// The last portrait tapped was character6, whose skin is 7, so the game starts with
		// playerSkin 7.
		Assert.Equal(7, p.playerSkin);
		Assert.Equal(2, p.weapon);
		// A game started at level 10 comes with weapon 2 selected, these tiers and weaponsOwned 3.
		// The chosen start level is also saved under "level".
		Assert.Equal(new[] { 2, 2, 1, 0, 0, 2, 3 }, new[] { p.pistolTier, p.shotgunTier, p.automaticTier, p.explosiveTier, p.sustainedTier, p.meleeTier, p.weaponsOwned });
		Assert.Equal(10, PlayerPrefs.GetInt("level"));
	}

	[Fact]
	public void Job03_Resume_ContinuesTheSavedGameOnItsDifficulty()
	{
		var h = Game.Start();
		var p = h.scene.player;
		// The saved game is written after the title has run, so the defaults the title writes
		// cannot overwrite it. The two Resume taps then load each key into its Playercontrol
		// field.
		foreach (var (key, value) in new[] { ("savedDifficulty", 3), ("level", 4), ("cash", 321), ("pistolAmmo", 77), ("shotgunAmmo", 12),
			("pistolTier", 2), ("shotgunTier", 1), ("meleeTier", 2), ("lives", 3), ("lastWeapon", 2), ("weaponsOwned", 2), ("skin", 2),
			("health", 60), ("maxHealth", 100) })
			PlayerPrefs.SetInt(key, value);
		h.Run("tap Resume");
		h.Run("tap Resume");
		Game.UntilGame(h);
		Assert.Equal(3, p.difficulty);
		// The expected values follow the saved ones in order, leaving out savedDifficulty and
		// maxHealth. lastWeapon 2 becomes p.weapon and skin 2 becomes playerSkin.
		Assert.Equal(new[] { 4, 321, 77, 12, 2, 1, 2, 3, 2, 2, 2, 60 }, new[] { p.level, p.cash, p.pistolAmmo, p.shotgunAmmo,
			p.pistolTier, p.shotgunTier, p.meleeTier, p.lives, p.weapon, p.weaponsOwned, p.playerSkin, p.health });
		Assert.Equal(3, p.minAttack);
	}

	[Fact]
	public void Job04_Options_SoundMusicControlsAndBack()
	{
		var h = Game.Start();
		var m = h.scene.menu;
		var p = h.scene.player;
		h.Run("tap Options");
		h.Run("tap Options");
		h.Wait(2);
		// Two seconds after the Options taps, the menu camera sits at y 53.3. After Back and four
		// seconds it returns to 48.3.
		Assert.Equal(53.3f, h.scene.menuCamera.transform.position.y, 3);
		// Every sound effect the game plays (deathOrganSound is never played).
		var effects = typeof(Playercontrol).GetFields().Where(f => f.FieldType == typeof(AudioSource) && f.Name != "deathOrganSound")
			.Select(f => (AudioSource)f.GetValue(p)).Append(m.clickSound).Append(m.splatSound).ToArray();
		// Sound off saves soundOption 0 and zeroes every effect's volume. Sound on saves 1 and
		// gives them nonzero volumes, with handgun1Sound at 0.35 rather than a flat 1.
		h.Run("tap sound");
		Assert.Equal(0, PlayerPrefs.GetInt("soundOption"));
		Assert.All(effects, s => Assert.Equal(0f, s.volume));
		h.Run("tap sound");
		Assert.Equal(1, PlayerPrefs.GetInt("soundOption"));
		Assert.All(effects, s => Assert.True(s.volume > 0));
		Assert.Equal(0.35f, p.handgun1Sound.volume);
		h.Run("tap music");
		Assert.Equal(0, PlayerPrefs.GetInt("musicOption"));
		Assert.False(m.introTheme.enabled);
		// The Controls cycle is 2, 1, 2, 1, so the third tap leaves scheme 1 saved for the
		// relaunch. On the first tap rightArrow2 moves to local x -2.61 and redButton to local y
		// -5. The second tap puts them back at 2.33 and -1.8.
		h.Run("tap Controls");
		Assert.Equal((-2.609999f, -5f), (m.rightArrow2.localPosition.x, m.redButton.localPosition.y));
		h.Run("tap Controls");
		Assert.Equal((2.334078f, -1.8f), (m.rightArrow2.localPosition.x, m.redButton.localPosition.y));
		h.Run("tap Controls");
		h.Run("tap Back");
		h.Wait(4);
		Assert.Equal(20f, m.timer);
		Assert.Equal(48.3f, h.scene.menuCamera.transform.position.y, 3);
		// A relaunch lays the HUD out for the saved scheme 1: the right arrow right of the view's centre, still run by a touch.
		h = Game.Build(1, false);
		h.Wait(12);
		h.Run("tap NewGame");
		h.Run("tap NewGame");
		h.Run("tap go");
		p = Game.UntilGame(h).scene.player;
		// Nine seconds let the intro walk run out before the layout and the hold are checked.
		// Game.Ready is not used here because it would clear the prefs.
		h.Wait(9);
		Assert.True(h.scene.menu.rightArrow2.position.x < h.scene.gameCamera.transform.position.x);
		float x = p.transform.position.x;
		// Holding rightButton2 moves the player toward smaller x, more than 0.5 units in one
		// second.
		h.Hold("rightButton2", 1);
		Assert.True(p.transform.position.x < x - 0.5f);
	}

	[Fact]
	public void Job05_Tutorial_PlaysItsLessonAndReturnsToTheMenu()
	{
		var h = Game.Start();
		var p = h.scene.player;
		h.Run("tap Tutorial");
		h.Run("tap Tutorial");
		Game.UntilGame(h);
		Assert.True(p.demoMode);
		Assert.Equal(2, p.weaponsOwned);
		h.Wait(8);
		Assert.Contains(Engine.SceneObjects, o => o.name == "balloon2(Clone)");
		h.Wait(11);
		Assert.True(p.zombieScripts[0].enabled);
		// From here the lesson presses fire nine times, each after a release.
		int presses = 0;
		// last holds the previous frame's fireButton, so a press counts only on a 0-to-1 change
		// and a button held over many frames counts once. The loop runs 35 * 60 frames.
		for (int i = 0, last = p.fireButton; i < 35 * 60; i++, last = p.fireButton)
		{
			h.Frame();
			if (last == 0 && p.fireButton == 1)
				presses++;
		}
		Assert.Equal(9, presses);
		// By then the tutorial has ended on its own. Game and demo mode are off, the menu camera
		// is active, one zombie has been killed, more than 35 cash has been earned and no House is
		// left.
		Assert.False(p.gameActive);
		Assert.False(p.demoMode);
		Assert.True(p.menuCamera.active);
		Assert.Equal(1, p.zombiesKilled);
		Assert.True(p.cash > 35);
		Assert.True(GameObject.FindWithTag("House") == null);
	}

	[Fact]
	public void Job06_GameStart_HudHousesAndLevelBanner()
	{
		var h = Game.NewGame();
		var p = h.scene.player;
		// Shown reads digits by where they stand, not from the cash field. Cash at zero shows a
		// digit in one place only, giving "0", while ammo fills all three places with "100".
		Assert.Equal("0", Game.Shown(p, "cash"));
		Assert.Equal("100", Game.Shown(p, "ammo"));
		Assert.Equal(6, GameObject.FindGameObjectsWithTag("House").Length);
		Assert.True(p.levelTextRenderer.enabled);
		Assert.Equal("1", Game.Digits(p.levelTextObject.transform));
		// After 3.1 seconds the banner's renderer is off and its level-digit clones are gone, so
		// Digits returns an empty string.
		h.Wait(3.1f);
		Assert.False(p.levelTextRenderer.enabled);
		Assert.Equal("", Game.Digits(p.levelTextObject.transform));
	}

	[Fact]
	public void Job07_Moving_IntroRunsAndCameraFollowsWithinTheLevel()
	{
		var h = Game.Ready();
		var p = h.scene.player;
		var cam = h.scene.gameCamera.transform;
		Assert.False(p.autoPilot);
		// Game.Ready has waited until autoPilot is off, and at that point the player stands at x
		// 0.7 or less.
		Assert.True(p.transform.position.x <= 0.7f);
		float x = p.transform.position.x;
		h.Hold("rightButton2", 1);
		Assert.True(p.transform.position.x < x - 0.5f);
		// After six more seconds of running, the camera trails the player at smaller x but within
		// 1.5 units, and sidewalk1 has ended up at x -16.
		h.Hold("rightButton2", 6);
		Assert.True(cam.position.x < p.transform.position.x);
		Assert.True(Mathf.Abs(cam.position.x - p.transform.position.x) < 1.5f);
		Assert.Equal(-16f, p.sidewalk1.position.x, 3);
		// Twelve seconds running left reach the level start. The player is held at levelStart's x,
		// and the camera stays at least 3 units below it in x.
		h.Hold("leftButton2", 12);
		Assert.Equal(p.levelStart.position.x, p.transform.position.x, 3);
		Assert.True(cam.position.x <= p.levelStart.position.x - 3 + 1e-3f);
	}

	[Fact]
	public void Job08_Weapons_FireSwapAndMelee()
	{
		var h = Game.Ready();
		var p = h.scene.player;
		// Shotgun ownership is given directly. With critMod at -100 the damage is exact: the
		// pistol shot takes 1000 to 997, the shotgun shot takes 14 more, and the melee hit takes 1
		// more.
		p.weaponsOwned = 2;
		p.shotgunTier = 1;
		p.critMod = -100;
		// The raised zombie stands 1.2 units ahead with moveSpeed 0, so it stays in reach of guns
		// and melee.
		var z = Game.Raise(p, 0, 1.2f);
		h.Run("tap redButton1");
		Assert.Equal(99, p.pistolAmmo);
		Assert.Equal(997, z.health);
		h.Run("tap weaponmarker");
		Assert.Equal(2, p.weapon);
		// After the swap the weapon marker sits on the "21" icon, and the HUD shows shotgun ammo
		// as "30".
		Assert.True(Vector3.Distance(p.UI.Find("corner_topLeft/weaponmarker").position, p.UI.Find("21").position) < 1e-3f);
		Assert.Equal("30", Game.Shown(p, "ammo"));
		h.Run("tap redButton1");
		Assert.Equal(29, p.shotgunAmmo);
		Assert.Equal(997 - 14, z.health);
		h.Wait(1.1f);
		h.Run("tap greenButton1");
		Assert.True(p.meleeing);
		// The melee hit lands within half a second of the tap, and meleeing is false again 0.3
		// seconds later.
		h.Wait(0.5f);
		Assert.Equal(997 - 14 - 1, z.health);
		h.Wait(0.3f);
		Assert.False(p.meleeing);
		h.Run("tap weaponmarker");
		Assert.Equal(1, p.weapon);
		// Two casings that reach the ground in the same frame both leave it.
		h.Wait(2);
		// Each casing is pushed onto all five parallel stacks together, so shells, shellsX,
		// shellsY, shellsSpin and shellsMaterial stay in step.
		foreach (var name in new[] { "shell1", "shell2" })
		{
			var shell = p.shellCasingDepot.Find(name);
			// Both casings start at y 0.05 with zero speed and spin, so both reach the ground in
			// the same frame.
			shell.position = new Vector3(0, 0.05f, 0);
			p.shells.Push(shell);
			p.shellsX.Push(0f);
			p.shellsY.Push(0f);
			p.shellsSpin.Push(0f);
			p.shellsMaterial.Push(1);
		}
		h.Frame();
		// One frame empties the stack, and shell2, the casing pushed last, is parked back at y -5.
		Assert.Equal(0, p.shells.length);
		Assert.Equal(-5f, p.shellCasingDepot.Find("shell2").position.y);
	}

	[Fact]
	public void Job09_Zombies_SpawnWalkBiteAndPayWhenKilled()
	{
		// Seed 3 with the spawners running: after 14 seconds at least one zombie is alive and the
		// player has lost health. Every zombie stands within 8 units of the player.
		var h = Game.NewGame(3);
		var p = h.scene.player;
		h.Wait(14);
		// Where(z => z) uses Unity's object-to-bool conversion to drop empty or destroyed entries
		// of zombieList.
		var zombies = p.zombieList.Where(z => z).ToArray();
		Assert.NotEmpty(zombies);
		Assert.True(p.health < 100);
		Assert.All(zombies, z => Assert.True(Mathf.Abs(z.transform.position.x - p.transform.position.x) < 8));
		int kills = p.zombiesKilled, cash = p.cash;
		foreach (var z in zombies)
			((ZombieScript)z.GetComponent(typeof(ZombieScript))).dealDamage(1000, 1);
		Assert.Equal(kills + zombies.Length, p.zombiesKilled);
		Assert.True(p.cash > cash);
		Assert.Empty(GameObject.FindGameObjectsWithTag("Zombie"));
	}

	[Fact]
	public void Job10_Houses_EnterLootAndLeaveWithTheSurvivor()
	{
		var h = Game.Ready();
		var p = h.scene.player;
		// The first house is set to give 77 cash and a survivor, so the result of looting it is
		// known in advance.
		var house = p.masterHouseList[0];
		var script = (HouseScript)house.GetComponent(typeof(HouseScript));
		script.reward = "cash";
		script.cashValue = 77;
		script.survivor = true;
		// The player runs right in 0.1-second steps until within one unit of the house in x, with
		// at most 100 steps.
		for (int i = 0; i < 100 && p.transform.position.x > house.position.x + 1; i++)
			h.Hold("rightButton2", 0.1f);
		// Tapping the house puts the player indoors. Two seconds inside loot it, paying 77 from
		// zero cash and passing the survivor flag from the house to the player.
		h.Run("tap " + house.name);
		Assert.True(p.indoors);
		h.Wait(2);
		Assert.True(script.looted);
		Assert.Equal(77, p.cash);
		Assert.Equal("lootIconCash(Clone)", p.animatedLootIcon.name);
		Assert.True(p.spawnSurvivor);
		Assert.False(script.survivor);
		// Tapping rightButton2 indoors leaves the house, and the waiting survivor becomes the
		// enabled companion.
		h.Run("tap rightButton2");
		Assert.False(p.indoors);
		Assert.True(h.scene.companion.enabled);
		Assert.False(p.spawnSurvivor);
		// A second loot while the first icon still rises takes its place.
		var icon = p.animatedLootIcon;
		// The icon's truth value is Unity's object bool, which turns false once the next lootHouse
		// call destroys it.
		Assert.True(icon);
		p.lootHouse((HouseScript)p.masterHouseList[1].GetComponent(typeof(HouseScript)));
		Assert.False(icon);
	}

	[Fact]
	public void Job11_Vehicles_DriveRunZombiesOverAndEjectAtLevelEnd()
	{
		var h = Game.Ready(1, host => host.scene.player.godMode = true);
		var p = h.scene.player;
		p.godMode = false;
		// Entry 6 of masterHouseList is reached by the same run and tap as a house, and tapping it
		// sets driving.
		var car = p.masterHouseList[6];
		Assert.NotNull(car);
		for (int i = 0; i < 100 && p.transform.position.x > car.position.x + 1; i++)
			h.Hold("rightButton2", 0.1f);
		h.Run("tap " + car.name);
		Assert.True(p.driving);
		// A zombie raised 5 units ahead lies in the car's path. Within 3 seconds the car has
		// passed it and its health is at or below zero.
		var z = Game.Raise(p, 0, 5f);
		z.cashValue = 40;
		h.Wait(3);
		Assert.True(car.position.x < p.transform.position.x + 1);
		Assert.True(z.health <= 0);
		Assert.True(p.zombiesKilled >= 1);
		// Up to 30 one-second waits reach the level end. At exitSequence 1 the player is out of
		// the car.
		for (int i = 0; i < 30 && p.exitSequence == 0; i++)
			h.Wait(1);
		Assert.Equal(1, p.exitSequence);
		Assert.False(p.driving);
	}

	[Fact]
	public void Job12_Companion_FollowsShootsIsHurtAndDies()
	{
		var h = Game.Ready();
		var p = h.scene.player;
		var ai = h.scene.companion;
		// generateAI brings the companion in directly, enabled with 40 health.
		ai.generateAI();
		Assert.True(ai.enabled);
		Assert.Equal(40, ai.health);
		// Within 3 seconds the companion shoots the zombie raised 2 units ahead.
		var z = Game.Raise(p, 0, 2f);
		h.Wait(3);
		Assert.True(z.health < 1000);
		z.dealDamage(5000, 1);
		h.Hold("rightButton2", 2);
		h.Wait(3);
		Assert.True(Mathf.Abs(ai.myTransform.position.x - p.transform.position.x) <= ai.minimumDistance);
		// takeDamage is a coroutine, started here on the zombie's MonoBehaviour. It runs up to its
		// first yield at once, so health drops from 40 to 25 before the next assert.
		z.StartCoroutine(ai.takeDamage(15));
		Assert.Equal(25, ai.health);
		// 30 more damage takes it below zero, yet it stays enabled until 8.5 seconds have passed.
		// After that it is disabled and parked at y -10.
		z.StartCoroutine(ai.takeDamage(30));
		Assert.True(ai.enabled);
		h.Wait(8.5f);
		Assert.False(ai.enabled);
		Assert.Equal(-10f, ai.myTransform.position.y);
	}

	[Fact]
	public void Job12_Companion_TurnsToTheNearestZombieBehindAndStandsOffThePlayer()
	{
		var h = Game.Ready();
		var p = h.scene.player;
		var ai = h.scene.companion;
		ai.generateAI();
		h.Frame();
		// Running back toward the player, with two zombies behind it.
		ai.moveDelay = 10;
		ai.shootDelay = 0;
		// The companion is put 2.5 units from the player at larger x. The zombies raised -3 and -4
		// units ahead land at the player's x plus 3 and plus 4, 0.5 and 1.5 units past the
		// companion.
		ai.myTransform.position = new Vector3(p.transform.position.x + 2.5f, ai.myTransform.position.y, ai.myTransform.position.z);
		var near = Game.Raise(p, 0, -3f);
		var far = Game.Raise(p, 1, -4f);
		// After one frame only the near zombie has lost health, so the companion fired at the
		// closer of the two.
		h.Frame();
		Assert.True(near.health < 1000);
		Assert.Equal(1000, far.health);
		near.dealDamage(5000, 1);
		far.dealDamage(5000, 1);
		// Wherever it stops, it keeps at least half its least desired distance, less its 0.1 slack.
		p.transform.position = new Vector3(0.9f, p.transform.position.y, p.transform.position.z);
		float x = ai.myTransform.position.x, nearest = 100;
		// A frame in which the companion's x is unchanged counts as standing, and the smallest
		// such gap to the player is kept.
		for (int i = 0; i < 20 * 60; i++, x = ai.myTransform.position.x)
		{
			h.Frame();
			if (ai.myTransform.position.x == x)
				nearest = System.Math.Min(nearest, Mathf.Abs(x - p.transform.position.x));
		}
		// The bound is minDesiredDistance / 2 - 0.1, with 1e-4 allowed for float error.
		Assert.True(nearest >= ai.minDesiredDistance / 2 - 0.1f - 1e-4f, "stood " + nearest + " from the player");
	}

	[Fact]
	public void Job13_Death_RestartsWithLivesLeftThenSavesRecordsAndReturnsToMenu()
	{
		// startingLives is set in beforeGo, before the go tap starts the game, and the game starts
		// with 2 lives.
		var h = Game.Ready(1, host => { host.scene.player.startingLives = 2; host.scene.player.godMode = true; });
		var p = h.scene.player;
		Assert.Equal(2, p.lives);
		// A vehicle in every level: the restart clears the old one before it spawns the next.
		p.godMode = false;
		PlayerPrefs.SetInt("vehicleSpawnChance", 101);
		// 30 damage from 100 leaves 70 and scales healthBar1 to 0.7.
		p.takeDamage(30);
		h.Frame();
		Assert.Equal(70, p.health);
		Assert.Equal(0.7f, p.healthBar1.localScale.x, 3);
		// 100 more damage is a death that uses a life, so lives drop from 2 to 1 at once.
		p.takeDamage(100);
		Assert.Equal(1, p.lives);
		h.Wait(3);
		var screen = Engine.SceneObjects.Single(o => o.name == "deathScreen(Clone)");
		Assert.Equal("1", Game.Digits(screen.transform));
		h.Wait(3.5f);
		Assert.True(p.gameActive);
		Assert.Equal(100, p.health);
		Assert.Equal(1, p.lives);
		// After the restart the player stands past x 4 with full health, and exactly one "front"
		// object exists.
		Assert.True(p.transform.position.x > 4);
		Assert.Equal(1, Engine.SceneObjects.Count(o => o.name == "front"));
		h.scene.companion.generateAI();
		p.zombiesKilled = 9;
		// With one life left this death ends the run at once. Before any wait, "level" is reset to
		// 0, level 1 is recorded and 9 kills are recorded.
		p.takeDamage(200);
		Assert.Equal(0, PlayerPrefs.GetInt("level"));
		Assert.Equal(1, PlayerPrefs.GetInt("recordLevel"));
		Assert.Equal(9, PlayerPrefs.GetInt("recordKills"));
		// Seven seconds later the game is back at the menu. The companion is disabled at y -10 and
		// no "front" object is left.
		h.Wait(7);
		Assert.False(p.gameActive);
		Assert.True(p.menuCamera.active);
		Assert.False(h.scene.companion.enabled);
		Assert.Equal(-10f, h.scene.companion.myTransform.position.y);
		Assert.Equal(0, Engine.SceneObjects.Count(o => o.name == "front"));
	}

	[Fact]
	public void Job14_LevelEndAndStore_ClearWipeBuyAndWalkOnToTheNextLevel()
	{
		var h = Game.Ready();
		var p = h.scene.player;
		// With 1000 cash and half health, tapping slot6 in the store costs 750 (1000 to 250) and
		// restores health to 100.
		p.cash = 1000;
		p.health = 50;
		for (int i = 0; i < 70 && p.exitSequence == 0; i++)
			h.Hold("rightButton2", 1);
		Assert.Equal(1, p.exitSequence);
		Assert.True(p.levelClearTextRenderer.enabled);
		// exitSequence 1 shows the level-clear banner. It moves to 2, the store, with level 2
		// already set and saved.
		for (int i = 0; i < 600 && p.exitSequence == 1; i++)
			h.Frame();
		Assert.Equal(2, p.exitSequence);
		Assert.Equal(2, p.level);
		Assert.Equal(2, PlayerPrefs.GetInt("level"));
		h.Wait(1.5f);
		h.Run("tap slot6");
		Assert.Equal(100, p.health);
		Assert.Equal(250, p.cash);
		// With 250 cash left, tapping slot21 plays the error sound and leaves shotgunTier at 0.
		h.Run("tap slot21");
		Assert.True(p.errorSound.isPlaying);
		Assert.Equal(0, p.shotgunTier);
		// Running on leaves the store. The sequence then returns to 0 on level 2, which starts at
		// x 6.09 with six houses and a "2" banner, and 250 cash saved.
		for (int i = 0; i < 20 && p.exitSequence == 2; i++)
			h.Hold("rightButton2", 1);
		for (int i = 0; i < 600 && p.exitSequence != 0; i++)
			h.Frame();
		Assert.Equal(0, p.exitSequence);
		Assert.Equal(6.09f, p.transform.position.x, 2);
		Assert.Equal(6, GameObject.FindGameObjectsWithTag("House").Length);
		Assert.Equal("2", Game.Digits(p.levelTextObject.transform));
		Assert.Equal(250, PlayerPrefs.GetInt("cash"));
	}

	[Fact]
	public void Job15_Pause_StopsResumesAndQuitSaves()
	{
		var h = Game.Ready();
		var p = h.scene.player;
		// Pausing sets timeScale to 0, so a second of holding run moves nothing. The pause text
		// moves between local y -10 and 0.25.
		h.Run("tap pauseButton");
		Assert.Equal(0f, Time.timeScale);
		Assert.Equal(0.25f, p.pauseText.localPosition.y);
		float x = p.transform.position.x;
		h.Hold("rightButton2", 1);
		Assert.Equal(x, p.transform.position.x);
		h.Run("tap resume");
		Assert.Equal(1f, Time.timeScale);
		Assert.Equal(-10f, p.pauseText.localPosition.y);
		h.Hold("rightButton2", 1);
		Assert.True(p.transform.position.x < x - 0.5f);
		h.Run("tap pauseButton");
		// Cash changed while paused is what quit saves.
		p.cash = 55;
		h.Run("tap quit");
		Assert.True(Application.quitRequested);
		Assert.Equal(55, PlayerPrefs.GetInt("cash"));
	}

	[Fact]
	public void Job16_HelperComponents_FitFadeGrowAndSelfDestruct()
	{
		var h = Game.Build();
		var s = h.scene;
		// After one frame the menu background is scaled above 1 and edgeFinder lies at or left of
		// the viewport. menuSides no longer has a MenuFixer, and leftSide sits on the viewport's
		// left edge.
		h.Frame();
		Assert.True(Game.Find("menuBG").localScale.x > 1);
		Assert.True(s.menuCamera.WorldToViewportPoint(Game.Find("edgeFinder").position).x <= 0);
		Assert.Null(Game.Find("menuSides").GetComponent(typeof(MenuFixer)));
		Assert.Equal(0f, s.menuCamera.WorldToViewportPoint(Game.Find("leftSide").position).x, 2);
		Assert.True(s.player.menuFader.active);
		h.Wait(2.2f);
		Assert.False(s.player.menuFader.active);
		h.Wait(10);
		h.Run("tap NewGame");
		h.Run("tap NewGame");
		h.Run("tap go");
		Game.UntilGame(h);
		// On the game's first frame the loadingText clone exists and no preload clone does. Both
		// the loading text and the fader are gone 2.5 seconds later.
		Assert.Contains(Engine.SceneObjects, o => o.name == "loadingText(Clone)");
		Assert.DoesNotContain(Engine.SceneObjects, o => o.name == "preload(Clone)");
		Assert.True(s.player.fader.active);
		// A freshly instantiated balloon reaches local scale 1 within those 2.5 seconds.
		var balloon = (Transform)Object.Instantiate(s.player.balloon1, Vector3.zero, Quaternion.identity);
		h.Wait(2.5f);
		Assert.DoesNotContain(Engine.SceneObjects, o => o.name == "loadingText(Clone)");
		Assert.False(s.player.fader.active);
		Assert.Equal(1f, balloon.localScale.x, 2);
	}
}
