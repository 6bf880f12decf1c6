/*
 * Each test builds its own Game, picks tools and menu entries, clicks screen points or taps scene
 * objects, and then checks the blocks, the other scene objects, the GUI controls and the text that
 * was printed. The tests find a placed block by where it landed or by being the last block, and
 * sounds by the "sound:" lines in the printed text. The paid tools are unlocked by reporting the
 * upgrade purchase as succeeded before they are chosen.
 */
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>
/// Jobs 1 to 12: the start, the tool menu and what a tap does with each tool.
/// </summary>
public class BuildingTests {
	// A free tile of the floor grid, left of the tower as the camera sees it.
	const string Tile = "698 453";

	[Fact]
	public void StartShowsTilesToysAndTheTower() {
		Game game = new Game();
		var scene = game.Scene();
		Assert.Equal(100, scene.Count(t => t.Tag == "square"));
		Assert.Single(scene, t => t.Tag == "train");
		Assert.Single(scene, t => t.Tag == "wagon");
		Assert.Single(scene, t => t.Tag == "car");
		// The big ball must come first, since the throw test treats balls[0] as the ball that
		// stays put and the ones after it as the thrown ones.
		Assert.Equal(new[] { 2.8f, 1, 1, 1 }, scene.Where(t => t.Tag == "ball").Select(t => t.Scale.x));
		Assert.Equal(32, game.Blocks().Count);
		Assert.Equal("tower", game.Gui()[1].Content);
	}

	[Fact]
	public void ToolMenuSetsEachToolAndItsIcon() {
		Game game = new Game();
		// The first click on the push icon shows the instructions choice and the second click
		// hides it again.
		game.Click("push");
		Assert.NotNull(game.Button("instructions_icon"));
		game.Click("push");
		Assert.Null(game.Button("instructions_icon"));

		// Each pair is the tool picked and the icon the menu must then show: the colour tools show
		// their red default and the number tool shows no1_icon. Picking any of these tools also
		// closes the menu, so the instructions choice is gone.
		foreach (var pick in new[] { ("ball_icon", "ball_icon"), ("remove", "remove"), ("cube_icon", "cube_red"), ("cube3_icon", "cube3_red"), ("cylinder_icon", "cylinder_red"), ("animal", "animal"), ("number_icon", "no1_icon"), ("push", "push") }) {
			game.Tool(pick.Item1);
			Assert.Null(game.Button("instructions_icon"));
			Assert.Equal(pick.Item2, game.MenuIcon);
		}

		game.Tool("instructions_icon");
		// The text starts with a backslash followed by n, not a line break, because the C# literal
		// escapes the backslash. A click anywhere afterwards must close the instructions.
		Assert.Contains(game.Gui(), c => c.Kind == "Button" && c.Content.StartsWith("\\nThere are two simple menus"));
		game.Do("click 500 400");
		Assert.DoesNotContain(game.Gui(), c => c.Content.StartsWith("\\nThere are"));
	}

	[Fact]
	public void PaidToolsOpenTheStoreInTheFreeVersion() {
		Game game = new Game();
		// In the free version each greyed tool opens the store and leaves push as the tool, and
		// CLOSE shuts the store before the next pick.
		foreach (string locked in new[] { "nograv_icon_greyed", "cube_hollow_icon_greyed", "particle_icon_greyed" }) {
			game.Tool(locked);
			Assert.NotNull(game.Button("BUY"));
			Assert.Equal("push", game.MenuIcon);
			game.Click("CLOSE");
		}
	}

	[Fact]
	public void TapPlacesABlockOfTheColourAndStacksOnIt() {
		Game game = new Game();
		game.Tool("cube_icon");
		game.Do("click " + Tile);
		Thing first = game.Blocks().Single(b => b.Position.x == -4);
		// A one-unit cube has its centre half a unit above the floor, so a tap on the first cube
		// stacks the second at 0.5 + 1 = 1.5.
		Assert.Equal(new Vector3(-4, 0.5f, 4), first.Position);
		Assert.Equal("red", first.Tag);
		Assert.Equal("red", first.Texture);
		game.Tap(first);
		Assert.Equal(new[] { 0.5f, 1.5f }, game.Blocks().Where(b => b.Position.x == -4).Select(b => b.Position.y));
	}

	[Fact]
	public void LongBlockStandsOnTheFloorAndLiesOnABlock() {
		Game game = new Game();
		game.Tool("cube3_icon");
		game.Do("click " + Tile);
		Thing upright = game.Blocks().Single(b => b.Position.x == -4);
		Assert.Equal(new Vector3(1, 3, 1), upright.Scale);
		Assert.Equal(1.5f, upright.Position.y);
		game.Tap(upright);
		Thing lying = game.Blocks().Single(b => b.Position.x != -4 && b.Position.z == 4);
		Assert.Equal(new Vector3(3, 1, 1), lying.Scale);
		// Upright, the three-unit block has its centre at 1.5 and its top at 3. The lying block is
		// one unit high, so its centre is at 3 + 0.5 = 3.5.
		Assert.Equal(new Vector3(-5, 3.5f, 4), lying.Position);
	}

	[Fact]
	public void CylinderIsPlacedAsACylinderOfTheColour() {
		Game game = new Game();
		game.Tool("cylinder_icon");
		game.Do("click " + Tile);
		Thing cylinder = game.Blocks().Single(b => b.Position.x == -4);
		Assert.Equal("cylinder(Clone)", cylinder.Name);
		Assert.Equal("red_cylinder", cylinder.Tag);
	}

	[Fact]
	public void PaidBlocksArePlacedAfterThePurchase() {
		Game game = new Game();
		// Reporting the upgrade purchase as succeeded unlocks the paid tools without going through
		// the store.
		IABAndroidManager.purchaseSucceeded("com.cyneren.blockbuilderfree.upgrade", "");
		game.Tool("cube_hollow_icon");
		game.Do("click " + Tile);
		Assert.Equal("red_hollowcube", game.Blocks().Single(b => b.Position.x == -4).Tag);
		game.Tool("particle_icon");
		// The particle is placed at a point other than Tile, so it is found by z == -4.
		string printed = game.Do("click 665 339");
		Assert.Contains("sound: pixie", printed);
		Assert.Equal("particle", game.Blocks().Single(b => b.Position.z == -4).Tag);
	}

	[Fact]
	public void ColourWindowSetsColourIconAndLocksFourColours() {
		Game game = new Game();
		game.Tool("cube_icon");
		game.Choose("yellow");
		Assert.Equal("cube_yellow", game.MenuIcon);
		Assert.Equal("yellow", game.Gui()[1].Content);
		game.Do("click " + Tile);
		Assert.Equal("yellow", game.Blocks().Single(b => b.Position.x == -4).Tag);

		game.Click(game.Colours);
		// These four colours stay locked in the free version, so clicking them leaves the yellow
		// icon unchanged.
		foreach (string locked in new[] { "lightgreen", "lightblue", "turquoise", "lightpurple" }) {
			game.Click(locked);
			Assert.Equal("cube_yellow", game.MenuIcon);
		}

		game.Click("random");
		Assert.Equal("random", game.Colours.Content);
		// With random colour on, the icon shown before a tap names the colour of the block that
		// tap places.
		for (int i = 0; i < 3; i++) {
			string shown = game.MenuIcon.Substring("cube_".Length);
			Thing placed = game.Blocks().Last();
			game.Tap(placed);
			Assert.Equal(shown, game.Blocks().Last().Tag);
		}
	}

	[Fact]
	public void AnimalsFaceTheCameraQuadrantWithTheirSound() {
		Game game = new Game();
		game.Tool("animal");
		game.Choose("pig");
		string printed = game.Do("click " + Tile);
		// The oink is one of two clips, so either the "a" or the "b" ending passes.
		Assert.Matches("sound: UK_Em_Oink_1[ab]", printed);
		Thing pig = game.Blocks().Single(b => b.Tag == "pig");
		Assert.Equal(new Vector3(270, 180, 0), pig.Rotation);
		Assert.Equal(new Vector3(-4, 0.5f, 4), pig.Position);

		game.Tool("cube_icon");
		game.Tap(pig);
		game.Tap(pig);
		game.Tool("animal");
		game.Choose("sheep");
		game.Tap(pig);
		// The last argument is a precision of one decimal place, so the sheep's height only has to
		// round to 4.
		Assert.Equal(4, game.Blocks().Single(b => b.Tag == "sheep").Position.y, 1);
	}

	[Fact]
	public void NumbersCountFixedDigitTicTacToeAndFourInARow() {
		Game game = new Game();
		game.Tool("number_icon");
		string[] tags = new string[10];
		string printed = "";
		for (int i = 0; i < 10; i++) {
			printed += game.Do("click " + Tile);
			tags[i] = game.Blocks().Last().Tag;
		}
		Assert.Equal(new[] { "no1", "no2", "no3", "no4", "no5", "no6", "no7", "no8", "no9", "no1" }, tags);
		// The tenth number wraps back to no1. The printed sounds must name 9 before 1 in either
		// voice (Em or Id), and (?s) lets .* run across line breaks.
		Assert.Matches("(?s)UK_(Em|Id)_9.*UK_(Em|Id)_1", printed);

		game.Choose("no5");
		game.Do("click 665 339");
		Assert.Equal("no5", game.Blocks().Last().Tag);

		game.Choose("tictac_icon");
		// Tic-tac-toe places O first and then X, and four in a row alternates red and blue
		// cylinders. Choosing the cube tool afterwards must give plain blocks again.
		game.Do("click 665 339", "click 629 330");
		Assert.Equal(new[] { "noO", "noX" }, game.Blocks().Skip(game.Blocks().Count - 2).Select(b => b.Tag));

		game.Choose("four_icon");
		game.Do("click 600 330", "click 571 330");
		Assert.Equal(new[] { "red_cylinder", "blue_cylinder" }, game.Blocks().Skip(game.Blocks().Count - 2).Select(b => b.Tag));

		game.Tool("cube_icon");
		game.Do("click " + Tile);
		Assert.Equal("block(Clone)", game.Blocks().Last().Name);
	}

	[Fact]
	public void PushMovesBlocksAlongTheTapAndBouncesBalls() {
		Game game = new Game();
		game.Tap(game.Blocks().First(b => b.Position.Equals(new Vector3(-1, 0.5f, 1))));
		Vector3 v = game.Blocks().Single(b => b.Velocity.magnitude > 0).Velocity;
		// Push is the starting tool, so this tap pushes the block at (-1, 0.5, 1) mostly towards
		// -z and downward. A tap on the ball must then send it upward.
		Assert.True(v.z < -10 && v.y < 0, v.ToString());
		Thing ball = game.Scene().First(t => t.Tag == "ball");
		game.Tap(ball);
		Assert.True(game.Scene().First(t => t.Tag == "ball").Velocity.y > 0);
	}

	[Fact]
	public void ThrowSendsTheNextSmallBallFromTheCamera() {
		Game game = new Game();
		game.Tool("ball_icon");
		for (int i = 0; i < 4; i++)
			game.Do("click 512 300");
		var balls = game.Scene().Where(t => t.Tag == "ball").ToList();
		Assert.Equal(new Vector3(-4.6f, 1.1f, -15.5f), balls[0].Position);
		foreach (Thing small in balls.Skip(1)) {
			// Each click after the first throws a small ball starting beyond z 14, moving towards
			// -z and upward.
			Assert.True(small.Position.z > 14, small.Position.ToString());
			Assert.True(small.Velocity.z < -5 && small.Velocity.y > 0, small.Velocity.ToString());
		}
	}

	[Fact]
	public void RemoveGravityLiftsTheTappedBlockAfterThePurchase() {
		Game game = new Game();
		IABAndroidManager.purchaseSucceeded("com.cyneren.blockbuilderfree.upgrade", "");
		game.Tool("nograv_icon");
		game.Tap(game.Blocks().First(b => b.Position.Equals(new Vector3(-1, 0.5f, 1))));
		// With gravity removed, the tapped block only gets a steady upward velocity of 0.4.
		Assert.Equal(new Vector3(0, 0.4f, 0), game.Blocks().Single(b => b.Velocity.magnitude > 0).Velocity);
	}

	[Fact]
	public void DeleteRemovesTheTappedBlockWithABurstAndPop() {
		Game game = new Game();
		game.Tool("remove");
		Thing block = game.Blocks().First(b => b.Position.Equals(new Vector3(-1, 0.5f, 1)));
		string printed = game.Tap(block);
		Assert.Contains("sound: pop", printed);
		// Of the 32 starting blocks, 31 plain ones remain, and none stands where the removed block
		// stood.
		Assert.Equal(31, game.Blocks().Count(b => b.Name == "block(Clone)"));
		Assert.DoesNotContain(game.Blocks(), b => b.Name == "block(Clone)" && b.Position.Equals(block.Position));
		// The burst takes the removed block's tag as its texture, and it is gone after waiting 1.1
		// seconds.
		Assert.Equal(block.Tag, game.Scene().Single(t => t.Name == "particleeffect(Clone)").Texture);
		game.Do("wait 1.1");
		Assert.DoesNotContain(game.Scene(), t => t.Name == "particleeffect(Clone)");
	}
}
