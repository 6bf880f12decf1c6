// The start: builds the game's scene as the engine's scene holds it and runs the engine stand-in's
// loop on commands typed on stdin (see README.md). Tests use the same Start and Execute.
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using UnityEngine;

public static class Player {

	public static void Main(string[] args) {
		Start(args);
		string line;
		while ((line = Console.ReadLine()) != null)
			if (!Execute(line))
				return;
		Execute("quit");
	}

	/// <summary>
	/// Options: --platform Android|IPhonePlayer|WebPlayer, --language English|Danish,
	/// --screen WIDTHxHEIGHT, --data DIR. Builds the scene and runs its first frame.
	/// </summary>
	public static void Start(params string[] args) {
		Engine.Reset();
		Application.persistentDataPath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "BlockBuilder");
		for (int i = 0; i + 1 < args.Length; i += 2) {
			string value = args[i + 1];
			switch (args[i]) {
			case "--platform":
				Application.platform = value == "WebPlayer" ? RuntimePlatform.WindowsWebPlayer : (RuntimePlatform)Enum.Parse(typeof(RuntimePlatform), value);
				break;
			case "--language":
				Application.systemLanguage = (SystemLanguage)Enum.Parse(typeof(SystemLanguage), value);
				break;
			case "--screen":
				string[] size = value.Split('x');
				Screen.width = int.Parse(size[0]);
				Screen.height = int.Parse(size[1]);
				break;
			case "--data":
				Application.persistentDataPath = value;
				break;
			default:
				throw new ArgumentException("unknown option " + args[i]);
			}
		}
		BuildScene();
		Engine.Frame();
	}

	static GameObject Thing(string name, string tag, Vector3 position, Vector3 scale) {
		GameObject go = new GameObject(name);
		go.tag = tag;
		go.transform.position = position;
		go.transform.localScale = scale;
		go.AddComponent<Renderer>();
		go.AddComponent<BoxCollider>();
		return go;
	}

	static GameObject Prefab(string name, string tag, Vector3 scale) {
		GameObject go = Thing(name, tag, Vector3.zero, scale);
		Engine.MakeAsset(go);
		return go;
	}

	/// <summary>
	/// A block, animal or particle: collider, rigidbody and collision sounds.
	/// </summary>
	static GameObject Piece(string name, string tag, Vector3 scale) {
		GameObject go = Prefab(name, tag, scale);
		go.AddComponent<Rigidbody>();
		go.AddComponent<BlockSoundScript>();
		return go;
	}

	static void BuildScene() {
		GameObject center = new GameObject("center");
		BlockBuilderScript game = center.AddComponent<BlockBuilderScript>();
		game.ariel16Font = new Font { name = "Arial16" };
		game.ariel32Font = new Font { name = "Arial32" };
		game.defPrefab = Piece("block", "Untagged", Vector3.one);
		game.defRotatePrefab = Piece("rotateblock", "Untagged", Vector3.one);
		game.defRotatePrefab.AddComponent<BlockRotate>();
		game.defCylinderPrefab = Piece("cylinder", "Untagged", Vector3.one);
		game.defHollowCubePrefab = Piece("hollowblock", "Untagged", Vector3.one);
		game.defParticlePrefab = Prefab("particle", "particle", Vector3.one);
		game.defParticlePrefab.AddComponent<ParticleSystem>();
		game.defParticlePrefab.AddComponent<BlockSoundScript>();
		game.defParticleEffectPrefab = new GameObject("particleeffect");
		game.defParticleEffectPrefab.AddComponent<Renderer>();
		game.defParticleEffectPrefab.AddComponent<ParticleSystem>();
		Engine.MakeAsset(game.defParticleEffectPrefab);
		game.defCarPrefab = Prefab("car", "car", new Vector3(1.5f, 1.5f, 1.5f));
		game.defCarPrefab.AddComponent<Rigidbody>();
		game.defTrainPrefab = Prefab("train", "train", new Vector3(1.2f, 1.4f, 3));
		game.defTrainPrefab.AddComponent<Train>();
		game.defTrainWagonPrefab = Prefab("wagon", "wagon", new Vector3(1.2f, 1.4f, 2.5f));
		game.defTrainWagonPrefab.AddComponent<Wagon>();
		game.defCowPrefab = Piece("cow", "cow", Vector3.one);
		game.defPigPrefab = Piece("pig", "pig", Vector3.one);
		game.defSheepPrefab = Piece("sheep", "sheep", Vector3.one);
		game.defChickenPrefab = Piece("chicken", "chicken", Vector3.one);
		game.defSquarePrefab = Prefab("square", "square", new Vector3(1, 0.02f, 1));

		Thing("floor", "floor", new Vector3(0, -0.5f, 0), new Vector3(50, 1, 50));
		Thing("remote", "remote", new Vector3(-11, 0.25f, -5), new Vector3(1, 0.5f, 1.5f));
		Thing("chair", "chair", new Vector3(7, 0.5f, -6), new Vector3(2, 1, 2));

		GameObject eye = new GameObject("Main Camera");
		eye.tag = "MainCamera";
		eye.AddComponent<Camera>();
		eye.AddComponent<CameraScript>().target = center.transform;
		double up = 21.75 * Math.PI / 180;
		eye.transform.position = new Vector3(0, 18 * (float)Math.Sin(up), 18 * (float)Math.Cos(up));
		eye.transform.LookAt(Vector3.zero);
	}

	/// <summary>
	/// Runs one command line; false once the game has quit.
	/// </summary>
	public static bool Execute(string line) {
		string[] w = line.Trim().Split(' ', StringSplitOptions.RemoveEmptyEntries);
		if (w.Length == 0)
			return true;
		string rest = line.Trim().Substring(w[0].Length).Trim();
		switch (w[0]) {
		case "click":
			Press(Number(w[1]), Number(w[2]), 0);
			break;
		case "hold":
			Press(Number(w[1]), Number(w[2]), 0.5f);
			break;
		case "drag":
			Input.SetTouches(Finger(Number(w[1]), Number(w[2]), Number(w[3]), Number(w[4]), TouchPhase.Moved));
			Engine.Frame();
			Input.SetTouches();
			break;
		case "pinch":
			Pinch(Number(w[1]), Number(w[2]), Number(w[3]), Number(w[4]), Number(w[5]));
			break;
		case "wait":
			for (int i = 0; i < Math.Round(Number(w[1]) * 60); i++)
				Engine.Frame();
			break;
		case "alert":
			EtceteraAndroidManager.alertButtonClicked(rest);
			Engine.Frame();
			break;
		case "prompt":
			EtceteraAndroidManager.promptFinishedWithText(rest);
			Engine.Frame();
			break;
		case "collide":
			string name = rest.Substring(0, rest.LastIndexOf(' '));
			GameObject hit = Engine.Live.FirstOrDefault(g => g.name == name);
			if (hit)
				Engine.Collide(hit, Number(w[w.Length - 1]));
			else
				Console.WriteLine("no live object named " + name);
			Engine.Frame();
			break;
		case "focus":
			Engine.Send("OnApplicationFocus", rest != "off");
			Engine.Frame();
			break;
		case "pause":
			Engine.Send("OnApplicationPause", true);
			Engine.Frame();
			break;
		case "quit":
			Engine.Send("OnApplicationQuit");
			return false;
		case "gui":
			foreach (DrawnControl c in Engine.Drawn)
				Console.WriteLine(string.Format(CultureInfo.InvariantCulture, "{0} {1:F0} {2:F0} {3:F0} {4:F0} {5}", c.kind, c.rect.x, c.rect.y, c.rect.width, c.rect.height, (c.content ?? "").Replace("\n", "\\n")));
			break;
		case "scene":
			foreach (GameObject g in Engine.Live)
				Console.WriteLine(Describe(g));
			break;
		default:
			Console.WriteLine("unknown command: " + line);
			break;
		}
		return true;
	}

	static float Number(string s) { return float.Parse(s, CultureInfo.InvariantCulture); }

	/// <summary>
	/// A finger at X, Y (pixels, origin top left) that moved by DX, DY to get there.
	/// </summary>
	static Touch Finger(float x, float y, float dx, float dy, TouchPhase phase) {
		return new Touch { phase = phase, position = new Vector2(x + dx, Screen.height - (y + dy)), deltaPosition = new Vector2(dx, -dy) };
	}

	/// <summary>
	/// Button and one finger down for a frame, held for the given time, then up the next frame.
	/// </summary>
	static void Press(float x, float y, float seconds) {
		Vector3 at = new Vector3(x, Screen.height - y, 0);
		Input.SetMouse(at, true);
		Input.SetTouches(Finger(x, y, 0, 0, TouchPhase.Began));
		Engine.Frame();
		Input.SetTouches(Finger(x, y, 0, 0, TouchPhase.Stationary));
		for (int i = 0; i < Math.Round(seconds * 60); i++)
			Engine.Frame();
		Input.SetMouse(at, false);
		Input.SetTouches(Finger(x, y, 0, 0, TouchPhase.Ended));
		Engine.Frame();
		Input.SetTouches();
	}

	/// <summary>
	/// Two fingers at X1, Y1 and X2, Y2 move apart by D pixels in all (negative: together).
	/// </summary>
	static void Pinch(float x1, float y1, float x2, float y2, float d) {
		Vector3 apart = new Vector3(x2 - x1, y2 - y1, 0).normalized * (d / 2);
		Input.SetTouches(Finger(x1, y1, -apart.x, -apart.y, TouchPhase.Moved), Finger(x2, y2, apart.x, apart.y, TouchPhase.Moved));
		Engine.Frame();
		Input.SetTouches();
	}

	/// <summary>
	/// Name | tag | position | rotation | scale | texture | velocity | screen point (origin top left).
	/// </summary>
	public static string Describe(GameObject g) {
		Transform t = g.transform;
		string texture = g.renderer && g.renderer.material.mainTexture != null ? g.renderer.material.mainTexture.name : "-";
		string velocity = g.rigidbody ? g.rigidbody.velocity.ToString() : "-";
		string screen = "-";
		if (Camera.main) {
			Vector3 s = Camera.main.WorldToScreenPoint(t.position);
			if (s.z > 0)
				screen = string.Format(CultureInfo.InvariantCulture, "{0:F0} {1:F0}", s.x, Screen.height - s.y);
		}
		return g.name + " | " + g.tag + " | pos " + t.position + " | rot " + t.eulerAngles + " | scale " + t.localScale
			+ " | tex " + texture + " | vel " + velocity + " | screen " + screen;
	}
}
