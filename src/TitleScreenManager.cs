/*
 * Runs the title screen and front-end menus as one state machine keyed on the float timer. The
 * timer walks from an intro countdown through tap-to-start, the main menu, options, character
 * select and level select, then to a fade-out that starts play. Each frame Update reads touch (or
 * the mouse in the OS X editor), casts a ray from this object's camera and branches on the tag of
 * the collider hit, with fingerStillDown making each press act once. Choices go into the shared
 * player script and PlayerPrefs: checkVersion loads and defaults the options, initializeSave
 * writes a fresh run, and startGame hands listener, cameras and music to the game before
 * deactivating this object.
 */
using System;
using System.Collections;
using UnityEngine;

[System.Serializable]
public class TitleScreenManager : MonoBehaviour
{
	public Transform miniGoreButton;
	/// <summary>
	/// appButtons, moreGamesLight, OMGIcon, OMGText and backButton belong to the state-100 screen;
	/// its Back press puts appButtons at y 46.7 and backButton at y 46 and disables the three
	/// renderers.
	/// </summary>
	public Transform appButtons;
	public Renderer moreGamesLight;
	public Renderer OMGIcon;
	public GUIText OMGText;
	public Transform backButton;
	/// <summary>
	/// checkVersion sets this to 900 when the moregames preference is 0; the first tap on the title
	/// cuts any positive value to 15. This class only writes it.
	/// </summary>
	public float annoyingFlash;
	private float flickerDelay=0.1f;
	/// <summary>
	/// Level the new run starts at, one of 1, 5, 10, 15, 20, 25, 30, 40, 50, 60, 70, 80, 90 as
	/// stepped by the arrow helpers. It is reset to 1 on entering level select or on starting
	/// without it, and initializeSave stores it as the level preference.
	/// </summary>
	public int startingLevel=1;
	public Transform levelSelect;
	/// <summary>
	/// One entry per level in the startingLevel list, in the same order, so it needs at least 13
	/// entries; the shown entry sits at local y 0 and the others at -3.
	/// </summary>
	public Transform[] levelSelectDisplay;
	/// <summary>
	/// Arrows are shown at local y 0 and hidden at -3. Their light children sit at local z 0.05
	/// while pressed and are put back to -0.05 at the top of every frame's character/level section.
	/// </summary>
	public Transform arrowLeft;
	public Transform arrowLeftLight;
	public Transform arrowRight;
	public Transform arrowRightLight;
	/// <summary>
	/// The enabled flags of musicLight and soundLight are the live state of the two toggles; each
	/// toggle reads the flag to decide which way to switch and writes the matching preference.
	/// </summary>
	public Renderer musicLight;
	public Renderer soundLight;
	/// <summary>
	/// GObutton is raised to y 48.086 when character select opens and lowered to 45.6255 by
	/// startGame; GOlight marks a GO press and is cleared on entering level select or starting
	/// play.
	/// </summary>
	public Transform GObutton;
	public Renderer GOlight;
	public TextMesh description;
	public Renderer descriptionRend;
	public TextMesh namePlate;
	public Renderer namePlateRend;
	public Transform namePlateTransform;
	/// <summary>
	/// Chosen character number, 1 to 7, saved as the skin preference. It is not the CS array index:
	/// tag 0 gives 2, tag 1 gives 5, tag 2 gives 1, tag 3 gives 4, tag 4 gives 3, tag 5 gives 6,
	/// tag 6 gives 7.
	/// </summary>
	public int characterSelect=1;
	public Renderer LSTitle;
	public Renderer CSTitle;
	public Transform CSBar;
	/// <summary>
	/// CSRenderers, CSAnimations and CSTransforms are indexed together by the hit character's tag
	/// number, and the reset loops bound all three by CSTransforms.Length. So the arrays need equal
	/// length and at least seven entries. Colours go through sharedMaterial, so every renderer
	/// using that material changes with it.
	/// </summary>
	public Renderer[] CSRenderers;
	public Animation[] CSAnimations;
	public Transform[] CSTransforms;
	/// <summary>
	/// Enabled when character select opens; disabled when play starts or when the state-100 screen
	/// is left.
	/// </summary>
	public Renderer characterSelectFade;
	public Animation titleAnimation;
	public Animation menuAnimation;
	/// <summary>
	/// Below 15 this counts intro seconds. After that it holds state codes compared with ==: 15
	/// waits for the first tap, 20 main menu, 21 character select, 22 bar shrinking before level
	/// select, 23 level select, 25 fade-out before play, 30 game started, 50 options, 55 fading out
	/// of options, 60 fading back in, 100 a screen with Back and two link buttons. Codes are
	/// assigned exactly, so float equality holds.
	/// </summary>
	public float timer;
	public AudioSource splatSound;
	public AudioSource clickSound;
	public AudioSource introTheme;
	public AudioSource music;
	public GameObject buttonLightA;
	public GameObject buttonLightB;
	public GameObject buttonLightC;
	public GameObject buttonLightD;
	public GameObject optionLightA;
	public GameObject optionLightB;
	public GameObject optionLightC;
	public GameObject optionLightD;
	/// <summary>
	/// fadeType takes "out" or "in". The menu polls the fader renderer's material alpha, treating
	/// alpha &gt;= 1 as fully dark and alpha &lt;= 0 as fully clear.
	/// </summary>
	public Fadein fader;
	/// <summary>
	/// Moves by the same 5 units as this object when options are entered and left, so the fader
	/// keeps its place relative to the camera.
	/// </summary>
	public Transform faderTransform;
	public Transform preloadPrefab;
	public Transform loadingText;
	/// <summary>
	/// Carries difficulty, startingLives, controlScheme, demoMode and the game's sound sources; the
	/// menu writes all settings here before play.
	/// </summary>
	public Playercontrol playerScript;
	public GameObject playerObject;
	public GameObject otherCameraObject;
	public GameObject screenFadeObject;
	/// <summary>
	/// startGame turns myListener off and playerListener on, moving listening from the menu to the
	/// player.
	/// </summary>
	public AudioListener playerListener;
	public AudioListener myListener;
	/// <summary>
	/// Set by startGame. While it is false, a start also spawns preload and waits 2 seconds; once
	/// true, startGame is called with no delay.
	/// </summary>
	public bool loaded;
	/// <summary>
	/// Set when a press has been acted on, and cleared only on a frame with no touches, so a held
	/// finger neither repeats an action nor carries into the next screen. Option and arrow
	/// highlights still follow a held finger because they are set outside this check.
	/// </summary>
	public bool fingerStillDown;
	/// <summary>
	/// Each display shows one texture per value: difficulty 1, 2, 3; lives 1, 3, 5; controls 1, 2.
	/// Any other value leaves the texture as it was.
	/// </summary>
	public Renderer difficultyDisplay;
	public Renderer livesDisplay;
	public Renderer controlsDisplay;
	public Texture2D easyTexture;
	public Texture2D normalTexture;
	public Texture2D hardTexture;
	public Texture2D lives1Texture;
	public Texture2D lives3Texture;
	public Texture2D lives5Texture;
	public Texture2D controls1Texture;
	public Texture2D controls2Texture;
	/// <summary>
	/// updateControls slides these arrows between two x positions together with the red and green
	/// buttons to preview the chosen control scheme.
	/// </summary>
	public Transform rightArrow;
	public Transform rightArrow2;
	public Transform redButton;
	public Transform greenButton;

	/// <summary>
	/// Layer order lets tap (3) take precedence over prompt (2), with init on layer -1 below both;
	/// prompt and init loop.
	/// </summary>
	public void Awake ()
	{
		titleAnimation["prompt"].layer = 2;
		titleAnimation["tap"].layer = 3;
		titleAnimation["prompt"].wrapMode = WrapMode.Loop;
		titleAnimation["init"].layer = -1;
		titleAnimation["init"].wrapMode = WrapMode.Loop;
		menuAnimation["init"].wrapMode = WrapMode.Loop;
		// The theme is disabled only when music is off and a skin is already saved. On a first run
		// skin reads 0, so the theme plays even though musicOption also reads 0.
		if (PlayerPrefs.GetInt ("musicOption") == 0 && PlayerPrefs.GetInt ("skin") != 0) {
			introTheme.enabled = false;
		}
	}

	public void Update ()
	{
		// Escape quits from any state.
		if (Input.GetKeyDown (KeyCode.Escape)) {
			Application.Quit ();
		}
		
		// The clock only advances below 15; once it reaches a state code it is left alone.
		if (!(timer >= 15)) {
			timer += Time.deltaTime;
		}
		// Between 1 and 10 seconds the theme is started if it is enabled and silent. Once the next
		// check jumps timer to 10, this stops retrying.
		if (!(timer < 1) && !(timer >= 10) && !introTheme.isPlaying && introTheme.enabled == true) {
			introTheme.Play ();
		}
		// From 2.2 seconds on, in every later state too, start is requested each frame.
		if (!(timer <= 2.2f)) {
			titleAnimation.Play ("start");
		}
		// Runs once. At 4 seconds checkVersion loads the options, and the splat plays unless that
		// call has just muted it through soundOff. Scores are then shown and timer jumps to 10, so
		// this condition fails from then on.
		if (!(timer < 4) && !(timer >= 10)) {
			checkVersion ();
			if (splatSound.volume != 0) {
				splatSound.Play ();
			}
			playerScript.mainMenuScores ();
			timer = 10;
		}
		// After 1.2 more seconds (10 to 11.2) the prompt loop starts and state 15 begins.
		if (!(timer <= 11.2f) && !(timer >= 15)) {
			timer = 15;
			titleAnimation.Play ("prompt");
		}
		// The first tap or click opens the main menu. reveal2 plays when the level preference is
		// 0, which checkVersion writes on a version change; otherwise reveal plays.
		// fingerStillDown stops the same touch from also pressing a menu button.
		if (timer == 15 && Input.touchCount > 0 || timer == 15 && Input.GetMouseButtonDown(0)) {
			timer = 20;
			titleAnimation.Play ("tap");
			fingerStillDown = true;
			if (PlayerPrefs.GetInt ("level") == 0) {
				menuAnimation.Play ("reveal2");
			} else {
				menuAnimation.Play ("reveal");
			}
			if (!(annoyingFlash <= 0)) {
				annoyingFlash = 15;
			}
		}
		// With mouse input touchCount stays 0, so this clears the flag every frame and only
		// GetMouseButtonDown limits repeats.
		if (Input.touchCount == 0) {
			fingerStillDown = false;
		}
		
		Touch touch = default(Touch);
		Ray ray;
		RaycastHit hit;
		// Main menu: each new press casts one ray and acts on the tag hit; a miss does nothing.
		if (timer == 20 && Input.touchCount > 0 && fingerStillDown == false || timer == 20 && Input.GetMouseButtonDown(0) && fingerStillDown == false) {
			
			// Outside the OS X editor the first touch is used; inside it the mouse position is
			// used.
			if (Application.platform != RuntimePlatform.OSXEditor) {
				touch = Input.GetTouch (0);
				ray = camera.ScreenPointToRay (touch.position);
			} else {
				ray = camera.ScreenPointToRay (Input.mousePosition);
			}
			// Restores normal speed after the 2x set when options were opened.
			Time.timeScale = 1;
			
			if (Physics.Raycast (ray, out hit, 100)) {
				// Opens character select with The Survivor (characterSelect 1, array index 2)
				// preselected. GO, title, text, bar and characters are raised into view. Every
				// character is greyed, set idle and placed at z 15.3951, then index 2 is whitened,
				// set running and brought forward to 15.45.
				if (hit.transform.gameObject.tag == "NewGame") {
					buttonLightA.active = true;
					timer = 21;
					
					GObutton.position = new Vector3 (GObutton.position.x, 48.086f, GObutton.position.z);
					CSTitle.enabled = true;
					
					descriptionRend.enabled = true;
					description.text = "He knew this would happen someday... that's why his basement is full\nof baked beans and shotgun shells.  He doesn't have any special attributes,\nalthough he is very popular with the ladies.";
					
					characterSelect = 1;
					namePlateRend.enabled = true;
					namePlate.text = "The Survivor";
					namePlateTransform.position = new Vector3 (0, namePlateTransform.position.y, namePlateTransform.position.z);
					
					CSBar.position = new Vector3 (CSBar.position.x, 48.85f, CSBar.position.z);
					characterSelectFade.enabled = true;
					
					for (int i = 0; i < CSTransforms.Length; i++) {
						CSTransforms [i].position = new Vector3 (CSTransforms [i].position.x, 48.75f, CSTransforms [i].position.z);
						CSRenderers [i].sharedMaterial.color = new Color (0.65f, 0.65f, 0.65f);
						CSTransforms [i].position = new Vector3 (CSTransforms [i].position.x, CSTransforms [i].position.y, 15.3951f);
						CSAnimations [i].Play ("idle1");
					}
					CSRenderers [2].sharedMaterial.color = new Color (1, 1, 1);
					CSAnimations [2].Play ("run1");
					CSTransforms [2].position = new Vector3 (CSTransforms [2].position.x, CSTransforms [2].position.y, 15.45f);
					fingerStillDown = true;
				} else if (hit.transform.gameObject.tag == "Resume") {
					buttonLightB.active = true;
					timer = 25;
					playerScript.difficulty = PlayerPrefs.GetInt ("savedDifficulty");
					PlayerPrefs.SetInt ("difficulty", playerScript.difficulty);
					if (playerScript.difficulty == 1) {
							difficultyDisplay.material.mainTexture = easyTexture;
					} else if (playerScript.difficulty == 2) {
							difficultyDisplay.material.mainTexture = normalTexture;
					} else if (playerScript.difficulty == 3) {
							difficultyDisplay.material.mainTexture = hardTexture;
					}
					fader.gameObject.active = true;
					fader.fadeType = "out";
				} else if (hit.transform.gameObject.tag == "Tutorial") {
					buttonLightC.active = true;
					timer = 25;
					playerScript.demoMode = true;
					fader.gameObject.active = true;
					fader.fadeType = "out";
					playerScript.switchSkin (1);
				} else if (hit.transform.gameObject.tag == "Options") {
					buttonLightD.active = true;
					timer = 50;
					Time.timeScale = 2;
					fader.gameObject.active = true;
					fader.fadeType = "out";
				}
			}
		}
		// Option highlights are cleared every frame and relit below only while the pointer is on
		// them. optionLightB is left on for the back transition, which clears it.
		optionLightA.active = false;
		optionLightC.active = false;
		optionLightD.active = false;
		// Options: this block runs on every frame that has a touch, not only new presses, so each
		// toggle checks fingerStillDown itself.
		if (timer == 50 && Input.touchCount > 0 || timer == 50 && Input.GetMouseButtonDown(0)) {
			if (Application.platform != RuntimePlatform.OSXEditor) {
				touch = Input.GetTouch (0);
				ray = camera.ScreenPointToRay (touch.position);
			} else {
				ray = camera.ScreenPointToRay (Input.mousePosition);
			}
			
			if (Physics.Raycast (ray, out hit, 100)) {
				// Cycles 1 to 2 to 3 to 1, saving each step, then refreshes the scores for the new
				// difficulty. Any other value is left unchanged but still refreshes.
				if (hit.transform.gameObject.tag == "Difficulty") {
					if (!fingerStillDown) {
						fingerStillDown = true;
						clickSound.Play ();
						if (playerScript.difficulty == 1) {
							playerScript.difficulty = 2;
							PlayerPrefs.SetInt ("difficulty", 2);
							difficultyDisplay.material.mainTexture = normalTexture;
						} else if (playerScript.difficulty == 2) {
							playerScript.difficulty = 3;
							PlayerPrefs.SetInt ("difficulty", 3);
							difficultyDisplay.material.mainTexture = hardTexture;
						} else if (playerScript.difficulty == 3) {
							playerScript.difficulty = 1;
							PlayerPrefs.SetInt ("difficulty", 1);
							difficultyDisplay.material.mainTexture = easyTexture;
						}
						playerScript.mainMenuScores ();
					}
					optionLightA.active = true;
				} else if (hit.transform.gameObject.tag == "Lives") {
					if (!fingerStillDown) {
						fingerStillDown = true;
						clickSound.Play ();
						if (playerScript.startingLives == 1) {
							playerScript.startingLives = 3;
							PlayerPrefs.SetInt ("startingLives", 3);
							livesDisplay.material.mainTexture = lives3Texture;
						} else if (playerScript.startingLives == 3) {
							playerScript.startingLives = 5;
							PlayerPrefs.SetInt ("startingLives", 5);
							livesDisplay.material.mainTexture = lives5Texture;
						} else if (playerScript.startingLives == 5) {
							playerScript.startingLives = 1;
							PlayerPrefs.SetInt ("startingLives", 1);
							livesDisplay.material.mainTexture = lives1Texture;
						}
					}
					optionLightC.active = true;
				} else if (hit.transform.gameObject.tag == "Controls") {
					if (!fingerStillDown) {
						fingerStillDown = true;
						clickSound.Play ();
						if (playerScript.controlScheme == 1) {
							playerScript.controlScheme = 2;
							PlayerPrefs.SetInt ("controlScheme", 2);
							controlsDisplay.material.mainTexture = controls2Texture;
						} else if (playerScript.controlScheme == 2) {
							playerScript.controlScheme = 1;
							PlayerPrefs.SetInt ("controlScheme", 1);
							controlsDisplay.material.mainTexture = controls1Texture;
						}
						updateControls ();
					}
					optionLightD.active = true;
				} else if (hit.transform.gameObject.tag == "music" && !fingerStillDown) {
					fingerStillDown = true;
					clickSound.Play ();
					if (musicLight.enabled) {
						musicLight.enabled = false;
						introTheme.enabled = false;
						PlayerPrefs.SetInt ("musicOption", 0);
					} else {
						musicLight.enabled = true;
						introTheme.enabled = true;
						PlayerPrefs.SetInt ("musicOption", 1);
					}
				} else if (hit.transform.gameObject.tag == "sound" && !fingerStillDown) {
					fingerStillDown = true;
					clickSound.Play ();
					if (soundLight.enabled) {
						soundLight.enabled = false;
						PlayerPrefs.SetInt ("soundOption", 0);
						soundOff ();
					} else {
						soundLight.enabled = true;
						PlayerPrefs.SetInt ("soundOption", 1);
						soundOn ();
					}
				} else if (hit.transform.gameObject.tag == "Back") {
					timer = 55;
					optionLightB.active = true;
					fader.gameObject.active = true;
					fader.fadeType = "out";
				}
			}
		}
		// Entering options: once the screen is fully dark, this object and the fader rise 5 units
		// together and the fade reverses. The fadeType check keeps the move to one frame, since
		// alpha is still 1 on the next frame.
		if (timer == 50) {
			if (!(fader.gameObject.renderer.material.color.a < 1) && fader.fadeType != "in") {
				buttonLightD.active = false;
				transform.position = new Vector3 (transform.position.x, transform.position.y + 5, transform.position.z);
				faderTransform.position = new Vector3 (faderTransform.position.x, faderTransform.position.y + 5, faderTransform.position.z);
				fader.fadeType = "in";
			}
		}
		// Leaving options repeats that move 5 units down, then waits in state 60.
		if (timer == 55) {
			if (!(fader.gameObject.renderer.material.color.a < 1) && fader.fadeType != "in") {
				optionLightB.active = false;
				timer = 60;
				transform.position = new Vector3 (transform.position.x, transform.position.y - 5, transform.position.z);
				faderTransform.position = new Vector3 (faderTransform.position.x, faderTransform.position.y - 5, faderTransform.position.z);
				fader.fadeType = "in";
			}
		}
		// Returns to the main menu once the fade-in is fully clear.
		if (timer == 60) {
			if (!(fader.gameObject.renderer.material.color.a > 0)) {
				timer = 20;
			}
		}

		// Arrow lights sit back at z -0.05 each frame and are pulled to 0.05 below only while an
		// arrow is pressed.
		arrowLeftLight.localPosition = new Vector3 (arrowLeftLight.localPosition.x, arrowLeftLight.localPosition.y, -0.05f);
		arrowRightLight.localPosition = new Vector3 (arrowRightLight.localPosition.x, arrowRightLight.localPosition.y, -0.05f);
		// Character select: a new press hits one of the tags below.
		if (timer == 21 && Input.touchCount > 0 && fingerStillDown == false || timer == 21 && Input.GetMouseButtonDown(0) && fingerStillDown == false) {
			if (Application.platform != RuntimePlatform.OSXEditor) {
				touch = Input.GetTouch (0);
				ray = camera.ScreenPointToRay (touch.position);
			} else {
				ray = camera.ScreenPointToRay (Input.mousePosition);
			}
			
			if (Physics.Raycast (ray, out hit, 100)) {
				// Tags 0 to 6 pick a character, and the tag number is its index in the CS arrays.
				// Each branch greys, idles and pushes back every character before whitening,
				// running and bringing forward that index. Tag 0 gives characterSelect 2 and
				// highlights index 0.
				if (hit.transform.gameObject.tag == "0") {
					characterSelect = 2;
					namePlate.text = "Ninja";
					description.text = "Isn't he a little chubby to be a ninja?  Maybe so, but that doesn't stop him!\nThe ninja moves extra fast and has deadly melee attacks, but he gets\n money at a reduced rate.";
					namePlateTransform.position = new Vector3 (0.826f, namePlateTransform.position.y, namePlateTransform.position.z);
					for (int i = 0; i < CSTransforms.Length; i++) {
						CSRenderers [i].sharedMaterial.color = new Color (0.65f, 0.65f, 0.65f);
						CSAnimations [i].Play ("idle1");
						CSTransforms [i].position = new Vector3 (CSTransforms [i].position.x, CSTransforms [i].position.y, 15.3951f);
					}
					CSRenderers [0].sharedMaterial.color = new Color (1, 1, 1);
					CSAnimations [0].Play ("run1");
					CSTransforms [0].position = new Vector3 (CSTransforms [0].position.x, CSTransforms [0].position.y, 15.45f);
					fingerStillDown = true;
					miniGoreButton.position = new Vector3 (miniGoreButton.position.x, 46, miniGoreButton.position.z);
					
				} else if (hit.transform.gameObject.tag == "1") {
					characterSelect = 5;
					namePlate.text = "S.W.A.T.";
					description.text = "Part of the specially trained anti-zombie task force.  He wears sunglasses\nat night because he is a total badass.  Deals extra damage with bullets,\nbut his melee attacks are nearly useless.";
					namePlateTransform.position = new Vector3 (0.378f, namePlateTransform.position.y, namePlateTransform.position.z);
					for (int i = 0; i < CSTransforms.Length; i++) {
						CSRenderers [i].sharedMaterial.color = new Color (0.65f, 0.65f, 0.65f);
						CSAnimations [i].Play ("idle1");
						CSTransforms [i].position = new Vector3 (CSTransforms [i].position.x, CSTransforms [i].position.y, 15.3951f);
					}
					CSRenderers [1].sharedMaterial.color = new Color (1, 1, 1);
					CSAnimations [1].Play ("run1");
					CSTransforms [1].position = new Vector3 (CSTransforms [1].position.x, CSTransforms [1].position.y, 15.45f);
					fingerStillDown = true;
					miniGoreButton.position = new Vector3 (miniGoreButton.position.x, 46, miniGoreButton.position.z);
					
				} else if (hit.transform.gameObject.tag == "2") {
					characterSelect = 1;
					namePlate.text = "The Survivor";
					description.text = "He knew this would happen someday... that's why his basement is full\nof baked beans and shotgun shells.  He doesn't have any special attributes,\nalthough he is very popular with the ladies.";
					namePlateTransform.position = new Vector3 (0, namePlateTransform.position.y, namePlateTransform.position.z);
					for (int i = 0; i < CSTransforms.Length; i++) {
						CSRenderers [i].sharedMaterial.color = new Color (0.65f, 0.65f, 0.65f);
						CSAnimations [i].Play ("idle1");
						CSTransforms [i].position = new Vector3 (CSTransforms [i].position.x, CSTransforms [i].position.y, 15.3951f);
					}
					CSRenderers [2].sharedMaterial.color = new Color (1, 1, 1);
					CSAnimations [2].Play ("run1");
					CSTransforms [2].position = new Vector3 (CSTransforms [2].position.x, CSTransforms [2].position.y, 15.45f);
					fingerStillDown = true;
					miniGoreButton.position = new Vector3 (miniGoreButton.position.x, 46, miniGoreButton.position.z);
				} else if (hit.transform.gameObject.tag == "3") {
					characterSelect = 4;
					namePlate.text = "John Gore";
					description.text = "Hey, it's John Gore, from Mountain Sheep's Minigore!\nJohn dies VERY fast, but mysteriously finds tons of ammo everywhere!\nI swear there's no end to the bullets!";
					namePlateTransform.position = new Vector3 (-0.4071375f, namePlateTransform.position.y, namePlateTransform.position.z);
					for (int i = 0; i < CSTransforms.Length; i++) {
						CSRenderers [i].sharedMaterial.color = new Color (0.65f, 0.65f, 0.65f);
						CSAnimations [i].Play ("idle1");
						CSTransforms [i].position = new Vector3 (CSTransforms [i].position.x, CSTransforms [i].position.y, 15.3951f);
					}
					CSRenderers [3].sharedMaterial.color = new Color (1, 1, 1);
					CSAnimations [3].Play ("run1");
					CSTransforms [3].position = new Vector3 (CSTransforms [3].position.x, CSTransforms [3].position.y, 15.45f);
					fingerStillDown = true;
				} else if (hit.transform.gameObject.tag == "4") {
					characterSelect = 3;
					namePlate.text = "Clown";
					description.text = "What's a clown doing here?  Everyone knows that the only thing scarier\nthan a horde of zombies is a clown.  Behold the true face of fear!\n Has very little health, but somehow finds tons of money!";
					namePlateTransform.position = new Vector3 (-0.7975198f, namePlateTransform.position.y, namePlateTransform.position.z);
					for (int i = 0; i < CSTransforms.Length; i++) {
						CSRenderers [i].sharedMaterial.color = new Color (0.65f, 0.65f, 0.65f);
						CSAnimations [i].Play ("idle1");
						CSTransforms [i].position = new Vector3 (CSTransforms [i].position.x, CSTransforms [i].position.y, 15.3951f);
					}
					CSRenderers [4].sharedMaterial.color = new Color (1, 1, 1);
					CSAnimations [4].Play ("run1");
					CSTransforms [4].position = new Vector3 (CSTransforms [4].position.x, CSTransforms [4].position.y, 15.45f);
					fingerStillDown = true;
					miniGoreButton.position = new Vector3 (miniGoreButton.position.x, 46, miniGoreButton.position.z);
				} else if (hit.transform.gameObject.tag == "5") {
					characterSelect = 6;
					namePlate.text = "Doctor";
					description.text = "No one knows if he's really a doctor... but he claims to have a degree\nin \"Zombology\".  He can't get critical strikes with melee attacks,\nbut he heals a little bit every time he loots a house.";
					namePlateTransform.position = new Vector3 (1.226455f, namePlateTransform.position.y, namePlateTransform.position.z);
					for (int i = 0; i < CSTransforms.Length; i++) {
						CSRenderers [i].sharedMaterial.color = new Color (0.65f, 0.65f, 0.65f);
						CSAnimations [i].Play ("idle1");
						CSTransforms [i].position = new Vector3 (CSTransforms [i].position.x, CSTransforms [i].position.y, 15.3951f);
					}
					CSRenderers [5].sharedMaterial.color = new Color (1, 1, 1);
					CSAnimations [5].Play ("run1");
					CSTransforms [5].position = new Vector3 (CSTransforms [5].position.x, CSTransforms [5].position.y, 15.45f);
					fingerStillDown = true;
					miniGoreButton.position = new Vector3 (miniGoreButton.position.x, 46, miniGoreButton.position.z);
				} else if (hit.transform.gameObject.tag == "6") {
					characterSelect = 7;
					namePlate.text = "Foreman";
					description.text = "The master of both construction AND destruction.  He deals\nmassive damage with his preferred tools - explosives and the chainsaw.\nThe tradeoff is that he can't use the laser or flamethrower!";
					namePlateTransform.position = new Vector3 (-1.198884f, namePlateTransform.position.y, namePlateTransform.position.z);
					for (int i = 0; i < CSTransforms.Length; i++) {
						CSRenderers [i].sharedMaterial.color = new Color (0.65f, 0.65f, 0.65f);
						CSAnimations [i].Play ("idle1");
						CSTransforms [i].position = new Vector3 (CSTransforms [i].position.x, CSTransforms [i].position.y, 15.3951f);
					}
					CSRenderers [6].sharedMaterial.color = new Color (1, 1, 1);
					CSAnimations [6].Play ("run1");
					CSTransforms [6].position = new Vector3 (CSTransforms [6].position.x, CSTransforms [6].position.y, 15.45f);
					fingerStillDown = true;
					miniGoreButton.position = new Vector3 (miniGoreButton.position.x, 46, miniGoreButton.position.z);
				} else if (hit.transform.gameObject.tag == "minigore") {
					Application.OpenURL ("http://itunes.apple.com/us/app/minigore/id324016249?mt=8");
				} else if (hit.transform.gameObject.tag == "go") {
					miniGoreButton.position = new Vector3 (miniGoreButton.position.x, 46, miniGoreButton.position.z);
					clickSound.Play ();
					GOlight.enabled = true;
					CSTitle.enabled = false;
					descriptionRend.enabled = false;
					namePlateRend.enabled = false;
					for (int i = 0; i < CSTransforms.Length; i++) {
						CSTransforms [i].position = new Vector3 (CSTransforms [i].position.x, 45.59f, CSTransforms [i].position.z);
						CSTransforms [i].position = new Vector3 (CSTransforms [i].position.x, CSTransforms [i].position.y, 15.3951f);
					}
					fingerStillDown = true;
					// The record key follows the current difficulty: difficulty 3 with
					// recordLevelHard 4 skips level select even if recordLevel is 30.
					if ((playerScript.difficulty == 1 && PlayerPrefs.GetInt ("recordLevelEasy") >= 5) || (playerScript.difficulty == 2 && PlayerPrefs.GetInt ("recordLevel") >= 5) || (playerScript.difficulty == 3 && PlayerPrefs.GetInt ("recordLevelHard") >= 5)) {
						timer = 22;
					} else {
						timer = 25;
						startingLevel = 1;
						PlayerPrefs.SetInt ("skin", characterSelect);
						initializeSave ();
						fader.gameObject.active = true;
						fader.fadeType = "out";
					}
				}
			}
		} else if (timer == 23 && Input.touchCount > 0 || timer == 23 && Input.GetMouseButtonDown(0)) {
			if (Application.platform != RuntimePlatform.OSXEditor) {
				touch = Input.GetTouch (0);
				ray = camera.ScreenPointToRay (touch.position);
			} else {
				ray = camera.ScreenPointToRay (Input.mousePosition);
			}
			
			if (Physics.Raycast (ray, out hit, 100)) {
				if (hit.transform.gameObject.tag == "0") {
					arrowLeftLight.localPosition = new Vector3 (arrowLeftLight.localPosition.x, arrowLeftLight.localPosition.y, 0.05f);
					if (!fingerStillDown) {
						clickSound.Play ();
						leftArrowFunction ();
					}
					fingerStillDown = true;
				} else if (hit.transform.gameObject.tag == "1") {
					arrowRightLight.localPosition = new Vector3 (arrowRightLight.localPosition.x, arrowRightLight.localPosition.y, 0.05f);
					if (!fingerStillDown) {
						clickSound.Play ();
						rightArrowFunction ();
					}
					fingerStillDown = true;
				} else if (hit.transform.gameObject.tag == "go" && !fingerStillDown) {
					clickSound.Play ();
					GOlight.enabled = true;
					PlayerPrefs.SetInt ("skin", characterSelect);
					initializeSave ();
					timer = 25;
					fader.gameObject.active = true;
					fader.fadeType = "out";
					LSTitle.enabled = false;
					levelSelect.position = new Vector3 (levelSelect.position.x, 47, levelSelect.position.z);
				}
			}
		} else {
			// State 25: when the fade is fully dark, moving to 30 makes this fire once and the
			// game is started.
			if (timer == 25) {
				if (!(fader.gameObject.renderer.material.color.a < 1)) {
					timer = 30;
					// The first start spawns preload alongside a 2-second startGame wait; later
					// starts skip both.
					if (!loaded) {
						StartCoroutine (preload ());
						StartCoroutine (startGame (2));
					} else {
						StartCoroutine (startGame (0));
					}
				}
			}
			
			// State 100. Back returns to the main menu and undoes this screen: the bar is lowered
			// to 46 and shrunk back, its icons are hidden and the buttons moved. Tags 0 and 1 open
			// external links.
			if (timer == 100 && Input.touchCount > 0 && fingerStillDown == false || timer == 100 && Input.GetMouseButtonDown(0) && fingerStillDown == false) {
				if (Application.platform != RuntimePlatform.OSXEditor) {
					touch = Input.GetTouch (0);
					ray = camera.ScreenPointToRay (touch.position);
				} else {
					ray = camera.ScreenPointToRay (Input.mousePosition);
				}
				
				if (Physics.Raycast (ray, out hit, 100)) {
					if (hit.transform.gameObject.tag == "Back") {
						clickSound.Play ();
						moreGamesLight.enabled = false;
						fingerStillDown = true;
						characterSelectFade.enabled = false;
						timer = 20;
						CSBar.position = new Vector3 (CSBar.position.x, 46, CSBar.position.z);
						CSBar.localScale = new Vector3 (CSBar.localScale.x, CSBar.localScale.y, 0.002236964f);
						OMGIcon.enabled = false;
						OMGText.enabled = false;
						backButton.position = new Vector3 (backButton.position.x, 46, backButton.position.z);
						appButtons.position = new Vector3 (appButtons.position.x, 46.7f, appButtons.position.z);
					} else if (hit.transform.gameObject.tag == "0") {
						Application.OpenURL ("http://www.youtube.com/watch?v=2Brwx3yLxpY");
					} else if (hit.transform.gameObject.tag == "1") {
						Application.OpenURL ("http://itunes.apple.com/us/app/omg-pirates/id342129264?mt=8");
					}
				}
			}
		}
		// Animates the bar's z scale only while it is raised above y 48, with one branch per
		// state. Each Lerp covers deltaTime times the rate of the remaining gap: at 60 fps and
		// rate 6 the factor is 0.1, so growing from 0.002 toward 0.13 gives 0.0148 after one
		// frame. Targets lie just past the stop thresholds (0.079 and 0.078, 0.13 and 0.128,
		// 0.0915 and 0.0905), so growth stops after a finite time.
		if (CSBar.position.y > 48 && CSBar.localScale.z < 0.078f && timer == 100) {
			CSBar.localScale = new Vector3 (CSBar.localScale.x, CSBar.localScale.y, Mathf.Lerp (CSBar.localScale.z, 0.079f, Time.deltaTime * 6));
		} else if (CSBar.position.y > 48 && CSBar.localScale.z < 0.128f && timer == 21) {
			CSBar.localScale = new Vector3 (CSBar.localScale.x, CSBar.localScale.y, Mathf.Lerp (CSBar.localScale.z, 0.13f, Time.deltaTime * 6));
		} else if (CSBar.position.y > 48 && CSBar.localScale.z > 0.007f && timer == 22) {
			CSBar.localScale = new Vector3 (CSBar.localScale.x, CSBar.localScale.y, Mathf.Lerp (CSBar.localScale.z, 0, Time.deltaTime * 12));
		} else if (CSBar.position.y > 48 && timer == 22) {
			LSTitle.enabled = true;
			timer = 23;
			GOlight.enabled = false;
			levelSelect.position = new Vector3 (levelSelect.position.x, 48.81f, levelSelect.position.z);
			startingLevel = 1;
			for (int i = 0; i < levelSelectDisplay.Length; i++) {
				levelSelectDisplay [i].localPosition = new Vector3 (levelSelectDisplay [i].localPosition.x, -3, levelSelectDisplay [i].localPosition.z);
				
			}
			levelSelectDisplay [0].localPosition = new Vector3 (levelSelectDisplay [0].localPosition.x, 0, levelSelectDisplay [0].localPosition.z);
			arrowLeft.localPosition = new Vector3 (arrowLeft.localPosition.x, -3, arrowLeft.localPosition.z);
			arrowRight.localPosition = new Vector3 (arrowRight.localPosition.x, 0, arrowRight.localPosition.z);
		} else if (CSBar.position.y > 48 && CSBar.localScale.z < 0.0905f && timer == 23) {
			CSBar.localScale = new Vector3 (CSBar.localScale.x, CSBar.localScale.y, Mathf.Lerp (CSBar.localScale.z, 0.0915f, Time.deltaTime * 12));
		} else if (CSBar.position.y > 48 && CSBar.localScale.z > 0.007f && timer == 25) {
			CSBar.localScale = new Vector3 (CSBar.localScale.x, CSBar.localScale.y, Mathf.Lerp (CSBar.localScale.z, 0, Time.deltaTime * 12));
		}
	}

	/// <summary>
	/// Hands control to the game. Before the wait it hides the select UI and lowers GO and the bar,
	/// which also stops the bar animation. After the wait it clears digit objects, resets both
	/// animations, swaps the listener to the player and shows the game camera and fade. It then
	/// starts music if that option is on, calls gameStart and deactivates this object, so Update
	/// stops running.
	/// </summary>
	public IEnumerator startGame (float delay)
	{
		characterSelectFade.enabled = false;
		GObutton.position = new Vector3 (GObutton.position.x, 45.6255f, GObutton.position.z);
		CSBar.position = new Vector3 (CSBar.position.x, 46, CSBar.position.z);
		GOlight.enabled = false;
		yield return new WaitForSeconds(delay);
		int index=0;
		// FindGameObjectsWithTag returns only active objects, so only active digits are destroyed.
		GameObject[] digits=GameObject.FindGameObjectsWithTag("digit");
		int count=digits.Length;
		while(index<count)
		{
			UnityEngine.Object.Destroy(digits[index]);
			index++;
		}
		loaded = true;
		buttonLightA.active = false;
		buttonLightB.active = false;
		buttonLightC.active = false;
		// StopAll halts start, prompt, tap and reveal so only init plays on each animation.
		menuAnimation.Play ("init", PlayMode.StopAll);
		titleAnimation.Play ("init", PlayMode.StopAll);
		myListener.enabled = false;
		playerListener.enabled = true;
		screenFadeObject.active = true;
		otherCameraObject.active = true;
		// Reads the stored preference, not introTheme.enabled, to decide on music.
		if (PlayerPrefs.GetInt ("musicOption") == 1) {
			music.Play ();
		}
		playerScript.gameStart ();
		gameObject.active = false;
	}

	/// <summary>
	/// Writes a fresh run to PlayerPrefs from the current difficulty, startingLives, startingLevel
	/// and saved skin. Ammo depends on difficulty, and no ammo is written for a value outside 1 to
	/// 3. Weapons and tiers depend on startingLevel: there are set loadouts at 1, 5, 10, 15 and 20
	/// and a full loadout for any other level. Callers must save the skin preference before
	/// calling.
	/// </summary>
	public void initializeSave ()
	{
		// Resume reads this back, so a resumed run keeps the difficulty it began with even after
		// the option is changed.
		PlayerPrefs.SetInt ("savedDifficulty", playerScript.difficulty);
		if (playerScript.difficulty == 1) {
			PlayerPrefs.SetInt ("pistolAmmo", 250);
			PlayerPrefs.SetInt ("shotgunAmmo", 50);
			PlayerPrefs.SetInt ("automaticAmmo", 250);
			PlayerPrefs.SetInt ("explosiveAmmo", 30);
			PlayerPrefs.SetInt ("sustainedAmmo", 200);
		} else if (playerScript.difficulty == 2) {
			PlayerPrefs.SetInt ("pistolAmmo", 100);
			PlayerPrefs.SetInt ("shotgunAmmo", 30);
			PlayerPrefs.SetInt ("automaticAmmo", 100);
			PlayerPrefs.SetInt ("explosiveAmmo", 10);
			PlayerPrefs.SetInt ("sustainedAmmo", 100);
		} else if (playerScript.difficulty == 3) {
			PlayerPrefs.SetInt ("pistolAmmo", 100);
			PlayerPrefs.SetInt ("shotgunAmmo", 20);
			PlayerPrefs.SetInt ("automaticAmmo", 50);
			PlayerPrefs.SetInt ("explosiveAmmo", 5);
			PlayerPrefs.SetInt ("sustainedAmmo", 50);
		} 
		PlayerPrefs.SetInt ("vehicleSpawnChance", 0);
		PlayerPrefs.SetInt ("lives", playerScript.startingLives);
		PlayerPrefs.SetInt ("zombiesKilled", 0);
		PlayerPrefs.SetInt ("cash", 0);
		PlayerPrefs.SetInt ("health", 100);
		PlayerPrefs.SetInt ("maxHealth", 100);
		// Becomes the level preference that makes the next title tap choose reveal rather than
		// reveal2.
		PlayerPrefs.SetInt ("level", startingLevel);
		if (startingLevel == 1) {
			PlayerPrefs.SetInt ("lastWeapon", 1);
			PlayerPrefs.SetInt ("weaponsOwned", 1);
			PlayerPrefs.SetInt ("pistolTier", 1);
			PlayerPrefs.SetInt ("shotgunTier", 0);
			PlayerPrefs.SetInt ("automaticTier", 0);
			PlayerPrefs.SetInt ("explosiveTier", 0);
			PlayerPrefs.SetInt ("sustainedTier", 0);
			PlayerPrefs.SetInt ("meleeTier", 1);
		} else if (startingLevel == 5) {
			PlayerPrefs.SetInt ("lastWeapon", 2);
			PlayerPrefs.SetInt ("weaponsOwned", 3);
			PlayerPrefs.SetInt ("pistolTier", 1);
			PlayerPrefs.SetInt ("shotgunTier", 1);
			PlayerPrefs.SetInt ("automaticTier", 1);
			PlayerPrefs.SetInt ("explosiveTier", 0);
			PlayerPrefs.SetInt ("sustainedTier", 0);
			PlayerPrefs.SetInt ("meleeTier", 1);
		} else if (startingLevel == 10) {
			PlayerPrefs.SetInt ("lastWeapon", 2);
			PlayerPrefs.SetInt ("weaponsOwned", 3);
			PlayerPrefs.SetInt ("pistolTier", 2);
			PlayerPrefs.SetInt ("shotgunTier", 2);
			PlayerPrefs.SetInt ("automaticTier", 1);
			PlayerPrefs.SetInt ("explosiveTier", 0);
			PlayerPrefs.SetInt ("sustainedTier", 0);
			PlayerPrefs.SetInt ("meleeTier", 2);
		} else if (startingLevel == 15) {
			PlayerPrefs.SetInt ("lastWeapon", 2);
			PlayerPrefs.SetInt ("weaponsOwned", 4);
			PlayerPrefs.SetInt ("pistolTier", 3);
			PlayerPrefs.SetInt ("shotgunTier", 3);
			PlayerPrefs.SetInt ("automaticTier", 2);
			PlayerPrefs.SetInt ("explosiveTier", 1);
			PlayerPrefs.SetInt ("sustainedTier", 0);
			PlayerPrefs.SetInt ("meleeTier", 2);
		} else if (startingLevel == 20) {
			PlayerPrefs.SetInt ("lastWeapon", 5);
			PlayerPrefs.SetInt ("weaponsOwned", 5);
			PlayerPrefs.SetInt ("pistolTier", 3);
			PlayerPrefs.SetInt ("shotgunTier", 3);
			PlayerPrefs.SetInt ("automaticTier", 3);
			PlayerPrefs.SetInt ("explosiveTier", 2);
			PlayerPrefs.SetInt ("sustainedTier", 2);
			PlayerPrefs.SetInt ("meleeTier", 3);
		} else {
			PlayerPrefs.SetInt ("lastWeapon", 5);
			PlayerPrefs.SetInt ("weaponsOwned", 5);
			PlayerPrefs.SetInt ("pistolTier", 3);
			PlayerPrefs.SetInt ("shotgunTier", 3);
			PlayerPrefs.SetInt ("automaticTier", 3);
			PlayerPrefs.SetInt ("explosiveTier", 3);
			PlayerPrefs.SetInt ("sustainedTier", 3);
			PlayerPrefs.SetInt ("meleeTier", 3);
		}
		// Applied after the level loadout, so for skin 7 starting at level 20 the sustainedTier of
		// 2 is lowered to 1; tiers 0 and 1 stay as they are.
		if (PlayerPrefs.GetInt ("skin") == 7 && PlayerPrefs.GetInt ("sustainedTier") > 1) {
			PlayerPrefs.SetInt ("sustainedTier", 1);
		}
	}

	/// <summary>
	/// Spawns the loading text, waits 0.1 seconds, then spawns the preload prefab; it runs
	/// alongside startGame's 2-second wait.
	/// </summary>
	public IEnumerator preload ()
	{
		Instantiate (loadingText, new Vector3 (0, 47.67181f, 16.3f), Quaternion.identity);
		yield return new WaitForSeconds(0.1f);
		Instantiate (preloadPrefab, new Vector3 (0, 48.735f, 9.368f), Quaternion.identity);
	}

	/// <summary>
	/// Loads stored options into the player script and the option displays, filling in defaults on
	/// a first run. When the stored version float differs from 1.1 (a missing key reads 0), the
	/// saved level and all six record keys are first reset to 0 and difficulty to 2.
	/// </summary>
	public void checkVersion ()
	{
		if (PlayerPrefs.GetFloat ("version") != 1.1f) {
			PlayerPrefs.SetFloat ("version", 1.1f);
			PlayerPrefs.SetInt ("level", 0);
			PlayerPrefs.SetInt ("difficulty", 2);
			PlayerPrefs.SetInt ("recordLevel", 0);
			PlayerPrefs.SetInt ("recordKills", 0);
			PlayerPrefs.SetInt ("recordLevelEasy", 0);
			PlayerPrefs.SetInt ("recordKillsEasy", 0);
			PlayerPrefs.SetInt ("recordLevelHard", 0);
			PlayerPrefs.SetInt ("recordKillsHard", 0);
		}
		playerScript.difficulty = PlayerPrefs.GetInt ("difficulty");
		// 0 means never set, since the lives cycle only stores 1, 3 or 5, so the default becomes
		// 1.
		if (PlayerPrefs.GetInt ("startingLives") != 0) {
			playerScript.startingLives = PlayerPrefs.GetInt ("startingLives");
		} else {
			playerScript.startingLives = 1;
			PlayerPrefs.SetInt ("startingLives", 1);
		}
		playerScript.controlScheme = PlayerPrefs.GetInt ("controlScheme");
		// A stored 0 means unset; scheme 2 becomes the default.
		if (playerScript.controlScheme == 0) {
			playerScript.controlScheme = 2;
			PlayerPrefs.SetInt ("controlScheme", 2);
		}
		// Positions the control preview now; each controls toggle calls it again.
		updateControls ();
		if (playerScript.difficulty == 1) {
			difficultyDisplay.material.mainTexture = easyTexture;
		} else if (playerScript.difficulty == 2) {
			difficultyDisplay.material.mainTexture = normalTexture;
		} else if (playerScript.difficulty == 3) {
			difficultyDisplay.material.mainTexture = hardTexture;
		}
		if (playerScript.startingLives == 1) {
			livesDisplay.material.mainTexture = lives1Texture;
		} else if (playerScript.startingLives == 3) {
			livesDisplay.material.mainTexture = lives3Texture;
		} else if (playerScript.startingLives == 5) {
			livesDisplay.material.mainTexture = lives5Texture;
		}
		if (playerScript.controlScheme == 1) {
			controlsDisplay.material.mainTexture = controls1Texture;
		} else if (playerScript.controlScheme == 2) {
			controlsDisplay.material.mainTexture = controls2Texture;
		}
		// A skin of 0 marks a first run, which saves skin 1 and turns both music and sound on.
		if (PlayerPrefs.GetInt ("skin") == 0) {
			PlayerPrefs.SetInt ("skin", 1);
			PlayerPrefs.SetInt ("musicOption", 1);
			PlayerPrefs.SetInt ("soundOption", 1);
			soundLight.enabled = true;
			musicLight.enabled = true;
		}
		// With music off the light is left as the scene set it; Awake has already disabled the
		// theme in that case.
		if (PlayerPrefs.GetInt ("musicOption") == 1) {
			musicLight.enabled = true;
		}
		// With sound off, soundOff runs here, which zeroes the splat volume before Update decides
		// whether to play it.
		if (PlayerPrefs.GetInt ("soundOption") == 1) {
			soundLight.enabled = true;
		} else {
			soundOff ();
		}
		if (PlayerPrefs.GetInt ("moregames") == 0) {
			annoyingFlash = 900;
		}
	}

	/// <summary>
	/// Moves the control preview. Scheme 1 lowers the red and green buttons to local y -5 and sets
	/// the arrows near x -2.7; scheme 2 raises the buttons to -1.8 and sets the arrows near x 2.3.
	/// Any other value changes nothing.
	/// </summary>
	public void updateControls ()
	{
		if (playerScript.controlScheme == 1) {
			redButton.localPosition = new Vector3 (redButton.localPosition.x, -5, redButton.localPosition.z);
			greenButton.localPosition = new Vector3 (greenButton.localPosition.x, -5, greenButton.localPosition.z);
			rightArrow.localPosition = new Vector3 (-2.69667f, rightArrow.localPosition.y, rightArrow.localPosition.z);
			rightArrow2.localPosition = new Vector3 (-2.609999f, rightArrow2.localPosition.y, rightArrow2.localPosition.z);
		} else if (playerScript.controlScheme == 2) {
			redButton.localPosition = new Vector3 (redButton.localPosition.x, -1.8f, redButton.localPosition.z);
			greenButton.localPosition = new Vector3 (greenButton.localPosition.x, -1.8f, greenButton.localPosition.z);
			rightArrow.localPosition = new Vector3 (2.247406f, rightArrow.localPosition.y, rightArrow.localPosition.z);
			rightArrow2.localPosition = new Vector3 (2.334078f, rightArrow2.localPosition.y, rightArrow2.localPosition.z);
		}
	}

	/// <summary>
	/// Sets each listed player source, plus the menu's click and splat, to a fixed default volume;
	/// music and the intro theme are not touched here.
	/// </summary>
	public void soundOn ()
	{
		playerScript.weaponSwapSound.volume = 1;
		playerScript.shotgun1Sound.volume = 1.8f;
		playerScript.shotgun2Sound.volume = 1.8f;
		playerScript.handgun1Sound.volume = 0.35f;
		playerScript.handgun1bSound.volume = 0.35f;
		playerScript.handgun2aSound.volume = 0.8f;
		playerScript.handgun2bSound.volume = 0.8f;
		playerScript.automatic1Sound.volume = 0.5f;
		playerScript.automatic1bSound.volume = 0.5f;
		playerScript.dryFireSound.volume = 1;
		playerScript.zombieDeath1Sound.volume = 0.8f;
		playerScript.zombieDeath2Sound.volume = 0.8f;
		playerScript.door1Sound.volume = 1;
		playerScript.moneySound.volume = 1;
		playerScript.playerDeathSound.volume = 1;
		playerScript.errorSound.volume = 0.9f;
		playerScript.punchSound1.volume = 1;
		playerScript.punchSound2.volume = 1;
		playerScript.minigun1Sound.volume = 0.8f;
		playerScript.explosionSound.volume = 1;
		playerScript.splatSound.volume = 1;
		playerScript.emergeSound.volume = 0.7f;
		playerScript.chainsawIdleSound.volume = 0.6f;
		playerScript.chainsawSound.volume = 0.8f;
		playerScript.decapSound.volume = 1;
		playerScript.flamerStopSound.volume = 0.5f;
		playerScript.flamerLoopSound.volume = 0.7f;
		playerScript.flamerBurstSound.volume = 1;
		playerScript.laserStopSound.volume = 1;
		playerScript.laserLoopSound.volume = 1;
		playerScript.laserBurstSound.volume = 1;
		playerScript.swingSound.volume = 0.7f;
		playerScript.meleeHitSound.volume = 1;
		playerScript.swordHitSound.volume = 0.5f;
		playerScript.carDoorSound.volume = 1;
		playerScript.engineStartSound.volume = 1;
		playerScript.engineLoopSound.volume = 1;
		playerScript.peelOffSound.volume = 1;
		playerScript.helicopterSound.volume = 1;
		playerScript.heliTakeoffSound.volume = 1;
		clickSound.volume = 1;
		splatSound.volume = 1;
	}

	/// <summary>
	/// Zeroes exactly the sources soundOn sets; any source not listed keeps its volume.
	/// </summary>
	public void soundOff ()
	{
		playerScript.weaponSwapSound.volume = 0;
		playerScript.shotgun1Sound.volume = 0;
		playerScript.shotgun2Sound.volume = 0;
		playerScript.handgun1Sound.volume = 0;
		playerScript.handgun1bSound.volume = 0;
		playerScript.handgun2aSound.volume = 0;
		playerScript.handgun2bSound.volume = 0;
		playerScript.automatic1Sound.volume = 0;
		playerScript.automatic1bSound.volume = 0;
		playerScript.dryFireSound.volume = 0;
		playerScript.zombieDeath1Sound.volume = 0;
		playerScript.zombieDeath2Sound.volume = 0;
		playerScript.door1Sound.volume = 0;
		playerScript.moneySound.volume = 0;
		playerScript.playerDeathSound.volume = 0;
		playerScript.errorSound.volume = 0;
		playerScript.punchSound1.volume = 0;
		playerScript.punchSound2.volume = 0;
		playerScript.minigun1Sound.volume = 0;
		playerScript.explosionSound.volume = 0;
		playerScript.splatSound.volume = 0;
		playerScript.emergeSound.volume = 0;
		playerScript.chainsawIdleSound.volume = 0;
		playerScript.chainsawSound.volume = 0;
		playerScript.decapSound.volume = 0;
		playerScript.flamerStopSound.volume = 0;
		playerScript.flamerLoopSound.volume = 0;
		playerScript.flamerBurstSound.volume = 0;
		playerScript.laserStopSound.volume = 0;
		playerScript.laserLoopSound.volume = 0;
		playerScript.laserBurstSound.volume = 0;
		playerScript.swingSound.volume = 0;
		playerScript.meleeHitSound.volume = 0;
		playerScript.swordHitSound.volume = 0;
		playerScript.carDoorSound.volume = 0;
		playerScript.engineStartSound.volume = 0;
		playerScript.engineLoopSound.volume = 0;
		playerScript.peelOffSound.volume = 0;
		playerScript.helicopterSound.volume = 0;
		playerScript.heliTakeoffSound.volume = 0;
		clickSound.volume = 0;
		splatSound.volume = 0;
	}

	/// <summary>
	/// Steps startingLevel one place along 1, 5, 10, 15, 20, 25, 30, 40, 50, 60, 70, 80, 90,
	/// swapping the visible display, and shows the left arrow. The right arrow is hidden when the
	/// record on the current difficulty is below the following level: moving from 10 to 15 with a
	/// record of 18 hides it, since 18 is below 20. At 90 no branch matches.
	/// </summary>
	public void rightArrowFunction ()
	{
		// Stays 0 for a difficulty outside 1 to 3, which hides the right arrow after the first
		// step.
		int record = 0;
		if (playerScript.difficulty == 1) {
			record = PlayerPrefs.GetInt ("recordLevelEasy");
		} else if (playerScript.difficulty == 2) {
			record = PlayerPrefs.GetInt ("recordLevel");
		} else if (playerScript.difficulty == 3) {
			record = PlayerPrefs.GetInt ("recordLevelHard");
		}
		arrowLeft.localPosition = new Vector3 (arrowLeft.localPosition.x, 0, arrowLeft.localPosition.z);
		if (startingLevel == 1) {
			levelSelectDisplay [0].localPosition = new Vector3 (levelSelectDisplay [0].localPosition.x, -3, levelSelectDisplay [0].localPosition.z);
			levelSelectDisplay [1].localPosition = new Vector3 (levelSelectDisplay [1].localPosition.x, 0, levelSelectDisplay [1].localPosition.z);
			startingLevel = 5;
			if (record < 10) {
				arrowRight.localPosition = new Vector3 (arrowRight.localPosition.x, -3, arrowRight.localPosition.z);
			}
		} else if (startingLevel == 5) {
			levelSelectDisplay [1].localPosition = new Vector3 (levelSelectDisplay [1].localPosition.x, -3, levelSelectDisplay [1].localPosition.z);
			levelSelectDisplay [2].localPosition = new Vector3 (levelSelectDisplay [2].localPosition.x, 0, levelSelectDisplay [2].localPosition.z);
			startingLevel = 10;
			if (record < 15) {
				arrowRight.localPosition = new Vector3 (arrowRight.localPosition.x, -3, arrowRight.localPosition.z);
			}
		} else if (startingLevel == 10) {
			levelSelectDisplay [2].localPosition = new Vector3 (levelSelectDisplay [2].localPosition.x, -3, levelSelectDisplay [2].localPosition.z);
			levelSelectDisplay [3].localPosition = new Vector3 (levelSelectDisplay [3].localPosition.x, 0, levelSelectDisplay [3].localPosition.z);
			startingLevel = 15;
			if (record < 20) {
				arrowRight.localPosition = new Vector3 (arrowRight.localPosition.x, -3, arrowRight.localPosition.z);
			}
		} else if (startingLevel == 15) {
			levelSelectDisplay [3].localPosition = new Vector3 (levelSelectDisplay [3].localPosition.x, -3, levelSelectDisplay [3].localPosition.z);
			levelSelectDisplay [4].localPosition = new Vector3 (levelSelectDisplay [4].localPosition.x, 0, levelSelectDisplay [4].localPosition.z);
			startingLevel = 20;
			if (record < 25) {
				arrowRight.localPosition = new Vector3 (arrowRight.localPosition.x, -3, arrowRight.localPosition.z);
			}
		} else if (startingLevel == 20) {
			levelSelectDisplay [4].localPosition = new Vector3 (levelSelectDisplay [4].localPosition.x, -3, levelSelectDisplay [4].localPosition.z);
			levelSelectDisplay [5].localPosition = new Vector3 (levelSelectDisplay [5].localPosition.x, 0, levelSelectDisplay [5].localPosition.z);
			startingLevel = 25;
			if (record < 30) {
				arrowRight.localPosition = new Vector3 (arrowRight.localPosition.x, -3, arrowRight.localPosition.z);
			}
		} else if (startingLevel == 25) {
			levelSelectDisplay [5].localPosition = new Vector3 (levelSelectDisplay [5].localPosition.x, -3, levelSelectDisplay [5].localPosition.z);
			levelSelectDisplay [6].localPosition = new Vector3 (levelSelectDisplay [6].localPosition.x, 0, levelSelectDisplay [6].localPosition.z);
			startingLevel = 30;
			if (record < 40) {
				arrowRight.localPosition = new Vector3 (arrowRight.localPosition.x, -3, arrowRight.localPosition.z);
			}
		} else if (startingLevel == 30) {
			levelSelectDisplay [6].localPosition = new Vector3 (levelSelectDisplay [6].localPosition.x, -3, levelSelectDisplay [6].localPosition.z);
			levelSelectDisplay [7].localPosition = new Vector3 (levelSelectDisplay [7].localPosition.x, 0, levelSelectDisplay [7].localPosition.z);
			startingLevel = 40;
			if (record < 50) {
				arrowRight.localPosition = new Vector3 (arrowRight.localPosition.x, -3, arrowRight.localPosition.z);
			}
		} else if (startingLevel == 40) {
			levelSelectDisplay [7].localPosition = new Vector3 (levelSelectDisplay [7].localPosition.x, -3, levelSelectDisplay [7].localPosition.z);
			levelSelectDisplay [8].localPosition = new Vector3 (levelSelectDisplay [8].localPosition.x, 0, levelSelectDisplay [8].localPosition.z);
			startingLevel = 50;
			if (record < 60) {
				arrowRight.localPosition = new Vector3 (arrowRight.localPosition.x, -3, arrowRight.localPosition.z);
			}
		} else if (startingLevel == 50) {
			levelSelectDisplay [8].localPosition = new Vector3 (levelSelectDisplay [8].localPosition.x, -3, levelSelectDisplay [8].localPosition.z);
			levelSelectDisplay [9].localPosition = new Vector3 (levelSelectDisplay [9].localPosition.x, 0, levelSelectDisplay [9].localPosition.z);
			startingLevel = 60;
			if (record < 70) {
				arrowRight.localPosition = new Vector3 (arrowRight.localPosition.x, -3, arrowRight.localPosition.z);
			}
		} else if (startingLevel == 60) {
			levelSelectDisplay [9].localPosition = new Vector3 (levelSelectDisplay [9].localPosition.x, -3, levelSelectDisplay [9].localPosition.z);
			levelSelectDisplay [10].localPosition = new Vector3 (levelSelectDisplay [10].localPosition.x, 0, levelSelectDisplay [10].localPosition.z);
			startingLevel = 70;
			if (record < 80) {
				arrowRight.localPosition = new Vector3 (arrowRight.localPosition.x, -3, arrowRight.localPosition.z);
			}
		} else if (startingLevel == 70) {
			levelSelectDisplay [10].localPosition = new Vector3 (levelSelectDisplay [10].localPosition.x, -3, levelSelectDisplay [10].localPosition.z);
			levelSelectDisplay [11].localPosition = new Vector3 (levelSelectDisplay [11].localPosition.x, 0, levelSelectDisplay [11].localPosition.z);
			startingLevel = 80;
			if (record < 90) {
				arrowRight.localPosition = new Vector3 (arrowRight.localPosition.x, -3, arrowRight.localPosition.z);
			}
		} else if (startingLevel == 80) {
			levelSelectDisplay [11].localPosition = new Vector3 (levelSelectDisplay [11].localPosition.x, -3, levelSelectDisplay [11].localPosition.z);
			levelSelectDisplay [12].localPosition = new Vector3 (levelSelectDisplay [12].localPosition.x, 0, levelSelectDisplay [12].localPosition.z);
			startingLevel = 90;
			// 90 is the last level, so the right arrow is hidden with no record check.
			arrowRight.localPosition = new Vector3 (arrowRight.localPosition.x, -3, arrowRight.localPosition.z);
		} 
	}
	

	/// <summary>
	/// Shows both arrows, then steps back one place and swaps the display; reaching 1 hides the
	/// left arrow again. The right arrow needs no record check because the level just left was
	/// reachable. At 1 no branch matches, and only the two arrows change.
	/// </summary>
	public void leftArrowFunction ()
	{
		arrowRight.localPosition = new Vector3 (arrowRight.localPosition.x, 0, arrowRight.localPosition.z);
		arrowLeft.localPosition = new Vector3 (arrowLeft.localPosition.x, 0, arrowLeft.localPosition.z);
		if (startingLevel == 5) {
			levelSelectDisplay [1].localPosition = new Vector3 (levelSelectDisplay [1].localPosition.x, -3, levelSelectDisplay [1].localPosition.z);
			levelSelectDisplay [0].localPosition = new Vector3 (levelSelectDisplay [0].localPosition.x, 0, levelSelectDisplay [0].localPosition.z);
			startingLevel = 1;
			arrowLeft.localPosition = new Vector3 (arrowLeft.localPosition.x, -3, arrowLeft.localPosition.z);
		} else if (startingLevel == 10) {
			levelSelectDisplay [2].localPosition = new Vector3 (levelSelectDisplay [2].localPosition.x, -3, levelSelectDisplay [2].localPosition.z);
			levelSelectDisplay [1].localPosition = new Vector3 (levelSelectDisplay [1].localPosition.x, 0, levelSelectDisplay [1].localPosition.z);
			startingLevel = 5;
		} else if (startingLevel == 15) {
			levelSelectDisplay [3].localPosition = new Vector3 (levelSelectDisplay [3].localPosition.x, -3, levelSelectDisplay [3].localPosition.z);
			levelSelectDisplay [2].localPosition = new Vector3 (levelSelectDisplay [2].localPosition.x, 0, levelSelectDisplay [2].localPosition.z);
			startingLevel = 10;
		} else if (startingLevel == 20) {
			levelSelectDisplay [4].localPosition = new Vector3 (levelSelectDisplay [4].localPosition.x, -3, levelSelectDisplay [4].localPosition.z);
			levelSelectDisplay [3].localPosition = new Vector3 (levelSelectDisplay [3].localPosition.x, 0, levelSelectDisplay [3].localPosition.z);
			startingLevel = 15;
		} else if (startingLevel == 25) {
			levelSelectDisplay [5].localPosition = new Vector3 (levelSelectDisplay [5].localPosition.x, -3, levelSelectDisplay [5].localPosition.z);
			levelSelectDisplay [4].localPosition = new Vector3 (levelSelectDisplay [4].localPosition.x, 0, levelSelectDisplay [4].localPosition.z);
			startingLevel = 20;
		} else if (startingLevel == 30) {
			levelSelectDisplay [6].localPosition = new Vector3 (levelSelectDisplay [6].localPosition.x, -3, levelSelectDisplay [6].localPosition.z);
			levelSelectDisplay [5].localPosition = new Vector3 (levelSelectDisplay [5].localPosition.x, 0, levelSelectDisplay [5].localPosition.z);
			startingLevel = 25;
		} else if (startingLevel == 40) {
			levelSelectDisplay [7].localPosition = new Vector3 (levelSelectDisplay [7].localPosition.x, -3, levelSelectDisplay [7].localPosition.z);
			levelSelectDisplay [6].localPosition = new Vector3 (levelSelectDisplay [6].localPosition.x, 0, levelSelectDisplay [6].localPosition.z);
			startingLevel = 30;
		} else if (startingLevel == 50) {
			levelSelectDisplay [8].localPosition = new Vector3 (levelSelectDisplay [8].localPosition.x, -3, levelSelectDisplay [8].localPosition.z);
			levelSelectDisplay [7].localPosition = new Vector3 (levelSelectDisplay [7].localPosition.x, 0, levelSelectDisplay [7].localPosition.z);
			startingLevel = 40;
		} else if (startingLevel == 60) {
			levelSelectDisplay [9].localPosition = new Vector3 (levelSelectDisplay [9].localPosition.x, -3, levelSelectDisplay [9].localPosition.z);
			levelSelectDisplay [8].localPosition = new Vector3 (levelSelectDisplay [8].localPosition.x, 0, levelSelectDisplay [8].localPosition.z);
			startingLevel = 50;
		} else if (startingLevel == 70) {
			levelSelectDisplay [10].localPosition = new Vector3 (levelSelectDisplay [10].localPosition.x, -3, levelSelectDisplay [10].localPosition.z);
			levelSelectDisplay [9].localPosition = new Vector3 (levelSelectDisplay [9].localPosition.x, 0, levelSelectDisplay [9].localPosition.z);
			startingLevel = 60;
		} else if (startingLevel == 80) {
			levelSelectDisplay [11].localPosition = new Vector3 (levelSelectDisplay [11].localPosition.x, -3, levelSelectDisplay [11].localPosition.z);
			levelSelectDisplay [10].localPosition = new Vector3 (levelSelectDisplay [10].localPosition.x, 0, levelSelectDisplay [10].localPosition.z);
			startingLevel = 70;
		} else if (startingLevel == 90) {
			levelSelectDisplay [12].localPosition = new Vector3 (levelSelectDisplay [12].localPosition.x, -3, levelSelectDisplay [12].localPosition.z);
			levelSelectDisplay [11].localPosition = new Vector3 (levelSelectDisplay [11].localPosition.x, 0, levelSelectDisplay [11].localPosition.z);
			startingLevel = 80;
		}
	}
}
