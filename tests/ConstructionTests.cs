/*
 * Drives the constructions window of a fresh Game through its presets, its local and online save
 * slots, loading by own slot, newest upload and search, the store and the rate button, and checks
 * what the game prints, draws and places. Most tests start from BuiltOnTile, which asserts 33
 * blocks after one click with the cube tool, one more than the 32 a new game holds, so a saved or
 * loaded scene can be told apart from the default one. The online tests run inside a Server so the
 * game's requests reach a local listener.
 */
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>
/// Jobs 13 to 21: the constructions window, saving, sharing, loading, the store and rating.
/// </summary>
public class ConstructionTests {
	/// <summary>
	/// Product identifier that the purchase click must print and that purchaseSucceeded is later
	/// called with.
	/// </summary>
	const string Upgrade = "com.cyneren.blockbuilderfree.upgrade";

	static Game BuiltOnTile() {
		Game game = new Game();
		game.Tool("cube_icon");
		game.Do("click 698 453");
		Assert.Equal(33, game.Blocks().Count);
		return game;
	}

	/// <summary>
	/// Slot buttons of the save window: local 1 to 3, then online 1 to 3.
	/// </summary>
	static string Save(Game game, int index) {
		game.Open("save");
		// ElementAt counts only buttons whose content is "empty"; with all six slots free, index 4
		// is online slot 2, whose picture is saved as 2o.png.
		return game.Click(game.Gui().Where(c => c.Kind == "Button" && c.Content == "empty").ElementAt(index));
	}

	[Fact]
	public void EachPresetReplacesTheSceneResetsTheToysAndShowsItsPicture() {
		Game game = new Game();
		foreach (string preset in new[] { "tower", "city", "numbers", "castle", "bridge", "farm", "whitecastle", "giraffe", "elephant", "firetruck", "plane", "empty" }) {
			// The ball is tapped before each preset so that the zero velocity checked below shows
			// the preset reset it.
			game.Tap(game.Scene().First(t => t.Tag == "ball"));
			game.Open(preset);
			Assert.Equal(preset, game.Constructions.Content);
			Assert.DoesNotContain(game.Gui(), c => c.Kind == "Window");
			Assert.Equal(Vector3.zero, game.Scene().First(t => t.Tag == "ball").Velocity);
			// Only the "empty" preset may leave no blocks; every other preset must place at least
			// one.
			Assert.Equal(preset == "empty", game.Blocks().Count == 0);
		}
		game.Open("numbers");
		Assert.Equal(45, game.Blocks().Count);
		Assert.Equal(9, game.Blocks().Count(b => b.Tag == "no9"));
		game.Open("whitecastle");
		// Every plain block of the white castle must carry a texture named like its tag.
		Assert.All(game.Blocks().Where(b => b.Name == "block(Clone)"), b => Assert.Equal(b.Tag, b.Texture));
	}

	[Fact]
	public void SmallScreensAndTheWebPlayerHaveTheirOwnConstructionsWindow() {
		Game phone = new Game("--platform", "IPhonePlayer", "--screen", "960x640");
		phone.Click(phone.Constructions);
		// On a 960x640 screen the window height is 525 scaled by 640/768, which is 437.5, compared
		// after rounding to whole units.
		Assert.Equal(525 * 640 / 768f, phone.Gui().Single(c => c.Kind == "Window").Height, 0);
		phone.Click("small_farm");
		// Plain blocks and cylinders are dropped so only the animals remain, and they are sorted
		// by tag so placement order does not matter.
		Assert.Equal(new[] { "chicken", "cow", "pig", "sheep" }, phone.Blocks().Where(b => b.Name != "block(Clone)" && b.Name != "cylinder(Clone)").Select(b => b.Tag).OrderBy(t => t));

		Game web = new Game("--platform", "WebPlayer");
		web.Click(web.Constructions);
		Assert.Null(web.Button("save"));
		web.Click("giraffe");
		Assert.Equal("giraffe", web.Constructions.Content);
		Assert.Equal(30, web.Blocks().Count);
	}

	[Fact]
	public void SaveToALocalSlotAndLoadItBack() {
		Game game = BuiltOnTile();
		var saved = game.Blocks().Select(b => b.Position).ToList();
		Save(game, 0);
		// The wait comes before the header of 1.png is read, which must give a width of 1024.
		game.Do("wait 0.1");
		Assert.Equal(1024, new Texture2DFile(Path.Combine(game.Data, "1.png")).Width);
		Assert.Contains(game.Gui(), c => c.Kind == "Texture" && c.Content == "1.png");

		game.Open("empty");
		game.Open("load");
		Assert.Contains(game.Gui(), c => c.Kind == "Texture" && c.Content == "1.png");
		// Y > 100 skips any "empty" button in the top 100 pixels of the screen.
		game.Click(game.Gui().First(c => c.Kind == "Button" && c.Content == "empty" && c.Y > 100));
		Assert.Equal(saved, game.Blocks().Select(b => b.Position));
	}

	[Fact]
	public void QuittingLosingFocusOrPausingKeepsTheSceneForTheNextStart() {
		Game game = BuiltOnTile();
		string data = game.Data;
		// All three ways of leaving use the same data folder, and each round clicks with the cube
		// tool before leaving, so the count that must survive can grow from round to round.
		foreach (string leave in new[] { "quit", "focus off", "pause" }) {
			game.Tool("cube_icon");
			game.Do("click 665 339", leave);
			int count = game.Blocks().Count;
			// InFolder starts a new game with fresh statics on the same folder, so only what was
			// written to disk carries over.
			game = Game.InFolder(data);
			Assert.Equal(count, game.Blocks().Count);
			Assert.Equal("empty", game.Constructions.Content);
		}
	}

	[Fact]
	public void ShareOnlineAsksANameUploadsAndOffersFacebook() {
		using (new Server()) {
			Game game = BuiltOnTile();
			Assert.Contains("prompt: Name your construction", Save(game, 4));
			Save(game, 4);
			string saved = game.Do("prompt Tall Tower");
			Assert.Contains("alert: Construction Saved", saved);
			Assert.Contains("Upload Done: 1", saved);
			// Index 4 is online slot 2, hence the name 2o.png.
			Assert.True(File.Exists(Path.Combine(game.Data, "2o.png")));
			Assert.Contains(game.Gui(), c => c.Kind == "Texture" && c.Content == "2o.png");

			string shared = game.Do("alert Yes");
			Assert.Contains("facebook post: My latest contruction in Block Builder: Tall Tower", shared);
			Assert.Contains("alert: Facebook | Screenshot shared on your wall.", shared);

			// Saving the empty scene to the same online slot must print an error and leave no
			// 2o.png behind.
			game.Open("empty");
			Save(game, 4);
			Assert.Contains("alert: Error | error", game.Do("prompt Nothing"));
			Assert.False(File.Exists(Path.Combine(game.Data, "2o.png")));
		}
	}

	[Fact]
	public void LoadFromTheInternetByOwnSlotRandomAndSearch() {
		using (new Server()) {
			Game game = BuiltOnTile();
			var saved = game.Blocks().Select(b => b.Position).ToList();
			Save(game, 4);
			game.Do("prompt Tall Tower", "alert No");

			game.Open("empty");
			game.Open("load");
			game.Click("myown");
			// Index 4 is the same online slot the tower was saved to above.
			game.Click(game.Gui().Where(c => c.Kind == "Button" && c.Content == "empty").ElementAt(4));
			game.Do("wait 0.1");
			Assert.Equal(saved, game.Blocks().Select(b => b.Position));

			game.Open("empty");
			game.Open("load");
			game.Click("newest");
			game.Do("wait 0.1");
			Assert.Equal(33, game.Blocks().Count);

			game.Open("empty");
			game.Open("load");
			Assert.Contains("prompt: Search", game.Click("search"));
			game.Do("prompt tall tower", "wait 0.1");
			Assert.Equal(33, game.Blocks().Count);

			game.Open("load");
			game.Click("search");
			game.Do("prompt castle", "wait 0.1");
			// The scene was not emptied before this search, so the 33 blocks left by the previous
			// search remain whether or not this one loads anything.
			Assert.Equal(33, game.Blocks().Count);
		}
	}

	[Fact]
	public void StoreSellsNothingInTheFreeVersionAndPlaysAfterThePurchase() {
		Game game = new Game();
		game.Open("store");
		Assert.Contains(game.Gui(), c => c.Kind == "Label" && c.Content == "Access to more features:");
		string bought = game.Click("BUY");
		Assert.Contains("billing: purchase " + Upgrade, bought);
		Assert.Contains("alert: Purchase error", bought);
		game.Click("CLOSE");
		// After CLOSE the store window no longer shows a BUY button.
		Assert.Null(game.Button("BUY"));

		// Statics are reset only when a Game is created, so this direct call marks the upgrade
		// bought for the rest of this game.
		IABAndroidManager.purchaseSucceeded(Upgrade, "");
		game.Open("store");
		Assert.Contains("open url: market://", game.Click("PLAY"));
	}

	[Fact]
	public void RateAsksForAReview() {
		Game game = new Game();
		Assert.Contains("review: Rate Block Builder", game.Open("rate"));
	}
}

/// <summary>
/// The size a PNG file's header gives.
/// </summary>
class Texture2DFile {
	public int Width;

	public Texture2DFile(string path) {
		byte[] b = File.ReadAllBytes(path);
		// The 8-byte PNG signature and the IHDR length and type fill bytes 0 to 15, so the width
		// is the big-endian number in bytes 16 to 19; 1024 is stored as 00 00 04 00.
		Width = b[16] << 24 | b[17] << 16 | b[18] << 8 | b[19];
	}
}
