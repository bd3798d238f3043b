/*
 * The player's coroutines as generators: the death screen, the level banner and the tutorial. The
 * tutorial plays a fixed script by writing the same button flags that real input would set, so the
 * player logic reacts as if someone were playing. DemoGenerator is a generator, and each
 * enumeration of it builds a fresh Enumerator. Each call to its MoveNext runs one numbered step
 * against the shared Playercontrol: it presses or releases a button, moves that button's graphic,
 * spawns hint balloons or raises a zombie, then yields a WaitForSeconds that sets the pause before
 * the next step. The steps must run in order, because later ones depend on state set earlier, such
 * as the zombie raised before the firing burst or doorAnim found when entering the house. The last
 * step fades out, returns to the menu and clears demoMode. DeathScreenGenerator follows the same
 * generator pattern and creates an Enumerator that keeps its Playercontrol.
 */
using UnityEngine;
using System.Collections;

public partial class Playercontrol : MonoBehaviour
{
	internal sealed class DeathScreenGenerator : Boo.Lang.GenericGenerator<WaitForSeconds>
	{
		internal Playercontrol self;
		
		public DeathScreenGenerator(Playercontrol self_)
		{
			self = self_;
		}
		
		/// <summary>
		/// Each call builds a new Enumerator from self, so every enumeration starts in its own state.
		/// </summary>
		public override global::System.Collections.Generic.IEnumerator<WaitForSeconds> GetEnumerator()
		{
			return new Playercontrol.DeathScreenGenerator.Enumerator(self);
		}
		
		[System.Serializable]
		internal sealed class Enumerator : Boo.Lang.GenericGeneratorEnumerator<WaitForSeconds>, global::System.Collections.IEnumerator
		{
			internal Transform deathScreenClone;
			
			internal string livesString;
			
			internal Transform digit;
			
			internal int index;
			
			internal Fadein fadeScript;
			
			internal Playercontrol self;
			
			/// <summary>
			/// Only self is assigned here; the other fields start at their defaults.
			/// </summary>
			public Enumerator(Playercontrol self_)
			{
				self = self_;
			}
			
			/// <summary>
			/// Waits out the death animation, shows the death screen with the lives left, fades
			/// out, then restarts the level while lives remain, or goes back to the menu.
			/// </summary>
			public override bool MoveNext()
			{
				switch (_state) {
					default:
						return Yield(2, new WaitForSeconds(2f));
					case 1:
						return false;
					case 2:
						deathScreenClone = (Transform)Object.Instantiate(self.deathScreen, self.cameraTransform.position + new Vector3(0, 0, -16.5f), Quaternion.identity);
						self.livesRenderer.enabled = true;
						livesString = self.lives.ToString();
						for (index = 0; index < livesString.Length; index++)
						{
							digit = (Transform)Object.Instantiate(new Transform[] {self.level0, self.level1, self.level2, self.level3, self.level4, self.level5, self.level6, self.level7, self.level8, self.level9}[livesString[index] - '0'], self.livesDisplay.position + new Vector3(-0.3f * index, 0, 0), Quaternion.identity);
							digit.parent = deathScreenClone;
						}
						return Yield(3, new WaitForSeconds(2.5f));
					case 3:
						self.fader.active = true;
						fadeScript = (Fadein)self.fader.GetComponent(typeof(Fadein));
						fadeScript.fadeType = "out";
						return Yield(4, null);
					case 4:
						// Waits a frame at a time until the fader is fully opaque.
						if (fadeScript.renderer.material.color.a < 1)
						{
							return Yield(4, null);
						}
						Object.Destroy(deathScreenClone.gameObject);
						self.livesRenderer.enabled = false;
						if (self.lives > 0)
						{
							self.restartLevel();
						}
						else
						{
							self.returnToMenu();
						}
						YieldDefault(1);
						return false;
				}
			}
		}
	}
	
	/// <summary>
	/// The level banner: levelAnnounce enumerates it once per level start. Its Enumerator shows the banner
	/// with the level number beside it and has both gone after 3 s.
	/// </summary>
	[System.Serializable]
	internal sealed class LevelAnnounceGenerator : Boo.Lang.GenericGenerator<WaitForSeconds>
	{
		internal Playercontrol self;
		public LevelAnnounceGenerator(Playercontrol self_)
		{
			self = self_;
		}
		
		public override global::System.Collections.Generic.IEnumerator<WaitForSeconds> GetEnumerator()
		{
			return new Playercontrol.LevelAnnounceGenerator.Enumerator(self);
		}
		
		[System.Serializable]
		internal sealed class Enumerator : Boo.Lang.GenericGeneratorEnumerator<WaitForSeconds>, global::System.Collections.IEnumerator
		{
			internal string levelString;
			
			internal Transform digit;
			
			internal int index;
			
			internal Playercontrol self;
			
			public Enumerator(Playercontrol self_)
			{
				self = self_;
			}
			
			/// <summary>
			/// One step: the digits are clones of level0..level9 parented to the banner, one
			/// digit for each place, kept in levelDigit1..levelDigit3.
			/// </summary>
			public override bool MoveNext()
			{
				switch (_state) {
					default:
						self.levelTextObject.active = true;
						self.levelTextRenderer.enabled = true;
						levelString = self.level.ToString();
						for (index = 0; index < levelString.Length; index++)
						{
							digit = (Transform)Object.Instantiate(new Transform[] {self.level0, self.level1, self.level2, self.level3, self.level4, self.level5, self.level6, self.level7, self.level8, self.level9}[levelString[index] - '0'], self.levelTextObject.transform.position + new Vector3(-0.6f - 0.3f * index, 0, 0), Quaternion.identity);
							digit.parent = self.levelTextObject.transform;
							if (index == 0)
							{
								self.levelDigit1 = digit;
							}
							else if (index == 1)
							{
								self.levelDigit2 = digit;
							}
							else
							{
								self.levelDigit3 = digit;
							}
							self.StartCoroutine_Auto(self.destroyAfterTimer(digit.gameObject, 3f));
						}
						self.StartCoroutine_Auto(self.HideLevelAnnounce());
						YieldDefault(1);
						return false;
					case 1:
						return false;
				}
			}
		}
	}
	
	/// <summary>
	/// Holds the Playercontrol that every enumerator it creates will drive.
	/// </summary>
	[System.Serializable]
	internal sealed class DemoGenerator : Boo.Lang.GenericGenerator<WaitForSeconds>
	{
		internal Playercontrol self;
		public DemoGenerator(Playercontrol self_)
		{
			self = self_;
		}
		
		/// <summary>
		/// Each enumeration gets a new Enumerator starting in state 0, so the demo script always replays
		/// from its first step.
		/// </summary>
		public override global::System.Collections.Generic.IEnumerator<WaitForSeconds> GetEnumerator()
		{
			return new Playercontrol.DemoGenerator.Enumerator(self);
		}
		
		[System.Serializable]
		internal sealed class Enumerator : Boo.Lang.GenericGeneratorEnumerator<WaitForSeconds>, global::System.Collections.IEnumerator
		{
			/// <summary>
			/// The most recently spawned hint balloon, reused across steps; it is overwritten on
			/// each spawn and left as it was when no balloon is made.
			/// </summary>
			internal Transform balloon;
			
			/// <summary>
			/// Set only in the fade-out step, from the fader's Fadein component.
			/// </summary>
			internal Fadein fadeScript;
			
			internal Playercontrol self;
			
			public Enumerator(Playercontrol self_)
			{
				self = self_;
			}
			
			/// <summary>
			/// Runs the step chosen by _state. Yield(n, wait) stores n as the next step and hands
			/// the wait to the caller, so when run as a coroutine each step resumes after its
			/// delay. The waits add up to about 53.7 s, from 4 s at the start to 1.2 s before the
			/// menu.
			/// </summary>
			public override bool MoveNext()
			{
				Vector3 vector;
				// A new enumerator's _state is 0, which falls to default and runs the first step.
				// State 1 is the finished state.
				switch (_state) {
					default:
						// The first step holds right for 4 s and skips state 1, which only ever
						// ends the run.
						self.rightButton = 1;
						return Yield(2, new WaitForSeconds(4f));
					case 1:
						return false;
					case 2:
						self.rightButton = 0;
						return Yield(3, new WaitForSeconds(0.3f));
					case 3:
						// Balloons spawn at the camera position offset by -16.5 on z. This
						// balloon's lifetime passed to destroyAfterTimer is 0.4 s shorter than the
						// step's wait, 2.8 against 3.2.
						balloon = (Transform)Object.Instantiate(self.balloon1, self.cameraTransform.position + new Vector3(0, 0, -16.5f), Quaternion.identity);
						self.StartCoroutine_Auto(self.destroyAfterTimer(balloon.gameObject, 2.8f));
						return Yield(4, new WaitForSeconds(3.2f));
					case 4:
						balloon = (Transform)Object.Instantiate(self.balloon2, self.cameraTransform.position + new Vector3(0, -0.1f, -16.5f), Quaternion.identity);
						self.StartCoroutine_Auto(self.destroyAfterTimer(balloon.gameObject, 3.5f));
						return Yield(5, new WaitForSeconds(3.8f));
					case 5:
						self.rightButton = 1;
						// Each button graphic moves between two local y values that match its
						// flag. For the arrows -0.07 goes with pressed and -4.37 with released, so
						// a flag and its graphic must change together.
						vector = self.rightButtonGraphic.localPosition;
						vector.y = -0.07f;
						self.rightButtonGraphic.localPosition = vector;
						return Yield(6, new WaitForSeconds(0.7f));
					case 6:
						self.rightButton = 0;
						self.leftButton = 1;
						vector = self.rightButtonGraphic.localPosition;
						vector.y = -4.37f;
						self.rightButtonGraphic.localPosition = vector;
						vector = self.leftButtonGraphic.localPosition;
						vector.y = -0.07f;
						self.leftButtonGraphic.localPosition = vector;
						return Yield(7, new WaitForSeconds(1f));
					case 7:
						self.rightButton = 1;
						self.leftButton = 0;
						vector = self.rightButtonGraphic.localPosition;
						vector.y = -0.07f;
						self.rightButtonGraphic.localPosition = vector;
						vector = self.leftButtonGraphic.localPosition;
						vector.y = -4.37f;
						self.leftButtonGraphic.localPosition = vector;
						return Yield(8, new WaitForSeconds(0.8f));
					case 8:
						self.rightButton = 0;
						vector = self.rightButtonGraphic.localPosition;
						vector.y = -4.37f;
						self.rightButtonGraphic.localPosition = vector;
						return Yield(9, new WaitForSeconds(0.6f));
					case 9:
						// Only schemes 1 and 2 show a hint. For any other value no balloon is
						// made, but the 3.5 s wait still runs.
						if (self.controlScheme == 1)
						{
							balloon = (Transform)Object.Instantiate(self.balloon3, self.cameraTransform.position + new Vector3(0, -0.5f, -16.5f), Quaternion.identity);
							self.StartCoroutine_Auto(self.destroyAfterTimer(balloon.gameObject, 3.5f));
						}
						else if (self.controlScheme == 2)
						{
							balloon = (Transform)Object.Instantiate(self.balloon9, self.cameraTransform.position + new Vector3(-0.5f, -0.4f, -16.5f), Quaternion.identity);
							self.StartCoroutine_Auto(self.destroyAfterTimer(balloon.gameObject, 3.5f));
						}
						return Yield(10, new WaitForSeconds(3.5f));
					case 10:
						self.zombieScripts[0].enabled = true;
						// Sets up zombie slot 0, so every zombie array needs an element 0. The
						// zombie is placed 2.5 units ahead of the player (toward -x) and mirrored with
						// localScale.x = -1.
						self.zombiePen[0].position = self.myTransform.position + new Vector3(-2.5f, -0.015f, 0.17f);
						vector = self.zombiePen[0].localScale;
						vector.x = -1;
						self.zombiePen[0].localScale = vector;
						self.zombieAnims[0].Play("emerge");
						self.zombieScripts[0].underground = true;
						self.zombieObjects[0].tag = "Zombie";
						self.assignZombieValues(0);
						// The dirt is placed 0.07 further on z than the zombie, and hideDirt(0) is
						// started on slot 0.
						self.dirtList[0].position = self.zombiePen[0].position + new Vector3(0, 0, 0.07f);
						self.dirtAnimList[0].Play();
						self.StartCoroutine_Auto(self.hideDirt(0));
						// Pitch is drawn from 0.9 to 1.2, so the emerge sound varies on each
						// replay.
						self.emergeSound.pitch = Random.Range(0.9f, 1.2f);
						self.emergeSound.Play();
						// Runs after the tag and values are set, so the list update sees this
						// zombie as a Zombie.
						self.updateZombieList();
						return Yield(11, new WaitForSeconds(1f));
					case 11:
						// From here to step 25 fireButton and the red graphic switch every 0.11 s,
						// giving a rapid burst at the zombie just raised. The red graphic uses 0
						// for pressed and -4 for released.
						self.fireButton = 1;
						vector = self.redButtonGraphic.localPosition;
						vector.y = 0;
						self.redButtonGraphic.localPosition = vector;
						return Yield(12, new WaitForSeconds(0.11f));
					case 12:
						self.fireButton = 0;
						vector = self.redButtonGraphic.localPosition;
						vector.y = -4;
						self.redButtonGraphic.localPosition = vector;
						return Yield(13, new WaitForSeconds(0.11f));
					case 13:
						self.fireButton = 1;
						vector = self.redButtonGraphic.localPosition;
						vector.y = 0;
						self.redButtonGraphic.localPosition = vector;
						return Yield(14, new WaitForSeconds(0.11f));
					case 14:
						self.fireButton = 0;
						vector = self.redButtonGraphic.localPosition;
						vector.y = -4;
						self.redButtonGraphic.localPosition = vector;
						return Yield(15, new WaitForSeconds(0.11f));
					case 15:
						self.fireButton = 1;
						vector = self.redButtonGraphic.localPosition;
						vector.y = 0;
						self.redButtonGraphic.localPosition = vector;
						return Yield(16, new WaitForSeconds(0.11f));
					case 16:
						self.fireButton = 0;
						vector = self.redButtonGraphic.localPosition;
						vector.y = -4;
						self.redButtonGraphic.localPosition = vector;
						return Yield(17, new WaitForSeconds(0.11f));
					case 17:
						self.fireButton = 1;
						vector = self.redButtonGraphic.localPosition;
						vector.y = 0;
						self.redButtonGraphic.localPosition = vector;
						return Yield(18, new WaitForSeconds(0.11f));
					case 18:
						self.fireButton = 0;
						vector = self.redButtonGraphic.localPosition;
						vector.y = -4;
						self.redButtonGraphic.localPosition = vector;
						return Yield(19, new WaitForSeconds(0.11f));
					case 19:
						self.fireButton = 1;
						vector = self.redButtonGraphic.localPosition;
						vector.y = 0;
						self.redButtonGraphic.localPosition = vector;
						return Yield(20, new WaitForSeconds(0.11f));
					case 20:
						self.fireButton = 0;
						vector = self.redButtonGraphic.localPosition;
						vector.y = -4;
						self.redButtonGraphic.localPosition = vector;
						return Yield(21, new WaitForSeconds(0.11f));
					case 21:
						self.fireButton = 1;
						vector = self.redButtonGraphic.localPosition;
						vector.y = 0;
						self.redButtonGraphic.localPosition = vector;
						return Yield(22, new WaitForSeconds(0.11f));
					case 22:
						self.fireButton = 0;
						vector = self.redButtonGraphic.localPosition;
						vector.y = -4;
						self.redButtonGraphic.localPosition = vector;
						return Yield(23, new WaitForSeconds(0.11f));
					case 23:
						self.fireButton = 1;
						vector = self.redButtonGraphic.localPosition;
						vector.y = 0;
						self.redButtonGraphic.localPosition = vector;
						return Yield(24, new WaitForSeconds(0.11f));
					case 24:
						self.fireButton = 0;
						vector = self.redButtonGraphic.localPosition;
						vector.y = -4;
						self.redButtonGraphic.localPosition = vector;
						return Yield(46, new WaitForSeconds(0.11f));
					case 46:
						self.fireButton = 1;
						vector = self.redButtonGraphic.localPosition;
						vector.y = 0;
						self.redButtonGraphic.localPosition = vector;
						return Yield(25, new WaitForSeconds(0.11f));
					case 25:
						self.fireButton = 0;
						vector = self.redButtonGraphic.localPosition;
						vector.y = -4;
						self.redButtonGraphic.localPosition = vector;
						return Yield(26, new WaitForSeconds(0.6f));
					case 26:
						// Shows the melee hint for schemes 1 and 2 only, like the earlier scheme
						// check.
						if (self.controlScheme == 1)
						{
							balloon = (Transform)Object.Instantiate(self.balloon10, self.cameraTransform.position + new Vector3(0, 0, -16.5f), Quaternion.identity);
							self.StartCoroutine_Auto(self.destroyAfterTimer(balloon.gameObject, 3f));
						}
						else if (self.controlScheme == 2)
						{
							balloon = (Transform)Object.Instantiate(self.balloon11, self.cameraTransform.position + new Vector3(0.45f, -0.4f, -16.5f), Quaternion.identity);
							self.StartCoroutine_Auto(self.destroyAfterTimer(balloon.gameObject, 3f));
						}
						return Yield(27, new WaitForSeconds(3.2f));
					case 27:
						// The green graphic uses 0 for pressed and -3 for released, and melee is
						// held for 0.75 s.
						self.meleeButton = 1;
						vector = self.greenButtonGraphic.localPosition;
						vector.y = 0;
						self.greenButtonGraphic.localPosition = vector;
						return Yield(28, new WaitForSeconds(0.75f));
					case 28:
						self.meleeButton = 0;
						vector = self.greenButtonGraphic.localPosition;
						vector.y = -3;
						self.greenButtonGraphic.localPosition = vector;
						return Yield(29, new WaitForSeconds(0.75f));
					case 29:
						self.rightButton = 1;
						vector = self.rightButtonGraphic.localPosition;
						vector.y = -0.07f;
						self.rightButtonGraphic.localPosition = vector;
						return Yield(30, new WaitForSeconds(2.1f));
					case 30:
						self.rightButton = 0;
						vector = self.rightButtonGraphic.localPosition;
						vector.y = -4.37f;
						self.rightButtonGraphic.localPosition = vector;
						return Yield(31, new WaitForSeconds(0.5f));
					case 31:
						balloon = (Transform)Object.Instantiate(self.balloon4, self.cameraTransform.position + new Vector3(0, 0, -16.5f), Quaternion.identity);
						self.StartCoroutine_Auto(self.destroyAfterTimer(balloon.gameObject, 3.5f));
						return Yield(32, new WaitForSeconds(3.9f));
					case 32:
						// The door marker is looked up by name and the house by tag at this point,
						// so both must exist in the scene when the step runs.
						self.door = GameObject.Find("DoorMarker").transform;
						self.doorAnim = GameObject.FindWithTag("House").animation;
						// Setting normalizedTime to 0 rewinds the door clip, so Play starts it
						// from the beginning even if it has run before.
						self.doorAnim["door"].normalizedTime = 0;
						self.doorAnim.Play("door");
						self.indoors = true;
						self.door1Sound.Play();
						self.houseTimer = 0;
						self.myAnimation.Play("enter" + self.animset);
						// The player faces the door. With the door at x 3 and the player at x 1,
						// the test is true and scale.x becomes -1; otherwise it becomes 1.
						if (self.door.position.x > self.myTransform.position.x)
						{
							vector = self.myTransform.localScale;
							vector.x = -1;
							self.myTransform.localScale = vector;
						}
						else
						{
							vector = self.myTransform.localScale;
							vector.x = 1;
							self.myTransform.localScale = vector;
						}
						return Yield(33, new WaitForSeconds(3.5f));
					case 33:
						balloon = (Transform)Object.Instantiate(self.balloon5, self.cameraTransform.position + new Vector3(-0.2f, 0.4f, -16.5f), Quaternion.identity);
						self.StartCoroutine_Auto(self.destroyAfterTimer(balloon.gameObject, 3.5f));
						return Yield(34, new WaitForSeconds(3.9f));
					case 34:
						// Leaving the house re-enables the renderer and rewinds enterAnim before
						// the enter animation plays again. Scale.x is forced to 1 here, whatever
						// facing was chosen on entry.
						self.indoors = false;
						self.doorAnim["door"].normalizedTime = 0;
						self.doorAnim.Play("door");
						self.door1Sound.Play();
						self.myRenderer.enabled = true;
						vector = self.myTransform.localScale;
						vector.x = 1;
						self.myTransform.localScale = vector;
						self.enterAnim.enabled = true;
						self.enterAnim.normalizedTime = 0;
						self.myAnimation.Play("enter" + self.animset);
						self.rightButton = 1;
						vector = self.rightButtonGraphic.localPosition;
						vector.y = -0.07f;
						self.rightButtonGraphic.localPosition = vector;
						return Yield(35, new WaitForSeconds(1f));
					case 35:
						self.rightButton = 0;
						vector = self.rightButtonGraphic.localPosition;
						vector.y = -4.37f;
						self.rightButtonGraphic.localPosition = vector;
						return Yield(36, new WaitForSeconds(0.4f));
					case 36:
						balloon = (Transform)Object.Instantiate(self.balloon6, self.cameraTransform.position + new Vector3(0.2f, 0.4f, -16.5f), Quaternion.identity);
						self.StartCoroutine_Auto(self.destroyAfterTimer(balloon.gameObject, 3.5f));
						return Yield(37, new WaitForSeconds(3.9f));
					case 37:
						// Weapon 2 is selected. The 1.1 s wait comes before the two single shots
						// fired 1 s apart.
						self.weaponSwap(2);
						return Yield(38, new WaitForSeconds(1.1f));
					case 38:
						self.fireButton = 1;
						return Yield(39, new WaitForSeconds(0.1f));
					case 39:
						self.fireButton = 0;
						return Yield(40, new WaitForSeconds(1f));
					case 40:
						self.fireButton = 1;
						return Yield(41, new WaitForSeconds(0.1f));
					case 41:
						self.fireButton = 0;
						return Yield(42, new WaitForSeconds(1.4f));
					case 42:
						// Right stays pressed through the last balloon and the fade, and is
						// released only in the final step.
						self.rightButton = 1;
						return Yield(43, new WaitForSeconds(1f));
					case 43:
						balloon = (Transform)Object.Instantiate(self.balloon7, self.cameraTransform.position + new Vector3(0, 0, -16.5f), Quaternion.identity);
						self.StartCoroutine_Auto(self.destroyAfterTimer(balloon.gameObject, 3.5f));
						return Yield(44, new WaitForSeconds(2.7f));
					case 44:
						// The fader is activated and set to fade out. The 1.2 s wait that follows
						// gives it time before the menu loads.
						self.fader.active = true;
						fadeScript = (Fadein)self.fader.GetComponent(typeof(Fadein));
						fadeScript.fadeType = "out";
						return Yield(45, new WaitForSeconds(1.2f));
					case 45:
						self.rightButton = 0;
						// Stops the AudioSource on this component before returning to the menu.
						self.audio.Stop();
						self.returnToMenu();
						self.demoMode = false;
						// Stores state 1 with a default value, so any later MoveNext call returns
						// false at once.
						YieldDefault(1);
						return false;
				}
			}
		}
	}
}
