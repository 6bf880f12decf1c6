using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Net.Sockets;
using System.Reflection;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// The game started as the start starts it, in this process: commands go through Player.Execute
/// and what the game prints is read back.
/// </summary>
public sealed class Game {
	static Dictionary<FieldInfo, object> firstValues;
	StringWriter output = new StringWriter();
	public readonly string Data;

	public Game(params string[] args) : this(NewFolder(), args) { }

	Game(string data, string[] args) {
		FreshStatics();
		Data = data;
		Console.SetOut(output);
		Player.Start(args.Concat(new[] { "--data", data }).ToArray());
	}

	/// <summary>
	/// A new start on the data folder an earlier game left.
	/// </summary>
	public static Game InFolder(string data, params string[] args) { return new Game(data, args); }

	public static string NewFolder() {
		string path = Path.Combine(Path.GetTempPath(), "bbtest-" + Guid.NewGuid().ToString("N"));
		Directory.CreateDirectory(path);
		return path;
	}

	/// <summary>
	/// Static fields of the scripts and plug-ins as a new process has them: each game starts as
	/// its own run of the program.
	/// </summary>
	static void FreshStatics() {
		Type[] types = typeof(BlockBuilderScript).Assembly.GetTypes().Concat(typeof(IABAndroid).Assembly.GetTypes()).ToArray();
		IEnumerable<FieldInfo> fields = types.SelectMany(t => t.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic))
			.Where(f => !f.IsLiteral && !f.IsInitOnly && !f.DeclaringType.ContainsGenericParameters);
		if (firstValues == null)
			firstValues = fields.ToDictionary(f => f, f => f.GetValue(null));
		foreach (KeyValuePair<FieldInfo, object> f in firstValues)
			f.Key.SetValue(null, f.Value);
	}

	/// <summary>
	/// Runs the commands; answers what they printed.
	/// </summary>
	public string Do(params string[] commands) {
		output.GetStringBuilder().Clear();
		foreach (string c in commands)
			Player.Execute(c);
		string printed = output.ToString();
		Assert.DoesNotContain("exception:", printed);
		return printed;
	}

	public List<Control> Gui() {
		return Lines(Do("gui")).Select(l => new Control(l)).ToList();
	}

	public List<Thing> Scene() {
		return Lines(Do("scene")).Select(l => new Thing(l)).ToList();
	}

	public List<Thing> Blocks() {
		return Scene().Where(t => t.Name.EndsWith("(Clone)") && !new[] { "square", "train", "wagon", "car" }.Contains(t.Tag)).ToList();
	}

	static string[] Lines(string s) { return s.Split('\n', StringSplitOptions.RemoveEmptyEntries).Select(l => l.TrimEnd('\r')).ToArray(); }

	/// <summary>
	/// The first drawn button showing this texture or text; null when none.
	/// </summary>
	public Control Button(string content) {
		return Gui().FirstOrDefault(c => c.Kind == "Button" && c.Content == content);
	}

	public string Click(string buttonContent) {
		Control b = Button(buttonContent);
		Assert.True(b != null, "no button " + buttonContent);
		return Click(b);
	}

	public string Tap(Thing t) { return Do("click " + t.Screen); }

	/// <summary>
	/// The tool menu button (top right), the constructions button (top left) and the colour button
	/// under the tool menu button.
	/// </summary>
	public Control Menu { get { return Gui().Where(c => c.Kind == "Button").OrderBy(c => c.Y).ThenByDescending(c => c.X).First(); } }
	public Control Constructions { get { return Gui().Where(c => c.Kind == "Button").OrderBy(c => c.Y).ThenBy(c => c.X).First(); } }
	public Control Colours { get { Control m = Menu; return Gui().First(c => c.Kind == "Button" && c.X == m.X && c.Y > m.Y + m.Height); } }
	public string MenuIcon { get { return Menu.Content; } }

	public string Click(Control b) {
		return Do(string.Format(CultureInfo.InvariantCulture, "click {0} {1}", b.X + b.Width / 2, b.Y + b.Height / 2));
	}

	/// <summary>
	/// Clicks a button of the constructions window (top left).
	/// </summary>
	public string Open(string button) {
		Click(Constructions);
		return Click(button);
	}

	/// <summary>
	/// Picks an option from the colour, animal or number window.
	/// </summary>
	public string Choose(string option) {
		Click(Colours);
		return Click(option);
	}

	/// <summary>
	/// Picks a tool from the tool menu (top right).
	/// </summary>
	public string Tool(string icon) {
		Click(Menu);
		return Click(icon);
	}
}

public class Control {
	public string Kind, Content;
	public float X, Y, Width, Height;

	public Control(string line) {
		string[] w = line.Split(' ');
		Kind = w[0];
		X = float.Parse(w[1], CultureInfo.InvariantCulture);
		Y = float.Parse(w[2], CultureInfo.InvariantCulture);
		Width = float.Parse(w[3], CultureInfo.InvariantCulture);
		Height = float.Parse(w[4], CultureInfo.InvariantCulture);
		Content = string.Join(" ", w.Skip(5));
	}
}

/// <summary>
/// One line of the start's scene listing.
/// </summary>
public class Thing {
	public string Name, Tag, Texture, Screen;
	public Vector3 Position, Rotation, Scale, Velocity;

	public Thing(string line) {
		string[] p = line.Split(" | ");
		Name = p[0];
		Tag = p[1];
		Position = Vector(p[2]);
		Rotation = Vector(p[3]);
		Scale = Vector(p[4]);
		Texture = p[5].Substring(4);
		Velocity = p[6] == "vel -" ? Vector3.zero : Vector(p[6]);
		Screen = p[7].Substring(7);
	}

	static Vector3 Vector(string s) {
		float[] n = s.Substring(s.IndexOf('(') + 1).TrimEnd(')').Split(", ").Select(x => float.Parse(x, CultureInfo.InvariantCulture)).ToArray();
		return new Vector3(n[0], n[1], n[2]);
	}
}

/// <summary>
/// The server stand-in on a free loopback port, with the game's requests pointed at it.
/// </summary>
public sealed class Server : IDisposable {
	Microsoft.AspNetCore.Builder.WebApplication app;
	public readonly int Port;

	public Server() {
		TcpListener free = new TcpListener(IPAddress.Loopback, 0);
		free.Start();
		Port = ((IPEndPoint)free.LocalEndpoint).Port;
		free.Stop();
		app = BlockBuilderServer.Start(Port);
		HttpClient.DefaultProxy = new WebProxy("http://127.0.0.1:" + Port);
	}

	/// <summary>
	/// Another device's upload, as the game sends it.
	/// </summary>
	public string Upload(string device, int slot, string name, string construction) {
		using (HttpClient client = new HttpClient()) {
			FormUrlEncodedContent form = new FormUrlEncodedContent(new Dictionary<string, string> {
				{ "cmd", "Up" }, { "did", device }, { "slot", slot.ToString() }, { "name", WWW.EscapeURL(name) }, { "up", WWW.EscapeURL(construction) } });
			return client.PostAsync("http://server.example/blockbuilder/server/blockbuilder.php", form).Result.Content.ReadAsStringAsync().Result;
		}
	}

	public void Dispose() { app.StopAsync().Wait(); }
}
