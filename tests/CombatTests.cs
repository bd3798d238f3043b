// The rules firing, damage, weapon swaps and spawning rest on.
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>
/// Every zombie here starts at 1000 health, so each expected health reads as 1000 less the damage
/// the rule should deal.
/// </summary>
public class CombatTests
{
	[Fact]
	public void Fire_HitsOnlyTheNearestZombieAhead()
	{
		var p = Game.Ready().scene.player;
		var near = Game.Raise(p, 0, 1.5f);
		var far = Game.Raise(p, 1, 2.5f);
		var behind = Game.Raise(p, 2, -0.8f);
		// Facing its default way, the shot lands only on the zombie at 1.5. The zombie at 2.5
		// beyond it and the one at -0.8 behind both keep 1000.
		p.fireBullet();
		Assert.Equal(new[] { 997, 1000, 1000 }, new[] { near.health, far.health, behind.health });
		// A negative x scale turns the player around, so the second shot meets only the zombie at
		// -0.8. The two shots together take pistolAmmo from 100 to 98.
		p.transform.localScale = new Vector3(-1, 1, 1);
		p.fireBullet();
		Assert.Equal(new[] { 997, 1000, 997 }, new[] { near.health, far.health, behind.health });
		Assert.Equal(98, p.pistolAmmo);
	}

	[Theory]
	[InlineData(1, 4, 1f, 15)]
	[InlineData(3, 9, 1f, 40)]
	[InlineData(1, 4, 3.2f, 4)]
	[InlineData(1, 4, 4.2f, 1)]
	[InlineData(2, 25, 1f, 100)]
	public void Fire_ShotgunDamageFallsWithDistanceWithin1To100(int tier, int tableDamage, float distance, int dealt)
	{
		var p = Game.Ready().scene.player;
		p.weapon = 2;
		p.shotgunTier = tier;
		// Writing the tier's table entry fixes the base damage. Base 4 deals 15 at distance 1, 4
		// at 3.2 and only 1 at 4.2. Base 25 at distance 1 is held to the ceiling of 100.
		p.shotgunDamage[tier - 1] = tableDamage;
		var z = Game.Raise(p, 0, distance);
		p.fireBullet();
		Assert.Equal(1000 - dealt, z.health);
		Assert.Equal(29, p.shotgunAmmo);
	}

	[Theory]
	[InlineData(1, 2f, 2.7f, true)]
	[InlineData(1, 2f, 2.9f, false)]
	[InlineData(1, 2f, -0.3f, false)]
	[InlineData(3, 2f, 4.7f, true)]
	[InlineData(3, 2f, 4.9f, false)]
	[InlineData(3, 3f, 5.3f, true)]
	[InlineData(3, 3f, 5.5f, false)]
	public void Fire_ExplosionHitsWithinItsRadiusOfTheNearestZombieOrOfItsReach(int tier, float nearest, float other, bool hit)
	{
		var p = Game.Ready().scene.player;
		p.weapon = 4;
		p.explosiveTier = tier;
		// Each pair of rows brackets the blast's edge. At tier 1 with the nearest zombie at 2, the
		// edge lies between 2.7 and 2.9. At tier 3 it lies between 4.7 and 4.9, or between 5.3 and
		// 5.5 when the nearest is at 3. A zombie at -0.3 is never reached.
		var near = Game.Raise(p, 0, nearest);
		var z = Game.Raise(p, 1, other);
		p.fireBullet();
		// The nearest zombie and any zombie inside the blast take the tier's table damage in full,
		// with no falloff. One shot takes explosiveAmmo from 10 to 9.
		int damage = p.explosiveDamage[tier - 1];
		Assert.Equal(1000 - damage, near.health);
		Assert.Equal(hit ? 1000 - damage : 1000, z.health);
		Assert.Equal(9, p.explosiveAmmo);
	}

	[Theory]
	[InlineData(1, 2, 3f, 5, 0.15f)]
	[InlineData(3, 1, 3f, 2, 0.12f)]
	[InlineData(3, 3, 3f, 4, 0.06f)]
	[InlineData(5, 1, 1.5f, 1, 0.1f)]
	[InlineData(5, 1, 1.7f, 0, 0.1f)]
	[InlineData(5, 2, 2.5f, 2, 0.1f)]
	[InlineData(5, 2, 2.7f, 0, 0.1f)]
	[InlineData(5, 3, 3.9f, 3, 0.1f)]
	[InlineData(5, 3, 4.1f, 0, 0.1f)]
	public void Fire_EachWeaponSpendsARoundForItsTiersDamageRangeAndCooldown(int weapon, int tier, float distance, int dealt, float cooldown)
	{
		var p = Game.Ready().scene.player;
		p.weapon = weapon;
		// All three tiers are set alike, so p.weapon alone picks the tier used. The sustained
		// weapon's reach ends between 1.5 and 1.7 at tier 1, between 2.5 and 2.7 at tier 2, and
		// between 3.9 and 4.1 at tier 3.
		p.pistolTier = p.automaticTier = p.sustainedTier = tier;
		var z = Game.Raise(p, 0, distance);
		// Summing the three stocks checks that exactly one round is spent by whichever weapon
		// fired. Rows dealing 0 show that a miss still spends it.
		int rounds = p.pistolAmmo + p.automaticAmmo + p.sustainedAmmo;
		p.fireBullet();
		Assert.Equal(1000 - dealt, z.health);
		Assert.Equal(rounds - 1, p.pistolAmmo + p.automaticAmmo + p.sustainedAmmo);
		// The cooldown follows the weapon and tier: 0.15 for the pistol at tier 2, 0.12 and 0.06
		// for the automatic at tiers 1 and 3, and 0.1 for the sustained weapon at every tier.
		Assert.Equal(cooldown, Game.Get<float>(p, "fireCooldown"));
	}

	[Theory]
	[InlineData(1, 0, -0.3f, 1)]
	[InlineData(1, 0, 1.7f, 0)]
	[InlineData(1, 0, -0.5f, 0)]
	[InlineData(2, 0, 1.5f, 4)]
	[InlineData(3, 3, 0.5f, 10)]
	public void Melee_HitsWithinItsReachForItsTiersDamage(int tier, int bonus, float distance, int dealt)
	{
		var h = Game.Ready();
		var p = h.scene.player;
		p.meleeTier = tier;
		p.bonusMeleeDamage = bonus;
		// The crit test stops crits at critMod values of -5, -18 and -33, and -100 lies far below
		// them, so these swings deal no crit.
		p.critMod = -100;
		var z = Game.Raise(p, 0, distance);
		// The swing starts from the button tap, and its hit is read after half a second of game
		// time. At tier 1 it reaches a zombie at -0.3, but not one at -0.5 or at 1.7.
		h.Run("tap greenButton1");
		h.Wait(0.5f);
		Assert.Equal(1000 - dealt, z.health);
	}

	[Theory]
	[InlineData(1)]
	[InlineData(2)]
	[InlineData(3)]
	[InlineData(4)]
	[InlineData(5)]
	public void Fire_WithoutAmmoFiresDry(int weapon)
	{
		var p = Game.Ready().scene.player;
		p.weapon = weapon;
		// With every stock empty, each weapon fires dry. The cooldown becomes 3, dryFireSound
		// plays, no stock drops below zero and the zombie keeps 1000.
		p.pistolAmmo = p.shotgunAmmo = p.automaticAmmo = p.explosiveAmmo = p.sustainedAmmo = 0;
		var z = Game.Raise(p, 0, 1f);
		p.fireBullet();
		Assert.Equal(3f, Game.Get<float>(p, "fireCooldown"));
		Assert.True(p.dryFireSound.isPlaying);
		Assert.Equal(0, p.pistolAmmo + p.shotgunAmmo + p.automaticAmmo + p.explosiveAmmo + p.sustainedAmmo);
		Assert.Equal(1000, z.health);
	}

	[Theory]
	[InlineData(1, 15)]
	[InlineData(2, 20)]
	[InlineData(3, 30)]
	[InlineData(4, 4)]
	[InlineData(5, 4)]
	public void DealDamage_TakesTheBonusOfItsDamageType(int type, int dealt)
	{
		var p = Game.Ready().scene.player;
		// The four bonuses differ so each row shows which one its type uses. 10 damage becomes 15
		// for type 1, 20 for type 2 and 30 for type 3. It becomes 4 for both types 4 and 5, which
		// share the 0.4 bonus.
		p.bonusBulletDamage = 1.5f;
		p.bonusExplosiveDamage = 2f;
		p.bonusChainsawDamage = 3f;
		p.bonusSustainedDamage = 0.4f;
		var z = Game.Raise(p, 0, 1f);
		z.dealDamage(10, type);
		Assert.Equal(1000 - dealt, z.health);
	}

	[Theory]
	[InlineData(11, 95, true)]
	[InlineData(11, -5, false)]
	[InlineData(12, 82, true)]
	[InlineData(12, -18, false)]
	[InlineData(13, 67, true)]
	[InlineData(13, -33, false)]
	public void DealDamage_MeleeCritsBelowItsTierChanceLessCritMod(int type, int critMod, bool crit)
	{
		var p = Game.Ready().scene.player;
		p.critMod = critMod;
		var z = Game.Raise(p, 0, 1f);
		// The two critMod values for each type lie 100 apart: one makes a crit certain, the other
		// impossible. So all 400 rolls must agree, and a crit leaves 500 where a plain hit leaves
		// 993.
		for (int i = 0; i < 400; i++)
		{
			z.health = 1000;
			z.dealDamage(7, type);
			Assert.Equal(crit ? 500 : 993, z.health);
		}
	}

	[Theory]
	[InlineData(1, 1f, false, 40, "headshot", "decapTexture", 9)]
	[InlineData(1, 1.5f, false, 60, "headshot", "decapTexture", 9)]
	[InlineData(2, 1f, false, 40, "", "normalTexture", 12)]
	[InlineData(2, 1f, true, 26, "splatterdeath", "normalTexture", 12)]
	[InlineData(4, 0.6f, true, 16, "ash", "ashTexture", 0)]
	[InlineData(5, 1f, false, 40, "ash", "blueAshTexture", 0)]
	[InlineData(12, 1f, false, 40, "headshot", "decapTexture", 9)]
	[InlineData(13, 1f, false, 40, "decap", "normalTexture", 0)]
	public void DealDamage_AKillPaysCashValueTimesBonusCashCountsAndDiesByTypeWithGore(int type, float bonusCash, bool driving, int paid, string death, string texture, int pieces)
	{
		var p = Game.Ready().scene.player;
		p.bonusCash = bonusCash;
		p.driving = driving;
		p.cash = 100;
		var z = Game.Raise(p, 0, 1f, 5);
		z.cashValue = 40;
		// Counting shells before and after the kill measures the gore pieces thrown. A headshot
		// throws 9, type 2 throws 12, and ash or a decap throws none.
		int flying = p.shells.length;
		z.dealDamage(10, type);
		// Pay is cashValue 40 scaled by bonusCash, giving 60 at 1.5. Driving lowers it: 26 at a
		// bonus of 1, and 16 at 0.6. The kill also counts in zombiesKilled, retags the zombie
		// DeadZombie and empties zombieList.
		Assert.Equal(100 + paid, p.cash);
		Assert.Equal(1, p.zombiesKilled);
		Assert.Equal("DeadZombie", z.tag);
		Assert.Empty(p.zombieList);
		Assert.Equal(pieces, p.shells.length - flying);
		// Type 2 on foot has no death animation and leaves the zombie component disabled. Every
		// other row keeps it enabled and plays its named animation.
		Assert.Equal(death != "", z.enabled);
		if (death != "")
			Assert.True(z.animation[death].enabled);
		// The texture field is looked up by name on ZombieScript. It must be the very object set
		// on the zombiegeo child's material.
		Assert.Same(typeof(ZombieScript).GetField(texture).GetValue(z), z.transform.Find("zombiegeo").renderer.material.mainTexture);
	}

	[Theory]
	[InlineData(1, "1 1")]
	[InlineData(2, "2 1")]
	[InlineData(3, "2 3 1")]
	[InlineData(4, "2 3 4 1")]
	[InlineData(5, "2 3 4 5 1")]
	public void WeaponSwap_TheWeaponButtonCyclesOnlyOwnedWeapons(int owned, string cycle)
	{
		var h = Game.Ready();
		var p = h.scene.player;
		p.weaponsOwned = owned;
		p.shotgunTier = p.automaticTier = p.explosiveTier = p.sustainedTier = 1;
		// Each tap moves to the next owned weapon and wraps to 1 after the last one. With only one
		// weapon owned, the pistol stays selected.
		foreach (var weapon in cycle.Split(' ').Select(int.Parse))
		{
			h.Run("tap weaponmarker");
			Assert.Equal(weapon, p.weapon);
		}
	}

	[Theory]
	[InlineData(1, 1, 1, 1, false)]
	[InlineData(1, 2, 1, 2, false)]
	[InlineData(1, 3, 1, 3, false)]
	[InlineData(2, 1, 2, 4, false)]
	[InlineData(2, 2, 2, 5, false)]
	[InlineData(2, 3, 2, 6, true)]
	[InlineData(3, 1, 1, 7, true)]
	[InlineData(3, 2, 2, 8, true)]
	[InlineData(3, 3, 3, 9, true)]
	[InlineData(4, 1, 2, 11, false)]
	[InlineData(4, 2, 5, 12, false)]
	[InlineData(4, 3, 5, 13, false)]
	[InlineData(5, 1, 4, 14, true)]
	[InlineData(5, 2, 6, 15, true)]
	[InlineData(5, 3, 6, 16, true)]
	public void WeaponSwap_SetsTheTiersTextureAndAnimationSet(int weapon, int tier, int animset, int texture, bool autofire)
	{
		var p = Game.Ready().scene.player;
		// The texture index runs (weapon - 1) * 3 + tier for weapons 1 to 3, then 11 to 13 for
		// weapon 4 and 14 to 16 for weapon 5. Autofire is on for the shotgun at tier 3 and for
		// every tier of weapons 3 and 5.
		p.pistolTier = p.shotgunTier = p.automaticTier = p.explosiveTier = p.sustainedTier = tier;
		p.weaponSwap(weapon);
		Assert.Equal(weapon, p.weapon);
		Assert.Equal(animset, p.animset);
		Assert.Same(p.hickSkin[texture], p.transform.Find("geometry").renderer.material.mainTexture);
		Assert.Equal(autofire, p.autofire);
		Assert.True(p.animation["idle" + animset].enabled);
	}

	[Theory]
	[InlineData(1, 7.6f, 9.5f, 4.94f, 6.175f)]
	[InlineData(10, 4f, 5f, 2.6f, 3.25f)]
	[InlineData(30, 0.5f, 0.5f, 0.5f, 0.5f)]
	public void Spawn_AheadAndBehindWithACooldownWithinTheLevelsDelayAndMinMax(int level, float low, float high, float low2, float high2)
	{
		var p = Game.Ready().scene.player;
		p.level = level;
		for (int i = 0; i < 8; i++)
		{
			int slot = p.nextZombie;
			// Zeroing the cooldown lets each call spawn at once. The cooldown it then sets falls
			// between 7.6 and 9.5 at level 1, and between 4 and 5 at level 10. The second
			// spawner's window is 0.65 of that, 4.94 to 6.175 and 2.6 to 3.25. Both are held at
			// 0.5 by level 30.
			p.spawnCooldown = 0;
			p.spawnZombies();
			Assert.InRange(p.spawnCooldown, low - 1e-3f, high + 1e-3f);
			Assert.True(p.zombieScripts[slot].enabled);
			// spawnZombies places its zombie 1.2 to 4.5 units toward negative x from the player.
			// spawnZombies2 places its zombie across the same span toward positive x.
			Assert.InRange(p.zombiePen[slot].position.x - p.transform.position.x, -4.5f, -1.2f);
			slot = p.nextZombie;
			p.spawnCooldown2 = 0;
			p.spawnZombies2();
			Assert.InRange(p.spawnCooldown2, low2 - 1e-3f, high2 + 1e-3f);
			Assert.True(p.zombieScripts[slot].enabled);
			Assert.InRange(p.zombiePen[slot].position.x - p.transform.position.x, 1.2f, 4.5f);
		}
		// Sixteen live Zombie tags after eight rounds show that no spawn reused a live slot.
		Assert.Equal(16, GameObject.FindGameObjectsWithTag("Zombie").Length);
	}

	[Theory]
	[InlineData(3, "", 4)]
	[InlineData(3, "4", 0)]
	[InlineData(3, "0 1 4", 2)]
	[InlineData(19, "", 0)]
	[InlineData(19, "0", 1)]
	public void AdvanceNextZombie_TakesTheNextSlotOrElseTheFirstFreeOne(int next, string live, int expected)
	{
		var p = Game.Build().scene.player;
		foreach (var slot in live.Split(' ', System.StringSplitOptions.RemoveEmptyEntries).Select(int.Parse))
			p.zombieScripts[slot].enabled = true;
		p.nextZombie = next;
		// The slot after nextZombie is taken if it is free; if it is live, the first free slot
		// from 0 is used. From 3 with 0, 1 and 4 live this gives 2. From 19, the search wraps to
		// 0.
		p.advanceNextZombie();
		Assert.Equal(expected, p.nextZombie);
	}

	[Theory]
	[InlineData(1, 0, true)]
	[InlineData(5, 1, true)]
	[InlineData(12, 2, false)]
	[InlineData(19, 3, true)]
	[InlineData(60, 4, false)]
	public void AssignZombieValues_SlowAndFastByTheLevelsTableEntry(int level, int entry, bool slow)
	{
		var h = Game.Build();
		h.Frame();
		var p = h.scene.player;
		p.level = level;
		// With the random ranges at zero, both calls draw the same base values, so the second
		// call's numbers compare directly with the first's.
		p.healthRandomRange = p.speedRandomRange = p.valueRandomRange = 0;
		p.healthIncreasePerLevel = 2.2f;
		// A fast threshold of 101 with a slow one of 0 gives a normal zombie. Setting the level's
		// slow entry to 101 makes it slow, and setting its fast entry to -1 makes it fast. Level 1
		// reads entry 0, level 5 entry 1, level 12 entry 2, level 19 entry 3 and level 60 entry 4.
		p.fastZombieTable = new[] { 101, 101, 101, 101, 101 };
		p.slowZombieTable = new[] { 0, 0, 0, 0, 0 };
		var z = p.zombieScripts[0];
		p.assignZombieValues(0);
		Assert.Same(p.zombieTextureNormal1, z.normalTexture);
		var (health, speed, attack, cash) = (z.health, z.moveSpeed, z.attackPower, z.cashValue);
		if (slow)
			p.slowZombieTable[entry] = 101;
		else
			p.fastZombieTable[entry] = -1;
		p.assignZombieValues(0);
		Assert.Same(slow ? p.zombieTextureSlow1 : p.zombieTextureFast1, z.normalTexture);
		Assert.Same(slow ? p.zombieTextureSlow2 : p.zombieTextureFast2, z.decapTexture);
		// A slow zombie gets four times the health, attack and cash at 0.4 of the speed. A fast
		// one gets 0.3 of the health, three times the speed, 1.6 times the cash and the same
		// attack, with its health and cash cast down to int.
		Assert.Equal(slow ? health * 4 : (int)(health * 0.3f), z.health);
		Assert.Equal(speed * (slow ? 0.4f : 3f), z.moveSpeed, 4);
		Assert.Equal(slow ? attack * 4 : attack, z.attackPower);
		Assert.Equal(slow ? cash * 4 : (int)(cash * 1.6f), z.cashValue);
	}

	[Theory]
	[InlineData("cash", 12345, 9999, "9999")]
	[InlineData("cash", -5, 0, "0")]
	[InlineData("cash", 507, 507, "507")]
	[InlineData("ammo", 1500, 1500, "999")]
	[InlineData("ammo", 42, 42, "42")]
	public void Hud_CashShowsWithin0To9999AndAmmoAtMost999(string kind, int value, int kept, string shown)
	{
		var p = Game.Build().scene.player;
		if (kind == "cash")
		{
			p.cash = value;
			// cashDisplay clamps the stored cash itself into 0 to 9999. ammoDisplay leaves a stock
			// of 1500 untouched and only shows 999.
			p.cashDisplay();
			Assert.Equal(kept, p.cash);
		}
		else
		{
			p.pistolAmmo = value;
			p.ammoDisplay();
			Assert.Equal(kept, p.pistolAmmo);
		}
		Assert.Equal(shown, Game.Shown(p, kind));
	}
}
