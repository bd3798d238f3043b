/*
 * Drives the player each frame while gameActive is true. Outside demo mode, Update first clears
 * the on-screen button states. It then turns touches into raycasts against a control or pause
 * layer mask and sets press flags; the touch count comes from fakeTouchCount when that is nonzero.
 * After that it runs shared per-frame effects and starts leakyCode as a coroutine, which reads
 * those flags to move, fire, melee and spawn. Buttons use a latch: 1 means pressed this frame, 2
 * means the press was already acted on, and a reset flag armed at frame start returns a button to
 * 0 unless a touch cleared that flag. Entering a house or vehicle sets indoors and restarts
 * houseTimer, which stages the walk-in, the loot or the drive-off.
 */
using UnityEngine;
using System.Collections;

public partial class Playercontrol : MonoBehaviour {
	/// <summary>
	/// Everything from the button reset down to the explosion animation runs only while gameActive
	/// is true. The reset and all touch handling also need demoMode to be false, so in demo mode no
	/// touch reaches the flags.
	/// </summary>
	public void Update () {
    //Animations
	    HUDadjust();
	    animateCar();
    
    // On the OSXEditor platform fakeTouches runs here. The touch loops below then skip
    // Input.GetTouch and keep whatever inputRay already holds.
    if (Application.platform == RuntimePlatform.OSXEditor) {
      fakeTouches();
      }
      //Reset buttons
	    if (gameActive == true) {

      // Direction buttons drop to 0 and their graphics go back to rest height. Fire and weapon
      // keep a value of 2, so a held press stays consumed. Each reset flag is armed at 1, so the
      // stop block at the end clears any button that no touch confirmed again this frame.
      if (!demoMode) {
            rightButton = 0;
          rightButtonGraphic.localPosition = new Vector3(rightButtonGraphic.localPosition.x, -4.37f, rightButtonGraphic.localPosition.z);
          redButtonGraphic.localPosition = new Vector3(redButtonGraphic.localPosition.x, -3, redButtonGraphic.localPosition.z);
          leftButton = 0;
          leftButtonGraphic.localPosition = new Vector3(leftButtonGraphic.localPosition.x, -4.37f, leftButtonGraphic.localPosition.z);
          greenButtonGraphic.localPosition = new Vector3(greenButtonGraphic.localPosition.x, -3, greenButtonGraphic.localPosition.z);
          if (fireButton != 2) {
              fireButton = 0;
            }
          if (weaponButton != 2) {
              weaponButton = 0;
            }
          fireButtonReset = 1;
          meleeButtonReset = 1;
          weaponButtonReset = 1;
          doorButtonReset = 1;
          storeButtonReset = 1;
      
    		
    		
      //Input control - Touches    
      int count;
      // A nonzero fakeTouchCount replaces the real touch count, so the editor path drives the same
      // loops as real touches.
      if (fakeTouchCount != 0) {count = fakeTouchCount; } else {count = Input.touchCount; }
      Transform inputHitTransform = null;
 
      // houseTimer stages the entry. Until 0.33 s the player slides toward the door with z held at
      // 0. After that the player and the costume renderers are hidden, and for vehicles the enter
      // clip and engine sound start.
      if (indoors == true && paused != true) {

        houseTimer += Time.deltaTime;

          // At 14 * deltaTime the lerp closes about 23% of the remaining gap per frame at 60 fps.
          // After the 20 frames before 0.33 s, under 1% of the gap is left.
          if (houseTimer <= 0.33f) {
            myTransform.position = Vector3.Lerp(myTransform.position, door.position, 14 * Time.deltaTime);
            myTransform.position = new Vector3(myTransform.position.x, myTransform.position.y, 0);
            }
          else if (houseTimer >= 0.33f) {
          
            myRenderer.enabled = false;
            bandana.enabled = false;
            clownHair.enabled = false;
            goredana.enabled = false;
            myAnimation.Play("idle" + animset);
            enterAnim.enabled = false;
              // houseTimer < 5 excludes the value 5 that is set once the entry resolves, so these
              // cues stop then. The isPlaying check keeps the engine sound from restarting every
              // frame.
              if (driving && houseTimer < 5) {
                doorAnim.Play("enter");
                if (!engineStartSound.isPlaying) {
                    engineStartSound.Play();
                  }
                }
            }

          if (houseTimer >= 0.7f && houseTimer < 5 && !heliTakeoffSound.isPlaying && helicopter && driving) {
            heliTakeoffSound.Play();
            }

      // Setting houseTimer to 5 makes the loot step run once, because every staged check needs the
      // timer below 5. Example: an on-foot entry reaches 1.4 s, loots, jumps to 5 and stays past
      // every window while still counting up.
      if (houseTimer >= 1.4f && houseTimer < 5f && !driving) {
		  houseTimer = 5;
      
            // The house script is read from the object whose animation was stored as doorAnim at
            // entry. Its altTexture goes onto the child named houseGeo before lootHouse runs.
            enteredHouseScript = (HouseScript)doorAnim.gameObject.GetComponent(typeof(HouseScript));
            doorAnim.gameObject.transform.Find("houseGeo").renderer.material.mainTexture = enteredHouseScript.altTexture;
            lootHouse(enteredHouseScript);
            }
      else if (houseTimer >= 1.2f && houseTimer < 5f && driving) {
        // Vehicles resolve earlier, at 1.2 s. The tank is set to 6.5 gas, a random spawn cooldown
        // between 0.22 and 0.5 is drawn, and the vehicle crossfades into its drive clip. The
        // helicopter skips the peel-off sound, since its takeoff sound started at 0.7 s.
        houseTimer = 5;
        if (!helicopter) {
            peelOffSound.Play();
          }
        gas = 6.5f;
        spawnCooldown = Random.Range(0.22f, 0.5f);
        doorAnim.CrossFade("drive", 0.15f);
      
            }

          cameraAnimation();
            
        // Each touch is cast from the camera against controlMask out to 100 units.
        for ( var i = 0; i < count ; i ++) {
          if (Application.platform != RuntimePlatform.OSXEditor)  {
            var myTouch = Input.GetTouch(i);
            inputRay = cameraCamera.ScreenPointToRay(myTouch.position);
            }
      
      //Raycast
		    if ( Physics.Raycast( inputRay, out inputHit, 100, controlMask) ) {
			       
		        if (inputHit.transform ) {
		          inputHitTransform = inputHit.transform;
		        }
            
      // Pausing sets timeScale to 0, which makes Time.deltaTime 0, so every timer and lerp in this
      // method freezes until resume sets it back to 1. The pause text and fader also move to
      // visible heights.
      if (inputHitTransform && inputHitTransform.name == "pauseButton") {
          audio.volume = 0;
          Time.timeScale = 0;
          paused = true;
          pauseButton = 1;
          pauseText.localPosition = new Vector3(pauseText.localPosition.x, 0.25f, pauseText.localPosition.z);
          pauseFader.localPosition = new Vector3(pauseFader.localPosition.x, 0, pauseFader.localPosition.z);
        }
      else if (inputHitTransform && inputHitTransform.name == "weaponmarker") {
          if (weaponButton != 2) {
            weaponButton = 1;
            }
          weaponButtonReset = 0;
        }
       
      else if (doorButton == 0) {
          // Any other control hit leaves the building or vehicle, but only while doorButton is 0.
          // Example: the entering tap set doorButton to 1, and while that finger stays down the
          // else branch keeps doorButtonReset at 0. After release it drops to 0, and the next tap
          // exits.
          doorButton = 1;
          doorButtonReset = 0;
          indoors = false;
          myAnimation.Stop("fire" + animset);
          // On foot the door clip is rewound and replayed. A survivor is generated only when
          // spawnSurvivor is set and AIScript is not enabled; the flag is then cleared so this
          // happens once.
          if (!driving) {
            doorAnim["door"].normalizedTime = 0;
            doorAnim.Play("door");
            door1Sound.Play();
            //Toss in the survivor just before the player spawns...
            if (spawnSurvivor && !AIScript.enabled) {
                AIScript.generateAI();
                spawnSurvivor = false;
              }
            }
          else if (driving) {
            doorAnim.CrossFade("idle", 1);
            }
          // Both exit paths end with the player visible, reskinned, facing scale x 1 and the enter
          // clip restarted from time 0.
          driving = false;
          myRenderer.enabled = true;
          switchSkin(playerSkin);
          myTransform.localScale = new Vector3(1, myTransform.localScale.y, myTransform.localScale.z);
          enterAnim.enabled = true;
          enterAnim.normalizedTime = 0;
          myAnimation.Play("enter" + animset);
          
          }
        else {
          doorButtonReset = 0;
        }
      
  		    }
  		  }
      }

       else if (health > 0 && autoPilot == false && indoors == false && paused == false) {
      
		    // Outside, touches are read only while alive, not on autopilot and not paused.
		    // Autopilot frames go straight to the stop block without touch handling.
		    cameraAnimation();
		    for ( var i = 0; i < count ; i ++) {
          if (Application.platform != RuntimePlatform.OSXEditor)  {
            var myTouch = Input.GetTouch(i);
            inputRay = cameraCamera.ScreenPointToRay(myTouch.position);
            }
      
      //Raycast
		    if ( Physics.Raycast( inputRay, out inputHit, 100, controlMask) ) {
			       
		        if (inputHit.transform ) {
		          inputHitTransform = inputHit.transform;
		        }
		        if (inputHitTransform && inputHitTransform.name == "pauseButton") {
		            audio.volume = 0;
		            Time.timeScale = 0;
		            paused = true;
		            pauseButton = 1;
                pauseText.localPosition = new Vector3(pauseText.localPosition.x, 0.25f, pauseText.localPosition.z);
                pauseFader.localPosition = new Vector3(pauseFader.localPosition.x, 0, pauseFader.localPosition.z);
		          }
		        else if (inputHitTransform && inputHitTransform.name == "rightButton2") {
		          // Direction flags last one frame, because the start-of-frame reset clears them.
		          // Movement needs a touch on the button every frame.
		          rightButton = 1;
                rightButtonGraphic.localPosition = new Vector3(rightButtonGraphic.localPosition.x, -0.07f, rightButtonGraphic.localPosition.z);
		          }
		        else if (inputHitTransform && inputHitTransform.name == "leftButton2") {
		          leftButton = 1;
                leftButtonGraphic.localPosition = new Vector3(leftButtonGraphic.localPosition.x, -0.07f, leftButtonGraphic.localPosition.z);
		          }
		        else if (inputHitTransform && inputHitTransform.name == "weaponmarker") {
          		if (weaponButton != 2) {
          		  weaponButton = 1;
          		  }
              weaponButtonReset = 0;
          		}
		         
            else if (inputHitTransform && (inputHitTransform.name == "House1(Clone)" || inputHitTransform.name == "House2(Clone)" || inputHitTransform.name == "House3(Clone)" || inputHitTransform.name == "House4(Clone)")) {
              //Houses
              var houseDoorObj = inputHitTransform.Find("DoorMarker");
                // Houses are matched by instance names with the (Clone) suffix that Instantiate
                // adds. Entry needs doorButton at 0, no exit sequence and the player within 1.5
                // units of the DoorMarker child. The door latch is set even when out of range, so
                // one tap is never read twice.
                if (doorButton == 0 && exitSequence == 0 && Vector3.Distance(myTransform.position, houseDoorObj.position) < 1.5f) {
                    // Melee is cancelled before entering: meleeing is raised around weaponSwap
                    // with silentMode set to 1, the melee clip stops, the melee weapon hides, and
                    // meleeing drops back.
                    meleeing = true;
                    myAnimation.Stop("melee");
                    meleeWeaponRenderer.enabled = false;
                    silentMode = 1;
                    weaponSwap(weapon);
                    meleeing = false;
            
                    door = houseDoorObj;
                    doorAnim = inputHitTransform.gameObject.animation;
                    doorAnim["door"].normalizedTime = 0;
                    doorAnim.Play("door");
                    indoors = true;
                    door1Sound.Play();
                    houseTimer = 0;
                    myAnimation.Play("enter" + animset);
                    // The player turns to the door. A door at larger x gives scale x -1, the same
                    // facing leakyCode uses when moving toward larger x.
                    if (door.position.x > myTransform.position.x) {
                      myTransform.localScale = new Vector3(-1, myTransform.localScale.y, myTransform.localScale.z);
                      }
                    else {
                      myTransform.localScale = new Vector3(1, myTransform.localScale.y, myTransform.localScale.z);
                      }
                    }
                  doorButton = 1;
                  doorButtonReset = 0;
                }
              else if (inputHitTransform && (inputHitTransform.name == "Ambulance(Clone)" || inputHitTransform.name == "Helicopter(Clone)" || inputHitTransform.name == "snowPlow(Clone)" || inputHitTransform.name == "sportsCar(Clone)")) {
                //Vehicle
                if (doorButton == 0 && exitSequence == 0 && Vector3.Distance(myTransform.position, inputHitTransform.position) < 1.8f) {
                    // Vehicles use a 1.8-unit reach measured to the vehicle itself. door and
                    // doorAnim do not come from the tapped object but from entry 6 of
                    // masterHouseList, so that object's animations run the entry and the
                    // drive-off.
                    meleeing = true;
                    myAnimation.Stop("melee");
                    meleeWeaponRenderer.enabled = false;
                    silentMode = 1;
                    weaponSwap(weapon);
                    meleeing = false;
            
                    door = masterHouseList[6];
                    doorAnim = masterHouseList[6].gameObject.animation;
                    indoors = true;
                    driving = true;
                    houseTimer = 0;
                    myAnimation.Play("enter" + animset);
                    myTransform.localScale = new Vector3(1, myTransform.localScale.y, myTransform.localScale.z);
                    carDoorSound.Play();
                    }
                  doorButton = 1;
                  doorButtonReset = 0;
                }
              else if (inputHitTransform && inputHitTransform.name == "greenButton1") {
                  if (meleeButton != 2) {
                    meleeButton = 1;
                    }
                  meleeButtonReset = 0;
                  greenButtonGraphic.localPosition = new Vector3(greenButtonGraphic.localPosition.x, 0, greenButtonGraphic.localPosition.z);
                }
              else if (inputHitTransform && inputHitTransform.name == "redButton1") {
                  if (fireButton != 2) {
                    fireButton = 1;
                    }
                  fireButtonReset = 0;
                  redButtonGraphic.localPosition = new Vector3(redButtonGraphic.localPosition.x, 0, redButtonGraphic.localPosition.z);
                }
              else if (exitSequence > 0 && inputHitTransform) { 
                  //If this is the ending sequence.
                if (storeButton == 0) { 
                      // During the exit sequence any other control hit goes to buyStuff. That
                      // happens at most once per press, because storeButton stays 1 until no touch
                      // confirms it.
                      buyStuff(inputHitTransform);
                    } 
                storeButton = 1;
                storeButtonReset = 0;
                }
              }
		        }
            
          // This sets the speed multiplier used by leakyCode: 0.3 while chainsawing, 0.5 while
          // pingAnim runs, otherwise 1. Chainsawing ends once fireCooldown has run down to 0 or
          // below.
          if (chainsawingSomething) {
            playerSpeedMod = .30f;
            } 
          else if (pingAnim.enabled) {
            playerSpeedMod = .5f;
            } 
          else {
            playerSpeedMod = 1;
            }
          
          if (fireCooldown <= 0) {
            chainsawingSomething = false;
            }
          }
           
		    else if (paused == true) {
		      // Paused input casts against pauseMask instead of controlMask, so only pause menu
		      // objects can be hit.
		      for ( var i = 0; i < count ; i ++) {
            if (Application.platform != RuntimePlatform.OSXEditor)  {
              var myTouch = Input.GetTouch(i);
              inputRay = cameraCamera.ScreenPointToRay(myTouch.position);
              }
            //Raycast
            
		        if ( Physics.Raycast( inputRay, out inputHit, 100, pauseMask) ) {
			       
		          if (inputHit.transform ) {
		            inputHitTransform = inputHit.transform;
		            }
		          if (inputHitTransform && inputHitTransform.name == "resume") {
          		  audio.volume = 0.8f;
          		  Time.timeScale = 1;
		            paused = false;
                pauseText.localPosition = new Vector3(pauseText.localPosition.x, -10, pauseText.localPosition.z);
                pauseFader.localPosition = new Vector3(pauseFader.localPosition.x, -10, pauseFader.localPosition.z);
                // Resume also latches the store and door buttons, so the same held touch neither
                // buys nor uses a door on the following frames.
                storeButton = 1;
                storeButtonReset = 0;
                doorButton = 1;
                doorButtonReset = 0;
                }
		          else if (inputHitTransform && inputHitTransform.name == "quit") {
            		  // Progress is saved before Application.Quit.
            		  save();
            		  Application.Quit();
            		  }
		          }
		        }
		      }
		      
		    //Stop buttons
        if (fireButtonReset == 1) {
            // Any button whose reset flag stayed 1 drops to 0. Releasing fire also ends a looping
            // flamer or laser sound with its stop sound; the else-if handles only one of the two
            // per frame.
            fireButton = 0;
            //Flamer stop.
            if (flamerLoopSound.isPlaying) {
              flamerLoopSound.Stop();
              flamerStopSound.Play();
              }
            else if (laserLoopSound.isPlaying) {
              laserLoopSound.Stop();
              laserStopSound.Play();
              }
          }
        if (meleeButtonReset == 1) {
            meleeButton = 0;
          }
        if (weaponButtonReset == 1) {
            weaponButton = 0;
          }
        if (doorButtonReset == 1) {
            doorButton = 0;
          }
        if (storeButtonReset == 1) {
            storeButton = 0;
          }
		  }
    
          
    // From here code runs on every frame while gameActive is true, demo mode and pause included.
    // With timeScale 0 the deltaTime-driven parts do not advance.
    if (autoPilot == true) {
      autoPilotScript();
      }
      
    //-------------------------------Universal code                  
    animateParticles();
   	animateLootIcons();
    healthBar();
    //Gun icon high scale;
    if (oversizedGunIcon) {
      if (oversizedGunIcon.localScale.x > 1) {
        oversizedGunIcon.localScale = Vector3.Lerp(oversizedGunIcon.localScale, new Vector3(1, 1, 1), Time.deltaTime * 9);
        }
      }
      
    //Gun selection
    if (weaponButton == 1 && meleeing != true) {
		  // A weapon press swaps once and latches. Frame one sets 1, then 2, and swaps; while held
		  // the value stays 2; release lets the stop block clear it. During melee the value waits
		  // at 1, so the swap happens after melee if the touch is still down.
		  weaponButton = 2;
		  weaponSwap(0);
      }
      
    // Throughout the exit sequence the seven store items ease back to scale 1 the same way as the
    // gun icon.
    if (exitSequence > 0) {
      if (storeAnim1.localScale.x > 1) { 
        storeAnim1.localScale = Vector3.Lerp(storeAnim1.localScale, new Vector3(1, 1, 1), Time.deltaTime * 9);
        }
      if (storeAnim2.localScale.x > 1) { 
        storeAnim2.localScale = Vector3.Lerp(storeAnim2.localScale, new Vector3(1, 1, 1), Time.deltaTime * 9);
        }
      if (storeAnim3.localScale.x > 1) { 
        storeAnim3.localScale = Vector3.Lerp(storeAnim3.localScale, new Vector3(1, 1, 1), Time.deltaTime * 9);
        }
      if (storeAnim4.localScale.x > 1) { 
        storeAnim4.localScale = Vector3.Lerp(storeAnim4.localScale, new Vector3(1, 1, 1), Time.deltaTime * 9);
        }
      if (storeAnim5.localScale.x > 1) { 
        storeAnim5.localScale = Vector3.Lerp(storeAnim5.localScale, new Vector3(1, 1, 1), Time.deltaTime * 9);
        }
      if (storeAnim6.localScale.x > 1) { 
        storeAnim6.localScale = Vector3.Lerp(storeAnim6.localScale, new Vector3(1, 1, 1), Time.deltaTime * 9);
        }
      if (storeAnim7.localScale.x > 1) { 
        storeAnim7.localScale = Vector3.Lerp(storeAnim7.localScale, new Vector3(1, 1, 1), Time.deltaTime * 9);
        }
      }
       
     // With sustainedTier 1 and the idle sound silent, the sound starts only for weapon 5. Once
     // playing, it stops when the player texture is no longer sustainedTexture1 or the tier
     // changes.
     if (sustainedTier == 1 && chainsawIdleSound.isPlaying != true) {
         if (weapon == 5) {
             chainsawIdleSound.Play();
           }
        } 
     else if ((myRenderer.material.mainTexture != sustainedTexture1 && chainsawIdleSound.isPlaying) || sustainedTier != 1 && chainsawIdleSound.isPlaying) {
        chainsawIdleSound.Stop();
        }
        
     //Minigun
     if (fireCooldown > 0) {
       // fireCooldown counts down in seconds and can go below 0; readers test for <= 0.
       fireCooldown = fireCooldown - Time.deltaTime;
       }
       
     // For tier-3 weapon 3, the player texture alternates between automaticTexture3 and
     // automaticTexture3b every frame while minigun1Sound plays. When the sound stops the else-if
     // sets it back to automaticTexture3.
     if (automaticTier == 3 && minigun1Sound.isPlaying && health > 0 && meleeing == false) {
        if (weapon == 3) {
          	if (myRenderer.material.mainTexture == automaticTexture3) {
          		myRenderer.material.mainTexture = automaticTexture3b;
          	} else
          	{
          		myRenderer.material.mainTexture = automaticTexture3;
          	}
          }
        } 
	 else if (automaticTier == 3 && myRenderer.material.mainTexture == automaticTexture3b && meleeing == false && weapon == 3){     
           myRenderer.material.mainTexture = automaticTexture3;
           }
           
      //Burn laser
        if (laserRoot.localPosition.y != -15 && laserAnimation["laser"].enabled != true) {
            // The laser root is parked at y -15 whenever the laser clip is not enabled.
            laserRoot.localPosition = new Vector3(laserRoot.localPosition.x, -15, laserRoot.localPosition.z);
          }
          
          // A new leakyCode coroutine starts every frame. It runs synchronously up to its first
          // yield, and only the melee path reaches one.
          StartCoroutine(leakyCode());
          
          //End of level detection
          if (myTransform.position.x <= levelEnd.position.x + 2 && exitSequence == 0 && !demoMode) {
                // Progress runs toward smaller x, so this fires once x drops to levelEnd.x + 2 or
                // less. Exit step 0 moves to 1 with autopilot, the clear banner and ejection from
                // any vehicle; demo mode never starts it. Step 2 moves to 3 below.
                autoPilot = true;
                exitSequence = 1;
                levelClearTextRenderer.enabled = true;
                levelClearTextAnimation.Play();
                if (driving) {
                    ejectFromCar();
                  }
            }
          else if (myTransform.position.x <= levelEnd.position.x + 2 && exitSequence == 2) { //Player reloads, and steps out of the shop.
                autoPilot = true;
                exitSequence = 3;
            }
          
          //Explosions
          
          if(explosionTimer >= 0) {
              // explosionTimer at or above 0 marks an active explosion, and -1 means idle. The
              // sprite grows 1 unit per second on each axis. The white flash fades at rate 10 and
              // parks at y -10 once its alpha is 0.02 or less.
              explosion.localScale = explosion.localScale + new Vector3(1 * Time.deltaTime, 1 * Time.deltaTime, 1 * Time.deltaTime);
              var flashColor = whiteFlashRenderer.material.color;
              flashColor.a = Mathf.Lerp(whiteFlashRenderer.material.color.a, 0, 10 * Time.deltaTime);
              whiteFlashRenderer.material.color = flashColor;
              if (whiteFlashRenderer.material.color.a <= 0.02f) {
                  whiteFlash.localPosition = new Vector3(whiteFlash.localPosition.x, -10, whiteFlash.localPosition.z);
                }  
              //Ignite animation
              explosionTimer = explosionTimer + explosionSpeed * Time.deltaTime;
              // The timer advances at explosionSpeed per second and resets to 0 at each frame
              // threshold: 1.2, 1.6, 1.2, 2.4, 2.2. After frame 5 the texture returns to the
              // first, the timer becomes -1 and the sprite parks at y -5. Example: with
              // explosionSpeed 10 the cycle takes 8.6 / 10 = 0.86 s.
              if (explosionRenderer.material.mainTexture == explosionTexture1 && explosionTimer >= 1.2f) {
                  explosionRenderer.material.mainTexture = explosionTexture2;
                  explosionTimer = 0;
                  }
                else if (explosionRenderer.material.mainTexture == explosionTexture2 && explosionTimer >= 1.6f) {
                  explosionRenderer.material.mainTexture = explosionTexture3;
                  explosionTimer = 0;
                  }
                else if (explosionRenderer.material.mainTexture == explosionTexture3 && explosionTimer >= 1.2f) {
                  explosionRenderer.material.mainTexture = explosionTexture4;
                  explosionTimer = 0;
                  }
                else if (explosionRenderer.material.mainTexture == explosionTexture4 && explosionTimer >= 2.4f) {
                  explosionRenderer.material.mainTexture = explosionTexture5;
                  explosionTimer = 0;
                  }
                else if (explosionRenderer.material.mainTexture == explosionTexture5 && explosionTimer >= 2.2f) {
                  explosionRenderer.material.mainTexture = explosionTexture1;
                  explosionTimer = -1;
                  explosion.localPosition = new Vector3(explosion.localPosition.x, -5, explosion.localPosition.z);
                  }
                  
               // During the last two frames the sprite loses 1.6 alpha per second and rises 1 unit
               // per second. Alpha is not restored in this method.
               if (explosionRenderer.material.mainTexture == explosionTexture4 || explosionRenderer.material.mainTexture == explosionTexture5) {
                    var explosionColor = explosionRenderer.material.color;
                    explosionColor.a = explosionRenderer.material.color.a - 1.6f * Time.deltaTime;
                    explosionRenderer.material.color = explosionColor;
                    explosion.localPosition = new Vector3(explosion.localPosition.x, explosion.localPosition.y + Time.deltaTime, explosion.localPosition.z);
                  }
              }
      }

  }
  
    /// <summary>
    /// Turns the button flags into movement, firing and melee. It is a coroutine so the melee hit
    /// can wait meleeStrikeDelay. In the frame a swing starts, every later step of this call,
    /// including animation upkeep and spawning, runs only after that wait.
    /// </summary>
    public virtual IEnumerator leakyCode () {
		    if (meleeing != true) {
            //Running functions.
            if (rightButton == 1 && leftButton == 0) {
                // Right moves toward smaller x with scale x 1, and left toward larger x with scale
                // x -1, both scaled by playerSpeedMod. Left movement is clamped at levelStart.x.
                // Both or neither pressed means idle. All of this is skipped while meleeing.
                myTransform.Translate(-runSpeed * playerSpeedMod * Time.deltaTime, 0, 0);
                if (myTransform.localScale.x != 1) {
                    myTransform.localScale = new Vector3(1, myTransform.localScale.y, myTransform.localScale.z);
                    }
                myAnimation.CrossFade("run" + animset, 0.15f);
                }
            else if (leftButton == 1 && rightButton == 0) { 
                myTransform.Translate(runSpeed * playerSpeedMod * Time.deltaTime, 0, 0);
                if (myTransform.localScale.x != -1) {
                    myTransform.localScale = new Vector3(-1, myTransform.localScale.y, myTransform.localScale.z);
                    }
                myAnimation.CrossFade("run" + animset, 0.15f);
                if (myTransform.position.x > levelStart.position.x) {
                    myTransform.position = new Vector3(levelStart.position.x, myTransform.position.y, myTransform.position.z);
                    }
                }
            else {
                myAnimation.CrossFade("idle" + animset, 0.15f);
                }
                
            //Start and stop animations and fire.
            if ((fireButton == 1 && leftButton == 0 && rightButton == 0 && fireCooldown <= 0) || (fireButton == 1 && leftButton == 1 && rightButton == 1 && fireCooldown <= 0)) {
                // Standing fire happens when neither or both direction buttons are held, and
                // running fire when exactly one is. Both need fireCooldown at or below 0. Without
                // autofire the button latches at 2, so each press fires once.
                if (!autofire) {
                    fireButton = 2;
                  }
              fireAnim.normalizedTime = 0;
              fireAnim.weight = 1;
              myAnimation.Play("fire" + animset);
              fireBullet();
              }
            else if ( (fireButton == 1 && leftButton == 1 && fireCooldown <= 0) || (fireButton == 1 && rightButton == 1 && fireCooldown <= 0) ) {
                // The earlier test already took the both-directions case, so this running-fire
                // branch only sees exactly one direction held.
                if (!autofire) {
                    fireButton = 2;
                  }
              runningfireAnim.normalizedTime = 0;
              runningfireAnim.weight = 1;
              myAnimation.Play("runningfire" + animset);
              fireBullet();
              }
            }
            
            //Melee
          if (meleeButton == 1 && meleeAnim.normalizedTime == 0 && fireAnim.normalizedTime == 0 && indoors == false) {
              // A swing starts only with the melee and fire clips at time 0 and outside buildings.
              // The latch at 2 allows one swing per press.
              meleeButton = 2;
              meleeing = true;
              myAnimation.Play("melee");
              meleeWeaponRenderer.enabled = true;
              if (playerSkin == 5) {
                  meleeWeaponRenderer.material.mainTexture = meleeWeapons2;
              }
              else {
                  meleeWeaponRenderer.material.mainTexture = meleeWeapons1;
                }
              var meleeMaterial = meleeWeaponRenderer.material;
              // The offset picks a third-wide column by meleeTier: tier 1 gives 0, tier 2 gives
              // 0.3333, tier 3 gives 0.6666.
              meleeMaterial.mainTextureOffset = new Vector2((meleeTier * 0.3333f) - 0.3333f, meleeMaterial.mainTextureOffset.y);
              myRenderer.material.mainTexture = playerMeleeTexture;
              //Delay on sound and damage.
              yield return new WaitForSeconds(meleeStrikeDelay);
              // meleeing is checked again after the wait because other code, such as house and
              // vehicle entry, clears it in the meantime and so cancels the hit.
              if (meleeing) {
                  swingSound.pitch = Random.Range(0.87f, 1.17f);
                  swingSound.Play();
                
                  foreach (GameObject zombie in zombieList) {
                      if (zombie) {
                            //the math was kind of guesswork, but you know what, it feels pretty accurate. 
                            var rangeCheck = myTransform.position.x - zombie.transform.position.x;
                            // rangeCheck times facing is positive for zombies ahead. Example at
                            // scale 1 and x 10: a zombie at 9 gives 1 and is hit, one at 8 gives 2
                            // and is missed, and one at 10.3 gives -0.3 and is still hit.
                            if (rangeCheck * myTransform.localScale.x > -0.4f && rangeCheck * myTransform.localScale.x < 1.6f) {
                                var theZombieScript = (ZombieScript)zombie.GetComponent("ZombieScript");
                                // Damage is meleeTier * 3 - 2 plus bonusMeleeDamage: tier 1 gives
                                // 1, tier 2 gives 4, tier 3 gives 7. The second argument is 10 +
                                // meleeTier.
                                theZombieScript.dealDamage((meleeTier * 3) - 2 + bonusMeleeDamage, 10 + meleeTier);
                                }
                            }
                        }
                    }
                }
            
            //fire animation sequence. Stops fire animation when it's done buy setting weights.
            if (fireAnim.normalizedTime >= 0.5f) {
                // Past the halfway point the clip weight falls 10 per second, so a full weight
                // fades out in about 0.1 s.
                fireAnim.weight = fireAnim.weight - (10 * Time.deltaTime);
                }
            //fire animation sequence. Just like last time.
            if (runningfireAnim.normalizedTime >= 0.5f) {
                runningfireAnim.weight = runningfireAnim.weight - (10 * Time.deltaTime);
                }
        	//Stop melee.
            if (meleeAnim.normalizedTime >= 1 && meleeAnim.weight == 1) {
                // Melee ends when its clip reaches the end at full weight. The current weapon is
                // swapped back with silentMode 1, the clip stops and the melee weapon hides.
                silentMode = 1;
                weaponSwap(weapon);
            	myAnimation.Stop("melee");
            	meleeWeaponRenderer.enabled = false;
            	meleeing = false;
                }
            //For spawning zombies/killbox
            if (health > 0 && exitSequence == 0 && !demoMode) {
                // Spawning runs while alive, outside the exit sequence and outside demo mode. Exit
                // step 2 and demo mode only extend the sidewalk.
                endlessSidewalk();
                spawnZombies();
                spawnZombies2();
                }
            else if (exitSequence == 2 || demoMode == true) {
                endlessSidewalk();
                }
      
    }
}
