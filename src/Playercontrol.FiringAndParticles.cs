/*
 * Fires the current weapon, moves every queued flying piece, steers the camera and recycles two
 * sidewalk tiles around it. fireBullet spends one unit of ammo and sets fireCooldown. It picks
 * targets by comparing x positions against the sign of myTransform.localScale.x, then calls
 * dealDamage and plays sounds. Ejected casings go onto the five parallel collections shells,
 * shellsX, shellsY, shellsSpin and shellsMaterial with material 1. animateParticles moves every
 * entry, including gore codes 2 to 5, until it lands and is removed from all five at the same
 * index.
 */
using UnityEngine;

public partial class Playercontrol: MonoBehaviour {
	/// <summary>
	/// Each branch runs only when its weapon number is selected and has ammo; anything else falls
	/// through to the dry-fire branch at the end.
	/// </summary>
	virtual public void  fireBullet() {
		closestZombie = null;
		hitZombieScript = null;
		// lastDistance starts at 1000, so any zombie in front nearer than that can become the
		// target; if none qualifies, closestZombie stays null.
		lastDistance = 1000f;
		thisDistance = 0;
		float blastOffsetX = 0;
		float sustainedReach = 0;
		if (weapon == 1 && pistolAmmo > 0) {
			pistolAmmo--;
			fireCooldown = .15f;
			// The depot must hold shell1 to shell18; the wrap below cycles through them, so a
			// casing still in flight is moved again once the counter comes round.
			tempParticleTransform = (shellCasingDepot.Find("shell" + whichShell));
			// The x offset is multiplied by localScale.x so the ejection point mirrors with the
			// player's facing.
			tempParticleTransform.position = shellReference.position + new Vector3(.3f * myTransform.localScale.x, .18f, -.1f);
			tempParticleTransform.rotation = Quaternion.identity;
			whichShell++;
			if (whichShell > 18) {
				whichShell = 1;
			}
			shells.Push(tempParticleTransform);
			// Horizontal speed takes the sign of localScale.x while spin takes the opposite sign,
			// because the spin range is negative.
			shellsX.Push(Random.Range(1.7f, 3.7f) * myTransform.localScale.x);
			shellsY.Push(Random.Range(5.1f, 7.2f));
			shellsSpin.Push(Random.Range(-1.7f, -5.1f) * myTransform.localScale.x);
			shellsMaterial.Push(1);
			GameObject[] zombies = zombieList;
			for (int i = 0; i < zombies.Length; i++) {
				GameObject individual = zombies[i];
				if (individual) {
					// thisDistance*localScale.x is positive only for zombies on one side: with
					// localScale.x of 1, those at smaller x. Example: player at 5, zombies at 2
					// and 4 give 3 and 1, so the zombie at 4 is chosen and lastDistance becomes 1.
					thisDistance = myTransform.position.x - individual.transform.position.x;
					if (thisDistance * myTransform.localScale.x > 0) {
						if (thisDistance * myTransform.localScale.x < lastDistance) {
							closestZombie = individual;
							// The absolute value equals thisDistance*localScale.x when
							// localScale.x is 1 or -1, so later comparisons stay on the same
							// scale.
							lastDistance = Mathf.Abs(thisDistance);
						}
					}
				}
			}
			if (closestZombie) {
				hitZombieScript = (ZombieScript)closestZombie.GetComponent("ZombieScript");
				// Tiers are 1-based, so tier 1 reads pistolDamage[0]; the second argument is 1 for
				// bullets, 2 for blasts and damageType for sustained weapons.
				hitZombieScript.dealDamage(pistolDamage[pistolTier - 1], 1);
			}
			ammoDisplay();
			if (pistolTier == 3) {
				// soundToggler alternates two audio sources between shots and is shared with the
				// automatic branch.
				if (soundToggler == 0) {
					handgun2aSound.pitch = (Random.Range(.9f, 1.1f));
					handgun2aSound.Play();
					soundToggler = 1;
				}
				else {
					handgun2bSound.pitch = (Random.Range(.9f, 1.1f));
					handgun2bSound.Play();
					soundToggler = 0;
				}
			}
			else {
				if (soundToggler == 0) {
					handgun1Sound.pitch = Random.Range(.9f, 1.1f);
					handgun1Sound.Play();
					soundToggler = 1;
				}
				else {
					handgun1bSound.pitch = Random.Range(.9f, 1.1f);
					handgun1bSound.Play();
					soundToggler = 0;
				}
			}
		}
		else if (weapon == 2 && shotgunAmmo > 0) {
			shotgunAmmo--;
			fireCooldown = .4f;
			tempParticleTransform = (shellCasingDepot.Find("shotty" + whichShotty));
			tempParticleTransform.position = shellReference.position + new Vector3(.8f * myTransform.localScale.x, .18f, .1f);
			tempParticleTransform.rotation = Quaternion.identity;
			whichShotty++;
			// Only shotty1 and shotty2 are in this rotation.
			if (whichShotty > 2) {
				whichShotty = 1;
			}
			shells.Push(tempParticleTransform);
			shellsX.Push(Random.Range(1.7f, 3.7f) * myTransform.localScale.x);
			shellsY.Push(Random.Range(6.1f, 8.2f));
			shellsSpin.Push(Random.Range(-3.7f, -5.1f) * myTransform.localScale.x);
			shellsMaterial.Push(1);
			GameObject[] zombies = zombieList;
			for (int i = 0; i < zombies.Length; i++) {
				GameObject individual = zombies[i];
				if (individual) {
					thisDistance = myTransform.position.x - individual.transform.position.x;
					if (thisDistance * myTransform.localScale.x > 0) {
						if (thisDistance * myTransform.localScale.x < lastDistance) {
							closestZombie = individual;
							lastDistance = Mathf.Abs(thisDistance);
						}
					}
				}
			}
			if (closestZombie) {
				damage = shotgunDamage[shotgunTier - 1];
				hitZombieScript = (ZombieScript)closestZombie.GetComponent("ZombieScript");
				// Base damage is multiplied by five, loses five points per unit of distance and is
				// clamped to 1..100. Example: damage 10 at distance 3 gives 50 - 15 = 35; at
				// distance 12 it gives -10, raised to 1.
				hitZombieScript.dealDamage(Mathf.Clamp(damage + damage * 4 - Mathf.RoundToInt(lastDistance * 5), 1, 100), 1);
			}
			ammoDisplay();
			if (Random.Range(0, 2) == 0) {
				shotgun1Sound.Play();
			}
			else {
				shotgun2Sound.Play();
			}
		}
		else if (weapon == 3 && automaticAmmo > 0) {
			automaticAmmo--;
			// automaticROF holds the per-tier delay between shots, used directly as the cooldown.
			fireCooldown = automaticROF[automaticTier - 1];
			tempParticleTransform = (shellCasingDepot.Find("shell" + whichShell));
			if (automaticTier == 1) {
				tempParticleTransform.position = shellReference.position + new Vector3(.3f * myTransform.localScale.x, .18f, -.1f);
			}
			else {
				tempParticleTransform.position = shellReference.position + new Vector3(.9f * myTransform.localScale.x, 0, .1f);
			}
			tempParticleTransform.rotation = Quaternion.identity;
			whichShell++;
			if (whichShell > 18) {
				whichShell = 1;
			}
			shells.Push(tempParticleTransform);
			shellsX.Push(Random.Range(1.7f, 3.7f) * myTransform.localScale.x);
			shellsY.Push(Random.Range(5.1f, 7.2f));
			shellsSpin.Push(Random.Range(-1.7f, -5.1f) * myTransform.localScale.x);
			shellsMaterial.Push(1);
			GameObject[] zombies = zombieList;
			for (int i = 0; i < zombies.Length; i++) {
				GameObject individual = zombies[i];
				if (individual) {
					thisDistance = myTransform.position.x - individual.transform.position.x;
					if (thisDistance * myTransform.localScale.x > 0) {
						if (thisDistance * myTransform.localScale.x < lastDistance) {
							closestZombie = individual;
							lastDistance = Mathf.Abs(thisDistance);
						}
					}
				}
			}
			if (closestZombie) {
				hitZombieScript = (ZombieScript)closestZombie.GetComponent("ZombieScript");
				hitZombieScript.dealDamage(automaticDamage[automaticTier - 1], 1);
			}
			ammoDisplay();
			// Tier 3 always uses minigun1Sound and leaves soundToggler unchanged.
			if (automaticTier == 3) {
				minigun1Sound.pitch = Random.Range(.9f, 1.1f);
				minigun1Sound.Play();
			}
			else if (soundToggler == 0) {
				automatic1Sound.pitch = Random.Range(.9f, 1.1f);
				automatic1Sound.Play();
				soundToggler = 1;
			}
			else {
				automatic1bSound.pitch = Random.Range(.9f, 1.1f);
				automatic1bSound.Play();
				soundToggler = 0;
			}
		}
		else if (weapon == 4 && explosiveAmmo > 0) {
			explosiveAmmo--;
			fireCooldown = .55f;
			// Default blast point, 2.65 units ahead in the same sign convention as the target
			// search, used when no zombie is in front.
			blastOffsetX = 2.65f * -myTransform.localScale.x;
			GameObject[] aimZombies = zombieList;
			for (int i = 0; i < aimZombies.Length; i++) {
				GameObject individual = aimZombies[i];
				if (individual) {
					thisDistance = myTransform.position.x - individual.transform.position.x;
					if (thisDistance * myTransform.localScale.x > 0) {
						if (thisDistance * myTransform.localScale.x < lastDistance) {
							closestZombie = individual;
							lastDistance = Mathf.Abs(thisDistance);
						}
					}
				}
			}
			if (closestZombie) {
				blastOffsetX = closestZombie.transform.position.x - myTransform.position.x;
			}
			// Keeps the blast at least .8*explosiveTier away. Example: at tier 2 a zombie 1 unit
			// away moves the blast out to 1.6, so the damage window below starts at 0.
			if (Mathf.Abs(blastOffsetX) < .8f * explosiveTier) {
				blastOffsetX = .8f * explosiveTier * -myTransform.localScale.x;
			}
			if (explosiveTier == 1) {
				generateExplosion(new Vector3(1.5f, 1.5f, 1.5f), blastOffsetX);
			}
			else if (explosiveTier == 2) {
				generateExplosion(new Vector3(2.1f, 2.1f, 2.1f), blastOffsetX);
			}
			else if (explosiveTier == 3) {
				generateExplosion(new Vector3(2.7f, 2.7f, 2.7f), blastOffsetX);
			}
			GameObject[] blastZombies = zombieList;
			for (int i = 0; i < blastZombies.Length; i++) {
				GameObject individual = blastZombies[i];
				if (individual) {
					thisDistance = myTransform.position.x - individual.transform.position.x;
					// Every zombie whose forward distance lies strictly inside |blastOffsetX| ±
					// .8*explosiveTier is hit, not only the target. Example: tier 1 with the blast
					// at 3 hits distances between 2.2 and 3.8.
					if (thisDistance * myTransform.localScale.x > Mathf.Abs(blastOffsetX) - .8f * explosiveTier && thisDistance * myTransform.localScale.x < Mathf.Abs(blastOffsetX) + .8f * explosiveTier) {
						hitZombieScript = (ZombieScript)individual.GetComponent("ZombieScript");
						hitZombieScript.dealDamage(explosiveDamage[explosiveTier - 1], 2);
					}
				}
			}
			ammoDisplay();
			explosionSound.pitch = Random.Range(.9f, 1.1f);
			explosionSound.Play();
		}
		else if (weapon == 5 && sustainedAmmo > 0) {
			sustainedAmmo--;
			fireCooldown = .1f;
			// Sustained weapons hit every zombie in front within sustainedReach, not only the
			// nearest.
			sustainedReach = sustainedRange[sustainedTier - 1];
			if (sustainedTier == 1) {
				// damageType is a field, so a tier outside 1 to 3 keeps its earlier value.
				damageType = 3;
			}
			else if (sustainedTier == 2) {
				damageType = 4;
			}
			else if (sustainedTier == 3) {
				damageType = 5;
			}
			GameObject[] zombies = zombieList;
			for (int i = 0; i < zombies.Length; i++) {
				GameObject individual = zombies[i];
				if (individual) {
					thisDistance = myTransform.position.x - individual.transform.position.x;
					if (thisDistance * myTransform.localScale.x > 0) {
						if (thisDistance * myTransform.localScale.x < sustainedReach) {
							hitZombieScript = (ZombieScript)individual.GetComponent("ZombieScript");
							hitZombieScript.dealDamage(sustainedDamage[sustainedTier - 1], damageType);
							if (damageType == 3) {
								// Only set to true here; this method never clears it.
								chainsawingSomething = true;
							}
						}
					}
				}
			}
			if (sustainedTier == 3) {
				laserRoot.position = shellReference.position;
				laserRoot.localScale = new Vector3(myTransform.localScale.x, laserRoot.localScale.y, laserRoot.localScale.z);
				// A running laser clip is rewound to 10% instead of played again, so shots every
				// .1 seconds keep it near its start.
				if (laserAnimation["laser"].enabled == true) {
					laserAnimation["laser"].normalizedTime = .1f;
				}
				else {
					laserAnimation.Play();
				}
			}
			ammoDisplay();
			if (sustainedTier == 1) {
				// A volume of exactly 0 stays at 0; any other volume is re-randomized to .6 to .8
				// on each shot.
				if (!(chainsawSound.volume == 0)) {
					chainsawSound.volume = Random.Range(.6f, .8f);
				}
				chainsawSound.pitch = Random.Range(1f, 1.1f);
				chainsawSound.Play();
			}
			else if (sustainedTier == 2) {
				// The loop starts only when it is not already playing, and the burst plays only
				// with that start, so continuous firing does not restack them.
				if (!flamerLoopSound.isPlaying) {
					flamerLoopSound.Play();
					flamerBurstSound.pitch = Random.Range(.9f, 1.1f);
					flamerBurstSound.Play();
				}
			}
			else if (sustainedTier == 3) {
				if (!laserLoopSound.isPlaying) {
					laserLoopSound.Play();
					laserBurstSound.pitch = Random.Range(.9f, 1.1f);
					laserBurstSound.Play();
				}
			}
		}
		else {
			// Reached with no ammo or an unrecognized weapon: a three-second cooldown, the
			// dry-fire sound and both firing animations disabled.
			fireCooldown = 3f;
			dryFireSound.Play();
			fireAnim.enabled = false;
			runningfireAnim.enabled = false;
		}
	}
	/// <summary>
	/// Each entry moves by its stored velocity times Time.deltaTime, so speeds are units per second
	/// and gravity is 35 units per second squared.
	/// </summary>
	virtual public void  animateParticles() {
		Transform shellTransform = null;
		groundDecal = null;
		Vector3 shellAngles;
		int x = 0;
		// Entries can be removed inside the loop; each removal is followed by x-- so the entry
		// that slides into slot x is not skipped.
		for (; x < shells.length; x++) {
			shellMaterial = System.Convert.ToInt32(shellsMaterial[x]);
			// Material 6 entries neither move nor get removed here.
			if (shellMaterial != 6) {
				shellTransform = (shells[x] as Transform);
				shellVelocityX = System.Convert.ToSingle(shellsX[x]);
				shellVelocityY = System.Convert.ToSingle(shellsY[x]);
				shellSpin = System.Convert.ToSingle(shellsSpin[x]);
				shellTransform.Translate(shellVelocityX * Time.deltaTime, shellVelocityY * Time.deltaTime, 0, Space.World);
				// 777 is the spin pushed for blood. Such a piece is turned to match its vertical
				// speed instead of spinning; other spins are revolutions per second, times 360 for
				// degrees.
				if (shellSpin != 777) {
					shellTransform.Rotate(0, 0, shellSpin * 360 * Time.deltaTime);
				}
				else if (shellVelocityX > 0) {
					// vy of -10 or lower gives 180 degrees, vy 0 gives 270 and vy of 10 or higher
					// gives 360.
					angleCalc = Mathf.Clamp(shellVelocityY + 10, 0, 20) / 2;
					shellAngles = shellTransform.localEulerAngles;
					shellAngles.z = angleCalc * 18 + 180;
					shellTransform.localEulerAngles = shellAngles;
				}
				else {
					// For pieces moving toward smaller x, vy of 10 or higher gives 0 degrees, vy 0
					// gives 90 and vy of -10 or lower gives 180.
					angleCalc = (Mathf.Clamp(shellVelocityY - 10, -20, 0)) / 2;
					shellAngles = shellTransform.localEulerAngles;
					shellAngles.z = angleCalc * -18;
					shellTransform.localEulerAngles = shellAngles;
				}
				// Gravity updates the stored speed first, while the landing checks below still
				// read shellVelocityY, the speed before this step.
				shellsY[x] = shellVelocityY - 35 * Time.deltaTime;
				if (shellMaterial == 1) {
					// A casing reaching y .08 while falling no faster than 8 stops: it is parked
					// at y -5 out of view and removed from all five collections at index x.
					if (shellTransform.position.y <= .08f && shellVelocityY >= -8) {
						shellTransform.position = new Vector3(shellTransform.position.x, -5, shellTransform.position.z);
						shells.RemoveAt(x);
						shellsX.RemoveAt(x);
						shellsY.RemoveAt(x);
						shellsSpin.RemoveAt(x);
						shellsMaterial.RemoveAt(x);
						x--;
					}
					else if (shellTransform.position.y <= .08f) {
						// A faster casing bounces: it goes back to .08 and its vertical speed is
						// reversed and halved, so -12 becomes 6.
						shellTransform.position = new Vector3(shellTransform.position.x, .08f, shellTransform.position.z);
						shellsY[x] = shellVelocityY * -.5f;
					}
				}
				else {
					if (shellMaterial == 2) {
						if (shellTransform.position.y <= .08f) {
							// Landed organs leave a mark from pile1 to pile5 at the piece's x, y
							// -.02 and z +.1; the piece is then hidden and removed, and continue
							// skips the other material checks.
							groundDecal = (shellCasingDepot.Find("pile" + whichMeatPile));
							groundDecal.position = shellTransform.position;
							groundDecal.position = new Vector3(groundDecal.position.x, -.02f, groundDecal.position.z);
							groundDecal.position = new Vector3(groundDecal.position.x, groundDecal.position.y, groundDecal.position.z + .1f);
							groundDecal.rotation = Quaternion.identity;
							whichMeatPile++;
							if (whichMeatPile > 5) {
								whichMeatPile = 1;
							}
							shellTransform.position = new Vector3(shellTransform.position.x, -5, shellTransform.position.z);
							shells.RemoveAt(x);
							shellsX.RemoveAt(x);
							shellsY.RemoveAt(x);
							shellsSpin.RemoveAt(x);
							shellsMaterial.RemoveAt(x);
							x--;
							continue;
						}
					}
					if (shellMaterial == 3) {
						if (shellTransform.position.y <= .08f) {
							// Limbs leave marks from bonepile1 to bonepile5 the same way.
							groundDecal = (shellCasingDepot.Find("bonepile" + whichBonepile));
							groundDecal.position = shellTransform.position;
							groundDecal.position = new Vector3(groundDecal.position.x, -.02f, groundDecal.position.z);
							groundDecal.position = new Vector3(groundDecal.position.x, groundDecal.position.y, groundDecal.position.z + .1f);
							groundDecal.rotation = Quaternion.identity;
							whichBonepile++;
							if (whichBonepile > 5) {
								whichBonepile = 1;
							}
							shellTransform.position = new Vector3(shellTransform.position.x, -5, shellTransform.position.z);
							shells.RemoveAt(x);
							shellsX.RemoveAt(x);
							shellsY.RemoveAt(x);
							shellsSpin.RemoveAt(x);
							shellsMaterial.RemoveAt(x);
							x--;
							continue;
						}
					}
					if (shellMaterial == 4) {
						if (shellTransform.position.y <= .08f) {
							// Blood uses a larger mark pool, puddle1 to puddle15.
							groundDecal = (shellCasingDepot.Find("puddle" + whichPuddle));
							groundDecal.position = shellTransform.position;
							groundDecal.position = new Vector3(groundDecal.position.x, -.02f, groundDecal.position.z);
							groundDecal.position = new Vector3(groundDecal.position.x, groundDecal.position.y, groundDecal.position.z + .1f);
							groundDecal.rotation = Quaternion.identity;
							whichPuddle++;
							if (whichPuddle > 15) {
								whichPuddle = 1;
							}
							shellTransform.position = new Vector3(shellTransform.position.x, -5, shellTransform.position.z);
							shells.RemoveAt(x);
							shellsX.RemoveAt(x);
							shellsY.RemoveAt(x);
							shellsSpin.RemoveAt(x);
							shellsMaterial.RemoveAt(x);
							x--;
							continue;
						}
					}
					if (shellMaterial == 5) {
						if (shellTransform.position.y <= .08f) {
							// Material 5 disappears on landing and leaves no mark.
							shellTransform.position = new Vector3(shellTransform.position.x, -5, shellTransform.position.z);
							shells.RemoveAt(x);
							shellsX.RemoveAt(x);
							shellsY.RemoveAt(x);
							shellsSpin.RemoveAt(x);
							shellsMaterial.RemoveAt(x);
							x--;
						}
					}
				}
			}
		}
	}
	virtual public void  cameraAnimation() {
		if (!indoors) {
			// Only a localScale.x of exactly 1 takes this branch; any other value aims at the +.7
			// side.
			if (myTransform.localScale.x == 1) {
				// Lerp with 5.5*Time.deltaTime closes a fraction of the gap each frame, about 9%
				// at 60 frames per second.
				cameraTransform.position = new Vector3(Mathf.Lerp(cameraTransform.position.x, myTransform.position.x - .7f, 5.5f * Time.deltaTime), cameraTransform.position.y, cameraTransform.position.z);
				cameraTransform.position = new Vector3(cameraTransform.position.x, Mathf.Lerp(cameraTransform.position.y, .8321476f, 5.5f * Time.deltaTime), cameraTransform.position.z);
			}
			else {
				cameraTransform.position = new Vector3(Mathf.Lerp(cameraTransform.position.x, myTransform.position.x + .7f, 5.5f * Time.deltaTime), cameraTransform.position.y, cameraTransform.position.z);
				cameraTransform.position = new Vector3(cameraTransform.position.x, Mathf.Lerp(cameraTransform.position.y, .8321476f, 5.5f * Time.deltaTime), cameraTransform.position.z);
			}
			// Keeps the camera x between levelEnd.x + 3 and levelStart.x - 3, so levelStart is
			// treated as the larger x.
			if (cameraTransform.position.x > levelStart.position.x - 3) {
				cameraTransform.position = new Vector3(levelStart.position.x - 3, cameraTransform.position.y, cameraTransform.position.z);
			}
			else if (cameraTransform.position.x < levelEnd.position.x + 3) {
				cameraTransform.position = new Vector3(levelEnd.position.x + 3, cameraTransform.position.y, cameraTransform.position.z);
			}
		}
		else if (indoors && !driving) {
			// Indoors on foot, the camera centers on door, rises toward y 1.1 and has no level
			// bounds.
			cameraTransform.position = new Vector3(Mathf.Lerp(cameraTransform.position.x, door.position.x, 5.5f * Time.deltaTime), cameraTransform.position.y, cameraTransform.position.z);
			cameraTransform.position = new Vector3(cameraTransform.position.x, Mathf.Lerp(cameraTransform.position.y, 1.1f, 5.5f * Time.deltaTime), cameraTransform.position.z);
		}
		else if (indoors && driving) {
			// Indoors while driving, it follows door.x - 1.7 at the faster rate 9.5 and applies
			// the same level bounds.
			cameraTransform.position = new Vector3(Mathf.Lerp(cameraTransform.position.x, door.position.x - 1.7f, 9.5f * Time.deltaTime), cameraTransform.position.y, cameraTransform.position.z);
			cameraTransform.position = new Vector3(cameraTransform.position.x, Mathf.Lerp(cameraTransform.position.y, .8321476f, 9.5f * Time.deltaTime), cameraTransform.position.z);
			if (cameraTransform.position.x > levelStart.position.x - 3) {
				cameraTransform.position = new Vector3(levelStart.position.x - 3, cameraTransform.position.y, cameraTransform.position.z);
			}
			else if (cameraTransform.position.x < levelEnd.position.x + 3) {
				cameraTransform.position = new Vector3(levelEnd.position.x + 3, cameraTransform.position.y, cameraTransform.position.z);
			}
		}
	}
	virtual public void  endlessSidewalk() {
		// Each tile is kept within 8 units of the camera by jumping 16 units. Example: camera at
		// 20 and sidewalk1 at 10 give -10, so the tile moves to 26. The else-if chain moves at
		// most one tile per call.
		if (sidewalk1.position.x - cameraTransform.position.x >= 8) {
			sidewalk1.position = new Vector3(sidewalk1.position.x - 16, sidewalk1.position.y, sidewalk1.position.z);
		}
		else if (sidewalk1.position.x - cameraTransform.position.x < -8) {
			sidewalk1.position = new Vector3(sidewalk1.position.x + 16, sidewalk1.position.y, sidewalk1.position.z);
		}
		else if (sidewalk2.position.x - cameraTransform.position.x >= 8) {
			sidewalk2.position = new Vector3(sidewalk2.position.x - 16, sidewalk2.position.y, sidewalk2.position.z);
		}
		else if (sidewalk2.position.x - cameraTransform.position.x < -8) {
			sidewalk2.position = new Vector3(sidewalk2.position.x + 16, sidewalk2.position.y, sidewalk2.position.z);
		}
	}
}
