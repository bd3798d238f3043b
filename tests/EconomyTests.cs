// The rules of the store, the houses' loot, the save and the player's damage.
using System.Linq;
using UnityEngine;
using Xunit;

public class EconomyTests
{
	/// <summary>
	/// Reads a public int field by its name, so rows can name the tier or ammo field they check.
	/// The cast fails on a field of any other type.
	/// </summary>
	static int Field(Playercontrol p, string name) => (int)typeof(Playercontrol).GetField(name).GetValue(p);
	/// <summary>
	/// Writes a public field by its name. The value is boxed as an int, so the field must be an
	/// int.
	/// </summary>
	static void Set(Playercontrol p, string name, int value) => typeof(Playercontrol).GetField(name).SetValue(p, value);

	[Theory]
	[InlineData("slot11", "pistolTier", 1, 500, 0)]
	[InlineData("slot12", "pistolTier", 2, 800, 0)]
	[InlineData("slot21", "shotgunTier", 0, 500, 1)]
	[InlineData("slot22", "shotgunTier", 1, 1000, 0)]
	[InlineData("slot23", "shotgunTier", 2, 1500, 0)]
	[InlineData("slot31", "automaticTier", 0, 500, 1)]
	[InlineData("slot32", "automaticTier", 1, 1000, 0)]
	[InlineData("slot33", "automaticTier", 2, 1500, 0)]
	[InlineData("slot41", "explosiveTier", 0, 500, 1)]
	[InlineData("slot42", "explosiveTier", 1, 1000, 0)]
	[InlineData("slot43", "explosiveTier", 2, 1500, 0)]
	[InlineData("slot51", "sustainedTier", 0, 500, 1)]
	[InlineData("slot52", "sustainedTier", 1, 1000, 0)]
	[InlineData("slot53", "sustainedTier", 2, 1500, 0)]
	[InlineData("slot71", "meleeTier", 1, 650, 0)]
	[InlineData("slot72", "meleeTier", 2, 1100, 0)]
	public void Buy_AtItsPriceStepsTheTierAndFirstTiersAddAWeapon(string slot, string tier, int before, int price, int added)
	{
		var p = Game.Ready().scene.player;
		Set(p, tier, before);
		// Cash of the price plus 3 must leave exactly 3. Pistol steps cost 500 and 800. The first
		// tier of weapons 2 to 5 costs 500 and adds one to weaponsOwned, and their later steps
		// cost 1000 and 1500. Melee steps cost 650 and 1100.
		p.cash = price + 3;
		int owned = p.weaponsOwned;
		p.buyStuff(Game.Find(slot));
		Assert.Equal(before + 1, Field(p, tier));
		Assert.Equal(3, p.cash);
		Assert.Equal(owned + added, p.weaponsOwned);
		Assert.True(p.moneySound.isPlaying);
		// The new cash is already stored in PlayerPrefs right after the buy.
		Assert.Equal(3, PlayerPrefs.GetInt("cash"));
	}

	[Theory]
	[InlineData(1, "1 0 0 0 0 1", 1, "slot11 slot21 slot71")]
	[InlineData(1, "2 1 0 0 0 2", 2, "slot12 slot22 slot31 slot72")]
	[InlineData(1, "3 2 1 0 0 3", 3, "slot12 slot23 slot32 slot41")]
	[InlineData(1, "3 3 3 2 1 1", 5, "slot12 slot23 slot33 slot43 slot52 slot71")]
	[InlineData(1, "3 3 3 3 3 3", 5, "slot12 slot23 slot33 slot43 slot53")]
	[InlineData(7, "3 3 2 1 0 1", 4, "slot12 slot23 slot33 slot42 slot51 slot71")]
	[InlineData(7, "3 3 3 3 1 1", 5, "slot12 slot23 slot33 slot43 slot53 slot71")]
	public void Store_OffersTheNextTierOfEachOwnedLine(int skin, string tiers, int owned, string offered)
	{
		var p = Game.Ready().scene.player;
		string[] fields = { "pistolTier", "shotgunTier", "automaticTier", "explosiveTier", "sustainedTier", "meleeTier" };
		var values = tiers.Split(' ').Select(int.Parse).ToArray();
		for (int i = 0; i < fields.Length; i++)
			Set(p, fields[i], values[i]);
		p.playerSkin = skin;
		p.weaponsOwned = owned;
		// Each owned line offers its next tier, and one new line is offered beyond them. With
		// tiers 1 0 0 0 0 1 and one weapon owned, that gives slot11, slot21 and slot71. A line at
		// its top offers its refill slot instead, and melee at tier 3 offers nothing.
		p.generateStore();
		// Only storeIcon objects left at a local y of 0 count as offered. Sorting the names makes
		// the order of discovery irrelevant.
		var shown = GameObject.FindGameObjectsWithTag("storeIcon").Where(o => o.transform.localPosition.y == 0).Select(o => o.name).OrderBy(n => n);
		Assert.Equal(offered, string.Join(" ", shown));
	}

	[Theory]
	[InlineData("slot12", "pistolTier", 1, "pistolAmmo", 100, 200, 800)]
	[InlineData("slot12", "pistolTier", 1, "pistolAmmo", 950, 999, 800)]
	[InlineData("slot23", "shotgunTier", 1, "shotgunAmmo", 980, 999, 1500)]
	[InlineData("slot33", "automaticTier", 1, "automaticAmmo", 100, 200, 1500)]
	[InlineData("slot43", "explosiveTier", 1, "explosiveAmmo", 10, 35, 1500)]
	[InlineData("slot53", "sustainedTier", 1, "sustainedAmmo", 950, 999, 1500)]
	[InlineData("slot53", "sustainedTier", 7, "sustainedAmmo", 100, 200, 1500)]
	public void Buy_TopTierRefillsAmmoUpTo999(string slot, string tier, int skin, string ammo, int before, int after, int price)
	{
		var p = Game.Ready().scene.player;
		// The skin-7 row treats 1 as the sustained line's top tier, while the other rows use 3. A
		// refill adds 100 to the pistol, automatic and sustained stocks and 25 to the explosive,
		// stopping at 999. It costs 800 for the pistol and 1500 otherwise.
		int top = skin == 7 ? 1 : 3;
		p.playerSkin = skin;
		Set(p, tier, top);
		Set(p, ammo, before);
		p.cash = 2000;
		p.buyStuff(Game.Find(slot));
		Assert.Equal(top, Field(p, tier));
		Assert.Equal(after, Field(p, ammo));
		Assert.Equal(2000 - price, p.cash);
	}

	[Theory]
	[InlineData("slot11", 499, 50)]
	[InlineData("slot23", 1499, 50)]
	[InlineData("slot51", 499, 50)]
	[InlineData("slot72", 1099, 50)]
	[InlineData("slot6", 749, 50)]
	[InlineData("slot6", 5000, 100)]
	public void Buy_WithoutCashOrNeedSoundsTheErrorAndBuysNothing(string slot, int cash, int health)
	{
		var p = Game.Ready().scene.player;
		// Each row's cash is one short of the price, such as 499 for a 500 slot and 749 for slot6.
		// The exception is the last row: it has 5000, yet slot6 is still refused at a health of
		// 100.
		p.cash = cash;
		p.health = health;
		string[] kept = { "pistolTier", "shotgunTier", "sustainedTier", "meleeTier", "weaponsOwned", "pistolAmmo", "shotgunAmmo" };
		var before = kept.Select(f => Field(p, f)).ToArray();
		var icon = Game.Find(slot);
		p.buyStuff(icon);
		Assert.True(p.errorSound.isPlaying);
		Assert.False(p.moneySound.isPlaying);
		// A refused buy also leaves the icon's parent at an x scale of 1.4. It changes no cash,
		// health, tier, ownership or ammo.
		Assert.Equal(1.4f, icon.parent.localScale.x);
		Assert.Equal(cash, p.cash);
		Assert.Equal(health, p.health);
		Assert.Equal(before, kept.Select(f => Field(p, f)));
	}

	[Theory]
	[InlineData("pistolAmmo1", "pistolAmmo", 100, 125, "lootIconPistol1")]
	[InlineData("pistolAmmo2", "pistolAmmo", 100, 150, "lootIconPistol2")]
	[InlineData("pistolAmmo3", "pistolAmmo", 950, 999, "lootIconPistol3")]
	[InlineData("shottyAmmo1", "shotgunAmmo", 30, 35, "lootIconShotty1")]
	[InlineData("shottyAmmo2", "shotgunAmmo", 30, 40, "lootIconShotty2")]
	[InlineData("shottyAmmo3", "shotgunAmmo", 990, 999, "lootIconShotty3")]
	[InlineData("autoAmmo1", "automaticAmmo", 100, 125, "lootIconAuto1")]
	[InlineData("autoAmmo2", "automaticAmmo", 100, 150, "lootIconAuto2")]
	[InlineData("autoAmmo3", "automaticAmmo", 100, 200, "lootIconAuto3")]
	[InlineData("explosiveAmmo1", "explosiveAmmo", 10, 15, "lootIconExplosive1")]
	[InlineData("explosiveAmmo2", "explosiveAmmo", 10, 20, "lootIconExplosive2")]
	[InlineData("explosiveAmmo3", "explosiveAmmo", 990, 999, "lootIconExplosive3")]
	[InlineData("sustainedAmmo1", "sustainedAmmo", 100, 125, "lootIconSustained1")]
	[InlineData("sustainedAmmo2", "sustainedAmmo", 100, 150, "lootIconSustained2")]
	[InlineData("sustainedAmmo3", "sustainedAmmo", 990, 999, "lootIconSustained3")]
	public void Loot_GivesTheHousesRewardUpTo999WithItsIcon(string reward, string field, int before, int after, string icon)
	{
		var p = Game.Ready().scene.player;
		var house = p.masterHouseList[0];
		var script = (HouseScript)house.GetComponent(typeof(HouseScript));
		script.reward = reward;
		p.door = house.Find("DoorMarker");
		Set(p, field, before);
		// Rewards of tiers 1 and 2 add 25 and 50 to the pistol, automatic and sustained stocks,
		// and 5 and 10 to the shotgun and explosive. Tier 3 adds 100 to the automatic, and every
		// reward is capped at 999.
		p.lootHouse(script);
		Assert.Equal(after, Field(p, field));
		// The shown icon is a clone of the reward's icon, carrying the (Clone) suffix that Unity's
		// Instantiate adds.
		Assert.Equal(icon + "(Clone)", p.animatedLootIcon.name);
		Assert.True(script.looted);
	}

	[Fact]
	public void Loot_AHouseGivesOnlyOnceAndWithoutASurvivorFlagsNone()
	{
		var p = Game.Ready().scene.player;
		var house = p.masterHouseList[1];
		var script = (HouseScript)house.GetComponent(typeof(HouseScript));
		script.reward = "pistolAmmo1";
		script.survivor = false;
		p.door = house.Find("DoorMarker");
		p.lootHouse(script);
		// The second loot of the same house adds nothing: 125 is one pistolAmmo1 reward on 100
		// rounds. With no survivor, spawnSurvivor stays false.
		p.lootHouse(script);
		Assert.Equal(125, p.pistolAmmo);
		Assert.False(p.spawnSurvivor);
	}

	[Fact]
	public void SaveLoad_RoundTripsTheGameAndMendsAZeroMeleeTierAndNegativeLives()
	{
		var p = Game.Ready().scene.player;
		string[] fields = { "level", "cash", "pistolAmmo", "shotgunAmmo", "automaticAmmo", "explosiveAmmo", "sustainedAmmo", "zombiesKilled",
			"health", "maxHealth", "weaponsOwned", "pistolTier", "shotgunTier", "automaticTier", "explosiveTier", "sustainedTier", "meleeTier",
			"lives", "playerSkin", "vehicleSpawnChance" };
		for (int i = 0; i < fields.Length; i++)
			Set(p, fields[i], 10 + i);
		p.weapon = 4;
		p.difficulty = 3;
		p.save();
		foreach (var f in fields)
			Set(p, f, 0);
		p.load();
		Assert.Equal(Enumerable.Range(10, fields.Length), fields.Select(f => Field(p, f)));
		Assert.Equal(4, PlayerPrefs.GetInt("lastWeapon"));
		Assert.Equal(3, PlayerPrefs.GetInt("savedDifficulty"));
		// A meleeTier of 0 and negative lives in the prefs are both read back as 1.
		PlayerPrefs.SetInt("meleeTier", 0);
		PlayerPrefs.SetInt("lives", -2);
		p.load();
		Assert.Equal(1, p.meleeTier);
		Assert.Equal(1, p.lives);
	}

	[Theory]
	[InlineData(1, 1, 1, "250 50 250 30 200 1 1 1 0 0 0 0 1")]
	[InlineData(2, 1, 1, "100 30 100 10 100 1 1 1 0 0 0 0 1")]
	[InlineData(3, 5, 1, "100 20 50 5 50 2 3 1 1 1 0 0 1")]
	[InlineData(2, 10, 1, "100 30 100 10 100 2 3 2 2 1 0 0 2")]
	[InlineData(2, 15, 1, "100 30 100 10 100 2 4 3 3 2 1 0 2")]
	[InlineData(2, 20, 1, "100 30 100 10 100 5 5 3 3 3 2 2 3")]
	[InlineData(2, 20, 7, "100 30 100 10 100 5 5 3 3 3 2 1 3")]
	[InlineData(2, 90, 1, "100 30 100 10 100 5 5 3 3 3 3 3 3")]
	[InlineData(2, 90, 7, "100 30 100 10 100 5 5 3 3 3 3 1 3")]
	public void InitializeSave_WritesTheLoadoutOfDifficultyAndStartingLevel(int difficulty, int level, int skin, string loadout)
	{
		var h = Game.Start();
		h.scene.player.difficulty = difficulty;
		h.scene.player.startingLives = 3;
		h.scene.menu.startingLevel = level;
		PlayerPrefs.SetInt("skin", skin);
		// The 80 written here must come back as 0 after initializeSave.
		PlayerPrefs.SetInt("cash", 80);
		// Difficulty picks the ammo: 250 50 250 30 200 at 1, 100 30 100 10 100 at 2, and 100 20 50
		// 5 50 at 3. The starting level picks the weapons, from a pistol alone at level 1 to every
		// line at tier 3 by level 90. Skin 7 holds sustainedTier at 1.
		h.scene.menu.initializeSave();
		string[] keys = { "pistolAmmo", "shotgunAmmo", "automaticAmmo", "explosiveAmmo", "sustainedAmmo", "lastWeapon", "weaponsOwned",
			"pistolTier", "shotgunTier", "automaticTier", "explosiveTier", "sustainedTier", "meleeTier" };
		Assert.Equal(loadout, string.Join(" ", keys.Select(PlayerPrefs.GetInt)));
		// lives comes from startingLives, while health is written as 100 and kills as 0.
		Assert.Equal(new[] { level, difficulty, 3, 0, 100, 0 }, new[] { "level", "savedDifficulty", "lives", "cash", "health", "zombiesKilled" }.Select(PlayerPrefs.GetInt));
	}

	[Theory]
	[InlineData(1.1f, 2, "7 89")]
	[InlineData(1.1f, 1, "4 56")]
	[InlineData(1.1f, 3, "12 345")]
	[InlineData(1.0f, 3, "0 0")]
	public void CheckVersion_ResetsOnAnotherVersionElseTheMenuShowsTheDifficultysRecords(float version, int difficulty, string shown)
	{
		// Clearing first leaves only the keys written below.
		PlayerPrefs.Clear();
		PlayerPrefs.SetFloat("version", version);
		PlayerPrefs.SetInt("difficulty", difficulty);
		PlayerPrefs.SetInt("level", 3);
		var records = new[] { ("recordLevel", 7), ("recordKills", 89), ("recordLevelEasy", 4), ("recordKillsEasy", 56), ("recordLevelHard", 12), ("recordKillsHard", 345) };
		foreach (var (key, value) in records)
			PlayerPrefs.SetInt(key, value);
		var h = Game.Build(1, false);
		h.Wait(5);
		// Only version 1.1 keeps the save. Any other version wipes the level and the six records,
		// sets difficulty to 2 and writes version 1.1.
		bool reset = version != 1.1f;
		// The menu shows the saved difficulty's record level and kills: the plain keys for
		// difficulty 2, Easy for 1 and Hard for 3. After a reset it shows 0 0.
		Assert.Equal(shown, Game.Digits(h.scene.player.menuScreen));
		Assert.Equal(reset ? 2 : difficulty, h.scene.player.difficulty);
		Assert.Equal(reset ? 0 : 3, PlayerPrefs.GetInt("level"));
		Assert.Equal(1.1f, PlayerPrefs.GetFloat("version"));
		Assert.All(records, r => Assert.Equal(reset ? 0 : r.Item2, PlayerPrefs.GetInt(r.Item1)));
	}

	[Theory]
	[InlineData(false, 1f, 10, 90)]
	[InlineData(true, 1f, 10, 100)]
	[InlineData(false, 2f, 10, 80)]
	[InlineData(false, 0.75f, 12, 91)]
	[InlineData(false, 3f, 7, 79)]
	public void TakeDamage_LowersHealthByDamageIntakeUnlessGodMode(bool godMode, float intake, int damage, int health)
	{
		var p = Game.Ready().scene.player;
		p.godMode = godMode;
		p.damageIntake = intake;
		// Health loses the damage times damageIntake: 12 at 0.75 takes 9, and 7 at 3 takes 21. God
		// mode takes nothing but still plays ping1, and no row costs a life.
		p.takeDamage(damage);
		Assert.Equal(health, p.health);
		Assert.Equal(1, p.lives);
		Assert.True(p.animation["ping1"].enabled);
	}

	[Theory]
	[InlineData(2, "", 3, 5, 5)]
	[InlineData(2, "", 8, 5, 8)]
	[InlineData(1, "Easy", 3, 5, 5)]
	[InlineData(1, "Easy", 8, 5, 8)]
	[InlineData(3, "Hard", 3, 5, 5)]
	[InlineData(3, "Hard", 8, 5, 8)]
	public void TakeDamage_TheLastLifeSavesTheDifficultysRecordsOnlyWhenBeaten(int difficulty, string suffix, int record, int reached, int kept)
	{
		var p = Game.Ready().scene.player;
		p.difficulty = difficulty;
		p.level = reached;
		p.zombiesKilled = reached * 10;
		PlayerPrefs.SetInt("recordLevel" + suffix, record);
		PlayerPrefs.SetInt("recordKills" + suffix, record * 10);
		// 500 damage spends the single life, and the saved level drops to 0. The difficulty's
		// record level and kills rise only when the reached level 5 beats the stored record: a
		// record of 3 becomes 5, while 8 stays.
		p.takeDamage(500);
		Assert.Equal(0, p.lives);
		Assert.Equal(0, PlayerPrefs.GetInt("level"));
		Assert.Equal(kept, PlayerPrefs.GetInt("recordLevel" + suffix));
		Assert.Equal(kept * 10, PlayerPrefs.GetInt("recordKills" + suffix));
		// The other two difficulties' records stay unset.
		foreach (var other in new[] { "", "Easy", "Hard" }.Where(s => s != suffix))
			Assert.Equal(0, PlayerPrefs.GetInt("recordLevel" + other) + PlayerPrefs.GetInt("recordKills" + other));
	}
}
