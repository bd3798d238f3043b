using UnityEngine;
using System.Collections;

[System.Serializable]
public class AIcontrol : MonoBehaviour {
	public Transform shellReference;
	public float minimumDistance = 4;
	public float minMoveWait = 0.3f;
	public float maxMoveWait = 2.0f;
	public float minDesiredDistance = 0.8f;
	public float maxDesiredDistance = 2.1f;
	public float runSpeed = 2.0f;
	public float shootingRange = 5.0f;
	public float maxShootDelay = 1.0f;
	public float speedMod = 1.0f;
	private float movementTarget = 0;
	public Playercontrol playerScript;
	public Transform playerTransform;
	public int health = 30;
	public Transform myTransform;
	public Animation myAnimation;
	public Renderer myRenderer;
	public Renderer clownHair;
	public Renderer bandana;
	public Renderer goredana;
	public int animset = 1;
	public int soundToggler2;
	
	public string runString = "run1";
	public string idleString = "idle1";
	public string fireString = "fire1";
	public string runningfireString = "runningfire1";
	
	public int AIState = 0;
	public AnimationState pingAnim;
	public Texture2D aliveTexture;
	public Texture2D deadTexture;
	private float playerDistance;
	public float moveDelay = 0;
	public float shootDelay = 0;
	
	private ZombieScript victimScript;
	private Transform tempParticleTransform;
	
	private int randomRoll;
	private int randomGun;
	private Transform bloodTransform;
	
	
	/// <summary>
	/// Runs once on load so the animation layers, wrap modes and mixing transforms exist before
	/// generateAI or the per-frame AI start playing or cross-fading these clips.
	/// </summary>
	public void Awake() {
		initAnim();
	}
	
	public void Update () {
	    AI();
	}
	
	/// <summary>
	/// Each frame runs these steps in order: pick the speed factor from the hit reaction, choose a
	/// new x target when moveDelay runs out, walk toward that target, then look for a zombie to
	/// shoot once shootDelay has expired; nothing runs unless AIState is 0 and health is above 0.
	/// </summary>
	public void AI() {
		// While the hit-reaction clip is playing, walking slows to a fifth; with runSpeed 2 at 60
		// frames a second a step shrinks from about 0.033 to 0.0067 units.
		if (pingAnim.enabled) {
			speedMod = 0.2f;
		}
		else {
			speedMod = 1.0f;
		}
		
		//if player is alive
		if ((AIState == 0) && (health > 0)) {
			// Signed x gap, positive when this character stands to the right of the player.
			playerDistance = myTransform.position.x - playerTransform.position.x;
			
			//update target position
			if ((moveDelay > 0) && (Mathf.Abs(playerDistance) <= minimumDistance)) {
				moveDelay -= Time.deltaTime;
			}
			if (Mathf.Abs(playerDistance) > minimumDistance) {
				moveDelay = 0;
			}
			
			if (moveDelay <= 0) {
				// Picks either side of the player with equal odds; with the defaults and the
				// player at x 10, the right side gives 10.4 to 11.05 and the left side 7.9 to 9.2.
				if (Random.Range(0, 2) == 0) {
					movementTarget = playerTransform.position.x + Random.Range(minDesiredDistance/2, maxDesiredDistance/2);
				}
				else {
					movementTarget = playerTransform.position.x - Random.Range(minDesiredDistance, maxDesiredDistance);
				}
				
				moveDelay = Random.Range(minMoveWait, maxMoveWait);
			}
		
			//movement AI
			if (myTransform.position.x < movementTarget - 0.1f) {
				if (myTransform.localScale.x != -1) {
					Vector3 tempScale = myTransform.localScale;
					tempScale.x = -1;
					myTransform.localScale = tempScale;
				}
				Vector3 tempPosition = myTransform.position;
				tempPosition.x += Time.deltaTime * runSpeed * speedMod;
				myTransform.position = tempPosition;
				myAnimation.CrossFade(runString, 0.2f);
			}
			else {
				if (myTransform.position.x > movementTarget + 0.1f) {
					if (myTransform.localScale.x != 1) {
						Vector3 tempScale = myTransform.localScale;
						tempScale.x = 1;
						myTransform.localScale = tempScale;
					}
					Vector3 tempPosition = myTransform.position;
					tempPosition.x -= Time.deltaTime * runSpeed * speedMod;
					myTransform.position = tempPosition;
					myAnimation.CrossFade(runString, 0.2f);
				}
				else {
					myAnimation.CrossFade(idleString, 0.15f);
				}
			}
			
			//shooting / target AI
			
			if (shootDelay > 0) {
				shootDelay -= Time.deltaTime;
			}
			else if (!(shootDelay > 0) && !(Mathf.Abs(playerDistance) > minimumDistance)){
				float zombieDistance = 0;
				// Starts as a large value so the first valid zombie always becomes the nearest one
				// found.
				float targetDistance = 100.0f;
				
				GameObject target = null;
				for (int zombieIndex = 0; zombieIndex < playerScript.zombieList.Length; zombieIndex++) {
					if (playerScript.zombieList[zombieIndex]) {
						zombieDistance = myTransform.position.x - playerScript.zombieList[zombieIndex].transform.position.x;
						// The product is positive only for a zombie in front: with scale 1 the
						// character faces smaller x, so a zombie at a smaller x gives a positive
						// zombieDistance.
						if (zombieDistance * myTransform.localScale.x > 0) {
							if (!(zombieDistance * myTransform.localScale.x >= targetDistance)) {
								// Only zombies within 4.3 units of the player count, so the AI
								// ignores zombies far from the player even when they are close to
								// itself.
								if (Mathf.Abs(playerTransform.position.x - playerScript.zombieList[zombieIndex].transform.position.x) < 4.3f) {
									target = playerScript.zombieList[zombieIndex];
									targetDistance = Mathf.Abs(zombieDistance);
								}
							}
						}
					}
				}
				
				// When nothing qualifies in front, the same search runs over zombies behind, where
				// the product is negative.
				if (!target && (playerDistance <= minimumDistance)) {
					for (int zombieIndex = 0; zombieIndex < playerScript.zombieList.Length; zombieIndex++) {
						if (playerScript.zombieList[zombieIndex]) {
							zombieDistance = myTransform.position.x - playerScript.zombieList[zombieIndex].transform.position.x;
							if (!(zombieDistance * myTransform.localScale.x >= 0)) {
								if (!(Mathf.Abs(zombieDistance) >= targetDistance)) {
									if ((Mathf.Abs(playerTransform.position.x - playerScript.zombieList[zombieIndex].transform.position.x) < 4.3f)) {
										target = playerScript.zombieList[zombieIndex];
										targetDistance = Mathf.Abs(zombieDistance);
									}
								}
							}
						}
					}
					
					
					// Turns around to face the rear target and pins movementTarget to the current
					// x with a fresh moveDelay, so the character stands to shoot instead of
					// walking off straight away.
					if (target) {
						Vector3 tempScale = myTransform.localScale;
						tempScale.x = tempScale.x * -1;
						myTransform.localScale = tempScale;
		   				movementTarget = myTransform.position.x;
						moveDelay = Random.Range(minMoveWait, maxMoveWait);
					}
				}
				
				// targetDistance is already an absolute distance, so this compares the nearest
				// target against shootingRange.
				if (target && (Mathf.Abs(targetDistance) < shootingRange)) {
	   				// Uses the same 0.1 dead zone as movement to choose between the standing and
	   				// the running firing clip.
	   				if (!(myTransform.position.x > movementTarget + 0.1f) && !(myTransform.position.x < movementTarget - 0.1f)) {
	      				myAnimation.Play(fireString);
	      			}
					else {
						myAnimation.Play(runningfireString);
					}
					
					if (animset == 1) {
						playerScript.handgun1Sound.pitch = Random.Range(0.9f, 1.1f);
						playerScript.handgun1Sound.Play();
						// Casings come from a fixed pool of children named shell1 to shell18,
						// reused in a cycle by wrapping whichShell back to 1.
						tempParticleTransform = playerScript.shellCasingDepot.Find("shell" + playerScript.whichShell);
						tempParticleTransform.position = shellReference.position + new Vector3(0.3f * myTransform.localScale.x, 0.18f, -0.1f);
						tempParticleTransform.rotation = Quaternion.identity;
						playerScript.whichShell++;
						if (playerScript.whichShell > 18) {
							playerScript.whichShell = 1;
						}
						// Each casing adds one entry to each of the five stacks so they stay in
						// step; the sideways speed and spin are multiplied by localScale.x so the
						// casing flies out on the side the character faces.
						playerScript.shells.Push(tempParticleTransform);
						playerScript.shellsX.Push(Random.Range(1.7f, 3.7f) * myTransform.localScale.x);
						playerScript.shellsY.Push(Random.Range(5.1f, 7.2f));
						playerScript.shellsSpin.Push(Random.Range(-1.7f, -5.1f) * myTransform.localScale.x);
						playerScript.shellsMaterial.Push(1);
					}
					else {
						if (Random.Range(0, 2) == 0) {
							playerScript.shotgun1Sound.Play();
						}
						else {
							playerScript.shotgun2Sound.Play();
						}
						// The shotgun has only two pooled shells, shotty1 and shotty2, so a third
						// shot reuses the first.
						tempParticleTransform = playerScript.shellCasingDepot.Find("shotty" + playerScript.whichShotty);
						tempParticleTransform.position = shellReference.position + new Vector3(0.8f * myTransform.localScale.x, 0.18f, 0.1f);
						tempParticleTransform.rotation = Quaternion.identity;
						playerScript.whichShotty++;
						if (playerScript.whichShotty > 2) {
							playerScript.whichShotty = 1;
						}
						playerScript.shells.Push(tempParticleTransform);
						playerScript.shellsX.Push(Random.Range(1.7f, 3.7f) * myTransform.localScale.x);
						playerScript.shellsY.Push(Random.Range(6.1f, 8.2f));
						playerScript.shellsSpin.Push(Random.Range(-3.7f, -5.1f) * myTransform.localScale.x);
						playerScript.shellsMaterial.Push(1);
					}
					
					victimScript = (ZombieScript) target.GetComponent("ZombieScript");
					// Damage grows with the player's level: level 1 gives 1, level 3 gives 1 +
					// round(0.9) = 2, and level 5 gives 1 + round(1.8) = 3.
					victimScript.dealDamage(1 + Mathf.RoundToInt((playerScript.level - 1) * 0.45f), 1);
				}
				
				// The cooldown resets whether or not a shot was fired, so the zombie search runs
				// at most once every maxShootDelay seconds.
				shootDelay = maxShootDelay;
			}
		}
	}
	
	/// <summary>
	/// Respawns the character with a random look and gun, resets health and timers, places it at
	/// the player's x, and turns Update back on after a death.
	/// </summary>
	public void generateAI() {
		myAnimation.Stop();
		
		clownHair.enabled = false;
		bandana.enabled = false;
		goredana.enabled = false;
		//generate artwork
		randomRoll = Random.Range(1, 8);
		randomGun = Random.Range(1, 7);
		
		if (randomRoll == 1) {
			aliveTexture = playerScript.hickSkin[randomGun];
			deadTexture = playerScript.hickSkin[17];
		}
		else if (randomRoll == 2) {
			aliveTexture = playerScript.ninjaSkin[randomGun];
			deadTexture = playerScript.ninjaSkin[17];
			bandana.enabled = true;
		}
		else if (randomRoll == 3) {
			aliveTexture = playerScript.clownSkin[randomGun];
			deadTexture = playerScript.clownSkin[17];
			clownHair.enabled = true;
		}
		else if (randomRoll == 4) {
			aliveTexture = playerScript.goreSkin[randomGun];
			deadTexture = playerScript.goreSkin[17];
			goredana.enabled = true;
		}
		else if (randomRoll == 5) {
			aliveTexture = playerScript.copSkin[randomGun];
			deadTexture = playerScript.copSkin[17];
		}
		else if (randomRoll == 6) {
			aliveTexture = playerScript.docSkin[randomGun];
			deadTexture = playerScript.docSkin[17];
		}
		else if (randomRoll == 7) {
			aliveTexture = playerScript.workerSkin[randomGun];
			deadTexture = playerScript.workerSkin[17];
		}
		myRenderer.material.mainTexture = aliveTexture;
		
	
		//gun type
		if (randomGun > 3) {
			animset = 2;
			maxShootDelay = 0.7f; // shotgun fire delay
			    		
			runString = "run2";
			idleString = "idle2";
			fireString = "fire2";
			runningfireString = "runningfire2";
		}
		else {
			animset = 1;
			maxShootDelay = 0.5f;	
		
			runString = "run1";
			idleString = "idle1";
			fireString = "fire1";
			runningfireString = "runningfire1";
		}
		
		health = 40;
		myAnimation.Play("idle" + animset); 
		// The hit-reaction state matches the gun's clip set; AI reads its enabled flag each frame
		// to slow movement.
		pingAnim = myAnimation["ping" + animset];
		moveDelay = 0;
		// Gives a one-second pause after spawning before the first shot.
		shootDelay = 1.0f;
		
	
		Vector3 tempPosition = myTransform.position;
		tempPosition.x = playerTransform.position.x;
		myTransform.position = tempPosition;
		// Starts after idle on layer 4, so it overrides the lower layers until it ends.
		myAnimation.Play("enter" + animset);
		
		tempPosition = myTransform.position;
		tempPosition.y = 0.02866f;  //this is to prevent zombs from warping through the floor. duh.
		myTransform.position = tempPosition;
		// Turns Update back on, since the death branch of takeDamage switches this component off.
		this.enabled = true;
	}
	
	/// <summary>
	/// Layers are ordered run and idle at 1, firing at 2, additive hit reactions at 3, entry at 4
	/// and death at 5, so a higher-layer clip takes priority over the looping base motion.
	/// </summary>
	public void initAnim()	{
		//free up something to do shit
		myAnimation["fire1"].layer = 2;
		myAnimation["fire2"].layer = 2;
		
		//combine running and the respective shooting and not unique to one
		myAnimation["runningfire1"].layer = 2;
		myAnimation["runningfire2"].layer = 2;
		
		
		//layer run and idle but whatevs
	    myAnimation["run1"].layer = 1;
	    myAnimation["run1"].wrapMode = WrapMode.Loop;
	    myAnimation["run2"].layer = 1;
	    myAnimation["run2"].wrapMode = WrapMode.Loop;
	    
	    myAnimation["idle1"].layer = 1;
	    myAnimation["idle1"].wrapMode = WrapMode.Loop;
	    myAnimation["idle2"].layer = 1;
	    myAnimation["idle2"].wrapMode = WrapMode.Loop;
		
		//ping animations
		myAnimation["ping1"].layer = 3;
		myAnimation["ping2"].layer = 3;
		
		myAnimation["ping1"].blendMode = AnimationBlendMode.Additive;
	    myAnimation["ping2"].blendMode = AnimationBlendMode.Additive;
		
		//make upper body rotation additive
	    Transform tempTransform = myTransform.Find("Uberroot/weaponarm");
		
		// Limits the running-fire clips to the weapon arm and its children, so the legs keep
		// playing the run clip underneath.
		myAnimation["runningfire1"].AddMixingTransform(tempTransform);
		myAnimation["runningfire2"].AddMixingTransform(tempTransform);
		
		//make body rotation additive on static standing animations
		tempTransform = myTransform.Find("Uberroot");
		
		myAnimation["fire1"].AddMixingTransform(tempTransform);
		myAnimation["fire2"].AddMixingTransform(tempTransform);
		
		//full body layer for death but whatever because it won't use the enter animation set
		myAnimation["death"].layer = 5;
		myAnimation["death"].wrapMode = WrapMode.ClampForever;
		
		myAnimation["enter1"].layer = 4;
		myAnimation["enter2"].layer = 4;
	}
	
	/// <summary>
	/// Runs as a coroutine, so the death wait only takes effect when it is started with
	/// StartCoroutine; each hit also pushes the next shot back by 0.04 seconds.
	/// </summary>
	public IEnumerator takeDamage(int howMuchDamage) {
		int i = 0;
		
		shootDelay += 0.04f;
		// Alternates between the two punch sounds on consecutive hits.
		if (soundToggler2 == 0) {
			soundToggler2 = 1;
			playerScript.punchSound1.pitch = Random.Range(0.9f, 1.1f);
			playerScript.punchSound1.Play();
		}
		else {
			playerScript.punchSound2.pitch = Random.Range(0.9f, 1.1f);
			playerScript.punchSound2.Play();
			soundToggler2 = 0;
		}
		
		health -= Mathf.RoundToInt(howMuchDamage);
		
		if (health > 0) {
			// Rewinding the clip makes repeated hits restart the reaction instead of letting it
			// finish.
			pingAnim.normalizedTime = 0;
			myAnimation.Play("ping" + animset);
			
			// Runs for i equal to 1 and 2, throwing two blood pieces from the blood1 to blood15
			// pool, each with a random offset, angle and size.
			for (i = 1; i < 3; i++) {
				bloodTransform = playerScript.shellCasingDepot.Find("blood" + playerScript.whichBlood);
				bloodTransform.position = myTransform.position + new Vector3(Random.Range(-0.1f, 0.1f), Random.Range(0.3f, 1.0f), 0);
				Vector3 tempAngles = bloodTransform.localEulerAngles;
				tempAngles.z = Random.Range(0f, 360f);
				bloodTransform.localEulerAngles = tempAngles;
				float randomScale = Random.Range(0.6f, 1.7f);
				bloodTransform.localScale = new Vector3(randomScale, randomScale, randomScale);
				playerScript.whichBlood++;
				if (playerScript.whichBlood > 15) {
					playerScript.whichBlood = 1;
				}
				playerScript.shells.Push(bloodTransform);
				playerScript.shellsX.Push(Random.Range(-4.2f, 4.2f));
				playerScript.shellsY.Push(Random.Range(6.1f, 12.2f));
				playerScript.shellsSpin.Push(777);
				playerScript.shellsMaterial.Push(4);
			}
		}
		else {
			// On death the dead texture and the death clip replace everything else, because
			// PlayMode.StopAll stops all other clips.
			playerScript.zombieHeadshot(myTransform.position + new Vector3(0, 1.5f, 0), 0);
			myRenderer.material.mainTexture = deadTexture;
			myAnimation["death"].normalizedTime = 0;
			myAnimation.Play("death", PlayMode.StopAll);
			playerScript.playerDeathSound.Play();
			// Because health is now at most 0, AI stops acting during this wait; afterwards the
			// body is moved below the floor and the component is disabled until generateAI runs
			// again.
			yield return new WaitForSeconds(8.2f);
			
			Vector3 tempPosition = myTransform.position;
			tempPosition.y = -10; // sink behind the floor
			myTransform.position = tempPosition;
			this.enabled = false;
		}
	}
}
