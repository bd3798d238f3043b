/*
 * Builds each level's houses and optional vehicle, places the store, persists progress in
 * PlayerPrefs, and handles store purchases. generateLevel chains houses toward negative x from the
 * player and rolls a reward and survivor flag for each one. It then sets levelStart and levelEnd
 * around the houses. generateStore and updateStore move the store into place and raise only the
 * icons the player can currently buy. buyStuff charges cash, raises tiers or ammo, and then
 * refreshes the cash display and store and saves. save and load share key names, and
 * mainMenuScores draws the per-difficulty records from digit prefabs.
 */
using UnityEngine;

public partial class Playercontrol : MonoBehaviour
{
	/// <summary>
	/// Houses are built in order, and each is positioned from the previous one, so houseSpawn must
	/// still hold the last house when levelEnd is set after the loop.
	/// </summary>
	public virtual void  generateLevel (){
		int randomInt = 0;
		string rewardType = "cash";
		int cashValue = 50;
		HouseScript houseScript = null;
		
		for (int i = 0; i < housesPerLevel; i++)
		{
			//HOUSE LOCATION

			randomInt = Random.Range (1, 5);
			if (randomInt == 1)
			{
				houseType = housePrefab1;
			}else if (randomInt == 2)
			{
				houseType = housePrefab2;
			}else if (randomInt == 3)
			{
				houseType = housePrefab3;
			}else if (randomInt == 4)
			{
				houseType = housePrefab4;
			}
			
			//CASH OR AMMO?
			
			randomInt = Random.Range (1, 101);
			// A house gets cash when a roll of 1 to 100 is below housesWithCash − level, so cash
			// gets rarer each level. With 70 at level 10, rolls 1 to 59 win, a 59% chance.
			if (randomInt < housesWithCash - level)
			{
				rewardType = "cash";
				
				// Cash is (baseline + level × scaling) × bonusCash × a factor within ±range,
				// rounded. Ammo houses are still given the last rolled cashValue, or 50 before any
				// cash roll.
				cashValue = Mathf.RoundToInt(((houseCashBaseline+(level*houseCashScaling))*bonusCash)*Random.Range(1-houseCashRandomRange, 1+houseCashRandomRange));
				
			}else{
				//WHICH TYPE OF AMMO?
				
				randomInt = Random.Range (1, weaponsOwned+1);
				if (randomInt == 1)
				{
					rewardType = "pistolAmmo";
					
					// A pistol result is rerolled among 1 to weaponsOwned − 1 when a 1 to 25 roll
					// is below the level. From level 26 every roll passes. Reroll 1 gives shotgun
					// and 2 gives automatic. Reroll 3 gives sustained with five weapons owned and
					// automatic otherwise, and reroll 4 gives sustained.
					randomInt = Random.Range(1, 26);
					if (randomInt < level && weaponsOwned > 1)
					{
						randomInt = Random.Range(1, weaponsOwned);
						if (randomInt == 1)
						{
							rewardType = "shottyAmmo";
						}else if (randomInt == 2)
						{
							rewardType = "autoAmmo";
						}else if (randomInt == 3 && weaponsOwned == 5)
						{
							rewardType = "sustainedAmmo";
						}else if (randomInt == 3)
						{
							rewardType = "autoAmmo";
						}else if (randomInt == 4 && weaponsOwned == 5)
						{
							rewardType = "sustainedAmmo";
						}
					}
				}else if (randomInt == 2)
				{
					rewardType = "shottyAmmo";
				}else if (randomInt == 3)
				{
					rewardType = "autoAmmo";
				}else if (randomInt == 4)
				{
					rewardType = "explosiveAmmo";
				}else if (randomInt == 5)
				{
					rewardType = "sustainedAmmo";
				}
				
				//HOW MUCH AMMO?
				
				randomInt = Random.Range (1, 101);
				// Tier 3 is tested first, so its band sits inside tier 2's. With thresholds 10 and
				// 30, rolls 1 to 9 give tier 3, 10 to 29 tier 2, and 30 to 100 tier 1. The tier
				// digit is appended to the type name, as in "autoAmmo2".
				if (randomInt < Mathf.Clamp(((bonusAmmoChance+tier3AmmoChance)+(level*tier3AdjustmentPerLevel)), 0, tier3MaxChance+bonusAmmoChance))
				{
					rewardType = rewardType + "3";
				}else if (randomInt < Mathf.Clamp(((bonusAmmoChance+tier2AmmoChance)+(level*tier2AdjustmentPerLevel)), 0, tier2MaxChance+bonusAmmoChance))
				{
					rewardType = rewardType + "2";
				}else
				{
					rewardType = rewardType + "1";
				}
			}
			
			//HOUSE LAYOUT
			
			if (i == 0)
			{
				// The first house sits a random houseMinSpace to houseMaxSpace gap behind the
				// player. Each later house uses the same gap from the previous one.
				houseSpawn = Instantiate (houseType, new Vector3 (myTransform.position.x-Random.Range(houseMinSpace, houseMaxSpace), 0.05536f, -1.5624f), Quaternion.identity) as Transform;
			}else{
				houseSpawn = Instantiate (houseType, new Vector3 (houseSpawn.position.x - Random.Range(houseMinSpace, houseMaxSpace), 0.05536f, -1.5624f), Quaternion.identity) as Transform;
			}
			
			masterHouseList[i] = houseSpawn;
			
			//HOUSESCRIPT
			
			houseScript = houseSpawn.gameObject.GetComponent(typeof(HouseScript)) as HouseScript;
			houseScript.reward = rewardType;
			houseScript.cashValue = cashValue;
			
			//SURVIVORS
			
			randomInt = Random.Range (1, 101);
			// A roll of 5 or less out of 100 gives exactly a 5% survivor chance, and only after
			// level 2.
			if (randomInt <= 5 && level > 2)
			{
				houseScript.survivor = true;
			}
		}
		
		//LEVEL AREA
		
		levelStart.position = new Vector3(myTransform.position.x, levelStart.position.y, levelStart.position.z);
		// The level ends ten units beyond the last house.
		levelEnd.position = new Vector3(houseSpawn.position.x-10, levelEnd.position.y, levelEnd.position.z);
		
		randomInt = Random.Range (1, 101);
		// vehicleSpawnChance goes back to 0 when a vehicle spawns and rises by 10 when none does,
		// so missed levels raise the odds: at 30 the chance is 29%. save stores it, so the count
		// carries across sessions.
		if (randomInt < vehicleSpawnChance || godMode)
		{
			helicopter = false;
			
			// The vehicle type is rolled from 1 to 4. Only 4 sets helicopter, and the vehicle goes
			// into slot 6 of masterHouseList, which autoPilotScript destroys when leaving the
			// level.
			randomInt = Random.Range(1, 5);
			if (randomInt == 1)
			{
				houseSpawn = Instantiate (carPrefab, new Vector3 (myTransform.position.x-Random.Range(5f, 15f), 0, 0.208958f), Quaternion.identity) as Transform;
			}else if (randomInt == 2)
			{
				houseSpawn = Instantiate (plowPrefab, new Vector3 (myTransform.position.x-Random.Range(5f, 15f), 0, 0.3101053f), Quaternion.identity) as Transform;
			}else if (randomInt == 3)
			{
				houseSpawn = Instantiate (emsPrefab, new Vector3 (myTransform.position.x-Random.Range(5f, 15f), 0, 0.2600000f), Quaternion.identity) as Transform;
			}else if (randomInt == 4)
			{
				helicopter = true;
				
				houseSpawn = Instantiate (heliPrefab, new Vector3 (myTransform.position.x-Random.Range(5f, 15f), 0, 0.2973014f), Quaternion.identity) as Transform;
			}
			
			masterHouseList[6] = houseSpawn;
			
			// The vehicle prefab's "front" and "back" children are looked up and kept for later
			// use.
			vehicleFront = houseSpawn.Find("front");
			vehicleBack = houseSpawn.Find("back");
			
			vehicleSpawnChance = 0;
		}else{
			vehicleSpawnChance += 10;
		}
	}
	
	/// <summary>
	/// The tutorial has one fixed house worth 35 cash, with levelEnd placed 1000 units away.
	/// </summary>
	public virtual void  generateTutorialLevel (){
		houseSpawn = Instantiate (housePrefab1, new Vector3 (myTransform.position.x-12, 0.05536f, -1.5624f), Quaternion.identity) as Transform;
		
		HouseScript houseScript = null;
		houseScript = houseSpawn.gameObject.GetComponent(typeof(HouseScript)) as HouseScript;
		houseScript.reward = "cash";
		houseScript.cashValue = 35;
		
		levelStart.position = new Vector3(myTransform.position.x+10, levelStart.position.y, levelStart.position.z);
		levelEnd.position = new Vector3(myTransform.position.x-1000, levelEnd.position.y, levelEnd.position.z);
	}
	
	public virtual void  generateStore (){
		// The bounds pen the player near the store: the end is 11 units one way and the start 3.5
		// the other, with the store 5 units out.
		levelEnd.position = new Vector3(myTransform.position.x-11, levelEnd.position.y, levelEnd.position.z);
		levelStart.position = new Vector3(myTransform.position.x+3.5f, levelStart.position.y, levelStart.position.z);
		
		store.position = new Vector3(myTransform.position.x-5, 0.1075f, -1.4f);
		
		updateStore();
	}
	
	/// <summary>
	/// Every store icon is first dropped to local y = −4, then only the chosen slots are raised to
	/// y = 0, so stale icons from earlier tiers never stay visible.
	/// </summary>
	public virtual void  updateStore (){
		GameObject[] storeIcons;
		storeIcons = GameObject.FindGameObjectsWithTag("storeIcon");
				
		Transform storeEntryTemp;
		
		for (var i = 0; i < storeIcons.Length; i++)
		{
			storeIcons[i].transform.localPosition = new Vector3(storeIcons[i].transform.localPosition.x, -4, storeIcons[i].transform.localPosition.z);
		}
		
		storeEntryTemp = null;
		
		if (pistolTier < 3)
		{
			// The pistol slot name uses pistolTier directly, so tier 1 shows slot11, the first
			// upgrade. At tier 3, slot12 stays up and buyStuff turns it into an ammo refill.
			storeEntryTemp = store.Find("ROOT/slot1Anim/slot1"+(pistolTier));
			storeEntryTemp.localPosition = new Vector3(storeEntryTemp.localPosition.x, 0, storeEntryTemp.localPosition.z);
		}else if (pistolTier == 3)
		{
			storeEntryTemp = store.Find("ROOT/slot1Anim/slot12");
			storeEntryTemp.localPosition = new Vector3(storeEntryTemp.localPosition.x, 0, storeEntryTemp.localPosition.z);
		}
		
		if (meleeTier == 1)
		{
			storeEntryTemp = store.Find("storeAddendum/ROOT/slot7Anim/slot71");
			storeEntryTemp.localPosition = new Vector3(storeEntryTemp.localPosition.x, 0, storeEntryTemp.localPosition.z);
		}else if (meleeTier == 2)
		{
			storeEntryTemp = store.Find("storeAddendum/ROOT/slot7Anim/slot72");
			storeEntryTemp.localPosition = new Vector3(storeEntryTemp.localPosition.x, 0, storeEntryTemp.localPosition.z);
		}
		
		// Other weapons use tier + 1: tier 0 shows the purchase slot X1, tier 1 shows X2, and tier
		// 2 shows X3. At tier 3, X3 stays as the ammo refill.
		if (shotgunTier < 3)
		{
			storeEntryTemp = store.Find("ROOT/slot2Anim/slot2"+(shotgunTier+1));
			storeEntryTemp.localPosition = new Vector3(storeEntryTemp.localPosition.x, 0, storeEntryTemp.localPosition.z);
		}else if (shotgunTier == 3)
		{
			storeEntryTemp = store.Find("ROOT/slot2Anim/slot23");
			storeEntryTemp.localPosition = new Vector3(storeEntryTemp.localPosition.x, 0, storeEntryTemp.localPosition.z);
		}
		
		// A new weapon is offered only once enough weapons are owned: automatic needs 2, explosive
		// 3 and sustained 4. The tier-3 refill slot ignores this requirement.
		if (automaticTier < 3 && weaponsOwned >= 2)
		{
			storeEntryTemp = store.Find("ROOT/slot3Anim/slot3"+(automaticTier+1));
			storeEntryTemp.localPosition = new Vector3(storeEntryTemp.localPosition.x, 0, storeEntryTemp.localPosition.z);
		}else if (automaticTier == 3)
		{
			storeEntryTemp = store.Find("ROOT/slot3Anim/slot33");
			storeEntryTemp.localPosition = new Vector3(storeEntryTemp.localPosition.x, 0, storeEntryTemp.localPosition.z);
		}
		
		if (explosiveTier < 3 && weaponsOwned >= 3)
		{
			storeEntryTemp = store.Find("ROOT/slot4Anim/slot4"+(explosiveTier+1));
			storeEntryTemp.localPosition = new Vector3(storeEntryTemp.localPosition.x, 0, storeEntryTemp.localPosition.z);
		}else if (explosiveTier == 3)
		{
			storeEntryTemp = store.Find("ROOT/slot4Anim/slot43");
			storeEntryTemp.localPosition = new Vector3(storeEntryTemp.localPosition.x, 0, storeEntryTemp.localPosition.z);
		}
		
		// Skin 7 has a two-step sustained track, slot51 then slot53, where slot53 already sells
		// ammo at tier 1.
		if (playerSkin != 7)
		{
			if (sustainedTier < 3 && weaponsOwned >= 4)
			{
				storeEntryTemp = store.Find("ROOT/slot5Anim/slot5"+(sustainedTier+1));
				storeEntryTemp.localPosition = new Vector3(storeEntryTemp.localPosition.x, 0, storeEntryTemp.localPosition.z);
			}else if (sustainedTier == 3)
			{
				storeEntryTemp = store.Find("ROOT/slot5Anim/slot53");
				storeEntryTemp.localPosition = new Vector3(storeEntryTemp.localPosition.x, 0, storeEntryTemp.localPosition.z);
			}
		}else if (sustainedTier == 0 && weaponsOwned >= 4)
		{
			storeEntryTemp = store.Find("ROOT/slot5Anim/slot51");
			storeEntryTemp.localPosition = new Vector3(storeEntryTemp.localPosition.x, 0, storeEntryTemp.localPosition.z);
		}else if (sustainedTier == 1)
		{
			storeEntryTemp = store.Find("ROOT/slot5Anim/slot53");
			storeEntryTemp.localPosition = new Vector3(storeEntryTemp.localPosition.x, 0, storeEntryTemp.localPosition.z);
		}

		// Each ammo label is turned to y = 0 only while its slot sells ammo, and to 180 otherwise.
		if (pistolTier == 3)
		{
			ammoText1.eulerAngles = new Vector3(ammoText1.eulerAngles.x, 0, ammoText1.eulerAngles.z);
		}else{
			ammoText1.eulerAngles = new Vector3(ammoText1.eulerAngles.x, 180, ammoText1.eulerAngles.z);
		}
		
		if (shotgunTier == 3)
		{
			ammoText2.eulerAngles = new Vector3(ammoText2.eulerAngles.x, 0, ammoText2.eulerAngles.z);
		}else{
			ammoText2.eulerAngles = new Vector3(ammoText2.eulerAngles.x, 180, ammoText2.eulerAngles.z);
		}
		
		if(automaticTier == 3)
		{
			ammoText3.eulerAngles = new Vector3(ammoText3.eulerAngles.x, 0, ammoText3.eulerAngles.z);
		}else{
			ammoText3.eulerAngles = new Vector3(ammoText3.eulerAngles.x, 180, ammoText3.eulerAngles.z);
		}
		
		if (explosiveTier == 3)
		{
			ammoText4.eulerAngles = new Vector3(ammoText4.eulerAngles.x, 0, ammoText4.eulerAngles.z);
		}else{
			ammoText4.eulerAngles = new Vector3(ammoText4.eulerAngles.x, 180, ammoText4.eulerAngles.z);
		}
		
		if (sustainedTier == 3 || (sustainedTier == 1 && playerSkin == 7))
		{
			ammoText5.eulerAngles = new Vector3(ammoText5.eulerAngles.x, 0, ammoText5.eulerAngles.z);
		}else{
			ammoText5.eulerAngles = new Vector3(ammoText5.eulerAngles.x, 180, ammoText5.eulerAngles.z);
		}
	}
	
	/// <summary>
	/// Key names must match load and takeDamage. buyStuff and the level exit call this, so progress
	/// is stored after each purchase and level change.
	/// </summary>
	public virtual void  save (){
		PlayerPrefs.SetInt("vehicleSpawnChance", vehicleSpawnChance);
		PlayerPrefs.SetInt("savedDifficulty", difficulty);
		PlayerPrefs.SetInt("pistolAmmo", pistolAmmo);
		PlayerPrefs.SetInt("shotgunAmmo", shotgunAmmo);
		PlayerPrefs.SetInt("automaticAmmo", automaticAmmo);
		PlayerPrefs.SetInt("explosiveAmmo", explosiveAmmo);
		PlayerPrefs.SetInt("sustainedAmmo", sustainedAmmo);

		PlayerPrefs.SetInt("level", level);
		PlayerPrefs.SetInt("zombiesKilled", zombiesKilled);
		PlayerPrefs.SetInt("cash", cash);
		PlayerPrefs.SetInt("health", health);
		PlayerPrefs.SetInt("maxHealth", maxHealth);
		
		PlayerPrefs.SetInt("weaponsOwned", weaponsOwned);
		
		PlayerPrefs.SetInt("pistolTier", pistolTier);
		PlayerPrefs.SetInt("shotgunTier", shotgunTier);
		PlayerPrefs.SetInt("automaticTier", automaticTier);
		PlayerPrefs.SetInt("explosiveTier", explosiveTier);
		PlayerPrefs.SetInt("sustainedTier", sustainedTier);
		PlayerPrefs.SetInt("meleeTier", meleeTier);
		
		PlayerPrefs.SetInt("lives", lives);
		PlayerPrefs.SetInt("lastWeapon", weapon);
		PlayerPrefs.SetInt("skin", playerSkin);
	}
	
	/// <summary>
	/// PlayerPrefs.GetInt returns 0 for missing keys, so a fresh profile loads zeros. meleeTier 0
	/// is raised to 1 so the base melee weapon is always owned, and negative lives become 1.
	/// </summary>
	public virtual void  load (){
		vehicleSpawnChance = PlayerPrefs.GetInt("vehicleSpawnChance");
		playerSkin = PlayerPrefs.GetInt("skin");
		
		pistolAmmo = PlayerPrefs.GetInt("pistolAmmo");
		shotgunAmmo = PlayerPrefs.GetInt("shotgunAmmo");
		automaticAmmo = PlayerPrefs.GetInt("automaticAmmo");
		explosiveAmmo = PlayerPrefs.GetInt("explosiveAmmo");
		sustainedAmmo = PlayerPrefs.GetInt("sustainedAmmo");

		level = PlayerPrefs.GetInt("level");
		zombiesKilled = PlayerPrefs.GetInt("zombiesKilled");
		cash = PlayerPrefs.GetInt("cash");
		health = PlayerPrefs.GetInt("health");
		maxHealth = PlayerPrefs.GetInt("maxHealth");
		
		weaponsOwned = PlayerPrefs.GetInt("weaponsOwned");
		
		pistolTier = PlayerPrefs.GetInt("pistolTier");
		shotgunTier = PlayerPrefs.GetInt("shotgunTier");
		automaticTier = PlayerPrefs.GetInt("automaticTier");
		explosiveTier = PlayerPrefs.GetInt("explosiveTier");
		sustainedTier = PlayerPrefs.GetInt("sustainedTier");
		meleeTier = PlayerPrefs.GetInt("meleeTier");
		
		if (meleeTier == 0)
		{
			meleeTier = 1;
		}
		
		lives = PlayerPrefs.GetInt("lives");
		if (lives < 0)
		{
			lives = 1;
		}
	}
	
	public virtual void  mainMenuScores (){
		GameObject[] oldDigits = GameObject.FindGameObjectsWithTag("digit");
		// Digits from the previous call are found by tag and destroyed first, so repeated calls do
		// not stack numbers.
		for (int i = 0; i < oldDigits.Length; i++)
		{
			Destroy(oldDigits[i]);
		}
		
		string recordSuffix = "";
		// The suffix must match the keys takeDamage writes: "Easy", "Hard", or none for difficulty
		// 2.
		if (difficulty == 1)
		{
			recordSuffix = "Easy";
		}else if (difficulty == 3)
		{
			recordSuffix = "Hard";
		}
		
		// The record level on the first row, the record kills on the one below it.
		string[] records = {PlayerPrefs.GetInt("recordLevel"+recordSuffix).ToString(), PlayerPrefs.GetInt("recordKills"+recordSuffix).ToString()};
		Transform digit;
		for (int row = 0; row < records.Length; row++)
		{
			for (int i = 0; i < records[row].Length; i++)
			{
				// Each character's digit value, char − '0', picks the prefab. A record of 12
				// places prefab 1 at the row origin and prefab 2 0.3 units to its left. Rows are
				// 0.4 apart.
				digit = Instantiate (new Transform[] {level0, level1, level2, level3, level4, level5, level6, level7, level8, level9}[records[row][i]-'0'], menuScreen.position + new Vector3(-0.3f*i, -0.4f*row, -0.1f), Quaternion.identity) as Transform;
				digit.parent = menuScreen;
				digit.tag = "digit";
			}
		}
	}
	
	/// <summary>
	/// The icon's GameObject name selects the purchase, and each branch also requires its price to
	/// be at most the current cash. godMode sets cash to 9999 before the checks.
	/// </summary>
	public virtual void  buyStuff (Transform icon){
		
		if (godMode)
		{
			cash = 9999;
		}
		
		//--------------------------
		if (icon.gameObject.name == "slot11" && pistol2Price <= cash)
		{
			cash -= pistol2Price;
			pistolTier += 1;
			weaponSwap(1);
			moneySound.Play();
			storeAnim1.localScale = new Vector3(1.4f,1.4f,1.4f);
		}else if (icon.gameObject.name == "slot12" && pistol3Price <= cash)
		{
			cash -= pistol3Price;
			if (pistolTier != 3)
			{
				pistolTier += 1;
			}else if (pistolTier == 3)
			{
				pistolAmmo += 100;
				if (pistolAmmo > 999)
				{
					pistolAmmo = 999;
				}
			}
			weaponSwap(1);
			moneySound.Play();
			storeAnim1.localScale = new Vector3(1.4f,1.4f,1.4f);
		//--------------------------
		}else if (icon.gameObject.name == "slot21" && shotgun1Price <= cash)
		{
			cash -= shotgun1Price;
			shotgunTier += 1;
			weaponsOwned += 1;
			weaponSwap(2);
			moneySound.Play();
			storeAnim2.localScale = new Vector3(1.4f,1.4f,1.4f);
		}else if (icon.gameObject.name == "slot22" && shotgun2Price <= cash)
		{
			cash -= shotgun2Price;
			shotgunTier += 1;
			weaponSwap(2);
			moneySound.Play();
			storeAnim2.localScale = new Vector3(1.4f,1.4f,1.4f);
		}else if (icon.gameObject.name == "slot23" && shotgun3Price <= cash)
		{
			cash -= shotgun3Price;
			if (shotgunTier != 3)
			{
				shotgunTier += 1;
			}else if (shotgunTier == 3)
			{
				// X3 slots upgrade until tier 3, then add ammo capped at 999: 950 + 100 gives
				// 1050, which is lowered to 999.
				shotgunAmmo += 25;
				if (shotgunAmmo > 999)
				{
					shotgunAmmo = 999;
				}
			}
			weaponSwap(2);
			moneySound.Play();
			storeAnim2.localScale = new Vector3(1.4f,1.4f,1.4f);
		//--------------------------
		}else if (icon.gameObject.name == "slot31" && automatic1Price <= cash)
		{
			cash -= automatic1Price;
			automaticTier += 1;
			weaponsOwned += 1;
			weaponSwap(3);
			moneySound.Play();
			storeAnim3.localScale = new Vector3(1.4f,1.4f,1.4f);
		}else if (icon.gameObject.name == "slot32" && automatic2Price <= cash)
		{
			cash -= automatic2Price;
			automaticTier += 1;
			weaponSwap(3);
			moneySound.Play();
			storeAnim3.localScale = new Vector3(1.4f,1.4f,1.4f);
		}else if (icon.gameObject.name == "slot33" && automatic3Price <= cash)
		{
			cash -= automatic3Price;
			if (automaticTier != 3)
			{
				automaticTier += 1;
			}else if (automaticTier == 3)
			{
				automaticAmmo += 100;
				if (automaticAmmo > 999)
				{
					automaticAmmo = 999;
				}
			}
			weaponSwap(3);
			moneySound.Play();
			storeAnim3.localScale = new Vector3(1.4f,1.4f,1.4f);
		//--------------------------
		}else if (icon.gameObject.name == "slot41" && explosive1Price <= cash)
		{
			cash -= explosive1Price;
			explosiveTier += 1;
			weaponsOwned += 1;
			weaponSwap(4);
			moneySound.Play();
			storeAnim4.localScale = new Vector3(1.4f,1.4f,1.4f);
		}else if (icon.gameObject.name == "slot42" && explosive2Price <= cash)
		{
			cash -= explosive2Price;
			explosiveTier += 1;
			weaponSwap(4);
			moneySound.Play();
			storeAnim4.localScale = new Vector3(1.4f,1.4f,1.4f);
		}else if (icon.gameObject.name == "slot43" && explosive3Price <= cash)
		{
			cash -= explosive3Price;
			if (explosiveTier != 3)
			{
				explosiveTier += 1;
			}else if (explosiveTier == 3)
			{
				explosiveAmmo += 25;
				if (explosiveAmmo > 999)
				{
					explosiveAmmo = 999;
				}
			}
			weaponSwap(4);
			moneySound.Play();
			storeAnim4.localScale = new Vector3(1.4f,1.4f,1.4f);
		//--------------------------
		}else if (icon.gameObject.name == "slot51" && sustained1Price <= cash)
		{
			cash -= sustained1Price;
			sustainedTier += 1;
			weaponsOwned += 1;
			weaponSwap(5);
			moneySound.Play();
			storeAnim5.localScale = new Vector3(1.4f,1.4f,1.4f);
		}else if (icon.gameObject.name == "slot52" && sustained2Price <= cash)
		{
			cash -= sustained2Price;
			sustainedTier += 1;
			weaponSwap(5);
			moneySound.Play();
			storeAnim5.localScale = new Vector3(1.4f,1.4f,1.4f);
		}else if (icon.gameObject.name == "slot53" && sustained3Price <= cash)
		{
			cash -= sustained3Price;
			// On skin 7, sustained tier 1 already counts as maxed, so slot53 only adds ammo there.
			if (sustainedTier != 3 && playerSkin != 7)
			{
				sustainedTier += 1;
			}else if (sustainedTier == 3 || (sustainedTier == 1 && playerSkin == 7))
			{
				sustainedAmmo += 100;
				if (sustainedAmmo > 999)
				{
					sustainedAmmo = 999;
				}
			}
			weaponSwap(5);
			moneySound.Play();
			storeAnim5.localScale = new Vector3(1.4f,1.4f,1.4f);
		//--------------------------
		}else if (icon.gameObject.name == "slot6" && (medicPrice <= cash && health != maxHealth))
		{
			cash -= medicPrice;
			health = maxHealth;
			moneySound.Play();
			storeAnim6.localScale = new Vector3(1.4f,1.4f,1.4f);
		//--------------------------
		}else if (icon.gameObject.name == "slot71" && melee2Price <= cash)
		{
			cash -= melee2Price;
			meleeTier += 1;
			moneySound.Play();
			storeAnim7.localScale = new Vector3(1.4f,1.4f,1.4f);
		}else if (icon.gameObject.name == "slot72" && melee3Price <= cash)
		{
			cash -= melee3Price;
			meleeTier += 1;
			moneySound.Play();
			storeAnim7.localScale = new Vector3(1.4f,1.4f,1.4f);
		//--------------------------
		}else{
			// A refused purchase pulses the icon's parent and plays the error sound. Display,
			// store and save below still run.
			icon.parent.localScale = new Vector3(1.4f,1.4f,1.4f);
			errorSound.Play();
		}
		
		cashDisplay();
		updateStore();
		save();
	}
	
	/// <summary>
	/// Resets explosionTimer and restores full alpha and the first texture, then places the
	/// explosion and flash at the player's x plus offsetX with y forced to 0.
	/// </summary>
	public virtual void  generateExplosion (Vector3 explosionScale, float offsetX){
		explosionTimer = 0;
		explosion.localScale = explosionScale;
		explosion.position = new Vector3(myTransform.position.x+offsetX, explosion.position.y, explosion.position.z);
		explosion.position = new Vector3(explosion.position.x, 0, explosion.position.z);
		explosionRenderer.material.mainTexture = explosionTexture1;
		Color explosionColor = explosionRenderer.material.color;
		explosionColor.a = 1f;
		explosionRenderer.material.color = explosionColor;
		whiteFlash.position = new Vector3(myTransform.position.x+offsetX, whiteFlash.position.y, whiteFlash.position.z);
		whiteFlash.position = new Vector3(whiteFlash.position.x, 0, whiteFlash.position.z);
		Color whiteFlashColor = whiteFlashRenderer.material.color;
		whiteFlashColor.a = 1f;
		whiteFlashRenderer.material.color = whiteFlashColor;
	}
	
	/// <summary>
	/// All 20 pooled zombies are reset through resetZombie(0), whether or not they are active. This
	/// pool size matches the 20 slots advanceNextZombie cycles through.
	/// </summary>
	public virtual void deleteAllZombies (){
		int j = 0;
		for (j = 0; j < 20; ++j)
		{
			zombieToReset = zombieObjects[j].GetComponent(typeof(ZombieScript)) as ZombieScript;
			StartCoroutine(zombieToReset.resetZombie(0));
		}
	}
}
