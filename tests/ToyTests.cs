/*
 * Exercises the toys of the default scene, the car, the train, the camera, collision sounds and
 * turning blocks, by tapping, dragging, pinching and waiting through Game.Do, then reading
 * positions, rotations and velocities back from the scene listing. Find requires exactly one thing
 * with the tag. Elevation turns a camera position into its angle above the ground plane in
 * degrees.
 */
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>
/// Jobs 22 to 25: the car, the train, the camera, collision sounds and the turning blocks.
/// </summary>
public class ToyTests {
	static Thing Find(Game game, string tag) { return game.Scene().Single(t => t.Tag == tag); }

	[Fact]
	public void RemoteDrivesTheCarAndATapOnTheCarPutsItBack() {
		Game game = new Game();
		Assert.Contains("sound: sound_car", game.Tap(Find(game, "remote")));
		Thing car = Find(game, "car");
		// The car's speed must round to 720.
		Assert.Equal(720, car.Velocity.magnitude, 0);
		game.Tap(car);
		car = Find(game, "car");
		Assert.Equal(Vector3.zero, car.Velocity);
		// Tapping the car stops it and puts it back at (-15, 1.1, -8).
		Assert.Equal(new Vector3(-15, 1.1f, -8), car.Position);
	}

	[Fact]
	public void TrainStartsAndStopsOnATapAndTheWagonFollows() {
		Game game = new Game();
		Assert.Contains("sound: train_sound", game.Tap(Find(game, "train")));
		game.Do("wait 1");
		Thing train = Find(game, "train"), wagon = Find(game, "wagon");
		Assert.Equal(new Vector3(4.2f, 0.7f, -11.2f), train.Position);
		Assert.InRange(train.Rotation.y, 69, 70.5f);
		// The wagon's distance from the vertical axis, ignoring height, must stay between 12.3 and
		// 12.6.
		Assert.InRange(new Vector3(wagon.Position.x, 0, wagon.Position.z).magnitude, 12.3f, 12.6f);
		Assert.InRange(wagon.Rotation.y, 84, 85.5f);
		game.Tap(train);
		Vector3 stopped = Find(game, "train").Position;
		game.Do("wait 1");
		Assert.Equal(stopped, Find(game, "train").Position);
	}

	static Vector3 Camera(Game game) { return game.Scene().Single(t => t.Tag == "MainCamera").Position; }

	/// <summary>
	/// Atan2 of the height over the horizontal distance; an eye at (0, 10, 10) gives 45 degrees.
	/// </summary>
	static float Elevation(Vector3 eye) { return (float)(System.Math.Atan2(eye.y, new Vector3(eye.x, 0, eye.z).magnitude) * 180 / System.Math.PI); }

	[Fact]
	public void DragOrbitsTheCameraWithinTheTiltLimitsAndPinchZooms() {
		Game game = new Game();
		game.Do("drag 500 400 100 0");
		Vector3 eye = Camera(game);
		Assert.Equal(18, eye.magnitude, 0);
		Assert.Equal(5.7f, eye.x, 1);

		// Two long drags end at the same elevation, so the tilt is clamped; dragging back 100
		// pixels adds 20 degrees, 0.2 a pixel.
		game.Do("drag 500 400 0 -1000");
		float limit = Elevation(Camera(game));
		game.Do("drag 500 400 0 -1000");
		Assert.Equal(limit, Elevation(Camera(game)), 0);
		game.Do("drag 500 400 0 100");
		Assert.Equal(limit + 20, Elevation(Camera(game)), 0);

		game.Do("pinch 400 400 600 400 100");
		Assert.Equal(13, Camera(game).magnitude, 0);
		// A pinch of 100 brings the distance from 18 to 13, one of 1000 stops at 6, and one of
		// -300 returns it to 18.
		game.Do("pinch 400 400 600 400 1000");
		Assert.Equal(6, Camera(game).magnitude, 0);
		game.Do("pinch 300 400 700 400 -300");
		Assert.Equal(18, Camera(game).magnitude, 0);
	}

	[Fact]
	public void HardHitsPlayTheSoundsOfBlocksBallsAndAnimals() {
		Game game = new Game();
		// A hit of 1.5 is too soft for a block sound while 3 plays one; a cow stays silent at 3
		// and sounds at 5.
		Assert.DoesNotContain("sound:", game.Do("collide block(Clone) 1.5"));
		Assert.Matches("sound: sound_block[23]", game.Do("collide block(Clone) 3"));
		Assert.Contains("sound: sound_bounce", game.Do("collide Sphere 3"));
		game.Open("farm");
		Assert.DoesNotContain("sound:", game.Do("collide cow(Clone) 3"));
		Assert.Matches("sound: sound_cow[12]", game.Do("collide cow(Clone) 5"));
	}

	[Fact]
	public void RotatingBlockAndBlockTestTurnNinetyDegreesASecond() {
		Game game = new Game();
		GameObject prefab = GameObject.Find("center").GetComponent<BlockBuilderScript>().defRotatePrefab;
		Object.Instantiate(prefab, new Vector3(3, 0.5f, 3), Quaternion.identity);
		new GameObject("tester").AddComponent<BlockTest>();
		// One second at ninety degrees a second turns both objects to 90 about y.
		game.Do("wait 1");
		Assert.Equal(90, game.Scene().Single(t => t.Name == "rotateblock(Clone)").Rotation.y, 0);
		Assert.Equal(90, game.Scene().Single(t => t.Name == "tester").Rotation.y, 0);
	}
}
