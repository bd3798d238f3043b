// The engine's part at run time: runs frames of 1/60 s and passes on a player's touches, the way
// the device would. One command a line; see README.md.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using UnityEngine;

public class Host
{
	/// <summary>
	/// Each Frame advances the engine by this step, and Wait and Hold turn seconds into frame
	/// counts with it: 0.5 s becomes 30 frames.
	/// </summary>
	public const float Step = 1f / 60f;
	public readonly Scene scene;

	public Host(Scene scene)
	{
		this.scene = scene;
	}

	public string Run(string line)
	{
		// RemoveEmptyEntries makes runs of spaces act as one separator, so a blank or all-space
		// line yields no words and gets an empty reply.
		string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
		if (words.Length == 0)
			return "";
		// The first word picks the command, and any word not listed returns the usage text.
		switch (words[0])
		{
			// A tap is a hold of zero seconds, which Hold turns into one touched frame followed by
			// one release frame.
			case "tap": return Hold(words[1], 0);
			case "hold": return Hold(words[1], Seconds(words[2]));
			// The reply echoes the word as typed, not the number of frames actually run.
			case "wait": Wait(Seconds(words[1])); return "waited " + words[1] + " s";
			// Escape is down for exactly one frame and is cleared afterwards, so the game sees a
			// single press; whatever word follows key is not read.
			case "key": Input.keyDown = KeyCode.Escape; Frame(); Input.keyDown = null; return "pressed escape";
			case "status": return Status();
			case "show": return Show(words[1]);
			default: return "commands: tap NAME, hold NAME SECONDS, wait SECONDS, key escape, status, show NAME";
		}
	}

	static float Seconds(string word)
	{
		// With InvariantCulture the decimal separator is always '.', whatever the machine's
		// locale, so 0.5 means half a second everywhere.
		return float.Parse(word, CultureInfo.InvariantCulture);
	}

	public void Frame()
	{
		Engine.Frame(Step);
	}

	public void Wait(float seconds)
	{
		// The frame count is seconds/Step rounded: 0.01 s gives 0.6 and so one frame, while 0.008
		// s gives 0.48 and so none. The loop also stops as soon as the game asks to quit.
		for (int i = 0; i < Math.Round(seconds / Step) && !Application.quitRequested; i++)
			Frame();
	}

	// A touch on the object so named (else so tagged) through the camera that shows it, kept for
	// so many seconds (one frame for a tap), then a frame with no touch.
	public string Hold(string name, float seconds)
	{
		Vector3? pixel = Pixel(name);
		if (pixel == null)
			return "no " + name + " in view";
		// At least one frame is touched even for a tap, and 2 s gives 120 frames.
		int frames = Math.Max(1, (int)Math.Round(seconds / Step));
		for (int i = 0; i < frames && !Application.quitRequested; i++)
		{
			// Clearing before each add keeps exactly one touch in the list on every held frame.
			Input.touches.Clear();
			Input.touches.Add(pixel.Value);
			Frame();
		}
		// The trailing frame with no touches lets the game see the finger lift.
		Input.touches.Clear();
		Frame();
		// The reply follows the requested seconds, so a hold short enough to round to one frame
		// still reports held.
		return (seconds > 0 ? "held " : "tapped ") + name;
	}

	Vector3? Pixel(string name)
	{
		// Objects are matched by name first, and the tag is tried only when no active object has
		// that name.
		var objects = Engine.SceneObjects.Where(o => o.name == name && o.activeInHierarchy).ToList();
		if (objects.Count == 0)
			objects = Engine.SceneObjects.Where(o => o.tag == name && o.activeInHierarchy).ToList();
		Vector3? best = null;
		float bestDistance = float.MaxValue;
		// Every enabled camera on an active object is tried against every candidate, and the pair
		// whose viewport point lies nearest the view centre wins, scored as |x-0.5|+|y-0.5|; a
		// point at (0.7, 0.4) scores 0.3.
		foreach (var camera in Engine.SceneObjects.Where(o => o.activeInHierarchy).Select(o => o.camera).Where(c => c != null && c.enabled))
		{
			foreach (var o in objects)
			{
				var box = (BoxCollider)o.GetComponent(typeof(BoxCollider));
				Vector3 point = o.transform.position;
				Vector3 scale = o.transform.lossyScale;
				// With a box collider the aim moves to the box centre, scaled per axis by
				// lossyScale but not rotated: a centre of (0, 0.8, 0) at scale 1 aims 0.8 above
				// the position.
				if (box != null)
					point = point + new Vector3(box.center.x * scale.x, box.center.y * scale.y, box.center.z * scale.z);
				Vector3 view = camera.WorldToViewportPoint(point);
				float distance = Mathf.Abs(view.x - 0.5f) + Mathf.Abs(view.y - 0.5f);
				// Only points inside the viewport and in front of the camera (z > 0) count, and
				// the strict comparison keeps the first pair found on a tie.
				if (view.x >= 0 && view.x <= 1 && view.y >= 0 && view.y <= 1 && view.z > 0 && distance < bestDistance)
				{
					bestDistance = distance;
					// The screen point comes from the winning camera, and Hold puts this pixel
					// into Input.touches.
					best = camera.WorldToScreenPoint(point);
				}
			}
		}
		return best;
	}

	public string Status()
	{
		var p = scene.player;
		// Before a game starts, only the title menu's timer is reported, with up to two decimals,
		// so 2.5 prints as 2.5.
		if (!p.gameActive)
			return "title timer " + scene.menu.timer.ToString("0.##", CultureInfo.InvariantCulture);
		// Placeholder 25, the skin, comes early in the text but is the last argument. The zombie
		// count is every object tagged Zombie at this moment, and the paused suffix appears only
		// when timeScale is 0.
		return string.Format(CultureInfo.InvariantCulture,
			"game: level {0} skin {25} lives {1} health {2}/{3} cash {4} weapon {5} ammo {6}/{7}/{8}/{9}/{10} tiers {11}/{12}/{13}/{14}/{15} melee {16} owned {17} zombies {18} kills {19} exit {20} indoors {21} driving {22} x {23:0.00}{24}",
			p.level, p.lives, p.health, p.maxHealth, p.cash, p.weapon,
			p.pistolAmmo, p.shotgunAmmo, p.automaticAmmo, p.explosiveAmmo, p.sustainedAmmo,
			p.pistolTier, p.shotgunTier, p.automaticTier, p.explosiveTier, p.sustainedTier, p.meleeTier,
			p.weaponsOwned, GameObject.FindGameObjectsWithTag("Zombie").Length, p.zombiesKilled, p.exitSequence,
			p.indoors ? "yes" : "no", p.driving ? "yes" : "no", p.transform.position.x,
			Time.timeScale == 0 ? " (paused)" : "", p.playerSkin);
	}

	public string Show(string name)
	{
		var lines = new List<string>();
		// Either the name or the tag may match, and inactive objects are included, which is why
		// the active flag is part of each line.
		foreach (var o in Engine.SceneObjects.Where(o => o.name == name || o.tag == name))
		{
			var text = (TextMesh)o.GetComponent(typeof(TextMesh));
			Vector3 at = o.transform.position;
			// Newlines in a TextMesh become spaces so each object stays on one line of the reply.
			lines.Add(string.Format(CultureInfo.InvariantCulture, "{0} at ({1:0.##}, {2:0.##}, {3:0.##}) active {4} renderer {5}{6}",
				o.name, at.x, at.y, at.z, o.active ? "yes" : "no",
				o.renderer == null ? "none" : o.renderer.enabled ? "on" : "off",
				text == null ? "" : " text \"" + text.text.Replace("\n", " ") + "\""));
		}
		return lines.Count == 0 ? "no " + name : string.Join("\n", lines);
	}
}
