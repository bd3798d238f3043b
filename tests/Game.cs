// Shared helpers: start the title scene, start a game by taps, raise a zombie, read the HUD.
using System;
using System.Linq;
using System.Reflection;
using UnityEngine;

[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

static class Game
{
	// Builds the scene with a fixed seed, on cleared prefs unless told to keep them.
	public static Host Build(int seed = 1, bool clear = true)
	{
		if (clear)
			PlayerPrefs.Clear();
		UnityEngine.Random.InitState(seed);
		return new Host(Scene.Build());
	}

	// Plays the title until it waits for a tap (timer 15).
	public static Host Start(int seed = 1)
	{
		var host = Build(seed);
		host.Wait(12);
		return host;
	}

	// Taps through the menu (NewGame twice, go) and returns on the game's first frame.
	public static Host NewGame(int seed = 1, Action<Host> beforeGo = null)
	{
		var host = Start(seed);
		host.Run("tap NewGame");
		host.Run("tap NewGame");
		beforeGo?.Invoke(host);
		host.Run("tap go");
		return UntilGame(host);
	}

	public static Host UntilGame(Host host)
	{
		for (int i = 0; i < 600 && !host.scene.player.gameActive; i++)
			host.Frame();
		return host;
	}

	// A started game after its intro walk, with the spawners held off so only raised zombies act.
	public static Host Ready(int seed = 1, Action<Host> beforeGo = null)
	{
		var host = NewGame(seed, beforeGo);
		var p = host.scene.player;
		p.spawnCooldown = p.spawnCooldown2 = 1e9f;
		for (int i = 0; i < 600 && p.autoPilot; i++)
			host.Frame();
		return host;
	}

	// Raises zombie slot, standing, so many units ahead of the player (negative: behind), as the spawners do.
	public static ZombieScript Raise(Playercontrol p, int slot, float ahead, int health = 1000)
	{
		var z = p.zombieScripts[slot];
		z.enabled = true;
		z.underground = false;
		p.zombiePen[slot].position = new Vector3(p.transform.position.x - ahead, -0.015f, 0.17f);
		p.zombieObjects[slot].tag = "Zombie";
		z.health = health;
		z.moveSpeed = 0;
		z.textureInit();
		p.updateZombieList();
		return z;
	}

	public static T Get<T>(object o, string field)
	{
		return (T)o.GetType().GetField(field, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(o);
	}

	public static Transform Find(string name)
	{
		return Engine.SceneObjects.First(o => o.name == name).transform;
	}

	// The number the HUD shows: for each place the digit standing on its marker (cash counts places from the right).
	public static string Shown(Playercontrol p, string kind)
	{
		bool cash = kind == "cash";
		string marker = cash ? "corner_topRight/cashmarker" : "corner_topLeft/ammomarker", shown = "";
		for (int place = 1; place <= (cash ? 4 : 3); place++)
		{
			Vector3 at = p.UI.Find(marker + place).position;
			for (int d = 0; d <= 9; d++)
				if (Vector3.Distance(p.UI.Find(kind + d + place).position, at) < 1e-3f)
					shown = cash ? d + shown : shown + d;
		}
		return shown;
	}

	// Digits cloned from level0..level9 under a parent, read row by row, left to right (larger x).
	public static string Digits(Transform parent)
	{
		var rows = parent.Cast<Transform>().Where(t => t.name.StartsWith("level") && t.name.EndsWith("(Clone)"))
			.GroupBy(t => Mathf.RoundToInt(t.position.y * 100)).OrderByDescending(g => g.Key)
			.Select(g => string.Concat(g.OrderByDescending(t => t.position.x).Select(t => t.name[5])));
		return string.Join(" ", rows);
	}
}
