// The engine's part, done in code: builds the objects the game's scripts reference or look up
// (what a Unity scene file would hold), with blank placeholders for the art. See shared/scene.md.
using System;
using System.Reflection;
using UnityEngine;

/// <summary>
/// Build fills these references, and Host reads the player and the menu from them for status and
/// for its replies.
/// </summary>
public class Scene
{
	public Playercontrol player;
	public TitleScreenManager menu;
	public AIcontrol companion;
	public Camera gameCamera;
	public Camera menuCamera;

	/// <summary>
	/// Touch buttons go on layer 8 and the pause screen's buttons on layer 9; Tune turns these into
	/// the masks 1 &lt;&lt; 8 = 256 and 1 &lt;&lt; 9 = 512.
	/// </summary>
	const int ControlLayer = 8;
	const int PauseLayer = 9;

	// Numbers only the scene would hold.
	static void Tune(Playercontrol p)
	{
		p.housesPerLevel = 6;
		p.pistolDamage = new[] { 3, 5, 8 };
		p.shotgunDamage = new[] { 4, 6, 9 };
		p.automaticDamage = new[] { 2, 3, 4 };
		p.explosiveDamage = new[] { 15, 25, 40 };
		p.sustainedDamage = new[] { 1, 2, 3 };
		p.sustainedRange = new[] { 1.6f, 2.6f, 4f };
		p.automaticROF = new[] { 0.12f, 0.09f, 0.06f };
		p.fastZombieTable = new[] { 95, 90, 85, 80, 75 };
		p.slowZombieTable = new[] { 3, 5, 8, 10, 12 };
		// The masks cover exactly the layers that Button is given for control and pause buttons,
		// so changing a layer constant changes both sides together.
		p.controlMask = 1 << ControlLayer;
		p.pauseMask = 1 << PauseLayer;
	}

	public static Scene Build()
	{
		Engine.Reset();
		var s = new Scene();

		// The menu: its camera carries the TitleScreenManager.
		var menuCam = Make("menuCamera", null, new Vector3(0, 48.3f, 20));
		s.menuCamera = menuCam.AddComponent<Camera>();
		s.menuCamera.orthographicSize = 1f;
		var menuListener = menuCam.AddComponent<AudioListener>();
		// The TitleScreenManager shares the menu camera's object with the AudioListener that is
		// later given to it as myListener.
		var menu = s.menu = menuCam.AddComponent<TitleScreenManager>();

		// The game: its camera is inactive until a game starts.
		var gameCam = Make("gameCamera", null, new Vector3(0, 0.8321476f, 24.37534f));
		s.gameCamera = gameCam.AddComponent<Camera>();
		s.gameCamera.orthographicSize = 1.6f;
		var gameListener = gameCam.AddComponent<AudioListener>();
		// The HUD root hangs under the game camera at local z -16.5, so it moves with the camera;
		// the death screen and the tutorial balloons are spawned at the camera position plus -16.5
		// on z as well.
		var hud = Make("UI", gameCam.transform, new Vector3(0, 0, -16.5f)).transform;

		var playerObject = Make("Player", null, new Vector3(6.093491f, 0, 0));
		playerObject.tag = "Player";
		playerObject.AddComponent<Animation>();
		playerObject.AddComponent<AudioSource>();
		Make("geometry", playerObject.transform, Vector3.zero).AddComponent<Renderer>();
		// The arm sits under an Uberroot under the player, one unit up, and its transform becomes
		// shellReference.
		var arm = Make("weaponarm", Make("Uberroot", playerObject.transform, Vector3.zero).transform, new Vector3(0, 1, 0));
		var p = s.player = playerObject.AddComponent<Playercontrol>();
		Tune(p);
		p.shellReference = arm.transform;

		// The companion waits at y -10 with its script disabled, and its references are wired by
		// hand; Fill later creates placeholders only for the fields left null.
		var aiObject = Make("Companion", null, new Vector3(0, -10, 0));
		aiObject.tag = "AI";
		aiObject.AddComponent<Animation>();
		var aiArm = Make("weaponarm", Make("Uberroot", aiObject.transform, Vector3.zero).transform, new Vector3(0, 1, 0));
		var ai = s.companion = aiObject.AddComponent<AIcontrol>();
		ai.enabled = false;
		ai.myTransform = aiObject.transform;
		ai.myAnimation = aiObject.animation;
		ai.myRenderer = Make("geometry", aiObject.transform, Vector3.zero).AddComponent<Renderer>();
		ai.shellReference = aiArm.transform;
		ai.playerScript = p;
		ai.playerTransform = playerObject.transform;

		// Same-object links.
		p.menuScript = menu;
		p.menuCamera = menuCam;
		p.menuListener = menuListener;
		p.myListener = gameListener;
		p.cameraTransform = gameCam.transform;
		p.cameraCamera = s.gameCamera;
		p.AIScript = ai;
		p.AITransform = aiObject.transform;
		p.UI = hud;
		menu.playerScript = p;
		menu.playerObject = playerObject;
		menu.otherCameraObject = gameCam;
		menu.myListener = menuListener;
		menu.playerListener = gameListener;

		// Faders: the menu's fades the title in; the game's fades each level in.
		var menuFader = Make("menuFader", null, new Vector3(0, 48.3f, 16));
		// The title fader sits at z 16, between the menu camera at z 20 and the menu buttons at z
		// 15.
		menuFader.AddComponent<Renderer>();
		menu.fader = menuFader.AddComponent<Fadein>();
		menu.faderTransform = menuFader.transform;
		p.menuFader = menuFader;
		// One inactive fader object serves as both p.fader and menu.screenFadeObject, and the
		// death screen and tutorial coroutines activate it and set it to fade out.
		var gameFader = Make("fader", gameCam.transform, new Vector3(0, 0, -1));
		gameFader.AddComponent<Renderer>();
		gameFader.AddComponent<Fadein>();
		gameFader.active = false;
		p.fader = menu.screenFadeObject = gameFader;
		var wiper = Make("wiper", gameCam.transform, new Vector3(10.8f, 0, -1.5f));
		wiper.AddComponent<Wiper>();
		wiper.active = false;
		p.wiper = wiper.transform;

		// These steps run after the links above because BuildHud writes arrow and button
		// transforms into p.menuScript. BuildPrefabs also runs before Fill, so its prefab fields
		// are not replaced by plain objects.
		BuildMenu(s, menuCam);
		BuildHud(p, hud, gameCam.transform);
		BuildZombies(p, gameCam.transform);
		BuildDepot(p);
		BuildStore(p);
		BuildPrefabs(p, menu);

		// Fill touches only fields that are still null, so it must come after all the explicit
		// wiring.
		Fill(p);
		Fill(menu);
		Fill(ai);
		// The game camera is switched off last; Host.Pixel aims only through cameras on active
		// objects, so this camera takes no part in aiming until a game activates it.
		gameCam.active = false;
		return s;
	}

	static void BuildMenu(Scene s, GameObject menuCam)
	{
		var menu = s.menu;
		// Each title button is tagged with its own name; with x = 1.05 - 0.7i the buttons fall at
		// 1.05, 0.35, -0.35 and -1.05 in one row at y 47.7.
		string[] buttons = { "NewGame", "Resume", "Tutorial", "Options" };
		for (int i = 0; i < buttons.Length; i++)
			Button(buttons[i], buttons[i], null, new Vector3(1.05f - 0.7f * i, 47.7f, 15), 0);
		// The options screen lies 5 above: the menu camera moves up to show it.
		string[] options = { "Difficulty", "Lives", "Controls", "music", "sound", "Back" };
		// The six option buttons are spaced 0.5 apart from x 1.25 to -1.25 at y 53.3, which is 5
		// above the menu camera's y of 48.3.
		for (int i = 0; i < options.Length; i++)
			Button(options[i], options[i], null, new Vector3(1.25f - 0.5f * i, 53.3f, 15), 0);
		// In view when character select opens, across from the go button; picking a character or go moves it to y 46.
		menu.miniGoreButton = Button("minigore", "minigore", null, new Vector3(1.2f, 48.086f, 15.5f), 0).transform;

		menu.CSTransforms = new Transform[7];
		menu.CSRenderers = new Renderer[7];
		menu.CSAnimations = new Animation[7];
		// The seven character icons at y 45.59 run from x 1.2 to -1.2 in steps of 0.4. Each is
		// tagged with its index, 0 to 6, and its transform, renderer and animation fill the same
		// slot of the three CS arrays.
		for (int i = 0; i < 7; i++)
		{
			var icon = Button("character" + i, i.ToString(), null, new Vector3(1.2f - 0.4f * i, 45.59f, 15.3951f), 0);
			menu.CSTransforms[i] = icon.transform;
			menu.CSRenderers[i] = icon.AddComponent<Renderer>();
			menu.CSAnimations[i] = icon.AddComponent<Animation>();
		}
		menu.GObutton = Button("GObutton", "go", null, new Vector3(-1.2f, 45.6255f, 15.5f), 0).transform;
		var levelSelect = Make("levelSelect", null, new Vector3(0, 47, 15.5f));
		menu.levelSelect = levelSelect.transform;
		// The arrows are tagged 0 for left and 1 for right.
		menu.arrowLeft = Button("arrowLeft", "0", levelSelect.transform, new Vector3(0.6f, -3, 0), 0).transform;
		menu.arrowRight = Button("arrowRight", "1", levelSelect.transform, new Vector3(-0.6f, -3, 0), 0).transform;
		menu.levelSelectDisplay = new Transform[13];
		for (int i = 0; i < 13; i++)
		{
			// Labels go 1, then 5 to 25 in steps of five for i 1 to 5, then 10*(i-3) for i 6 to
			// 12, so i 7 gives startLevel40 and i 12 gives startLevel90. All thirteen share the
			// local position (0, -3, 0).
			string shown = i == 0 ? "1" : i < 6 ? (5 * i).ToString() : (10 * (i - 3)).ToString();
			menu.levelSelectDisplay[i] = Make("startLevel" + shown, levelSelect.transform, new Vector3(0, -3, 0)).transform;
		}
		s.player.menuScreen = Make("menuScreen", null, new Vector3(0.3f, 48.2f, 15)).transform;

		// The menu fits itself to the screen.
		var background = Make("menuBG", null, new Vector3(0, 48.3f, 10));
		// BGFixer looks this child up by its exact name, so the name here and the Find call must
		// agree.
		Make("edgeFinder", background.transform, new Vector3(1.2f, 0, 0));
		var bgFixer = background.AddComponent<BGFixer>();
		bgFixer.cameraLens = s.menuCamera;
		bgFixer.BG = background.transform;
		bgFixer.edgeFinder = background.transform.Find("edgeFinder");
		var sides = Make("menuSides", null, new Vector3(0, 48.3f, 12));
		var fixer = sides.AddComponent<MenuFixer>();
		fixer.cameraLens = s.menuCamera;
		// The two side pieces start 1.3 either side of the menu's centre, and MenuFixer is given
		// both.
		fixer.leftSide = Make("leftSide", sides.transform, new Vector3(1.3f, 0, 0)).transform;
		fixer.rightSide = Make("rightSide", sides.transform, new Vector3(-1.3f, 0, 0)).transform;

		// Each name must match a public field of TitleScreenManager exactly; GetField returns null
		// for any other name, and SetValue then throws. These renderers start disabled.
		foreach (var off in new[] { "musicLight", "soundLight", "CSTitle", "LSTitle", "GOlight", "descriptionRend", "namePlateRend", "characterSelectFade", "OMGIcon", "moreGamesLight" })
		{
			var r = Make(off, null, Vector3.zero).AddComponent<Renderer>();
			r.enabled = false;
			typeof(TitleScreenManager).GetField(off).SetValue(menu, r);
		}
		menu.namePlate = Make("namePlate", null, new Vector3(0, 48.55f, 15)).AddComponent<TextMesh>();
		menu.namePlateTransform = menu.namePlate.transform;
		menu.description = Make("description", null, new Vector3(0, 47.9f, 15)).AddComponent<TextMesh>();
	}

	static void BuildHud(Playercontrol p, Transform hud, Transform gameCam)
	{
		// Corners that HUDadjust pushes to the screen's edges (a larger x is further left).
		var topLeft = Make("corner_topLeft", hud, new Vector3(1.9f, 1.3f, 0)).transform;
		var topRight = Make("corner_topRight", hud, new Vector3(-1.9f, 1.3f, 0)).transform;
		var bottomLeft = Make("corner_bottomLeft", hud, new Vector3(1.9f, -1.25f, 0)).transform;
		var bottomRight = Make("corner_bottomRight", hud, new Vector3(-1.9f, -1.25f, 0)).transform;
		p.topLeftCorner = topLeft;
		p.topRightCorner = topRight;
		p.bottomLeftCorner = bottomLeft;
		p.bottomRightCorner = bottomRight;
		// Ten digits across four cash places and three ammo places give 70 objects named digit
		// then place, such as cash31, all parked at y 3.
		for (int d = 0; d <= 9; d++)
		{
			for (int place = 1; place <= 4; place++)
				Make("cash" + d + place, hud, new Vector3(0, 3, 0));
			for (int place = 1; place <= 3; place++)
				Make("ammo" + d + place, hud, new Vector3(0, 3, 0));
		}
		// Since a larger x is further left, cash markers step 0.2 left from the top right corner
		// (place 3 at x 0.4), and ammo markers step 0.2 right from the top left.
		for (int place = 1; place <= 5; place++)
			Make("cashmarker" + place, topRight, new Vector3(0.2f * (place - 1), 0, 0));
		for (int place = 1; place <= 3; place++)
			Make("ammomarker" + place, topLeft, new Vector3(-0.2f * (place - 1), 0, 0));
		// Five weapons with two looks each give ten objects named weapon then look, from 11 to 52,
		// all at x 9.
		for (int w = 1; w <= 5; w++)
			for (int look = 1; look <= 2; look++)
				Make(w.ToString() + look, hud, new Vector3(9, 1.3f, 0));
		p.dollarSign = Make("dollarSign", hud, new Vector3(0, 3, 0)).transform;

		// The touch buttons get their colliders from Playercontrol.Awake.
		var weaponMarker = Make("weaponmarker", topLeft, new Vector3(-0.9f, 0, 0));
		var pause = Make("pauseButton", hud, new Vector3(0, 1.3f, 0));
		var left = Make("leftButton2", bottomLeft, new Vector3(-0.25f, 0, 0));
		// The right arrow (art and touch area) as TitleScreenManager.updateControls moves it: at 2.33
		// (scheme 2) beside the left arrow, at -2.61 (scheme 1) right of the view's centre.
		var arrows = Make("rightArrows", bottomLeft, new Vector3(-1.7836f, 0, 0)).transform;
		// The arrow group is scaled 0.4 and the right button under it 2.5, so the button's net
		// scale comes back to 1, while its local x of 2.334 lands about 0.93 along the group.
		arrows.localScale = new Vector3(0.4f, 0.4f, 0.4f);
		var right = Make("rightButton2", arrows, new Vector3(2.334078f, 0, 0));
		right.transform.localScale = new Vector3(2.5f, 2.5f, 2.5f);
		p.menuScript.rightArrow2 = right.transform;
		p.menuScript.rightArrow = Make("rightArrow", arrows, new Vector3(2.247406f, 0, 0)).transform;
		var green = Make("greenButton1", bottomRight, new Vector3(0.85f, 0, 0));
		var red = Make("redButton1", bottomRight, new Vector3(0.25f, 0, 0));
		// The fire and melee art: shown on their touch areas at y -1.8 (scheme 2), out of view at -5.
		p.menuScript.greenButton = Make("greenButton", Make("meleeArt", green.transform, new Vector3(0, 1.8f, 0)).transform, Vector3.zero).transform;
		p.menuScript.redButton = Make("redButton", Make("fireArt", red.transform, new Vector3(0, 1.8f, 0)).transform, Vector3.zero).transform;
		// The six touch buttons, in this order, go on the control layer, each with a collider
		// scale of 0.5 by 0.4 by 0.2 and a zero centre for Playercontrol.Awake to apply.
		var touchButtons = new[] { weaponMarker, pause, left, right, green, red };
		p.buttons = new Playercontrol.colliderAssignment[touchButtons.Length];
		for (int i = 0; i < touchButtons.Length; i++)
		{
			touchButtons[i].layer = ControlLayer;
			p.buttons[i] = new Playercontrol.colliderAssignment { GO = touchButtons[i], scale = new Vector3(0.5f, 0.4f, 0.2f), centerPoint = Vector3.zero };
		}
		// The arrow graphics start at y -4.37 and the green one at -3, the values the tutorial
		// uses for a released button.
		p.leftButtonGraphic = Make("leftButtonGraphic", left.transform, new Vector3(0, -4.37f, 0)).transform;
		p.rightButtonGraphic = Make("rightButtonGraphic", right.transform, new Vector3(0, -4.37f, 0)).transform;
		p.greenButtonGraphic = Make("greenButtonGraphic", green.transform, new Vector3(0, -3, 0)).transform;
		p.redButtonGraphic = Make("redButtonGraphic", red.transform, new Vector3(0, -3, 0)).transform;

		// The pause screen: hidden 10 below until pauseText comes up.
		p.pauseText = Make("pauseText", hud, new Vector3(0, -10, 0)).transform;
		p.pauseFader = Make("pauseFader", hud, new Vector3(0, -10, 0.1f)).transform;
		// Resume and quit are on the pause layer, so pauseMask selects them, and they are children
		// of pauseText, so they move with it.
		Button("resume", "Untagged", p.pauseText, new Vector3(0.5f, -0.5f, 0), PauseLayer);
		Button("quit", "Untagged", p.pauseText, new Vector3(-0.5f, -0.5f, 0), PauseLayer);

		var banner = Make("levelText", hud, new Vector3(0.3f, 0.4f, 0));
		p.levelTextObject = banner;
		p.levelTextRenderer = banner.AddComponent<Renderer>();
		p.levelTextRenderer.enabled = false;
		p.livesRenderer = Make("livesText", hud, new Vector3(0.3f, -0.2f, -0.5f)).AddComponent<Renderer>();
		p.livesRenderer.enabled = false;
		p.livesDisplay = Make("livesDisplay", hud, new Vector3(-0.3f, -0.2f, -0.5f)).transform;
		var clearText = Make("levelClearText", hud, new Vector3(0, 0.5f, 0));
		p.levelClearTextRenderer = clearText.AddComponent<Renderer>();
		p.levelClearTextRenderer.enabled = false;
		p.levelClearTextAnimation = clearText.AddComponent<Animation>();
		p.healthBar1 = Make("healthBar1", hud, new Vector3(1.5f, 1.1f, 0)).transform;
		p.healthBar2 = Make("healthBar2", p.healthBar1, new Vector3(0, 1, 0)).transform;

		// Explosion, flash and laser wait out of view at y -5, -10 and -15.
		var explosion = Make("explosion", null, new Vector3(0, -5, 0));
		p.explosion = explosion.transform;
		p.explosionRenderer = explosion.AddComponent<Renderer>();
		var flash = Make("whiteFlash", null, new Vector3(0, -10, 0));
		p.whiteFlash = flash.transform;
		p.whiteFlashRenderer = flash.AddComponent<Renderer>();
		var laser = Make("laserRoot", null, new Vector3(0, -15, 0));
		p.laserRoot = laser.transform;
		p.laserAnimation = laser.AddComponent<Animation>();
		// The two sidewalk pieces start 8 apart on x.
		p.sidewalk1 = Make("sidewalk1", null, new Vector3(0, 0, 0)).transform;
		p.sidewalk2 = Make("sidewalk2", null, new Vector3(-8, 0, 0)).transform;
		p.dirtList = new Transform[4];
		p.dirtAnimList = new Animation[4];
		for (int i = 0; i < 4; i++)
		{
			var dirt = Make("dirt" + i, null, new Vector3(0, -10, 0));
			p.dirtList[i] = dirt.transform;
			p.dirtAnimList[i] = dirt.AddComponent<Animation>();
		}
		// masterHouseList gets seven null slots, and because the array itself is not null, Fill
		// leaves the array and its entries as they are.
		p.zombieList = new GameObject[0];
		p.masterHouseList = new Transform[7];
	}

	static void BuildZombies(Playercontrol p, Transform gameCam)
	{
		// These are four parallel arrays of 20, and index i in each refers to the same zombie; the
		// tutorial uses slot 0 in all four.
		p.zombieObjects = new GameObject[20];
		p.zombieScripts = new ZombieScript[20];
		p.zombieAnims = new Animation[20];
		p.zombiePen = new Transform[20];
		for (int i = 0; i < 20; i++)
		{
			// Every zombie is parked at y -10 with z 0.17, the same z offset the tutorial uses
			// when it raises one.
			var z = Make("zombie" + i, null, new Vector3(0, -10, 0.17f));
			Make("zombiegeo", z.transform, Vector3.zero).AddComponent<Renderer>();
			var root = Make("uberroot", z.transform, Vector3.zero).transform;
			foreach (var part in new[] { "blood1", "blood2", "blood3", "blood4", "head", "leftarm", "rightarm", "torso" })
				Make(part, root, Vector3.zero);
			p.zombieAnims[i] = z.AddComponent<Animation>();
			var script = p.zombieScripts[i] = z.AddComponent<ZombieScript>();
			// The script starts disabled and gets its camera before Fill runs, so Fill leaves
			// cameraTransform alone and only adds placeholders for the rest.
			script.enabled = false;
			script.cameraTransform = gameCam;
			Fill(script);
			p.zombieObjects[i] = z;
			p.zombiePen[i] = z.transform;
		}
	}

	static void BuildDepot(Playercontrol p)
	{
		var depot = Make("shellCasingDepot", null, new Vector3(0, -10, 0)).transform;
		p.shellCasingDepot = depot;
		// The pools make 18 + 2 + 15 + 7 × 5 + 15 = 85 objects, each named kind plus a number
		// counted from 1, such as shell18, all tagged Debris under the depot at y -10.
		var pools = new (string, int)[] { ("shell", 18), ("shotty", 2), ("blood", 15), ("brains", 5), ("spleen", 5), ("organ", 5), ("eyeball", 5), ("limb", 5), ("pile", 5), ("bonepile", 5), ("puddle", 15) };
		foreach (var (kind, count) in pools)
			for (int i = 1; i <= count; i++)
				Make(kind + i, depot, Vector3.zero).tag = "Debris";
	}

	static void BuildStore(Playercontrol p)
	{
		var store = Make("store", null, new Vector3(0, -10, -1.4f)).transform;
		p.store = store;
		var root = Make("ROOT", store, Vector3.zero).transform;
		var addendum = Make("ROOT", Make("storeAddendum", store, Vector3.zero).transform, Vector3.zero).transform;
		// The slot counts give 17 store buttons. Slot anims stand at x = 4.2 - 0.3 × slot, from
		// 3.9 for slot 1 to 2.1 for slot 7, and slot 7 goes under the addendum's ROOT.
		int[] slotCounts = { 2, 3, 3, 3, 3, 1, 2 };
		var anims = new Transform[7];
		for (int slot = 1; slot <= 7; slot++)
		{
			anims[slot - 1] = Make("slot" + slot + "Anim", slot == 7 ? addendum : root, new Vector3(4.2f - 0.3f * slot, 0.9f, 0)).transform;
			for (int item = 1; item <= slotCounts[slot - 1]; item++)
			{
				// Slot 6 has one untagged button named slot6 at local y 0; the others are named
				// slot then item, such as slot32, and tagged storeIcon at y -4. All of them are on
				// the control layer.
				string name = slot == 6 ? "slot6" : "slot" + slot + item;
				Button(name, slot == 6 ? "Untagged" : "storeIcon", anims[slot - 1], new Vector3(0, slot == 6 ? 0 : -4, 0), ControlLayer);
			}
		}
		p.storeAnim1 = anims[0]; p.storeAnim2 = anims[1]; p.storeAnim3 = anims[2]; p.storeAnim4 = anims[3];
		p.storeAnim5 = anims[4]; p.storeAnim6 = anims[5]; p.storeAnim7 = anims[6];
	}

	static void BuildPrefabs(Playercontrol p, TitleScreenManager menu)
	{
		var houses = new Transform[4];
		for (int i = 0; i < 4; i++)
		{
			var house = Button("House" + (i + 1), "House", null, Vector3.zero, ControlLayer);
			var box = (BoxCollider)house.GetComponent(typeof(BoxCollider));
			// The house box is 1.6 tall and centred 0.8 up, so it spans from the house's position
			// upward; this replaces the default size Button gave it.
			box.size = new Vector3(2.4f, 1.6f, 0.5f);
			box.center = new Vector3(0, 0.8f, 0);
			house.AddComponent<Animation>();
			// Each looted texture is named after its house, such as House1Looted.
			house.AddComponent<HouseScript>().altTexture = Tex("House" + (i + 1) + "Looted");
			Make("houseGeo", house.transform, Vector3.zero).AddComponent<Renderer>();
			// The tutorial finds DoorMarker by name and a house by the House tag, so both names
			// must stay as they are.
			Make("DoorMarker", house.transform, new Vector3(0, 0, 1.5624f));
			houses[i] = Prefab(house);
		}
		p.housePrefab1 = houses[0]; p.housePrefab2 = houses[1]; p.housePrefab3 = houses[2]; p.housePrefab4 = houses[3];
		var vehicles = new Transform[4];
		string[] vehicleNames = { "sportsCar", "snowPlow", "Ambulance", "Helicopter" };
		for (int i = 0; i < 4; i++)
		{
			// Vehicles also carry the House tag and the control layer; front and back stand 1.2
			// either side, half the box's 2.4 width.
			var vehicle = Button(vehicleNames[i], "House", null, Vector3.zero, ControlLayer);
			((BoxCollider)vehicle.GetComponent(typeof(BoxCollider))).size = new Vector3(2.4f, 1.2f, 0.5f);
			vehicle.AddComponent<Animation>();
			Make("front", vehicle.transform, new Vector3(-1.2f, 0, 0));
			Make("back", vehicle.transform, new Vector3(1.2f, 0, 0));
			vehicles[i] = Prefab(vehicle);
		}
		p.carPrefab = vehicles[0]; p.plowPrefab = vehicles[1]; p.emsPrefab = vehicles[2]; p.heliPrefab = vehicles[3];

		var digits = new Transform[10];
		for (int d = 0; d <= 9; d++)
			digits[d] = Prefab(Make("level" + d, null, Vector3.zero, typeof(Renderer)));
		p.level0 = digits[0]; p.level1 = digits[1]; p.level2 = digits[2]; p.level3 = digits[3]; p.level4 = digits[4];
		p.level5 = digits[5]; p.level6 = digits[6]; p.level7 = digits[7]; p.level8 = digits[8]; p.level9 = digits[9];
		// Every public Playercontrol field whose name starts with lootIcon or balloon, or is
		// deathScreen, gets a prefab, so each such field must accept a Transform or SetValue
		// throws.
		foreach (var field in typeof(Playercontrol).GetFields())
		{
			if (field.Name.StartsWith("lootIcon") || field.Name == "deathScreen")
				field.SetValue(p, Prefab(Make(field.Name, null, Vector3.zero, typeof(Renderer))));
			if (field.Name.StartsWith("balloon"))
			{
				var balloon = Make(field.Name, null, Vector3.zero, typeof(Renderer), typeof(TutorialBalloon));
				// Balloons are shrunk to 0.2 and carry TutorialBalloon.
				balloon.transform.localScale = new Vector3(0.2f, 0.2f, 0.2f);
				field.SetValue(p, Prefab(balloon));
			}
		}
		menu.loadingText = Prefab(Make("loadingText", null, Vector3.zero, typeof(Renderer), typeof(TimedSelfDestruct)));
		menu.preloadPrefab = Prefab(Make("preload", null, Vector3.zero, typeof(Renderer), typeof(SelfDestruct)));
	}

	// Fills a script's unset public reference fields with fresh named objects (a blank placeholder
	// each), its unset arrays with empty ones and its skin arrays with 18 blank textures.
	static void Fill(object script)
	{
		// Only public instance fields are seen, and any field already set is skipped, so wiring
		// done by hand always wins.
		foreach (var field in script.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance))
		{
			Type type = field.FieldType;
			// Fields named door, doorAnim, animatedLootIcon or tempParticleTransform, or starting
			// with vehicle, stay null; the tutorial sets door and doorAnim itself when the house
			// is entered.
			if (field.GetValue(script) != null || field.Name == "door" || field.Name == "doorAnim" || field.Name == "animatedLootIcon" || field.Name == "tempParticleTransform" || field.Name.StartsWith("vehicle"))
				continue;
			// Texture2D arrays are tested before the general array case, so they get 18 textures
			// named after the field plus 0 to 17 instead of an empty array. Non-MonoBehaviour
			// components get a new object carrying that component, while MonoBehaviour fields and
			// any other types stay null.
			if (type == typeof(Texture2D[]))
				field.SetValue(script, Textures(field.Name, 18));
			else if (type.IsArray)
				field.SetValue(script, Array.CreateInstance(type.GetElementType(), 0));
			else if (type == typeof(Texture2D))
				field.SetValue(script, Tex(field.Name));
			else if (type == typeof(GameObject))
				field.SetValue(script, Make(field.Name, null, Vector3.zero));
			else if (type == typeof(Transform))
				field.SetValue(script, Make(field.Name, null, Vector3.zero).transform);
			else if (typeof(Component).IsAssignableFrom(type) && !typeof(MonoBehaviour).IsAssignableFrom(type))
				field.SetValue(script, Make(field.Name, null, Vector3.zero).AddComponent(type));
		}
	}

	static Texture2D[] Textures(string name, int count)
	{
		var textures = new Texture2D[count];
		for (int i = 0; i < count; i++)
			textures[i] = Tex(name + i);
		return textures;
	}

	static Texture2D Tex(string name)
	{
		return new Texture2D(name);
	}

	static GameObject Make(string name, Transform parent, Vector3 localPosition, params Type[] components)
	{
		var go = new GameObject(name);
		if (parent != null)
			go.transform.parent = parent;
		// The parent is set first so that localPosition is relative to it; with no parent it is a
		// world position.
		go.transform.localPosition = localPosition;
		foreach (var type in components)
			go.AddComponent(type);
		return go;
	}

	// A tappable object: a tag, a layer and a box collider.
	static GameObject Button(string name, string tag, Transform parent, Vector3 localPosition, int layer)
	{
		// Every button starts with a 0.3 by 0.3 by 0.1 box, and houses and vehicles resize theirs
		// afterwards.
		var go = Make(name, parent, localPosition, typeof(BoxCollider));
		go.tag = tag;
		go.layer = layer;
		((BoxCollider)go.GetComponent(typeof(BoxCollider))).size = new Vector3(0.3f, 0.3f, 0.1f);
		return go;
	}

	static Transform Prefab(GameObject go)
	{
		// The transform is returned because callers store prefabs as Transforms and clone them
		// with Object.Instantiate.
		Engine.MakePrefab(go);
		return go.transform;
	}
}
