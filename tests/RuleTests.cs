/*
 * Checks rules the other tests rest on: how online records turn into placed objects, how tall a
 * column may grow, the block cap per platform, empty slots, long presses and the Danish language.
 * Tile finds the ground square at (-4, 0, 4) in the scene listing. LoadRandom loads the newest
 * upload, which each online test seeds beforehand through Server.Upload as another device would.
 */
using System.Linq;
using System.Text;
using UnityEngine;
using Xunit;

/// <summary>
/// The rules and error paths the jobs rest on.
/// </summary>
public class RuleTests {
	static Thing Tile(Game game) {
		return game.Scene().First(t => t.Tag == "square" && t.Position.Equals(new Vector3(-4, 0, 4)));
	}

	static void LoadRandom(Game game) {
		game.Open("load");
		game.Click("newest");
		game.Do("wait 0.1");
	}

	[Fact]
	public void OnlineRecordsGiveTagPrefabRotationAndScaleAndAPartRecordIsDropped() {
		using (Server server = new Server()) {
			// The pig record stops after its position, so it has no rotation or scale and must not
			// be placed.
			server.Upload("other", 1, "mixed",
				"red_cylinder;1;(1.0, 0.5, 2.0);(0.0, 90.0, 0.0);(1.0, 1.0, 3.0);" +
				"particle;12;(2.0, 0.5, 2.0);(270.0, 0.0, 90.0);(1.0, 1.0, 1.0);" +
				"teal;1;(3.0, 0.5, 2.0);(0.0, 0.0, 0.0);(1.0, 1.0, 1.0);" +
				"pig;1;(9.0, 0.5, 2.0);");
			Game game = new Game();
			LoadRandom(game);
			var loaded = game.Blocks();
			// red_cylinder gives a cylinder, particle a particle and teal a plain block, in upload
			// order, with no pig.
			Assert.Equal(new[] { "cylinder(Clone)", "particle(Clone)", "block(Clone)" }, loaded.Select(b => b.Name));
			Assert.Equal(new[] { "red_cylinder", "particle", "teal" }, loaded.Select(b => b.Tag));
			Assert.Equal(new Vector3(0, 90, 0), loaded[0].Rotation);
			Assert.Equal(new Vector3(1, 1, 3), loaded[0].Scale);
			// The texture red comes with the red_cylinder tag, while teal gives none and is listed
			// as "-".
			Assert.Equal("red", loaded[0].Texture);
			Assert.Equal(new Vector3(3, 0.5f, 2), loaded[2].Position);
			Assert.Equal("-", loaded[2].Texture);
		}
	}

	[Fact]
	public void TapsStackOnTheColumnUpToHeightFifteen() {
		Game game = new Game();
		game.Tool("cube_icon");
		game.Tap(Tile(game));
		Thing bottom = game.Blocks().Single(b => b.Position.x == -4);
		// Sixteen taps on the column would make 17 blocks without a cap; it stops at 15, and with
		// the bottom at 0.5 the top sits at 0.5 + 14 = 14.5.
		for (int i = 0; i < 16; i++)
			game.Tap(bottom);
		var column = game.Blocks().Where(b => b.Position.x == -4).Select(b => b.Position.y).ToList();
		Assert.Equal(15, column.Count);
		Assert.Equal(14.5f, column.Max());
	}

	static string Row(int count) {
		StringBuilder up = new StringBuilder();
		for (int i = 0; i < count; i++)
			up.Append("red;1;" + new Vector3(-10 + i % 20, 0.5f + i / 20, -22) + ";(0.0, 0.0, 0.0);(1.0, 1.0, 1.0);");
		return up.ToString();
	}

	[Theory]
	[InlineData(150, "Android", "1024x768")]
	[InlineData(100, "IPhonePlayer", "960x640")]
	public void PastTheMostBlocksNoneMoreAndTheWarningShows(int most, string platform, string screen) {
		using (Server server = new Server()) {
			// One block fewer than the cap leaves room for exactly one tap: 149 on Android, 99 on
			// the 960x640 iPhone screen.
			server.Upload("other", 1, "many", Row(most - 1));
			Game game = new Game("--platform", platform, "--screen", screen);
			LoadRandom(game);
			game.Tool("cube_icon");
			Assert.DoesNotContain(game.Gui(), c => c.Content == "MAXIUM NUMBER OF BLOCKS USED");
			game.Tap(Tile(game));
			Assert.Equal(most, game.Blocks().Count);
			Assert.Contains(game.Gui(), c => c.Content == "MAXIUM NUMBER OF BLOCKS USED");
			// A tap at the cap must not add a block.
			game.Tap(Tile(game));
			Assert.Equal(most, game.Blocks().Count);
		}
	}

	[Fact]
	public void EmptySlotsLoadAnEmptySceneLocallyAndNothingOnline() {
		using (new Server()) {
			Game game = new Game();
			game.Open("load");
			game.Click("myown");
			// With the online list shown, index 5 is online slot 3, which holds nothing, so the
			// download prints an error and the default 32 blocks stay.
			game.Click(game.Gui().Where(c => c.Kind == "Button" && c.Content == "empty").ElementAt(5));
			Assert.Contains("Download Done: error", game.Do("wait 0.1"));
			Assert.Equal(32, game.Blocks().Count);

			game.Open("load");
			// Index 2 is local slot 3, which was never saved and loads as an empty scene.
			game.Click(game.Gui().Where(c => c.Kind == "Button" && c.Content == "empty").ElementAt(2));
			Assert.Empty(game.Blocks());
		}
	}

	[Fact]
	public void LongPressPlacesButDoesNotPush() {
		Game game = new Game();
		game.Do("hold " + game.Blocks().First(b => b.Position.Equals(new Vector3(-1, 0.5f, 1))).Screen);
		// A hold on a block of the default scene must leave every block at rest.
		Assert.DoesNotContain(game.Blocks(), b => b.Velocity.magnitude > 0);
		game.Tool("cube_icon");
		game.Do("hold " + Tile(game).Screen);
		Assert.Single(game.Blocks(), b => b.Position.Equals(new Vector3(-4, 0.5f, 4)));
	}

	[Fact]
	public void DanishSpeaksAndLabelsInDanish() {
		Game game = new Game("--language", "Danish");
		game.Click(game.Menu);
		Assert.Contains(game.Gui(), c => c.Kind == "Label" && c.Content == "skub til klodser");
		game.Click("number_icon");
		// The pattern accepts either of two voices for the number one.
		Assert.Matches("sound: DK_(Em|Id)_1", game.Tap(Tile(game)));
		game.Tool("animal");
		game.Choose("pig");
		Assert.Matches("sound: DK_Em_Oef_1[ab]", game.Tap(game.Blocks().Last()));
	}
}
