// Stand-in for the game's construction web server (blockbuilder.php), kept in memory.
// Runs point http_proxy at it, so it answers any host and any path.
using System;
using System.Collections.Generic;
using System.Net;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Hosting;
using Microsoft.AspNetCore.Http;
using Microsoft.Extensions.Hosting;

public static class BlockBuilderServer {
	class Construction {
		public int Id;
		public string Name;
		public string Up;
	}

	/// <summary>
	/// Holds the uploaded constructions keyed by device and slot. The lock makes each command run
	/// alone, since Kestrel may handle several requests at once.
	/// </summary>
	class Store {
		readonly object gate = new object();
		readonly Dictionary<string, Construction> slots = new Dictionary<string, Construction>();
		readonly Random random = new Random();
		int nextId = 1;

		/// <summary>
		/// Gets each argument through arg, which gives null for a missing one. Every answer is
		/// plain text, and a failure is an answer starting with "error:", not an HTTP error status.
		/// </summary>
		public string Handle(Func<string, string> arg) {
			string cmd = arg("cmd");
			lock (gate) {
				switch (cmd) {
				case "Up":
					string up = arg("up");
					if (string.IsNullOrEmpty(up)) return "error: empty construction";
					var c = new Construction { Id = nextId++, Name = WebUtility.UrlDecode(arg("name") ?? ""), Up = up };
					// A second upload to the same device and slot replaces the first one but still
					// gets a new id.
					slots[Key(arg("did"), arg("slot"))] = c;
					return c.Id.ToString();
				case "DownSlot":
					return slots.TryGetValue(Key(arg("did"), arg("slot")), out var s) ? s.Up : "error: nothing in this slot";
				case "Random":
					if (slots.Count == 0) return "error: no constructions";
					var all = new List<Construction>(slots.Values);
					return all[random.Next(all.Count)].Up;
				case "Search":
					string text = arg("search");
					if (string.IsNullOrEmpty(text)) return "error: empty search";
					// The first matching name in the dictionary's order answers, and case is
					// ignored, so "tow" finds "Tower".
					foreach (var f in slots.Values)
						if (f.Name.Contains(text, StringComparison.OrdinalIgnoreCase)) return f.Up;
					return "error: nothing found";
				default:
					return "error: unknown command";
				}
			}
		}

		/// <summary>
		/// A null argument counts as empty, so device "7" and slot "2" give "7\n2", and a missing
		/// slot shares its key with an empty one.
		/// </summary>
		static string Key(string did, string slot) {
			return (did ?? "") + "\n" + (slot ?? "");
		}
	}

	public static WebApplication Start(int port) {
		// The empty builder reads no appsettings/launchSettings and logs nothing.
		var builder = WebApplication.CreateEmptyBuilder(new WebApplicationOptions());
		builder.WebHost.UseKestrelCore();
		var app = builder.Build();
		app.Urls.Add("http://127.0.0.1:" + port);
		var store = new Store();
		app.Run(async context => {
			var request = context.Request;
			IFormCollection form = request.HasFormContentType ? await request.ReadFormAsync() : null;
			string answer = store.Handle(name => {
				// A form field wins over a query parameter of the same name.
				if (form != null && form.ContainsKey(name)) return form[name].ToString();
				return request.Query.ContainsKey(name) ? request.Query[name].ToString() : null;
			});
			context.Response.ContentType = "text/plain; charset=utf-8";
			await context.Response.WriteAsync(answer);
		});
		app.StartAsync().GetAwaiter().GetResult();
		return app;
	}

	public static void Main(string[] args) {
		// Uses port 8080 when no argument is given; a first argument that is not a number makes
		// int.Parse throw.
		int port = args.Length > 0 ? int.Parse(args[0]) : 8080;
		var app = Start(port);
		Console.WriteLine("server stand-in listening on http://127.0.0.1:" + port);
		app.WaitForShutdown();
	}
}
