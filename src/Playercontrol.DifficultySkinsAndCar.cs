/*
 * Holds part of the player controller's behaviour, which all works through fields shared across
 * the class. It fills tuning values for difficulty 1 to 3, points the animation handles at one of
 * six numbered clip sets, and applies a skin's textures, run and melee speeds and stat modifiers.
 * It moves the car and floor, crushes zombies under the car and runs the engine sound. It also
 * restores the on-foot player when they leave the car, turns the left mouse button into a single
 * fake touch, and nudges the HUD corners once per load. A nested generator runs one frame of
 * walking, firing and melee; a melee swing pauses for meleeStrikeDelay, which switchSkin sets,
 * before its hit pass runs.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using Boo.Lang;
using UnityScript.Lang;

public partial class Playercontrol : MonoBehaviour
{
	/// <summary>
	/// Copies one of three fixed tuning sets into the shared fields, chosen by difficulty 1, 2 or
	/// 3; any other value leaves every field as it was. Only set 3 has a nonzero
	/// attackIncreasePerLevel (0.2). In each set the tier max chances sit above the starting ammo
	/// chances, e.g. set 1 has tier 3 at 15 with a max of 35.
	/// </summary>
	public virtual void interpretDifficulty(){
		if(difficulty == 1){
			minValue = 9; 
			valueIncreasePerLevel = 3; 
			minimumUndergroundDistance = 1.6f; 
			minSpeed = 0.67f; 
			speedIncreasePerLevel = 0.016f;
			undergroundZombies = 0.4f;
			hidingBonus = 0.3f;
	    	attackIncreasePerLevel = 0;       
	    	tier3AmmoChance = 15; 
	    	tier2AmmoChance = 35; 
	    	tier3MaxChance = 35;
	    	tier2MaxChance = 60;
	    	tier3AdjustmentPerLevel = 0.7f;
	    	tier2AdjustmentPerLevel = 0.8f;
	    	houseCashBaseline = 55;
	    	houseCashScaling = 4;
	    	minAttack = 2;
			minHealth = 2;
			healthIncreasePerLevel = 2.1f;
		}
		else if(difficulty == 2){
			minValue = 5; 
			valueIncreasePerLevel = 2; 
			minimumUndergroundDistance = 1.2f; 
			minSpeed = 0.75f; 
			speedIncreasePerLevel = 0.017f;
			undergroundZombies = 0.5f;
			hidingBonus = 0.4f;
	    	attackIncreasePerLevel = 0;    
	    	tier3AmmoChance = 5; 
	    	tier2AmmoChance = 25; 
	    	tier3MaxChance = 20;
	    	tier2MaxChance = 40;
	    	tier3AdjustmentPerLevel = 0.6f;
	    	tier2AdjustmentPerLevel = 0.7f;
	    	houseCashBaseline = 30;
	    	houseCashScaling = 3;    
	    	minAttack = 2;
			minHealth = 3; 
			healthIncreasePerLevel = 2.2f;
		}
		else if(difficulty == 3){
			minValue = 5; 
			valueIncreasePerLevel = 2;
			minimumUndergroundDistance = 0.3f; 
			minSpeed = 0.95f;
			speedIncreasePerLevel = 0.022f;
			undergroundZombies = 0.5f;
			hidingBonus = 1;
	    	attackIncreasePerLevel = 0.2f;	    	    		
	    	tier3AmmoChance = 2; 
	    	tier2AmmoChance = 17; 
	    	tier3MaxChance = 16;
	    	tier2MaxChance = 40;
	    	tier3AdjustmentPerLevel = 0.45f;
	    	tier2AdjustmentPerLevel = 0.6f;
	    	houseCashBaseline = 30;
	    	houseCashScaling = 3;    
	    	minAttack = 3;
			minHealth = 3;
			healthIncreasePerLevel = 2.3f;
		}
	}
	
	/// <summary>
	/// Points the six animation handles at the states whose names end in animset (1 to 6); any
	/// other value leaves the old handles in place. Call this again after animset changes, because
	/// the generator rewinds fireAnim and then plays "fire"+animset by name, so stale handles would
	/// rewind a different clip from the one played.
	/// </summary>
	public virtual void updateAnimationReferences()
	{
		if (animset == 1){
			idleAnim = myAnimation["idle1"];
			runAnim = myAnimation["run1"];
			fireAnim = myAnimation["fire1"];
			runningfireAnim = myAnimation["runningfire1"];
			pingAnim = myAnimation["ping1"];
			enterAnim = myAnimation["enter1"];
		}
		else if (animset == 2){
			idleAnim = myAnimation["idle2"];
			runAnim = myAnimation["run2"];
			fireAnim = myAnimation["fire2"];
			runningfireAnim = myAnimation["runningfire2"];
			pingAnim = myAnimation["ping2"];
			enterAnim = myAnimation["enter2"];
		}
		else if (animset == 3){
			idleAnim = myAnimation["idle3"];
			runAnim = myAnimation["run3"];
			fireAnim = myAnimation["fire3"];
			runningfireAnim = myAnimation["runningfire3"];
			pingAnim = myAnimation["ping3"];
			enterAnim = myAnimation["enter3"];
		}
		else if (animset == 4){
			idleAnim = myAnimation["idle4"];
			runAnim = myAnimation["run4"];
			fireAnim = myAnimation["fire4"];
			runningfireAnim = myAnimation["runningfire4"];
			pingAnim = myAnimation["ping4"];
			enterAnim = myAnimation["enter4"];
		}
		else if (animset == 5){
			idleAnim = myAnimation["idle5"];
			runAnim = myAnimation["run5"];
			fireAnim = myAnimation["fire5"];
			runningfireAnim = myAnimation["runningfire5"];
			pingAnim = myAnimation["ping5"];
			enterAnim = myAnimation["enter5"];
		}
		else if (animset == 6){
			idleAnim = myAnimation["idle6"];
			runAnim = myAnimation["run6"];
			fireAnim = myAnimation["fire6"];
			runningfireAnim = myAnimation["runningfire6"];
			pingAnim = myAnimation["ping6"];
			enterAnim = myAnimation["enter6"];
		}
	}
	
	/// <summary>
	/// Stores the skin number, hides all three headwear renderers, then turns one back on for skins
	/// 2, 3 and 4. Each branch copies 18 textures from indices 0 to 17 of that skin's array, so
	/// every array needs at least 18 entries. A value outside 1 to 7 only stores playerSkin and
	/// hides the headwear, leaving textures and stats unchanged.
	/// </summary>
	public virtual void switchSkin(int whichSkin)
	{
		playerSkin = whichSkin;
		clownHair.enabled = false;
		bandana.enabled = false;
		goredana.enabled = false;
		
		if(whichSkin == 1){
			playerMeleeTexture = hickSkin[0];
			pistolTexture1 = hickSkin[1];
			pistolTexture2 = hickSkin[2];
			pistolTexture3 = hickSkin[3];
			shotgunTexture1 = hickSkin[4];
			shotgunTexture2 = hickSkin[5];
			shotgunTexture3 = hickSkin[6];
			automaticTexture1 = hickSkin[7];
			automaticTexture2 = hickSkin[8];
			automaticTexture3 = hickSkin[9];
			automaticTexture3b = hickSkin[10];
			explosiveTexture1 = hickSkin[11];
			explosiveTexture2 = hickSkin[12];
			explosiveTexture3 = hickSkin[13];
			sustainedTexture1 = hickSkin[14];
			sustainedTexture2 = hickSkin[15];
			sustainedTexture3 = hickSkin[16];
			deadTexture = hickSkin[17];
			
			// All six run states are rescaled together so the active set matches the new speed,
			// and the guard skips this when the speed has not changed. Clip speed roughly tracks
			// runSpeed over 1.8: 2.4/1.8 ≈ 1.33 against 1.3, 2/1.8 ≈ 1.11 against 1.14, and
			// 1.6/1.8 ≈ 0.89 against 0.9.
			if(runSpeed != 1.8f){
				runSpeed = 1.8f;
				myAnimation["run1"].speed = 1;
				myAnimation["run2"].speed = 1;
				myAnimation["run3"].speed = 1;
				myAnimation["run4"].speed = 1;
				myAnimation["run5"].speed = 1;
				myAnimation["run6"].speed = 1;
			}
			// The strike delay and the melee clip speed change together: the delay is how long the
			// generator waits between starting a swing and applying its hit. So a faster clip is
			// paired with a shorter delay, e.g. 0.2 with 2.1 here and 0.43 with 1 for skin 5.
			if(meleeStrikeDelay != .32f){
				meleeStrikeDelay = .32f;
				meleeAnim.speed = 1.6f;
			}
			
			// Every branch assigns all ten stat modifiers, so nothing carries over from the
			// previous skin; this branch uses neutral values (multipliers 1, additive bonuses 0).
			bonusMeleeDamage = 0;
			critMod = 0;
			bonusBulletDamage = 1;
			damageIntake = 1;
			housesWithCash = 40;
			bonusAmmoChance = 0;
			bonusCash = 1;
			bonusExplosiveDamage = 1;
			bonusChainsawDamage = 1;
			bonusSustainedDamage = 1;
		}
		else if(whichSkin == 2){
		
			playerMeleeTexture = ninjaSkin[0];
			pistolTexture1 = ninjaSkin[1];
			pistolTexture2 = ninjaSkin[2];
			pistolTexture3 = ninjaSkin[3];
			shotgunTexture1 = ninjaSkin[4];
			shotgunTexture2 = ninjaSkin[5];
			shotgunTexture3 = ninjaSkin[6];
			automaticTexture1 = ninjaSkin[7];
			automaticTexture2 = ninjaSkin[8];
			automaticTexture3 = ninjaSkin[9];
			automaticTexture3b = ninjaSkin[10];
			explosiveTexture1 = ninjaSkin[11];
			explosiveTexture2 = ninjaSkin[12];
			explosiveTexture3 = ninjaSkin[13];
			sustainedTexture1 = ninjaSkin[14];
			sustainedTexture2 = ninjaSkin[15];
			sustainedTexture3 = ninjaSkin[16];
			deadTexture = ninjaSkin[17];
			
			bandana.enabled = true;
			
			if(runSpeed != 2.4f){
				runSpeed = 2.4f;
				myAnimation["run1"].speed = 1.3f;
				myAnimation["run2"].speed = 1.3f;
				myAnimation["run3"].speed = 1.3f;
				myAnimation["run4"].speed = 1.3f;
				myAnimation["run5"].speed = 1.3f;
				myAnimation["run6"].speed = 1.3f;
			}
			if(meleeStrikeDelay != .2f){
				meleeStrikeDelay = .2f;
				meleeAnim.speed = 2.1f;
			}
			
			// This bonus is added inside the generator's melee damage formula: a tier 1 swing
			// deals 1*3-2+3 = 4 instead of 1.
			bonusMeleeDamage = 3;
			critMod = 15;
			bonusBulletDamage = 1;
			damageIntake = 1.2f;
			housesWithCash = 40;
			bonusAmmoChance = 0;
			bonusCash = .6f;
			bonusExplosiveDamage = 1;
			bonusChainsawDamage = 1;
			bonusSustainedDamage = 1;
		}
		else if(whichSkin == 3){
		
			playerMeleeTexture = clownSkin[0];
			pistolTexture1 = clownSkin[1];
			pistolTexture2 = clownSkin[2];
			pistolTexture3 = clownSkin[3];
			shotgunTexture1 = clownSkin[4];
			shotgunTexture2 = clownSkin[5];
			shotgunTexture3 = clownSkin[6];
			automaticTexture1 = clownSkin[7];
			automaticTexture2 = clownSkin[8];
			automaticTexture3 = clownSkin[9];
			automaticTexture3b = clownSkin[10];
			explosiveTexture1 = clownSkin[11];
			explosiveTexture2 = clownSkin[12];
			explosiveTexture3 = clownSkin[13];
			sustainedTexture1 = clownSkin[14];
			sustainedTexture2 = clownSkin[15];
			sustainedTexture3 = clownSkin[16];
			deadTexture = clownSkin[17];
			
			clownHair.enabled = true;
			
			if(runSpeed != 2){
				runSpeed = 2;
				myAnimation["run1"].speed = 1.14f;
				myAnimation["run2"].speed = 1.14f;
				myAnimation["run3"].speed = 1.14f;
				myAnimation["run4"].speed = 1.14f;
				myAnimation["run5"].speed = 1.14f;
				myAnimation["run6"].speed = 1.14f;
			}
			if(meleeStrikeDelay != .32f){
				meleeStrikeDelay = .32f;
				meleeAnim.speed = 1.6f;
			}
			
			bonusMeleeDamage = 0;
			critMod = 0;
			bonusBulletDamage = 1;
			damageIntake = 2;
			housesWithCash = 60;
			bonusAmmoChance = 0;
			bonusCash = 1.5f;
			bonusExplosiveDamage = 1;
			bonusChainsawDamage = 1;
			bonusSustainedDamage = 1;

		}
		
		else if(whichSkin == 4){
		
			playerMeleeTexture = goreSkin[0];
			pistolTexture1 = goreSkin[1];
			pistolTexture2 = goreSkin[2];
			pistolTexture3 = goreSkin[3];
			shotgunTexture1 = goreSkin[4];
			shotgunTexture2 = goreSkin[5];
			shotgunTexture3 = goreSkin[6];
			automaticTexture1 = goreSkin[7];
			automaticTexture2 = goreSkin[8];
			automaticTexture3 = goreSkin[9];
			automaticTexture3b = goreSkin[10];
			explosiveTexture1 = goreSkin[11];
			explosiveTexture2 = goreSkin[12];
			explosiveTexture3 = goreSkin[13];
			sustainedTexture1 = goreSkin[14];
			sustainedTexture2 = goreSkin[15];
			sustainedTexture3 = goreSkin[16];
			deadTexture = goreSkin[17];
			
			goredana.enabled = true;
			
			if(runSpeed != 1.8f){
				runSpeed = 1.8f;
				myAnimation["run1"].speed = 1;
				myAnimation["run2"].speed = 1;
				myAnimation["run3"].speed = 1;
				myAnimation["run4"].speed = 1;
				myAnimation["run5"].speed = 1;
				myAnimation["run6"].speed = 1;
			}
			if(meleeStrikeDelay != .32f){
				meleeStrikeDelay = .32f;
				meleeAnim.speed = 1.6f;
			}
			
			bonusMeleeDamage = 0;
			critMod = 0;
			bonusBulletDamage = 1.2f;
			damageIntake = 3;
			housesWithCash = 20;
			bonusAmmoChance = 30;
			bonusCash = .9f;
			bonusExplosiveDamage = 1;
			bonusChainsawDamage = 1;
			bonusSustainedDamage = 1;
		}
		
		else if(whichSkin == 5){
		
			playerMeleeTexture = copSkin[0];
			pistolTexture1 = copSkin[1];
			pistolTexture2 = copSkin[2];
			pistolTexture3 = copSkin[3];
			shotgunTexture1 = copSkin[4];
			shotgunTexture2 = copSkin[5];
			shotgunTexture3 = copSkin[6];
			automaticTexture1 = copSkin[7];
			automaticTexture2 = copSkin[8];
			automaticTexture3 = copSkin[9];
			automaticTexture3b = copSkin[10];
			explosiveTexture1 = copSkin[11];
			explosiveTexture2 = copSkin[12];
			explosiveTexture3 = copSkin[13];
			sustainedTexture1 = copSkin[14];
			sustainedTexture2 = copSkin[15];
			sustainedTexture3 = copSkin[16];
			deadTexture = copSkin[17];
			
			if(runSpeed != 1.6f){
				runSpeed = 1.6f;
				myAnimation["run1"].speed = .9f;
				myAnimation["run2"].speed = .9f;
				myAnimation["run3"].speed = .9f;
				myAnimation["run4"].speed = .9f;
				myAnimation["run5"].speed = .9f;
				myAnimation["run6"].speed = .9f;
			}
			if(meleeStrikeDelay != .43f){
				meleeStrikeDelay = .43f;
				meleeAnim.speed = 1;
				
			}
			// With -1 a tier 1 swing deals 1*3-2-1 = 0 damage. Skin 5 is also the one skin that
			// gets the second melee weapon texture when a swing starts.
			bonusMeleeDamage = -1;
			critMod = -100;
			bonusBulletDamage = 1.75f;
			damageIntake = .75f;
			housesWithCash = 40;
			bonusAmmoChance = 0;
			bonusCash = .9f;
			bonusExplosiveDamage = 1;
			bonusChainsawDamage = 1;
			bonusSustainedDamage = 1;
		}
		
		else if(whichSkin == 6){
		
			playerMeleeTexture = docSkin[0];
			pistolTexture1 = docSkin[1];
			pistolTexture2 = docSkin[2];
			pistolTexture3 = docSkin[3];
			shotgunTexture1 = docSkin[4];
			shotgunTexture2 = docSkin[5];
			shotgunTexture3 = docSkin[6];
			automaticTexture1 = docSkin[7];
			automaticTexture2 = docSkin[8];
			automaticTexture3 = docSkin[9];
			automaticTexture3b = docSkin[10];
			explosiveTexture1 = docSkin[11];
			explosiveTexture2 = docSkin[12];
			explosiveTexture3 = docSkin[13];
			sustainedTexture1 = docSkin[14];
			sustainedTexture2 = docSkin[15];
			sustainedTexture3 = docSkin[16];
			deadTexture = docSkin[17];
			
			if(runSpeed != 1.8f){
				runSpeed = 1.8f;
				myAnimation["run1"].speed = 1;
				myAnimation["run2"].speed = 1;
				myAnimation["run3"].speed = 1;
				myAnimation["run4"].speed = 1;
				myAnimation["run5"].speed = 1;
				myAnimation["run6"].speed = 1;
			}
			if(meleeStrikeDelay != .32f){
				meleeStrikeDelay = .32f;
				meleeAnim.speed = 1.6f;
			}
			
			bonusMeleeDamage = 0;
			critMod = -100;
			bonusBulletDamage = 1;
			damageIntake = 1;
			housesWithCash = 40;
			bonusAmmoChance = 0;
			bonusCash = 1;
			bonusExplosiveDamage = 1;
			bonusChainsawDamage = 1;
			bonusSustainedDamage = 1;
		}
		
		else if(whichSkin == 7){
		
			playerMeleeTexture = workerSkin[0];
			pistolTexture1 = workerSkin[1];
			pistolTexture2 = workerSkin[2];
			pistolTexture3 = workerSkin[3];
			shotgunTexture1 = workerSkin[4];
			shotgunTexture2 = workerSkin[5];
			shotgunTexture3 = workerSkin[6];
			automaticTexture1 = workerSkin[7];
			automaticTexture2 = workerSkin[8];
			automaticTexture3 = workerSkin[9];
			automaticTexture3b = workerSkin[10];
			explosiveTexture1 = workerSkin[11];
			explosiveTexture2 = workerSkin[12];
			explosiveTexture3 = workerSkin[13];
			sustainedTexture1 = workerSkin[14];
			sustainedTexture2 = workerSkin[15];
			sustainedTexture3 = workerSkin[16];
			deadTexture = workerSkin[17];
			
			if(runSpeed != 1.8f){
				runSpeed = 1.8f;
				myAnimation["run1"].speed = 1;
				myAnimation["run2"].speed = 1;
				myAnimation["run3"].speed = 1;
				myAnimation["run4"].speed = 1;
				myAnimation["run5"].speed = 1;
				myAnimation["run6"].speed = 1;
			}
			if(meleeStrikeDelay != .32f){
				meleeStrikeDelay = .32f;
				meleeAnim.speed = 1.6f;
			}
			
			bonusMeleeDamage = 0;
			critMod = 0;
			bonusBulletDamage = 1;
			damageIntake = 1;
			housesWithCash = 40;
			bonusAmmoChance = 0;
			bonusCash = 1;
			bonusExplosiveDamage = 3.2f;
			bonusChainsawDamage = 4.5f;
			bonusSustainedDamage = .3f;
		}

	}
	
	/// <summary>
	/// Runs once per call. While driving with gas, the player and masterHouseList[6] both move by
	/// gas*deltaTime toward -x, so they advance together. Once out of the car, only that floor
	/// entry keeps moving and gas drops by 6 per second, e.g. gas 3 coasts for 0.5 s. Driving with
	/// no gas changes nothing. A decrement below zero is snapped back to 0 on the next call.
	/// </summary>
	public virtual void animateCar()
	{
		// Drive car - move the player and the floor by the current gas
		if(driving && gas > 0){
			Vector3 playerPosition = myTransform.position;
			playerPosition.x -= (gas * Time.deltaTime);
			myTransform.position = playerPosition;
			Vector3 floorPosition = masterHouseList[6].position;
			floorPosition.x -= (gas * Time.deltaTime);
			masterHouseList[6].position = floorPosition;
		}
		else if(driving == false && gas > 0){
			Vector3 coastingPosition = masterHouseList[6].position;
			coastingPosition.x -= (gas * Time.deltaTime);
			masterHouseList[6].position = coastingPosition;
			gas -= Time.deltaTime * 6;
		}
		else if(driving == false && gas <= 0){
			gas = 0;
		}
		
		
		//Only run over zombies if the car is moving
		if(gas > 0){
			// Runs on every call with gas, coasting included. Any non-null zombie whose x lies
			// strictly between vehicleFront and vehicleBack takes 10000 damage, so the front
			// transform must sit at the lower x.
			foreach(GameObject zombie in zombieList){
				if(zombie != null){
					if(zombie.transform.position.x > vehicleFront.position.x && zombie.transform.position.x < vehicleBack.position.x){
						hitZombieScript = (ZombieScript)zombie.GetComponent("ZombieScript");
						hitZombieScript.dealDamage(10000, 2);
					}
				}
			}
		}
		
		// Car sound
		if(helicopter == false){
			// The helicopter flag picks which loop is used. A loop starts only while driving with
			// gas, and stops only once out of the car, so a loop that is already playing keeps
			// going while driving with zero gas.
			if((gas > 0) && driving && engineLoopSound.isPlaying == false){
				engineLoopSound.Play();
			}
			else if(engineLoopSound.isPlaying == true && driving == false){
				engineLoopSound.Stop();
			}
		}
		else{
			if((gas > 0) && driving && helicopterSound.isPlaying == false){
				helicopterSound.Play();
			}
			else if(helicopterSound.isPlaying == true && driving == false){
				helicopterSound.Stop();
			}		
		}
	}
	
	/// <summary>
	/// Leaves the car: resets the door button state, marks the player outdoors and stops the fire
	/// clip for the current set. The door crossfade runs only if the player was driving.
	/// </summary>
	public virtual void ejectFromCar()
	{
		doorButton = 1;
		doorButtonReset = 0;
		
		indoors = false;
		
		myAnimation.Stop("fire"+animset);
		
		if(driving){
			doorAnim.CrossFade("idle", 1);
		}
		
		driving = false;
		// The player renderer comes back on, and switchSkin restores the skin's textures and
		// stats. Its guards leave the run and melee clip speeds alone when they already match.
		myRenderer.enabled = true;
		
		// Reset skin
		switchSkin(playerSkin);
		
		// Facing is reset to scale x 1, then the enter state is rewound and played by name.
		// enterAnim must belong to the current animset for the rewind to affect the clip that
		// plays.
		Vector3 scale = myTransform.localScale;
		scale.x = 1;
		myTransform.localScale = scale;
		// Play enter animation
		enterAnim.enabled = true;
		enterAnim.normalizedTime = 0;
		myAnimation.Play("enter" + animset);
	}
	
	/// <summary>
	/// Counts a single fake touch (0 or 1) from the left mouse button and aims inputRay through the
	/// cursor. When the button is up, inputRay keeps its last value and only the count shows there
	/// is no touch.
	/// </summary>
	public virtual void fakeTouches()
	{
		fakeTouchCount = 0;
		if(Input.GetMouseButton(0)){
			inputRay = cameraCamera.ScreenPointToRay(Input.mousePosition);
			fakeTouchCount += 1;
		}
	}
	
	// Having issues with HUD elements lining up with edges of screens when different aspect ratios are used
	// This checks to ensure placement is what we want, as it can be randomly off sometimes
	public virtual void HUDadjust()
	{
		// Runs once until hudAdjusted is cleared, and only while the camera object is active. Each
		// loop steps a corner 0.01 world units along x until its viewport x lies within 0.02 of
		// its screen edge, e.g. a corner at 0.05 moves until it is at or below 0.02. A loop can
		// only end if its step moves the corner toward that edge, and corners are never moved back
		// inward.
		if(hudAdjusted == false && cameraCamera.gameObject.active){
			hudAdjusted = true; //We only need to do this once per load (scene change back to main level)
			while(cameraCamera.WorldToViewportPoint(topLeftCorner.position).x > 0.020f){
				Vector3 topLeftPosition = topLeftCorner.position;
				topLeftPosition.x += 0.010f;
				topLeftCorner.position = topLeftPosition;
			}
			while(cameraCamera.WorldToViewportPoint(bottomLeftCorner.position).x > 0.020f){
				Vector3 bottomLeftPosition = bottomLeftCorner.position;
				bottomLeftPosition.x += 0.010f;
				bottomLeftCorner.position = bottomLeftPosition;
			}
			while(cameraCamera.WorldToViewportPoint(topRightCorner.position).x < 0.980f){
				Vector3 topRightPosition = topRightCorner.position;
				topRightPosition.x -= 0.010f;
				topRightCorner.position = topRightPosition;
			}
			while(cameraCamera.WorldToViewportPoint(bottomRightCorner.position).x < 0.980f){
				Vector3 bottomRightPosition = bottomRightCorner.position;
				bottomRightPosition.x -= 0.010f;
				bottomRightCorner.position = bottomRightPosition;
			}
		}
	}

	/// <summary>
	/// A Boo generator bound to one Playercontrol. Each enumeration builds a fresh Enumerator, so
	/// separate runs share no progress.
	/// </summary>
	[System.Serializable]
	internal sealed class LeakyCodeGenerator : GenericGenerator<WaitForSeconds>
	{
		internal Playercontrol owner;
		
		public LeakyCodeGenerator(Playercontrol self_) {
			owner = self_;
		}
		
		public override IEnumerator<WaitForSeconds> GetEnumerator()
		{
			return new LeakyCodeGenerator.Enumerator(owner);
		}
		
		[System.Serializable]
		internal sealed class Enumerator : GenericGeneratorEnumerator<WaitForSeconds>, IEnumerator
		{
			/// <summary>
			/// These fields keep working values across MoveNext calls, so the melee hit pass can
			/// run on the call after the delay.
			/// </summary>
			internal GameObject whichZombie;
			internal float distance;
			internal ZombieScript zombieScript;
			internal int zombieIndex;
			internal GameObject[] zombies;
			internal int zombieCount;
			internal Vector3 rightScale;
			internal Vector3 leftScale;
			internal Vector3 clampedPosition;
			internal Vector2 weaponOffset;
			internal Playercontrol owner;
			
			public Enumerator(Playercontrol self_) {
				owner = self_;
			}
			
			/// <summary>
			/// _state 1 means finished, and any later call returns false at once. State 2 is the
			/// resume after a melee delay and only runs the hit pass. Any other state reads input
			/// for walking, firing and starting a swing. Both paths then fade the fire weights, end
			/// a finished melee and update the world, then set state 1 and return false. One
			/// enumeration therefore covers one input pass plus at most one delayed melee hit.
			/// </summary>
			public override bool MoveNext()
			{
				if (_state == 1) {
					return false;
				}
				
				if (_state != 2) {
					if (!owner.meleeing) {
						// Right alone moves toward -x facing scale 1, and left alone moves toward
						// +x facing -1. Both or neither held plays idle, which is also when firing
						// uses the standing clip.
						if (owner.rightButton == 1 && owner.leftButton == 0) {
							owner.myTransform.Translate(-owner.runSpeed * owner.playerSpeedMod * Time.deltaTime, 0, 0);
							if (owner.myTransform.localScale.x != 1) {
								rightScale = owner.myTransform.localScale;
								rightScale.x = 1;
								owner.myTransform.localScale = rightScale;
							}
							owner.myAnimation.CrossFade("run" + owner.animset, 0.15f);
						} else if (owner.leftButton == 1 && owner.rightButton == 0) {
							owner.myTransform.Translate(owner.runSpeed * owner.playerSpeedMod * Time.deltaTime, 0, 0);
							if (owner.myTransform.localScale.x != -1) {
								leftScale = owner.myTransform.localScale;
								leftScale.x = -1;
								owner.myTransform.localScale = leftScale;
							}
							owner.myAnimation.CrossFade("run" + owner.animset, 0.15f);
							// levelStart's x is an upper limit when walking left: at levelStart x
							// 0, a step that lands on 0.03 is snapped back to 0.
							if (owner.myTransform.position.x > owner.levelStart.position.x) {
								clampedPosition = owner.myTransform.position;
								clampedPosition.x = owner.levelStart.position.x;
								owner.myTransform.position = clampedPosition;
							}
						} else {
							owner.myAnimation.CrossFade("idle" + owner.animset, 0.15f);
						}
						
						// Standing fire needs both directions or neither held and an expired
						// cooldown; holding exactly one direction falls through to the running
						// fire branch. Without autofire, fireButton becomes 2 so a held button
						// cannot fire again. The clip is rewound and given full weight before
						// fireBullet runs.
						if ((owner.fireButton == 1 && owner.leftButton == 0 && owner.rightButton == 0 && owner.fireCooldown <= 0) || (owner.fireButton == 1 && owner.leftButton == 1 && owner.rightButton == 1 && !(owner.fireCooldown > 0))) {
							if (!owner.autofire) {
								owner.fireButton = 2;
							}
							owner.fireAnim.normalizedTime = 0;
							owner.fireAnim.weight = 1;
							owner.myAnimation.Play("fire" + owner.animset);
							owner.fireBullet();
						} else if ((owner.fireButton == 1 && owner.leftButton == 1 && owner.fireCooldown <= 0) || (owner.fireButton == 1 && owner.rightButton == 1 && !(owner.fireCooldown > 0))) {
							if (!owner.autofire) {
								owner.fireButton = 2;
							}
							owner.runningfireAnim.normalizedTime = 0;
							owner.runningfireAnim.weight = 1;
							owner.myAnimation.Play("runningfire" + owner.animset);
							owner.fireBullet();
						}
					}
					
					// A swing starts only when the melee and fire clips are both at time 0 and the
					// player is outdoors. Setting meleeButton to 2 stops a held button from
					// starting another swing. The texture offset selects a third of the weapon
					// strip: tier 1 gives 0, tier 2 gives 0.3333 and tier 3 gives 0.6666. Yielding
					// skips the fade and world steps on this call, and the next MoveNext runs the
					// hit branch.
					if (owner.meleeButton == 1 && owner.meleeAnim.normalizedTime == 0 && owner.fireAnim.normalizedTime == 0 && !owner.indoors) {
						owner.meleeButton = 2;
						owner.meleeing = true;
						owner.myAnimation.Play("melee");
						owner.meleeWeaponRenderer.enabled = true;
						if (owner.playerSkin == 5) {
							owner.meleeWeaponRenderer.material.mainTexture = owner.meleeWeapons2;
						} else {
							owner.meleeWeaponRenderer.material.mainTexture = owner.meleeWeapons1;
						}
						weaponOffset = owner.meleeWeaponRenderer.material.mainTextureOffset;
						weaponOffset.x = owner.meleeTier * .3333f - .3333f;
						owner.meleeWeaponRenderer.material.mainTextureOffset = weaponOffset;
						owner.myRenderer.material.mainTexture = owner.playerMeleeTexture;
						return Yield(2, new WaitForSeconds(owner.meleeStrikeDelay));
					}
				}
				else if (owner.meleeing) {
					owner.swingSound.pitch = Random.Range(.87f, 1.17f);
					owner.swingSound.Play();
					zombieIndex = 0;
					zombies = owner.zombieList;
					zombieCount = zombies.Length;
					while (zombieIndex < zombieCount) {
						if (zombies[zombieIndex] != null) {
							// distance times facing scale gives how far ahead the zombie is. A hit
							// needs -0.4 < d < 1.6: facing scale 1 at x 5, a zombie at x 4 gives d
							// 1 and is hit, while one at x 6 gives -1 and is not. Damage is
							// tier*3-2+bonus, e.g. 7 at tier 3 with no bonus.
							distance = owner.myTransform.position.x - zombies[zombieIndex].transform.position.x;
							if (distance * owner.myTransform.localScale.x > -0.4f) {
								if (distance * owner.myTransform.localScale.x < 1.6f) {
									zombieScript = (ZombieScript)zombies[zombieIndex].GetComponent("ZombieScript");
									zombieScript.dealDamage(owner.meleeTier * 3 - 2 + owner.bonusMeleeDamage, 10 + owner.meleeTier);
								}
							}
						}
						zombieIndex++;
					}
				}
				
				// Once past half its length, a fire clip's weight drops 10 per second, so full
				// weight fades out in 0.1 s.
				if (owner.fireAnim.normalizedTime >= 0.5f) {
					owner.fireAnim.weight = owner.fireAnim.weight - 10 * Time.deltaTime;
				}
				if (owner.runningfireAnim.normalizedTime >= 0.5f) {
					owner.runningfireAnim.weight = owner.runningfireAnim.weight - 10 * Time.deltaTime;
				}
				// When the melee clip has finished at full weight, the current weapon is
				// reselected with silentMode set to 1 and the melee renderer is hidden. Clearing
				// meleeing lets movement and firing run again.
				if (owner.meleeAnim.normalizedTime >= 1 && owner.meleeAnim.weight == 1) {
					owner.silentMode = 1;
					owner.weaponSwap(owner.weapon);
					owner.myAnimation.Stop("melee");
					owner.meleeWeaponRenderer.enabled = false;
					owner.meleeing = false;
				}
				// While alive, not exiting and not in demo mode, the sidewalk scrolls and both
				// spawners run. When exitSequence is 2 or in demo mode, only the sidewalk scrolls.
				// Any other case, such as zero health, updates nothing.
				if (owner.health > 0 && owner.exitSequence == 0 && !owner.demoMode) {
					owner.endlessSidewalk();
					owner.spawnZombies();
					owner.spawnZombies2();
				} else if (owner.exitSequence == 2 || owner.demoMode == true) {
					owner.endlessSidewalk();
				}
				// Marks the enumerator finished, so this call and all later ones return false.
				YieldDefault(1);
				return false;
			}
		}
	}
}
