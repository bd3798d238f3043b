/*
 * Unity component that carries the player's combat, economy, shop and zombie-spawn tuning as
 * Inspector-set fields and prepares the character for play. Unity calls Awake once when the object
 * loads: it caches the transform, animation and renderer, layers every animation family so firing,
 * pinging, entering, death and melee blend over running and idling, and gives each touch button a
 * box collider. gameStart then branches on demoMode. A normal game calls load when a level is
 * saved, applies skin, HUD, pistol texture and difficulty, resets per-run flags and finishes with
 * initializeWeapon to reselect the stored weapon. The tutorial path forces a fixed loadout and
 * starts the demo coroutine.
 */
using UnityEngine;

[System.Serializable]
public partial class Playercontrol : MonoBehaviour {

	//others
	public bool spawnSurvivor;						
	
	public Transform[] masterHouseList;
	
	public int vehicleSpawnChance = 0;						// for disabled houses
	
	public bool driving;
	public float gas;
	
	public Transform vehicleFront;														// Moved this section up here for drag-and-drop purposes
	public Transform vehicleBack;
	
	public bool helicopter;
	
	public AIcontrol AIScript;																// So I can activate and deactivate the AI control from here
	public Transform AITransform;															// For zeroing
	
	public float meleeStrikeDelay = 0.32f; // Delay between the pressing of the melee button and the blow striking
	public int bonusMeleeDamage;						// The permanent bonus applied to melee attacks
	public int critMod;
	public float bonusBulletDamage = 1f;				// The percentage-based bonus applied to bullet damage
	public float bonusExplosiveDamage = 1f;			// The percentage-based bonus applied to the explosion 
	public float bonusChainsawDamage = 1f;				// The percentage-based bonus applied to chainsaw damage
	public float bonusSustainedDamage = 1f;				// The percentage-based bonus applied to sustained weapon damage
	public float damageIntake = 1f;							// The multiplier on incoming damage.
	public int bonusAmmoChance;				// The percent chance per kill of getting a clip of bonus ammo.
	public float bonusCash = 1f; 							// The percentage bonus applied to kill rewards
	
	private ZombieScript zombieBrainScript;
	
	private bool paused;							// Unifies the pause button behavior between the touch screen and physical pad, or the escape key on the PC.
	private int pauseButton;							// Reads the button presses
	
	public int controlScheme = 1;
	public Renderer meleeWeaponRenderer;
	public Texture2D meleeWeapons1;
	public Texture2D meleeWeapons2;
	
	public AnimationState meleeAnim;
	
	public int meleeButton;							// Reads player input
	public bool meleeing;
	
	/// <summary>
	/// Difficulty 1 to 3; gameStart calls interpretDifficulty only after the optional load and the
	/// skin switch.
	/// </summary>
	public int difficulty = 2;
	public int startingLives = 1;
	public int lives;
	public Renderer livesRenderer;
	public Transform livesDisplay;
	/// <summary>
	/// Startup sets this to 1 on the tutorial path and to 2 in initializeWeapon, each time
	/// immediately before a weaponSwap call.
	/// </summary>
	private int silentMode;
	
	public Transform pauseText;
	public Transform pauseFader;
	
	public bool godMode;
	
	public GameObject menuCamera;
	public GameObject menuFader;
	public TitleScreenManager menuScript;
	
	public bool demoMode;
	
	// CONTROLS INSTANCES AND INFINITE WAVES
	// Level
		
	public int level = 1;				// We begin on level 1 (for proper labeling)
	
	public int zombiesKilled;			// Counter used to give out ammo during the game
	
	//TUNABLE FIELDS
	
	// Spawning mechanic
	
	public float rightLeftBias = 0.65f;
	public float hidingBonus = 3f;
	public float undergroundZombies = 0.5f;
	/// <summary>
	/// Bounds in seconds for the delay between spawns; gameStart seeds the two live cooldowns at 4
	/// and 6 seconds, which lie inside the default 0.5 to 10 range.
	/// </summary>
	public float maxSpawnDelay = 10f;
	public float minSpawnDelay = 0.5f;
	
	public float spawnRateIncreasePerLevel = 0.5f;	// How much we increase the spawning rate of zombies per level (in seconds)
	public float spawnRateRandomRange = 0.2f;		// The lower and upper bounds of the multiplier that we randomly adjust each spawn cooldown by
	
	public float minSpeed = 0.8f;				// The lowest we allow the zombie speed to go
	public float speedIncreasePerLevel = 0.09f;
	public float speedRandomRange = 0.2f;

	public int minValue = 15;				// Base brain value of the zombies
	public int valueIncreasePerLevel = 5;	// The amount the minimum brain of a zombie increases per player level.
	public float valueRandomRange = 0.3f;
	
	public int minHealth = 10;
	/// <summary>
	/// Has no initializer, so it is 0 unless set in the Inspector.
	/// </summary>
	public float healthIncreasePerLevel;
	public float healthRandomRange = 0.2f;

	public int minAttack = 5;
	public float attackIncreasePerLevel = 0.2f;

	public float minimumUndergroundDistance = 1.2f; // The minimum closeness two zombies can have in space.

	// Dirt -  we do it all with lists, since the zombies now come from an underground pool rather than the houses.
	
	public GameObject[] zombieList;		// The buffer.
	public Transform[] dirtList;				// Positions where we put the dirt down at the house doors. 
	public Animation[] dirtAnimList;		// The animation component of the above
	/// <summary>
	/// Index into dirtList and dirtAnimList, starting at the first entry.
	/// </summary>
	private int whichDirt = 0;
	
	
	
	// More arrays out of laziness at refactoring
	public Transform[] zombiePen;						// Where the zombies spawn before being teleported into the level.
	public ZombieScript[] zombieScripts;				// These just form libraries of all zombie scripts, animations, and gameobjects so we can do quick mass actions on zombies.
	public Animation[] zombieAnims;					// By culling down the question of whether zombies exist or not at all first, we stop us from having to do such a search within each zombie,
	public GameObject[] zombieObjects;					// since more often than not they don't exist.
	
	public int nextZombie = 0;					// Simple counter to cycle us through the zombies in the arrays.
	public float spawnCooldown = 10.0f;			// The time until we can spawn another zombie.
	public float spawnCooldown2 = 4.0f;			// For the next zombie.



	// Cash
	
	public int cash;
	/// <summary>
	/// Starts at -1, a value that no cash total of zero or more can equal.
	/// </summary>
	private int cashDisplayed = -1;
	private UnityScript.Lang.Array lastUsedDigits = new UnityScript.Lang.Array();
	public Transform dollarSign;
	
	
	
	// Health
	
	public Transform healthBar1; // Outer health widget
	public Transform healthBar2; // Inner health widget
	public int health = 100; // Primary health counter; handles all damage to the player.
	public int maxHealth = 100; // The anchor amount of health; the health cap for the whole game (all upgrades raise this number, not just the player's current health).
	/// <summary>
	/// Starts equal to the default health of 100.
	/// </summary>
	private int lastDisplayedHealth = 100;
	private float healthBarFlash; // Controls the flash under the first health bar when it updates.
	
	
	
	// Other UI stuff
	public Transform wiper; // The fade in into red we put on when we die.
	public GameObject fader; // The one that fades in at the level end.
	
	
	
	// Zombies
	
	// Skins
	public Texture2D zombieTextureNormal1;
	public Texture2D zombieTextureNormal2;
	public Texture2D zombieTextureFast1;
	public Texture2D zombieTextureFast2;
	public Texture2D zombieTextureSlow1;
	public Texture2D zombieTextureSlow2;
	
	
	
	// Player - handles the average customization
	public int playerSkin = 1;
	public Texture2D playerMeleeTexture;
	
	public Texture2D pistolTexture1;			// Player weapons
	public Texture2D pistolTexture2;
	public Texture2D pistolTexture3;
	public Texture2D shotgunTexture1;
	public Texture2D shotgunTexture2;
	public Texture2D shotgunTexture3;
	public Texture2D automaticTexture1;
	public Texture2D automaticTexture2;
	public Texture2D automaticTexture3;
	public Texture2D automaticTexture3b;
	public Texture2D explosiveTexture1;
	public Texture2D explosiveTexture2;
	public Texture2D explosiveTexture3;
	public Texture2D sustainedTexture1;
	public Texture2D sustainedTexture2;
	public Texture2D sustainedTexture3;
	
	public Texture2D deadTexture; 
	public Transform deathScreen;
	
	public Texture2D[] hickSkin;			// The skins we get from difficulties
	public Texture2D[] ninjaSkin;
	public Texture2D[] clownSkin;
	public Texture2D[] goreSkin;
	public Texture2D[] copSkin;
	public Texture2D[] docSkin;
	public Texture2D[] workerSkin;
	
	public Renderer bandana;
	public Renderer clownHair;
	public Renderer goredana;
	
	// Now the control section. ALL hardware input is handled here, basically the base of the whole game.

	public Transform zombiePrefab;						

	public int rightButton;
	public int leftButton;
	public int fireButton; // Weapon fire button
	public int weaponButton; // Weapon swap button
	public int doorButton; // Handles the houses
	public int storeButton; // This is the button for entering buildings.
	
	public Transform store;							// Used to store the shop object because store entry is no longer an animation within the building object.

	public Transform door;				// The building reference
	public Animation doorAnim;			// It's the building animation, but it's not a child of the building until you enter.
	public bool indoors;

	public float houseTimer;				// Controls the movement animations (which are actually cutscenes).
	
	public float runSpeed = 1.8f;						// Run cycle multiplier.	
	/// <summary>
	/// Both branches of gameStart reset this to 1, so a run never begins with a slowed speed left
	/// over from the previous one.
	/// </summary>
	private float playerSpeedMod = 1f;				// Toggled for chainsawing.
	
	private bool chainsawingSomething;		// So we don't spam chainsaw buzz and allow it to get stuck on.
	
	private UnityScript.Lang.Array lastUsedAmmoDigits = new UnityScript.Lang.Array();
	
	private bool weaponGreyOut;					// stop the gun UI from greying out 
	private Transform oversizedGunIcon;

	public int ammoDisplayed = -1;			// We don't display at the beginning. Last displayed version of ammo.
	public int pistolAmmo = 100;					// 100 bonus ammo
	public int shotgunAmmo = 50;					// 50 bonus shells
	public int automaticAmmo = 250;					// 250 bonus ammo
	public int explosiveAmmo = 50;					// 50 cells for the flamer
	public int sustainedAmmo = 100;					// 100 cells for the laser
	
	/// <summary>
	/// The tutorial overrides this to 2; a normal game keeps the default of 3 or whatever is set
	/// before gameStart runs.
	/// </summary>
	public int weaponsOwned = 3;
	
	/// <summary>
	/// gameStart maps pistolTier to a texture: 2 and 3 choose their own textures, and any other
	/// value, including 0 or an out-of-range number, falls back to pistolTexture1.
	/// </summary>
	public int pistolTier = 1;							// Which of the weapons we've upgraded to.
	public int shotgunTier = 1;
	public int automaticTier = 1;
	public int explosiveTier = 1;
	public int sustainedTier = 1;
	public int meleeTier = 1;
	
	public int[] pistolDamage;								// List to store our damage values.
	public int[] shotgunDamage;
	public int[] automaticDamage;
	public int[] explosiveDamage;
	public int[] sustainedDamage;
	
	public float[] sustainedRange;						// Also includes the range of the laser sight
	
	public float[] automaticROF;							// Rate of fire. Other guns have this controlled by the animation.
	
	public int weapon = 1; 											// 1 is pistol
	/// <summary>
	/// The six animation families set up in Awake are numbered 1 to 6; gameStart resets this to 1
	/// and points the cached states at the set-1 clips to match.
	/// </summary>
	public int animset = 1; 										// Keeps track of what animation set the player is using.
	
	private float fireCooldown = 0; 							// For autofire
	public bool autofire = false;							// If the player is holding down the fire button, autofire is on!
	public Transform shellReference;					// For the cases that the player just keeps firing
	
	private Transform myTransform;
	private Animation myAnimation;
	private Renderer myRenderer;

	public Transform cameraTransform;
	public Camera cameraCamera;	
	
	public Transform UI;								// UI zeroing

	public Transform rightButtonGraphic;
	public Transform leftButtonGraphic;

	public Transform greenButtonGraphic;
	public Transform redButtonGraphic;
		
	private float explosionTimer = -1f;							// Gun timing. The -1 denotes we've played the explosion and must reset on the next round.
	public float explosionSpeed = 9f;										// Multiplier on the explosion animation.
	public Transform explosion;
	public Transform whiteFlash;										// To blind the player on explosion!
	public Renderer whiteFlashRenderer;
	public Renderer explosionRenderer;
	public Texture2D explosionTexture1;
	public Texture2D explosionTexture2;
	public Texture2D explosionTexture3;
	public Texture2D explosionTexture4;
	public Texture2D explosionTexture5;

	public Transform laserRoot;
	public Animation laserAnimation;
	
	// Shell ejecting stuffs
	
	public Transform shellCasingDepot;				// The object to serve as the point from which the shells are instantiated
	public int whichShell = 1;						// Tells us which shell to eject.
	public int whichShotty = 1;						// Which shotgun shell
	public int whichBlood = 1;						// Which bloodstain, that is, we have the library of bloodstains
	public int whichBrain = 1;						// Which brainstain
	public int whichSpleen = 1;						// Hotfix spleenstain
	public int whichMeatPile = 1;						// Which meat pile
	public int whichPuddle = 1;						// Which puddle
	public int whichLimb = 1;							// Which limb
	public int whichBonepile = 1;						// Which bone pile
	public int whichOrgan = 1;						// Which gore pile
	public int whichEyeball = 1;						// Eyeball bloodstain
	
	public UnityScript.Lang.Array shells = new UnityScript.Lang.Array();							// Each call to separate lists keeps track of the fields of the shell
	public UnityScript.Lang.Array shellsX = new UnityScript.Lang.Array();
	public UnityScript.Lang.Array shellsY = new UnityScript.Lang.Array();
	public UnityScript.Lang.Array shellsSpin = new UnityScript.Lang.Array();
	public UnityScript.Lang.Array shellsMaterial = new UnityScript.Lang.Array();
	
	// Shop instances

	public Transform storeAnim1;			// The menu system! 7 animations that end up swapping the menu
	public Transform storeAnim2;
	public Transform storeAnim3;
	public Transform storeAnim4;
	public Transform storeAnim5;
	public Transform storeAnim6;
	public Transform storeAnim7;
	
	// Sound effects
	
	public AudioSource weaponSwapSound;
	public AudioSource shotgun1Sound;
	public AudioSource shotgun2Sound;
	
	public AudioSource handgun1Sound;
	public AudioSource handgun1bSound;
	public AudioSource handgun2aSound;
	public AudioSource handgun2bSound;
	
	public AudioSource automatic1Sound;
	public AudioSource automatic1bSound;
	public AudioSource dryFireSound;
	public AudioSource zombieDeath1Sound;
	public AudioSource zombieDeath2Sound;
	
	public AudioSource door1Sound;
	public AudioSource moneySound;
	public AudioSource playerDeathSound;
	public AudioSource errorSound;
	
	public AudioSource punchSound1;
	public AudioSource punchSound2;
	
	public AudioSource minigun1Sound;
	public AudioSource explosionSound;
	public AudioSource splatSound;
	public AudioSource emergeSound;

	public AudioSource chainsawIdleSound;
	public AudioSource chainsawSound;
	public AudioSource decapSound;
	
	public AudioSource flamerStopSound;
	public AudioSource flamerLoopSound;
	public AudioSource flamerBurstSound;
	
	public AudioSource laserStopSound;
	public AudioSource laserLoopSound;
	public AudioSource laserBurstSound;

	public AudioSource deathOrganSound;
	
	public AudioSource swingSound;
	public AudioSource meleeHitSound;
	public AudioSource swordHitSound;
	
	public AudioSource engineStartSound;
	public AudioSource carDoorSound;
	public AudioSource engineLoopSound;
	public AudioSource peelOffSound;
	public AudioSource helicopterSound;
	public AudioSource heliTakeoffSound;
	
	// Animation instances (curing the errors!)
	
	private AnimationState idleAnim;
	private AnimationState runAnim;
	private AnimationState fireAnim;
	private AnimationState runningfireAnim;
	private AnimationState pingAnim;
	private AnimationState enterAnim;
	
	public int soundToggler;
	public int soundToggler2;
	
	public AudioListener menuListener;
	public AudioListener myListener;
	
	public bool gameActive;
	
	/// <summary>
	/// A normal game sets this to true at start; the tutorial sets it to false.
	/// </summary>
	private bool introSequence = true;
	public int exitSequence = 0;
	
	/// <summary>
	/// Both start paths set this back to true.
	/// </summary>
	public bool autoPilot = true;
	
	
	public Renderer levelClearTextRenderer;
	public Animation levelClearTextAnimation;
	
	/// <summary>
	/// These start at 1, the same value they hold before any button has been pressed.
	/// </summary>
	private int fireButtonReset = 1;
	private int meleeButtonReset = 1;
	private int weaponButtonReset = 1;
	private int doorButtonReset = 1;
	private int storeButtonReset = 1;
	
	private HouseScript enteredHouseScript;
	
	// Further input handling variables
	private Ray inputRay;
	private RaycastHit inputHit;
	public LayerMask controlMask; // For the NGUI GUI
	public LayerMask pauseMask;
	
	// Level tracking stuff
	
	public GameObject levelTextObject;
	public Renderer levelTextRenderer;
	
	private Transform levelDigit1;
	private Transform levelDigit2;
	private Transform levelDigit3;
	
	// Level text
	public Transform level1;
	public Transform level2;
	public Transform level3;
	public Transform level4;
	public Transform level5;
	public Transform level6;
	public Transform level7;
	public Transform level8;
	public Transform level9;
	public Transform level0;
	
	public int[] fastZombieTable;
	public int[] slowZombieTable;
	
	private int zombieTypeRoll;
	private int zombieTypeLowBound;
	private int zombieTypeHighBound;
	
	public Transform tempParticleTransform;
	private GameObject closestZombie;
	private float lastDistance = 1000f;
	private float thisDistance;
	private ZombieScript hitZombieScript;
	private int damage;
	private int damageType;
	private float shellVelocityX;
	private float shellVelocityY;
	private float shellSpin;
	private int shellMaterial;
	private Transform groundDecal;
	private float angleCalc;
	
	public Transform sidewalk1;
	public Transform sidewalk2;
	
	private string cashString;
	
	private int currentWeaponAmmo = 0;
	private string ammoString;
	
	public Transform lootIconCash;
	public Transform lootIconPistol1;
	public Transform lootIconPistol2;
	public Transform lootIconPistol3;
	public Transform lootIconShotty1;
	public Transform lootIconShotty2;
	public Transform lootIconShotty3;
	public Transform lootIconAuto1;
	public Transform lootIconAuto2;
	public Transform lootIconAuto3;
	public Transform lootIconExplosive1;
	public Transform lootIconExplosive2;
	public Transform lootIconExplosive3;
	public Transform lootIconSustained1;
	public Transform lootIconSustained2;
	public Transform lootIconSustained3;
	public Transform animatedLootIcon;
	
	// House building instance pool.
	
	public int housesWithCash = 50; // Variable around which the # of houses with loot in is dependent.
	public int houseCashBaseline = 30; // The base value of the money in each house.
	public int houseCashScaling = 3; // The rate at which the amount of cash rises per level (multiplied by the level count).
	public float houseCashRandomRange = 0.2f; // The relative range we generate with -- defaults at 20% up or down.
	
	public int tier3AmmoChance = 15;	// Base chance for tier 3 ammo
	public int tier2AmmoChance = 50;	// Base chance of tier 2 ammo
	public int tier3MaxChance = 20; 	// Maximum chance for tier 3 ammo
	public int tier2MaxChance = 60; 	// Maximum chance for tier 2 ammo
	public float tier3AdjustmentPerLevel = 0.6f;	// Percentage chance per level of increasing of tier 3 ammo
	public float tier2AdjustmentPerLevel = 0.6f;	// Percentage chance per level of increasing tier 2 ammo
	
	public float houseMinSpace = 12f; // Minimum distance houses can be from one another.
	public float houseMaxSpace = 15f; // Maximum distance
	
	public int housesPerLevel = 1;
	
	public Transform housePrefab1;
	public Transform housePrefab2;
	public Transform housePrefab3;
	public Transform housePrefab4;

	public Transform levelStart;
	public Transform levelEnd;
		
	private Transform houseSpawn; // The previously spawned house location on the road.
	private Transform houseType; // The now spawning house selected from the options
	
	public Transform carPrefab; // Driveable random traffic spawn
	public Transform plowPrefab; // Driveable random traffic spawn
	public Transform emsPrefab; // Driveable random zombie spawn
	public Transform heliPrefab;
	
	// Weapon upgrades
	
	public Transform ammoText1;
	public Transform ammoText2;
	public Transform ammoText3;
	public Transform ammoText4;
	public Transform ammoText5;
	
	//The Shop.
	
	public int pistol2Price = 500;
	public int pistol3Price = 800;
	public int shotgun1Price = 500;
	public int shotgun2Price = 1000;
	public int shotgun3Price = 1500;
	public int automatic1Price = 500;
	public int automatic2Price = 1000;
	public int automatic3Price = 1500;
	public int explosive1Price = 500;
	public int explosive2Price = 1000;
	public int explosive3Price = 1500;
	public int sustained1Price = 500;
	public int sustained2Price = 1000;
	public int sustained3Price = 1500;
	public int melee2Price = 650;
	public int melee3Price = 1100;
	public int medicPrice = 750;
	
	public Transform menuScreen;
	
	// For tutorial brain visual
	public Transform balloon1;
	public Transform balloon2;
	public Transform balloon3;
	public Transform balloon4;
	public Transform balloon5;
	public Transform balloon6;
	public Transform balloon7;
	public Transform balloon8;
	public Transform balloon9;
	public Transform balloon10;
	public Transform balloon11;
	
	// helper to get rid of the ones that don't have the position scripts on them.
	private ZombieScript zombieToReset;
	
	private int fakeTouchCount;		// For the NGUI hack to catch button releases.
	
	// For touch screens.
	public colliderAssignment[] buttons;
	
	
	/// <summary>
	/// One touch button: the object that receives the collider, plus that collider's size and
	/// centre. BoxCollider size and center are in the object's local space, so they scale with its
	/// transform.
	/// </summary>
	[System.Serializable]
	public class colliderAssignment{
	    public GameObject GO;								// Colliders are never referenced directly, but are auto assigned if not already present.
	    public Vector3 scale;
	    public Vector3 centerPoint;
	}
	
	public Transform topLeftCorner;
	public Transform topRightCorner;
	public Transform bottomLeftCorner;
	public Transform bottomRightCorner;
	
	private bool hudAdjusted;
	
	/// <summary>
	/// Every lookup here expects clips named idle, run, fire, runningfire, ping and enter with
	/// suffixes 1 to 6, plus melee and death, on the character's Animation. Indexing a missing name
	/// returns null, and the property set that follows would throw, leaving the rest of Awake,
	/// including the button colliders, undone.
	/// </summary>
	public virtual void Awake() {
		// Caps rendering at 60 frames per second for the whole application, not just this object.
		Application.targetFrameRate = 60;
		myTransform = transform;
		// Cached so later code avoids repeated component lookups through the animation property.
		myAnimation = animation;
		meleeAnim = myAnimation["melee"];
		idleAnim = myAnimation["idle1"];
		runAnim = myAnimation["run1"];
		fireAnim = myAnimation["fire1"];
		runningfireAnim = myAnimation["runningfire1"];
		pingAnim = myAnimation["ping1"];
		enterAnim = myAnimation["enter1"];
		// Requires a child named geometry; its renderer's material is where the pistol tier
		// textures are swapped in gameStart.
		myRenderer = transform.Find("geometry").renderer;
		// Layer 10 is the highest layer set here, so melee overrides firing, entering and death
		// while it plays. At speed 1.6 a clip of 0.8 seconds takes 0.5 seconds, and ClampForever
		// holds the final frame until the state is stopped or disabled.
		meleeAnim.layer = 10;
		meleeAnim.speed = 1.6f;
		meleeAnim.wrapMode = WrapMode.ClampForever;
		
		// Firing animations sit above running and idling
		for (int set = 1; set <= 6; set++) {
			animation["runningfire" + set].layer = 2;
		}
		for (int set = 1; set <= 6; set++) {
			animation["fire" + set].layer = 2;
		}
		// Run and idle share layer 1 and loop, so one can crossfade into the other without
		// stopping.
		for (int set = 1; set <= 6; set++) {
			animation["run" + set].layer = 1;
			animation["run" + set].wrapMode = WrapMode.Loop;
		}
		for (int set = 1; set <= 6; set++) {
			animation["idle" + set].layer = 1;
			animation["idle" + set].wrapMode = WrapMode.Loop;
		}
		// Additive blending adds the ping motion on top of whatever lower layers are playing
		// instead of replacing it.
		for (int set = 1; set <= 6; set++) {
			animation["ping" + set].layer = 3;
			animation["ping" + set].blendMode = AnimationBlendMode.Additive;
		}
		
		// Running fire only moves the weapon arm; standing fire moves the whole body
		Transform mixingRoot = transform.Find("Uberroot/weaponarm");
		for (int set = 1; set <= 6; set++) {
			animation["runningfire" + set].AddMixingTransform(mixingRoot);
		}
		// The same variable is reused for the rig's top bone, so standing fire takes over the
		// whole body.
		mixingRoot = transform.Find("Uberroot");
		for (int set = 1; set <= 6; set++) {
			animation["fire" + set].AddMixingTransform(mixingRoot);
		}
		
		// Enter on layer 4 sits above firing and pinging; death on layer 5 sits above enter, and
		// only melee is higher.
		for (int set = 1; set <= 6; set++) {
			animation["enter" + set].layer = 4;
		}
		animation["death"].layer = 5;
		// ClampForever keeps the last death frame on screen; gameStart disables the state so that
		// pose does not carry into a new run.
		animation["death"].wrapMode = WrapMode.ClampForever;
		
		// Awake runs once per object lifetime, so each button gets exactly one collider added
		// here; a collider already on the object is not reused.
		BoxCollider buttonCollider = null;
		for (int i = 0; i < buttons.Length; i++) {
			buttonCollider = buttons[i].GO.AddComponent<BoxCollider>();
			buttonCollider.size = buttons[i].scale;
			buttonCollider.center = buttons[i].centerPoint;
		}
	}
	
	/// <summary>
	/// Order matters in the normal branch: load runs first, so whatever it restores is in place
	/// before the skin, HUD, pistol texture and difficulty are applied, and initializeWeapon runs
	/// last, after weapon and animset have been reset to 1.
	/// </summary>
	public virtual void gameStart() {
		animation["death"].enabled = false;
		if (!demoMode) {
			// PlayerPrefs.GetInt returns 0 when the key is absent, so a first launch with no saved
			// level skips load.
			if (PlayerPrefs.GetInt("level") != 0) {
				load();
			}
			switchSkin(playerSkin);
			HUDadjust();
			if (pistolTier == 2) {
				myRenderer.material.mainTexture = pistolTexture2;
			} else if (pistolTier == 3) {
				myRenderer.material.mainTexture = pistolTexture3;
			} else {
				myRenderer.material.mainTexture = pistolTexture1;
			}
			interpretDifficulty();
			gameActive = true;
			// The coroutine runs alongside the rest of this method; it starts before the cash and
			// ammo displays are drawn and before generateLevel is called.
			StartCoroutine(levelAnnounce());
			cashDisplay();
			ammoDisplay();
			generateLevel();
			// Resetting to the pistol first means that, with no stored lastWeapon,
			// initializeWeapon leaves the player holding weapon 1.
			weapon = 1;
			autoPilot = true;
			autofire = false;
			introSequence = true;
			exitSequence = 0;
			playerSpeedMod = 1f;
			chainsawingSomething = false;
			// The two spawn cooldowns start 2 seconds apart, at 4 and 6 seconds.
			spawnCooldown = 4f;
			spawnCooldown2 = 6f;
			animset = 1;
			// These must match animset, which was just reset to 1; a state left from a higher set
			// would play the wrong weapon's clips.
			idleAnim = myAnimation["idle1"];
			runAnim = myAnimation["run1"];
			fireAnim = myAnimation["fire1"];
			runningfireAnim = myAnimation["runningfire1"];
			pingAnim = myAnimation["ping1"];
			enterAnim = myAnimation["enter1"];
			initializeWeapon();
		} else if (demoMode) {
			// Tutorial setup
			animset = 1;
			HUDadjust();
			idleAnim = myAnimation["idle1"];
			runAnim = myAnimation["run1"];
			fireAnim = myAnimation["fire1"];
			runningfireAnim = myAnimation["runningfire1"];
			pingAnim = myAnimation["ping1"];
			enterAnim = myAnimation["enter1"];
			// Fixed tutorial loadout: full health, 100 pistol rounds, 20 shells, no cash, two
			// weapons at tier 1, with nothing read from PlayerPrefs.
			health = 100;
			pistolAmmo = 100;
			shotgunAmmo = 20;
			cash = 0;
			weapon = 1;
			weaponsOwned = 2;
			pistolTier = 1;
			shotgunTier = 1;
			autoPilot = true;
			autofire = false;
			// The tutorial skips the intro sequence that the normal start path switches on.
			introSequence = false;
			exitSequence = 0;
			playerSpeedMod = 1f;
			chainsawingSomething = false;
			gameActive = true;
			cashDisplay();
			ammoDisplay();
			// Set directly to the tier-1 texture to match the pistolTier of 1 forced above.
			myRenderer.material.mainTexture = pistolTexture1;
			generateTutorialLevel();
			// Set right before the swap to weapon 1, the same way initializeWeapon sets 2 before
			// its swap.
			silentMode = 1;
			weaponSwap(1);
			StartCoroutine(demo());
		}
	}
	
	/// <summary>
	/// Reads the stored weapon number and, when present, swaps to it with silentMode set to 2. A
	/// missing key reads as 0 and is skipped, so the weapon chosen by the caller stays. Any
	/// non-zero stored value goes to weaponSwap exactly as saved.
	/// </summary>
	public virtual void initializeWeapon() {
		silentMode = 2;
		if (PlayerPrefs.GetInt("lastWeapon") != 0) {
			weaponSwap(PlayerPrefs.GetInt("lastWeapon"));
		}
	}
}
