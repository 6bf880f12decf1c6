/*
 * Declares the option enums the block builder works with, plus helpers that work on a piece's tag.
 * One helper maps a tag to its BlockColor, and the others sort a tapped piece's tag into block,
 * animal or particle by looking it up in the class's tag arrays. FindCamera picks the camera used
 * for taps. The helpers are stateless lookups; isNyk and isAnimal read those tag arrays.
 */
using UnityEngine;

public partial class BlockBuilderScript : MonoBehaviour {
	//enumbs are used for blocktype
	//They are mostly used in the ui
	enum BlockType {
		cube, cube3, rotate, number, animal, cylinder, cube_hollow, particle
	}
	enum BlockAnimal {
	 	cow, pig, sheep, chicken
	}
	enum BlockColor {
		/// <summary>
		/// Members get ints in declared order, so random is 0, red 1 and turquoise 15; inserting or
		/// moving a member shifts every later value.
		/// </summary>
		random, red, yellow, green, blue, orange, brown, grey, white, black, pink, purple, lightpurple, lightgreen, lightblue, turquoise
		//needs to be like this for ui
	}
	enum BlockNumber {
		/// <summary>
		/// count is 0, so no1 to no9 take values 1 to 9, then noO 10, noX 11, tictac 12 and four
		/// 13.
		/// </summary>
		count, no1, no2, no3, no4, no5, no6, no7, no8, no9, noO, noX, tictac, four
	}
	enum StateEnum {
		capture, file, wwww, none
	}
	//action types are currently placing(block,animal), deleting(blocks), pushing(animals), rotation (Blocks/animals)
	//move (animals)
	enum ActionType{
		place, delete, push, rotate, move, throw_stuff, nograv
	}
	enum InetLoad {
		choice, myown, newest, search
	}
	
		//helper function to get the BlockColor from a tag
		private BlockColor getBlockColorTypeFromTag(string tag)
		{
				// Matching is exact and case-sensitive. A plain colour tag and its _cylinder and
				// _hollowcube forms return the same colour. Animals map to a fixed colour (pig
				// pink, cow brown), and number tags have fixed colours with repeats, such as no4
				// and no8 both green.
				switch (tag) {
					case "pig":
										return BlockColor.pink;
					case "cow":
										return BlockColor.brown;
					case "chicken":
										return BlockColor.yellow;
					case "sheep":
										return BlockColor.white;
					case "red":
										return BlockColor.red;
					case "blue":
										return BlockColor.blue;
					case "green":
										return BlockColor.green;
					case "yellow":
										return BlockColor.yellow;
					case "brown":
										return BlockColor.brown;
					case "orange":
										return BlockColor.orange;
					case "white":
										return BlockColor.white;
					case "black":
										return BlockColor.black;
					case "grey":
										return BlockColor.grey;
					case "pink":
										return BlockColor.pink;
					case "purple":
										return BlockColor.purple;
					case "lightpurple":
										return BlockColor.lightpurple;
					case "lightgreen":
										return BlockColor.lightgreen;
					case "lightblue":
										return BlockColor.lightblue;
					case "turquoise":
										return BlockColor.turquoise;
					//cylinders
					case "red_cylinder":
										return BlockColor.red;
					case "blue_cylinder":
										return BlockColor.blue;
					case "green_cylinder":
										return BlockColor.green;
					case "yellow_cylinder":
										return BlockColor.yellow;
					case "brown_cylinder":
										return BlockColor.brown;
					case "orange_cylinder":
										return BlockColor.orange;
					case "white_cylinder":
										return BlockColor.white;
					case "black_cylinder":
										return BlockColor.black;
					case "grey_cylinder":
										return BlockColor.grey;
					case "pink_cylinder":
										return BlockColor.pink;
					case "purple_cylinder":
										return BlockColor.purple;
					case "lightpurple_cylinder":
										return BlockColor.lightpurple;
					case "lightgreen_cylinder":
										return BlockColor.lightgreen;
					case "lightblue_cylinder":
										return BlockColor.lightblue;
					case "turquoise_cylinder":
										return BlockColor.turquoise;
					//hollowcubes
					case "red_hollowcube":
										return BlockColor.red;
					case "blue_hollowcube":
										return BlockColor.blue;
					case "green_hollowcube":
										return BlockColor.green;
					case "yellow_hollowcube":
										return BlockColor.yellow;
					case "brown_hollowcube":
										return BlockColor.brown;
					case "orange_hollowcube":
										return BlockColor.orange;
					case "white_hollowcube":
										return BlockColor.white;
					case "black_hollowcube":
										return BlockColor.black;
					case "grey_hollowcube":
										return BlockColor.grey;
					case "pink_hollowcube":
										return BlockColor.pink;
					case "purple_hollowcube":
										return BlockColor.purple;
					case "lightpurple_hollowcube":
										return BlockColor.lightpurple;
					case "lightgreen_hollowcube":
										return BlockColor.lightgreen;
					case "lightblue_hollowcube":
										return BlockColor.lightblue;
					case "turquoise_hollowcube":
										return BlockColor.turquoise;
					//numbers
					case "no1":
										return BlockColor.yellow;
					case "no2":
										return BlockColor.orange;
					case "no3":
										return BlockColor.white;
					case "no4":
										return BlockColor.green;
					case "no5":
										return BlockColor.purple;
					case "no6":
										return BlockColor.black;
					case "no7":
										return BlockColor.pink;
					case "no8":
										return BlockColor.green;
					case "no9":
										return BlockColor.white;
					case "noO":
										return BlockColor.red;
					case "noX":
										return BlockColor.yellow;
					// Any tag without a case returns red, so a red result doesn't prove the tag
					// was red. That covers random, count, tictac, four, an unknown tag and a null
					// tag.
					default:
										return BlockColor.red;
				}
		}

	//helper functions to sort the tags of the pieces a tap can hit
	private bool isNyk(string tag)
	{
		// A placed block carries a colour, cylinder, hollow cube or number tag; index 0 of the
		// colour and number lists is a mode ("random", "count"), not a tag.
		return System.Array.IndexOf(TagColorArray, tag) > 0
			|| System.Array.IndexOf(TagColorCylinderArray, tag) >= 0
			|| System.Array.IndexOf(TagColorHollowCubeArray, tag) >= 0
			|| System.Array.IndexOf(TagNumberArray, tag) > 0;
	}

	/// <summary>
	/// IndexOf gives -1 for a missing tag, so any index from 0 up counts as an animal, unlike
	/// isNyk, which skips index 0 of two arrays.
	/// </summary>
	private bool isAnimal(string tag)
	{
		return System.Array.IndexOf(TagAnimalArray, tag) >= 0;
	}

	private bool isParticle(string tag)
	{
		return tag == "particle";
	}

	/// <summary>
	/// The inherited camera property yields a Camera on this same GameObject, and Unity treats a
	/// missing or destroyed one as false. Then Camera.main, the first enabled camera tagged
	/// MainCamera, is used; it is null if there is none.
	/// </summary>
	Camera FindCamera() {
		if (camera)
			return camera;
		else
			return Camera.main;
	}
}
