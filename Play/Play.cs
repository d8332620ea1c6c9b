// Play: a stand-in for the host's part of the Unity engine. It gives the build list, builds each scene
// in code (no engine scene files; art is a blank placeholder Texture), loads scene 0 and runs frames at
// 60 per second on a 1280 x 720 screen, fed by the input lines read from standard input.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text;
using UnityEngine;

/// <summary>
/// Main and the tests both enter through Start, which resets screen, time, frame count, quit flag
/// and mouse, and whose load of scene 0 removes every object left from an earlier run.
/// </summary>
public static class Play
{
	// playerPlaneControl's isMouse and isMobile, as the inspector would set them.
	public static bool isMouse, isMobile;
	static int frames;

	public static void Main(string[] args)
	{
		// Read before Start so that Game, which runs each time gamescene loads, copies them into
		// the player's controller.
		isMouse = args.Contains("--mouse");
		isMobile = args.Contains("--mobile");
		Start();
		string line;
		// Stops at the end of input or once a script has called Application.Quit; lines that are
		// blank or hold only a '#' comment print nothing.
		while (!Application.quit && (line = Console.ReadLine()) != null)
			if (line.Split('#')[0].Trim() != "")
				Console.Write(Run(line));
	}

	public static void Start()
	{
		// Invariant culture makes float.Parse in Run read '600.5' and the F2 and F3 formats in
		// Block write '.', whatever the machine's locale.
		CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
		Screen.width = 1280;
		Screen.height = 720;
		Time.time = frames = 0;
		Time.timeScale = 1;
		Application.quit = false;
		Input.mousePosition = Vector3.zero;
		// The order is the build index: Load(0) builds giris, and LoadLevel(int) picks by
		// position. A name given to LoadLevel that is missing here gives index -1, which Step
		// treats as no pending load.
		Engine.levels = new List<(string, Action)> { ("giris", Giris), ("menuscene", Menu), ("menuscene 1", Menu1), ("gamescene", Game) };
		Application.Load(0);
	}

	// One input line: N frames holding what its tokens say; returns the block printed after it.
	public static string Run(string line)
	{
		// Everything after '#' is dropped. The first word is the frame count, and each later word
		// is a token: a bare KeyCode name is held on every frame, 'click:x,y' applies on the first
		// frame only, 'touch:x,y' applies on every frame, and any other 'name:x,y' moves the
		// mouse, which stays there for later lines.
		string[] words = line.Split('#')[0].Split(' ', StringSplitOptions.RemoveEmptyEntries);
		var keys = new HashSet<KeyCode>();
		var touches = new List<Touch>();
		Vector2? click = null;
		foreach (string word in words.Skip(1))
		{
			string[] token = word.Split(':');
			if (token.Length == 1)
			{
				keys.Add(Enum.Parse<KeyCode>(word));
				continue;
			}
			float[] xy = token[1].Split(',').Select(float.Parse).ToArray();
			var point = new Vector2 { x = xy[0], y = xy[1] };
			if (token[0] == "click")
				click = point;
			else if (token[0] == "touch")
				touches.Add(new Touch { position = point });
			else
				Input.mousePosition = new Vector3(point.x, point.y, 0);
		}
		// A count of zero or less steps no frame but still prints a block; a Quit inside the loop
		// stops it after that frame.
		for (int i = int.Parse(words[0]); i > 0 && !Application.quit; i--, frames++)
		{
			// Step copies this set into Input.before at the end of each frame, so GetKeyDown holds
			// only on the first frame. A key named on two lines in a row is down only at the start
			// of the first line.
			Input.held = keys;
			Input.click = click;
			Input.touches = touches.ToArray();
			click = null;
			Engine.Step();
		}
		return Block();
	}

	static string Block()
	{
		// Example after one frame from Start: 'frame 1 scene giris time 0.02 timeScale 1', since
		// time is 1/60 = 0.0167 rounded by F2.
		var block = new StringBuilder($"frame {frames} scene {Application.loadedLevelName} time {Time.time:F2} timeScale {Time.timeScale}\n");
		// Step clears the list before each OnGUI pass, so only the buttons drawn in the last frame
		// appear.
		foreach (string label in GUI.buttons)
			block.Append($"button {label}\n");
		foreach (GameObject g in Engine.scene)
		{
			Vector3 p = g.transform.position, r = g.transform.rotation.eulerAngles;
			block.Append($"object {g.name} {g.tag} {p.x:F3} {p.y:F3} {p.z:F3} rot {r.x:F3} {r.y:F3} {r.z:F3}");
			if (g.GetComponent<GUIText>() is GUIText text)
				block.Append($" text \"{text.text}\"");
			if (g.GetComponent<AudioSource>()?.isPlaying == true)
				block.Append(" playing");
			if (g.GetComponent<Renderer>()?.material.mainTexture is Texture texture)
				block.Append($" texture {texture.name}");
			block.Append('\n');
		}
		// Distinct prints a URL opened in several frames only once, and clearing the list keeps it
		// out of later blocks.
		foreach (string url in Application.urls.Distinct())
			block.Append($"url {url}\n");
		Application.urls.Clear();
		if (Application.quit)
			block.Append("quit\n");
		return block.ToString();
	}

	/// <summary>
	/// Offsets are added along the world axes to the parent's world position, not rotated with the
	/// parent. Example: Obj("health", 0.02f, 0.98f, 0, gui), with gui at the origin, lands at
	/// (0.02, 0.98, 0).
	/// </summary>
	static GameObject Obj(string name, float x = 0, float y = 0, float z = 0, GameObject parent = null, string tag = "Untagged")
	{
		var g = new GameObject(name) { tag = tag };
		if (parent != null)
			g.transform.parent = parent.transform;
		g.transform.position = (parent == null ? Vector3.zero : parent.transform.position) + new Vector3(x, y, z);
		return g;
	}

	static GameObject Prefab(string name, string tag = "Untagged", float radius = 0)
	{
		// The GameObject constructor puts the object in the scene, and Engine.Prefab takes it out
		// again, so it is only ever cloned; a radius of 0 leaves it without a collider.
		GameObject g = Engine.Prefab(new GameObject(name) { tag = tag });
		if (radius > 0)
			g.AddComponent<SphereCollider>().radius = radius;
		return g;
	}

	static Quaternion Turned(float y)
	{
		var q = new Quaternion();
		q.eulerAngles = new Vector3(0, y, 0);
		return q;
	}

	static void Giris()
	{
		giris menu = Obj("menu").AddComponent<giris>();
		menu.stil = new GUIStyle();
		menu.menuTex = new Texture();
	}

	static void Menu()
	{
		MainMenu menu = Obj("menu").AddComponent<MainMenu>();
		menu.s1 = new GUISkin();
		menu.styli = new GUIStyle();
		menu.menuTex = new Texture();
	}

	static void Menu1()
	{
		MainMenu1 menu = Obj("menu").AddComponent<MainMenu1>();
		menu.s1 = new GUISkin();
		menu.style = new GUIStyle();
		menu.menuTex = new Texture();
	}

	static void Game()
	{
		GameObject smoke = Prefab("smoke"), explosion = Prefab("explosion"), shockwave = Prefab("shockwave");
		foreach (GameObject effect in new[] { smoke, explosion, shockwave })
			effect.AddComponent<destroyObjectafterxseconds>();
		healthScript Health(GameObject g)
		{
			healthScript health = g.AddComponent<healthScript>();
			health.explosionPrefab = explosion;
			health.shockwave = shockwave;
			health.smoke = smoke;
			return health;
		}
		GameObject bullet = Prefab("bullet", "PlayerBullet", 0.02f);
		bullet.AddComponent<bulletScript>().smoke = smoke;
		GameObject missile = Prefab("seeker", "seeker", 0.02f);
		missile.AddComponent<seeker>().smoke = smoke.transform;
		GameObject enemyBullet = Prefab("enemyBullet", "EnemyBullet", 0.02f);
		enemyBullet.AddComponent<enemyBullet>();
		GameObject enemy = Prefab("enemy", "enemy", 0.15f);
		EnemyPlaneAI ai = enemy.AddComponent<EnemyPlaneAI>();
		ai.bullet = enemyBullet;
		// Obj adds each gun point to the scene even though the enemy prefab it hangs under is
		// already out, so each one also goes through Engine.Prefab. The player's gun points below
		// stay in the scene as its children.
		ai.leftGunPosition = Engine.Prefab(Obj("leftGun", -0.05f, 0, 0.1f, enemy)).transform;
		ai.rightGunPosition = Engine.Prefab(Obj("rightGun", 0.05f, 0, 0.1f, enemy)).transform;
		enemy.transform.rotation = Turned(180);
		Health(enemy);
		enemy.AddComponent<enemyPlaneTextureChange>().texture = new[] { new Texture { name = "camo1" }, new Texture { name = "camo2" }, new Texture { name = "camo3" } };
		enemy.AddComponent<Renderer>();

		Obj("Main Camera", 0, 1.668984f, -13.5f, tag: "MainCamera").AddComponent<Camera>().gameObject.AddComponent<cameraScript>();
		GameObject gui = Obj("GuiObjects", tag: "GUI");
		gui.AddComponent<scrollGuiContainer>();
		// HitTest places a pad at its x times Screen.width plus left, and 20 pixels up. Example:
		// the joystick at x 0, with left 20 and size 200, covers pixels 20 to 220 on both axes,
		// with its centre at (120, 120).
		GUITexture Pad(string name, float x, float left, float size)
		{
			GUITexture pad = Obj(name, x, 0, 0, gui).AddComponent<GUITexture>();
			pad.pixelInset = new Rect(left, 20, size, size);
			return pad;
		}
		Pad("missileGUi", 1, 0, 128).gameObject.AddComponent<hideMIssibleGui>().firstPos = 1;
		Pad("MACHINEgUN", 1, 0, 128);
		Pad("joystick", 0, 20, 200).gameObject.AddComponent<Joystick>();
		Obj("health", 0.02f, 0.98f, 0, gui).AddComponent<GUIText>().gameObject.AddComponent<healthDisplay>();
		Obj("score", 0.02f, 0.93f, 0, gui).AddComponent<GUIText>().gameObject.AddComponent<score>();
		Obj("distance", 0.02f, 0.88f, 0, gui).AddComponent<GUIText>().gameObject.AddComponent<distanceTravelled>();

		GameObject player = Obj("player", 0, 1.5f, -11, tag: "Player");
		playerPlaneControl control = player.AddComponent<playerPlaneControl>();
		control.bullet = bullet;
		control.seeker = missile;
		control.movementSpeed = 0.5f;
		control.isMouse = isMouse;
		control.isMobile = isMobile;
		Health(player);
		control.shootaudio = player.AddComponent<AudioSource>();
		player.AddComponent<SphereCollider>().radius = 0.06f;
		control.leftGunPos = Obj("leftGun", -0.05f, 0, 0.1f, player).transform;
		control.rightGunPos = Obj("rightGun", 0.05f, 0, 0.1f, player).transform;
		Obj("propeller", 0, 0, 0.12f, player).AddComponent<rotatePropeller>().rotateSpeed = new Vector3(0, 0, 30);

		GameObject generator = Obj("enemyGenerator", 0, 1.5f, 5);
		generator.transform.rotation = Turned(180);
		generator.AddComponent<Renderer>();
		generator.AddComponent<enemyGenerator>().enemyprefab = enemy;
		Obj("terrain1").AddComponent<terrianMovement>();
		Obj("terrain2", 0, 0, 40).AddComponent<terrianMovement>();
		GameObject barrier = Obj("barrier", 0, 1.5f, -12.6f);
		barrier.AddComponent<DestroyObjects>();
		barrier.AddComponent<SphereCollider>().radius = 0.2f;
	}
}
