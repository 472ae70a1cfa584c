// The start: a console program that does Unity's part for the scripts in src/ and no more. It holds the
// build's levels (each making its objects as the editor set them) and runs frames on commands read from
// standard input, one a line; see README.md.
using System;
using System.Reflection;
using UnityEngine;

public static class Program {

	public static void Main () {
		// Launch indexes Runtime.levels, so Levels comes first; Launch(0) makes the main menu and
		// runs Awake, while Start waits for the first frame.
		Levels();
		Runtime.Launch(0);
		string line;
		// The exit flag is checked before each read, so no line is read after a command exits the
		// game.
		while (!AndroidInternal.Instance.exited && (line = Console.ReadLine()) != null) {
			try {
				Command(line);
			} catch (Exception e) {
				// A bad command (a missing word, a number that doesn't parse, a name that finds
				// nothing) prints only its message, and reading goes on.
				Console.WriteLine(e.Message);
			}
		}
	}

	// The build's levels in order; level 5 has no script in src/, so it isn't in the build.
	public static void Levels () {
		// Clearing lets the tests call this for each new game without doubling the list; a level's
		// index here is the number Application.LoadLevel takes, so loading is 4.
		Runtime.levels.Clear();
		Runtime.levels.Add(new("main", MainMenu));
		Runtime.levels.Add(new("stage01", Flight));
		Runtime.levels.Add(new("stage02", Shop));
		Runtime.levels.Add(new("stage03", Shop));
		Runtime.levels.Add(new("loading", Loading));
	}

	public static void Command (string line) {
		// A blank line gives no words and falls to the help text.
		string[] w = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
		switch (w.Length == 0 ? "" : w[0]) {
		case "frames":
			for (int i = int.Parse(w[1]); i > 0; i--)
				Runtime.Frame();
			break;
		case "click":
			// X and Y are fractions of the 480 by 800 screen, turned into pixels from the top
			// left: click 0.5 0.3 taps (240, 240), for this one frame only.
			Runtime.Frame(new Vector2(float.Parse(w[1]) * Screen.width, float.Parse(w[2]) * Screen.height));
			break;
		case "key":
			Runtime.Frame(null, Enum.Parse<KeyCode>(w[1]));
			break;
		case "hit":
			// Each side gets OnTriggerEnter with the other's Collider, as in a two-way contact.
			GameObject a = GameObject.Find(w[1]), b = GameObject.Find(w[2]);
			a.SendMessage("OnTriggerEnter", b.GetComponent<Collider>());
			b.SendMessage("OnTriggerEnter", a.GetComponent<Collider>());
			break;
		case "dialog":
			// Any word but left counts as right.
			AndroidInternal.Instance.tapDialog(w[1] == "left");
			break;
		case "spawn":
			// The clone sits at the prefab's own position and is named NAME(Clone), the name that
			// hit and the tests use.
			GameObject prefab = Runtime.prefabs.Find(p => p.name == w[1]);
			UnityEngine.Object.Instantiate(prefab, prefab.transform.position, Quaternion.identity);
			break;
		case "show":
			// drawn holds the last frame's GUI calls, printed as screen fractions in the same form
			// that click takes.
			Console.WriteLine("level " + Application.loadedLevel + " " + Application.loadedLevelName);
			foreach (var d in Runtime.drawn)
				Console.WriteLine($"{d.kind} at {d.rect.x / Screen.width:0.##},{d.rect.y / Screen.height:0.##} size {d.rect.width / Screen.width:0.##}x{d.rect.height / Screen.height:0.##} {d.style} {d.text}");
			foreach (GameObject go in Runtime.scene)
				if (go.GetComponent<GUIText>() != null)
					Console.WriteLine(go.name + ": " + go.GetComponent<GUIText>().text);
			break;
		default:
			Console.WriteLine("commands: frames N, click X Y, key K, hit A B, dialog left|right, spawn NAME, show");
			break;
		}
	}

	// Adds a script with its blank art and styles set, each style named after its field.
	static T Add<T> (GameObject go) where T : Component, new() {
		// A GUIStyle field gets a style named after the field, which is how the tests find a label
		// by a style such as stLabD; texture, audio clip and skin fields get empty instances;
		// other fields, arrays too, stay unset, so those are filled by hand.
		T c = go.AddComponent<T>();
		foreach (FieldInfo f in typeof(T).GetFields())
			if (f.FieldType == typeof(GUIStyle))
				f.SetValue(c, new GUIStyle { name = f.Name });
			else if (f.FieldType == typeof(Texture) || f.FieldType == typeof(Texture2D) || f.FieldType == typeof(AudioClip) || f.FieldType == typeof(GUISkin))
				f.SetValue(c, Activator.CreateInstance(f.FieldType));
		return c;
	}

	/// <summary>
	/// Separate instances let a test tell by reference which image a script picked.
	/// </summary>
	static Texture2D[] Blanks (int n) {
		Texture2D[] images = new Texture2D[n];
		for (int i = 0; i < n; i++)
			images[i] = new Texture2D();
		return images;
	}

	static GameObject Collidable (GameObject go, string tag) {
		// playerContro ends the flight only on the tag M; the Collider is what hit passes to the
		// other side.
		go.tag = tag;
		go.AddComponent<Collider>();
		return go;
	}

	static void MainMenu () {
		GameObject bg = new GameObject("BGimag");
		bg.AddComponent<Renderer>();
		mainUI ui = Add<mainUI>(bg);
		Add<gamenew>(bg);
		ui.playerimage = new GameObject("playerimage");
		ui.playerimage.transform.position = new Vector3(-3, -0.2f, 0);
		ui.playerT = new GameObject("playerT").AddComponent<GUITexture>();
		ui.logo = new GameObject("logo").AddComponent<GUITexture>();
	}

	static void Flight () {
		GameObject player = Collidable(new GameObject("player"), "N");
		Add<playerContro>(player);
		player.transform.position = new Vector3(0, -3, 0);
		GameObject cam = new GameObject("Main Camera");
		// The tag lets Camera.main find this camera, which playerContro uses to map a tap.
		cam.tag = "MainCamera";
		cam.AddComponent<Camera>();
		cam.AddComponent<AudioSource>();
		myGame game = Add<myGame>(cam);
		game.scorebar = new GameObject("scorebar").AddComponent<GUIText>();
		game.goldbar = new GameObject("goldbar").AddComponent<GUIText>();
		enemyCreation ec = Add<enemyCreation>(game.EC = new GameObject("enemyCreation"));
		ec.creatpoints = new GameObject[5];
		for (int i = 0; i < 5; i++) {
			ec.creatpoints[i] = new GameObject("point" + i);
			ec.creatpoints[i].transform.position = new Vector3(i - 2, 5, 0);
		}
		// Slot 0 is gold worth 1 and slots 1 to 8 are M-tagged monsters; these are the indexes
		// that LastWave in the tests reports.
		ec.mon = new GameObject[9];
		ec.mon[0] = Collidable(Runtime.Prefab("gold"), "Untagged");
		Add<items>(ec.mon[0]).myvalue = 1;
		for (int i = 1; i < 9; i++)
			ec.mon[i] = Collidable(Runtime.Prefab("mon" + i), "M");
		// Only mon1 carries enemyMana, with fireRate 1 and the fireball prefab to shoot.
		enemyMana mana = Add<enemyMana>(ec.mon[1]);
		mana.fireRate = 1;
		mana.monst = Collidable(Runtime.Prefab("fireball"), "M").AddComponent<Rigidbody>();
		Add<monsterMove>(ec.Monster = Runtime.Prefab("Monster"));
		ec.bigboom = Collidable(Runtime.Prefab("bigboom"), "M");
		ec.player = player.transform;
		ec.guide1 = Runtime.Prefab("guide1");
		ec.guide2 = Runtime.Prefab("guide2");
		ec.guide3 = Runtime.Prefab("guide3");
		Add<finishUI>(new GameObject("finishUI")).images = Blanks(34);
		Collidable(new GameObject("edge"), "D");
	}

	// The shop and the bag: the screens that would spawn "inapp" and "newCard" have no script in src/.
	static void Shop () {
		Add<stagedate>(new GameObject("stagedate"));
		GameObject shop = Runtime.Prefab("shop");
		Add<inappUI>(Runtime.Prefab("inapp")).shop = shop;
		GameObject card = Runtime.Prefab("newCard");
		// The Renderer and the start at x -5 are what the new-card test reads: the chosen texture
		// and a slide toward 0.
		card.AddComponent<Renderer>();
		card.transform.position = new Vector3(-5, 0, 0);
		newCard nc = Add<newCard>(card);
		nc.shop = shop;
		nc.cardImage = Blanks(12);
	}

	static void Loading () {
		GameObject go = new GameObject("loading");
		Add<load01>(go).lab = new GameObject("lab").AddComponent<GUIText>();
		Add<helpString>(go);
	}
}
