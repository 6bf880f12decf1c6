/*
 * Builds fixed block scenes around the origin: random pillars, number stacks, a fort, a bridge, a
 * cityscape and a small farm. Each Set method computes every piece's Vector3 from its loop indices
 * and creates it with BlockBuilderInstantiate from defPrefab or another prefab. It then sets the
 * returned GameObject's tag and, for blocks and cylinders, a texture named after the colour,
 * mostly through LoadTexture, so tag and texture match. Unit layers sit at heights ending in .481
 * (.48 on the farm). A piece scaled to 3 along y is centred one unit higher so the next layer
 * still lands on top. The methods share only the prefab fields and TagColorArray, and none reads
 * what another built.
 */
using UnityEngine;

public partial class BlockBuilderScript : MonoBehaviour {

	/// <summary>
	/// Builds sixteen columns in four 7-unit quadrants: one tall column per quadrant and three
	/// short ones. The four tall columns share one colour group, and the three short columns of
	/// each quadrant share another.
	/// </summary>
	void SetPilars(){
		// Holds the colour group of the column being built; it is set before that column's blocks
		// are placed.
		int ALL = 0;
		// Integer Random.Range excludes its upper bound, so each roll is 1..10. Each loop below
		// rerolls until its value differs from all earlier ones, giving five distinct groups, e.g.
		// 4, 9, 1, 7, 2.
		int num1 = Random.Range (1,11);
		int num2 = num1;
		while (num2 == num1) {
			num2 = Random.Range (1, 11);
		}
		int num3 = num1;
		while (num3 == num1 || num3 == num2) {
			num3 = Random.Range (1,11);
		}
		int num4 = num1;
		while (num4 == num1 || num4 == num2 || num4 == num3) {
			num4 = Random.Range (1,11);
		}
		int num5 = num1;
		while (num5 == num1 || num5 == num2 || num5 == num3 || num5 == num4) {
			num5 = Random.Range (1,11);
		}

		int tmp;
		// i and l pick the quadrant along x and z; j and k pick one of four spots 2 units apart
		// inside it.
		for (int i = 0; i < 2; i++) {
			for (int j = 0; j < 2; j++) {
				for (int k = 0; k < 2; k++) {
					for (int l = 0; l < 2; l++) {
						
						int height = 0;
						// These four index sets are the corner of each quadrant nearest the
						// origin; they become the tall columns and take group num1.
						if ((l == 0 && i == 0 && j == 1 && k == 1) || (l == 1 && i == 0 && j == 1 && k == 0) || (l == 0 && i == 1 && j == 0 && k == 1) || (l == 1 && i == 1 && j == 0 && k == 0)) {
							// Tall columns get 6..8 layers and short ones 3..5, since the upper
							// bound is excluded.
							height = Random.Range (6, 9);
							ALL = num1;
						} else {
							height = Random.Range (3, 6);
							// Each short column takes the group of its quadrant, keyed by (l, i).
							if (l == 0 && i == 0) {
								ALL = num2;
							}
							if (l == 0 && i == 1) {
								ALL = num3;
							}
							if (l == 1 && i == 0) {
								ALL = num4;
							}
							if (l == 1 && i == 1) {
								ALL = num5;
							}
						}
						for (int m = 0; m < height; m++) {
							// x = j*2-5+i*7 gives -5 or -3 when i=0 and 2 or 4 when i=1; z follows
							// the same rule with l and k. Layer m sits at y m+0.481.
							Vector3 blockPosition = new Vector3 (j * 2 - 5 + i * 7, m + 0.481f, l * 7 + k * 2 - 5);
							// Each offset moves a tall column one unit toward the origin, e.g.
							// (-3, -3) becomes (-2, -2), so the four tall columns end up at x and
							// z of -2 or 1.
							if (l == 0 && i == 0 && j == 1 && k == 1) {
								blockPosition += new Vector3 (1, 0, 1);
							}
							if (l == 1 && i == 0 && j == 1 && k == 0) {
								blockPosition += new Vector3 (1, 0, -1);
							}
							if (l == 0 && i == 1 && j == 0 && k == 1) {
								blockPosition += new Vector3 (-1, 0, 1);
							}
							if (l == 1 && i == 1 && j == 0 && k == 0) {
								blockPosition += new Vector3 (-1, 0, -1);
							}

							GameObject defInstance = BlockBuilderInstantiate (defPrefab, blockPosition, Quaternion.identity);

							// Each group names two colours, and every block flips between them on
							// its own, so one column can mix both colours. ALL is always one of
							// num1..num5, so one case always matches.
							switch (ALL) {
							case 1:
								// Range(1, 3) yields 1 or 2, choosing the first or second colour
								// of the pair.
								tmp = Random.Range (1, 3);
								switch (tmp) {
								case 1:
									defInstance.tag = "green";
									defInstance.renderer.material.mainTexture = LoadTexture(defInstance.tag);
									break;
								case 2:
									defInstance.tag = "purple";
									defInstance.renderer.material.mainTexture = LoadTexture(defInstance.tag);
									break;
								}
								break;
							case 2:
								tmp = Random.Range (1, 3);
								switch (tmp) {
								case 1:
									defInstance.tag = "green";
									defInstance.renderer.material.mainTexture = LoadTexture(defInstance.tag);
									break;
								case 2:
									defInstance.tag = "red";
									defInstance.renderer.material.mainTexture = LoadTexture(defInstance.tag);
									break;
								}
								break;
							case 3:
								tmp = Random.Range (1, 3);
								switch (tmp) {
								case 1:
									defInstance.tag = "yellow";
									defInstance.renderer.material.mainTexture = LoadTexture(defInstance.tag);
									break;
								case 2:
									defInstance.tag = "pink";
									defInstance.renderer.material.mainTexture = LoadTexture(defInstance.tag);
									break;
								}
								break;
							case 4:
								tmp = Random.Range (1, 3);
								switch (tmp) {
								case 1:
									defInstance.tag = "orange";
									defInstance.renderer.material.mainTexture = LoadTexture(defInstance.tag);
									break;
								case 2:
									defInstance.tag = "blue";
									defInstance.renderer.material.mainTexture = LoadTexture(defInstance.tag);
									break;
								}
								break;
							case 5:
								tmp = Random.Range (1, 3);
								switch (tmp) {
								case 1:
									defInstance.tag = "orange";
									defInstance.renderer.material.mainTexture = LoadTexture(defInstance.tag);
									break;
								case 2:
									defInstance.tag = "black";
									defInstance.renderer.material.mainTexture = LoadTexture(defInstance.tag);
									break;
								}
								break;
							case 6:
								tmp = Random.Range (1, 3);
								switch (tmp) {
								case 1:
									defInstance.tag = "green";
									defInstance.renderer.material.mainTexture = LoadTexture(defInstance.tag);
									break;
								case 2:
									defInstance.tag = "yellow";
									defInstance.renderer.material.mainTexture = LoadTexture(defInstance.tag);
									break;
								}
								break;
							case 7:
								tmp = Random.Range (1, 3);
								switch (tmp) {
								case 1:
									defInstance.tag = "red";
									defInstance.renderer.material.mainTexture = LoadTexture(defInstance.tag);
									break;
								case 2:
									defInstance.tag = "black";
									defInstance.renderer.material.mainTexture = LoadTexture(defInstance.tag);
									break;
								}
								break;
							case 8:
								tmp = Random.Range (1, 3);
								switch (tmp) {
								case 1:
									defInstance.tag = "white";
									defInstance.renderer.material.mainTexture = LoadTexture(defInstance.tag);
									break;
								case 2:
									defInstance.tag = "red";
									defInstance.renderer.material.mainTexture = LoadTexture(defInstance.tag);
									break;
								}
								break;
							case 9:
								tmp = Random.Range (1, 3);
								switch (tmp) {
								case 1:
									defInstance.tag = "yellow";
									defInstance.renderer.material.mainTexture = LoadTexture(defInstance.tag);
									break;
								case 2:
									defInstance.tag = "blue";
									defInstance.renderer.material.mainTexture = LoadTexture(defInstance.tag);
									break;
								}
								break;
							case 10:
								tmp = Random.Range (1, 3);
								switch (tmp) {
								case 1:
									defInstance.tag = "purple";
									defInstance.renderer.material.mainTexture = LoadTexture(defInstance.tag);
									break;
								case 2:
									defInstance.tag = "white";
									defInstance.renderer.material.mainTexture = LoadTexture(defInstance.tag);
									break;
								}
								break;
							}
						}
					}
				}
			}
		}
	}

	/// <summary>
	/// Builds nine stacks where stack i holds i blocks, 45 in all, each turned 180 degrees about y.
	/// </summary>
	void SetNumbers(){
		for (int i = 1; i < 10; i++) {
			for (int j = 0; j < i; j++) {
				Vector3 blockPosition = new Vector3 (0, j + 0.481f, 0);
				Quaternion blockRotation = Quaternion.Euler (0, 180, 0);
				// Each stack has a fixed spot; e.g. i=3 puts three blocks at (1, 0.481 / 1.481 /
				// 2.481, -3).
				switch (i) {
				case 1:
					blockPosition += new Vector3 (-3, 0, -4);
					break;
				case 2:
					blockPosition += new Vector3 (-1, 0, -4);
					break;
				case 3:
					blockPosition += new Vector3 (1, 0, -3);
					break;
				case 4:
					blockPosition += new Vector3 (2, 0, -1);
					break;
				case 5:
					blockPosition += new Vector3 (1, 0, 1);
					break;
				case 6:
					blockPosition += new Vector3 (-1, 0, 2);
					break;
				case 7:
					blockPosition += new Vector3 (-3, 0, 1);
					break;
				case 8:
					blockPosition += new Vector3 (-4, 0, -1);
					break;
				case 9:
					blockPosition += new Vector3 (-2, 0, -2);
					break;
				}

				GameObject defInstance = BlockBuilderInstantiate (defPrefab, blockPosition, blockRotation);
				// The tag "no1".."no9" also names the texture passed to Resources.Load; the as
				// cast gives null if the asset is missing or is not a Texture2D.
				defInstance.tag = "no" + i.ToString (); 
				defInstance.renderer.material.mainTexture = Resources.Load(defInstance.tag,typeof(Texture2D)) as Texture2D;
			}
		}
	}

	/// <summary>
	/// Builds four walls around the origin, each 5 blocks long, and 2x2 towers at the four corners.
	/// </summary>
	void SetFort(){

		GameObject defInstance;

		// Each pass of i builds the wall at z = i*6-3, then the matching wall at x = i*6-3, then
		// the two towers on that z side.
		for (int i = 0; i < 2; i++) {
			for (int j = 0; j < 5; j++) {
				for (int k = 0; k < 3; k++) {
					// The top row (k=2) keeps only j=1 and j=3, leaving gaps at j=0, 2 and 4; the
					// two lower rows run full length.
					if (k != 2 || (j != 0 && j != 2 && j != 4)) {
						Vector3 blockPosition = new Vector3 (j - 2, k + 1.481f, i * 6 - 3);
						// The k=0 piece is scaled 3 tall around 1.481 and reaches about 2.98, so
						// higher rows move up one unit: k=1 to 3.481 and k=2 to 4.481.
						if (k > 0) {
							blockPosition += new Vector3 (0, 1, 0);
						}
						if (k == 2) {
							// The top row is pushed a quarter unit outward: -0.25 on the z=-3 wall
							// and +0.25 on the z=3 wall.
							blockPosition += new Vector3 (0, 0, i * 0.5f - 0.25f);
						}
					
						// Only the z=-3 wall's bottom pieces at x -1..1 are brown and moved 0.25
						// toward the inside; every other wall piece is grey.
						if (i == 0 && k == 0) {
							if (j == 1 || j == 2 || j == 3) {
								blockPosition += new Vector3 (0, 0, 0.25f);
							}

							if (j == 1 || j== 2 || j == 3) {

								defInstance = BlockBuilderInstantiate (defPrefab, blockPosition, Quaternion.identity);
								defInstance.tag = "brown";
								defInstance.renderer.material.mainTexture = LoadTexture(defInstance.tag);
							} else {
								defInstance = BlockBuilderInstantiate (defPrefab, blockPosition, Quaternion.identity);
								defInstance.tag = "grey";
								defInstance.renderer.material.mainTexture = LoadTexture(defInstance.tag);
							}
						} else {
							defInstance = BlockBuilderInstantiate (defPrefab, blockPosition, Quaternion.identity);
							defInstance.tag = "grey";
							defInstance.renderer.material.mainTexture = LoadTexture(defInstance.tag);
						}

						if (k == 0) {
							defInstance.transform.localScale = new Vector3 (1, 3, 1);
						}

						// The same indices with x and z swapped build the perpendicular wall at x
						// = i*6-3, all grey, with the top row shifted along x.
						blockPosition = new Vector3 (i * 6 - 3, k + 1.481f, j - 2);
						if (k > 0) {
							blockPosition += new Vector3 (0, 1, 0);
						}
						if (k == 2) {
							blockPosition += new Vector3 (i * 0.5f - 0.25f, 0, 0);
						}
						defInstance = BlockBuilderInstantiate (defPrefab, blockPosition, Quaternion.identity);
						defInstance.tag = "grey";
						defInstance.renderer.material.mainTexture = LoadTexture(defInstance.tag);

						if (k == 0) {
							defInstance.transform.localScale = new Vector3 (1, 3, 1);
						}
					}
				}
			}
			// j picks the x side and i the z side of a tower. Each tower has a 2x2 footprint and
			// two layers of 3-tall pieces.
			for (int j = 0; j < 2; j++) {
				for (int k = 0; k < 2; k++) {
					for (int l = 0; l < 2; l++) {
						for (int m = 0; m < 2; m++) {

							// Layers sit 3 apart at 1.481 and 4.481, reaching about 6. E.g. i=0,
							// j=0 fills x and z of -4 and -3.
							Vector3 blockPosition = new Vector3 (m - 4 + j * 7, 3 * k + 1.481f, l - 4 + i * 7);
							defInstance = BlockBuilderInstantiate (defPrefab, blockPosition, Quaternion.identity);
							defInstance.tag = "grey";
							defInstance.renderer.material.mainTexture = LoadTexture(defInstance.tag);
							defInstance.transform.localScale = new Vector3 (1, 3, 1);
						}
					}
				}
				for (int k = 0; k < 2; k++) {
					// Two cylinders stack at 6.481 and 7.481, centred over the footprint, e.g.
					// (-3.5, , -3.5) for i=0, j=0.
					Vector3 blockPosition = new Vector3 (j * 7 - 3.5f, k + 6.481f, i * 7 - 3.5f);
					defInstance = BlockBuilderInstantiate (defCylinderPrefab, blockPosition, Quaternion.identity);
					// The tag carries a suffix, so the texture is loaded by the plain colour name
					// instead of by the tag.
					defInstance.tag = "black_cylinder";
					defInstance.renderer.material.mainTexture = LoadTexture("black");
				}
			}
		}
	}

	/// <summary>
	/// Builds a two-level bridge: four piers, a deck across them, and taller uprights on the deck,
	/// each pier capped.
	/// </summary>
	void SetBridge(){
		// Piers stand at x = -5, -2, 1, 4. Each is two blocks deep (z -2 and 0) and three layers
		// high.
		for (int i = 0; i < 4; i++) {
			for (int j = 0; j < 3; j++) {
				for (int k = 0; k < 2; k++) {

					Vector3 blockPosition = new Vector3 (i * 3 - 5, j + 0.481f, -2 + k * 2);
					GameObject defInstance = BlockBuilderInstantiate (defPrefab, blockPosition, Quaternion.identity);
					defInstance.tag = "orange";
					defInstance.renderer.material.mainTexture = LoadTexture(defInstance.tag);
				}
			}
			// This cap is scaled 3 along z, so centred at z=-1 it spans -2.5..0.5 and covers both
			// block rows.
			Vector3 blockPosition1 = new Vector3 (i * 3 - 5, 3.481f, -1);
			GameObject defInstance1 = BlockBuilderInstantiate (defPrefab, blockPosition1, Quaternion.identity);
			defInstance1.tag = "orange";
			defInstance1.renderer.material.mainTexture = LoadTexture(defInstance1.tag);
			defInstance1.transform.localScale = new Vector3 (1, 1, 3);
		}
		// Deck pieces scaled 3 along x sit at x -3.5, -0.5, 2.5, spanning -5..4 between the pier
		// centres, three rows deep from z -2 to 0.
		for (int k = 0; k < 3; k++) {
			for (int l = 0; l < 3; l++) {
				Vector3 blockPosition = new Vector3 (k * 3 - 3.5f, 4.481f, -2 + l);
				GameObject defInstance = BlockBuilderInstantiate (defPrefab, blockPosition, Quaternion.identity);
				defInstance.tag = "grey";
				defInstance.renderer.material.mainTexture = LoadTexture(defInstance.tag);
				defInstance.transform.localScale = new Vector3 (3, 1, 1);
			}
		}
		// End pieces at x -5.5 and 4.5 run along z and extend the deck past the outer piers.
		for (int k = 0; k < 2; k++) {
			Vector3 blockPosition = new Vector3 (k * 10 - 5.5f, 4.481f, -1);
			GameObject defInstance = BlockBuilderInstantiate (defPrefab, blockPosition, Quaternion.identity);
			defInstance.tag = "grey";
			defInstance.renderer.material.mainTexture = LoadTexture(defInstance.tag);
			defInstance.transform.localScale = new Vector3 (1, 1, 3);
		}
		for (int i = 0; i < 4; i++) {
			for (int j = 0; j < 5; j++) {
				for (int k = 0; k < 2; k++) {
					// && binds tighter than ||, so inner piers (i=1, 2) get all five layers,
					// 5.481..9.481, and outer piers only j 0..2.
					if (i != 0 && i != 3 || j <= 2) {
						Vector3 blockPosition = new Vector3 (i * 3 - 5, j + 5.481f, -2 + k * 2);
						GameObject defInstance = BlockBuilderInstantiate (defPrefab, blockPosition, Quaternion.identity);
						defInstance.tag = "orange";
						defInstance.renderer.material.mainTexture = LoadTexture(defInstance.tag);
					}
				}
			}
			// The cap sits one unit above each upright: 10.481 on inner piers, lowered by 2 to
			// 8.481 on outer ones.
			Vector3 blockPosition1 = new Vector3 (i * 3 - 5, 3.481f + 7, -1);
			if (i == 0 || i == 3) {
				blockPosition1 += new Vector3 (0, -2, 0);
			}
			GameObject defInstance1 = BlockBuilderInstantiate (defPrefab, blockPosition1, Quaternion.identity);
			defInstance1.tag = "orange";
			defInstance1.renderer.material.mainTexture = LoadTexture(defInstance1.tag);
			defInstance1.transform.localScale = new Vector3 (1, 1, 3);
		}
	}

	/// <summary>
	/// Builds one central tower and five smaller block groups. Each group gets one colour from
	/// TagColorArray, rolled anew per group.
	/// </summary>
	void SetCityscape(){

		GameObject defInstance;
		Vector3 blockPosition;

		// Range(1,10) gives 1..9, and adding 2 above 5 turns 6..9 into 8..11. The index is
		// therefore 1..5 or 8..11, never 0, 6 or 7, and TagColorArray needs at least 12 entries.
		// E.g. a roll of 7 gives index 9.
		int color=Random.Range(1,10);
		if (color > 5) {
			color += 2;
		}

		// The tower's base: four 3-tall legs at x and z of -2 and 1, each topped by a unit block
		// at 3.481.
		for (int i = 0; i < 2; i++) {
			for (int j = 0; j < 2; j++) {
				blockPosition = new Vector3 (i * 3-2, 1.481f, j * 3-2);
				defInstance = BlockBuilderInstantiate (defPrefab, blockPosition, Quaternion.identity);
				defInstance.tag = TagColorArray[color];
				defInstance.renderer.material.mainTexture = LoadTexture(defInstance.tag);
				defInstance.transform.localScale = new Vector3 (1, 3, 1);

				blockPosition = new Vector3 (i * 3-2, 3.481f, j * 3-2);
				defInstance = BlockBuilderInstantiate (defPrefab, blockPosition, Quaternion.identity);
				defInstance.tag = TagColorArray[color];
				defInstance.renderer.material.mainTexture = LoadTexture(defInstance.tag);;
			}
			// One beam at 4.481 per leg pair, at x=-2 or 1, running along z over -2..1.
			blockPosition = new Vector3 (i * 3-2f, 4.481f, -0.5f);
			defInstance = BlockBuilderInstantiate (defPrefab, blockPosition, Quaternion.identity);
			defInstance.tag = TagColorArray[color];
			defInstance.renderer.material.mainTexture = LoadTexture(defInstance.tag);
			defInstance.transform.localScale = new Vector3 (1, 1, 3);
		}
		// Two beams at 5.481 cross those, running along x over -2..1, at z -1.5 and 0.5.
		for (int i = 0; i < 2; i++) {
			blockPosition = new Vector3 (-0.5f, 5.481f, i * 2-1.5f);
			defInstance = BlockBuilderInstantiate (defPrefab, blockPosition, Quaternion.identity);
			defInstance.tag = TagColorArray[color];
			defInstance.renderer.material.mainTexture = LoadTexture(defInstance.tag);
			defInstance.transform.localScale = new Vector3 (3, 1, 1);
		}
		// Upper storey: four 3-tall columns at x and z of -1.5 and 0.5, centred at 7.481, reaching
		// from about 6 to 9.
		for (int i = 0; i < 2; i++) {
			for (int j = 0; j < 2; j++) {
				blockPosition = new Vector3 (i * 2-1.5f, 7.481f, j * 2-1.5f);
				defInstance = BlockBuilderInstantiate (defPrefab, blockPosition, Quaternion.identity);
				defInstance.tag = TagColorArray[color];
				defInstance.renderer.material.mainTexture = LoadTexture(defInstance.tag);
				defInstance.transform.localScale = new Vector3 (1, 3, 1);
			}
		}
		for (int i = 0; i < 2; i++) {
			blockPosition = new Vector3 (i * 2-1.5f, 9.481f, -0.5f);
			defInstance = BlockBuilderInstantiate (defPrefab, blockPosition, Quaternion.identity);
			defInstance.tag = TagColorArray[color];
			defInstance.renderer.material.mainTexture = LoadTexture(defInstance.tag);
			defInstance.transform.localScale = new Vector3 (1, 1, 3);
		}
		// Beams at 9.481 and one at 10.481 close the top, and a 3-tall spire at 12.481 finishes
		// the tower.
		blockPosition = new Vector3 (-0.5f, 10.481f, -0.5f);
		defInstance = BlockBuilderInstantiate (defPrefab, blockPosition, Quaternion.identity);
		defInstance.tag = TagColorArray[color];
		defInstance.renderer.material.mainTexture = LoadTexture(defInstance.tag);
		defInstance.transform.localScale = new Vector3 (3, 1, 1);
		blockPosition = new Vector3 (-0.5f, 12.481f, -0.5f);
		defInstance = BlockBuilderInstantiate (defPrefab, blockPosition, Quaternion.identity);
		defInstance.tag = TagColorArray[color];
		defInstance.renderer.material.mainTexture = LoadTexture(defInstance.tag);
		defInstance.transform.localScale = new Vector3 (1, 3, 1);

		// Each outlying group rerolls its colour on its own, so two groups may still match.
		color=Random.Range(1,10);
		if (color > 5) {
			color += 2;
		}
		for (int i = 0; i < 2; i++) {
			for (int j = 0; j < 2; j++) {
				// This group fills x 4..5 and z 4..5 with two layers of 3-tall pieces, up to about
				// 6.
				blockPosition = new Vector3 (i + 4, 1.481f, j + 4);
				defInstance = BlockBuilderInstantiate (defPrefab, blockPosition, Quaternion.identity);
				defInstance.tag = TagColorArray[color];
				defInstance.renderer.material.mainTexture = LoadTexture(defInstance.tag);
				defInstance.transform.localScale = new Vector3 (1, 3, 1);

				blockPosition = new Vector3 (i + 4, 4.481f, j + 4);
				defInstance = BlockBuilderInstantiate (defPrefab, blockPosition, Quaternion.identity);
				defInstance.tag = TagColorArray[color];
				defInstance.renderer.material.mainTexture = LoadTexture(defInstance.tag);
				defInstance.transform.localScale = new Vector3 (1, 3, 1);
			}
		}

		color=Random.Range(1,10);
		if (color > 5) {
			color += 2;
		}
		for (int i = 0; i < 2; i++) {
			for (int j = 0; j < 2; j++) {
				// This group is the same shape at x 7..8, z -4..-3.
				blockPosition = new Vector3 (i + 7, 1.481f, j - 4);
				defInstance = BlockBuilderInstantiate (defPrefab, blockPosition, Quaternion.identity);
				defInstance.tag = TagColorArray[color];
				defInstance.renderer.material.mainTexture = LoadTexture(defInstance.tag);
				defInstance.transform.localScale = new Vector3 (1, 3, 1);

				blockPosition = new Vector3 (i + 7, 4.481f, j - 4);
				defInstance = BlockBuilderInstantiate (defPrefab, blockPosition, Quaternion.identity);
				defInstance.tag = TagColorArray[color];
				defInstance.renderer.material.mainTexture = LoadTexture(defInstance.tag);
				defInstance.transform.localScale = new Vector3 (1, 3, 1);
			}
		}

		color=Random.Range(1,10);
		if (color > 5) {
			color += 2;
		}
		for (int i = 0; i < 2; i++) {
			for (int j = 0; j < 2; j++) {
				// One 3-tall layer plus an unscaled block on top, at x -7..-6, z 3..4.
				blockPosition = new Vector3 (i- 7, 1.481f, j + 3);
				defInstance = BlockBuilderInstantiate (defPrefab, blockPosition, Quaternion.identity);
				defInstance.tag = TagColorArray[color];
				defInstance.renderer.material.mainTexture = LoadTexture(defInstance.tag);
				defInstance.transform.localScale = new Vector3 (1, 3, 1);

				blockPosition = new Vector3 (i  - 7, 3.481f, j + 3);
				defInstance = BlockBuilderInstantiate (defPrefab, blockPosition, Quaternion.identity);
				defInstance.tag = TagColorArray[color];
				defInstance.renderer.material.mainTexture = LoadTexture(defInstance.tag);
			}
		}

		color=Random.Range(1,10);
		if (color > 5) {
			color += 2;
		}
		for (int i = 0; i < 2; i++) {
			for (int j = 0; j < 2; j++) {
				// The last two groups are a single 3-tall layer each, at x -2..-1, z 7..8 and at x
				// -5..-4, z -6..-5.
				blockPosition = new Vector3 (i-2, 1.481f, j + 7);
				defInstance = BlockBuilderInstantiate (defPrefab, blockPosition, Quaternion.identity);
				defInstance.tag = TagColorArray[color];
				defInstance.renderer.material.mainTexture = LoadTexture(defInstance.tag);
				defInstance.transform.localScale = new Vector3 (1, 3, 1);
			}
		}

		color=Random.Range(1,10);
		if (color > 5) {
			color += 2;
		}
		for (int i = 0; i < 2; i++) {
			for (int j = 0; j < 2; j++) {
				blockPosition = new Vector3 (i-5, 1.481f, j - 6);
				defInstance = BlockBuilderInstantiate (defPrefab, blockPosition, Quaternion.identity);
				defInstance.tag = TagColorArray[color];
				defInstance.renderer.material.mainTexture = LoadTexture(defInstance.tag);
				defInstance.transform.localScale = new Vector3 (1, 3, 1);
			}
		}
	}

	/// <summary>
	/// Builds a small farm: a yellow patch, two trees and four animals. Heights here use 0.48
	/// instead of 0.481.
	/// </summary>
	void SetSmallFarm(){
		
		for (int i = 0; i < 2; i++) {
			for (int j = 0; j < 2; j++) {
				// A 2x2 yellow patch at x -3..-2, z 2..3.
				Vector3 blockPosition = new Vector3 (-3+j,0.48f,2+i);
				GameObject defInstance = BlockBuilderInstantiate (defPrefab, blockPosition, Quaternion.identity);
				defInstance.tag = "yellow";
				defInstance.renderer.material.mainTexture = LoadTexture("yellow");
			}
		}
		for (int i = 0; i < 2; i++) {
			// When i=0 a block is stacked at (-3, 1.48, 3) on the patch corner; when i=1 a lone
			// block stands at (-3, 0.48, -1).
			Vector3 blockPosition = new Vector3 (-3, 0.48f, 3-i*4);
			if (i == 0) {
				blockPosition += new Vector3 (0, 1, 0);
			}
			GameObject defInstance = BlockBuilderInstantiate (defPrefab, blockPosition, Quaternion.identity);
			defInstance.tag = "yellow";
			defInstance.renderer.material.mainTexture = LoadTexture("yellow");
		}
		// Two trees stand at (4, , 0) and (-6, , 3). Each has a trunk of three cylinders from 0.48
		// to 2.48, tagged brown_cylinder and textured with the plain colour name.
		for (int i = 0; i < 2; i++) {
			for (int j = 0; j < 3; j++) {
				Vector3 blockPosition = new Vector3 (4-i*10, 0.48f + j, i*3);
				GameObject defInstance = BlockBuilderInstantiate (defCylinderPrefab, blockPosition, Quaternion.identity);
				defInstance.tag = "brown_cylinder";
				defInstance.renderer.material.mainTexture = LoadTexture("brown");
			}
			for (int k = 0; k < 2; k++) {
				// Two green layers scaled 3 along x sit on the trunk at 3.48 and 4.48.
				Vector3 blockPosition = new Vector3 (4-i*10, 3.48f + k, i*3);
				GameObject defInstance = BlockBuilderInstantiate (defPrefab, blockPosition, Quaternion.identity);
				defInstance.tag = "green";
				defInstance.renderer.material.mainTexture = LoadTexture("green");
				defInstance.transform.localScale = new Vector3 (3, 1, 1);
			}
			for (int l = 0; l < 2; l++) {
				// Two unit green blocks at 5.48, at x offsets 3.5 and 4.5 from the tree base x
				// minus i*10, top the tree.
				Vector3 blockPosition = new Vector3 (3.5f+l-i*10, 5.48f, i*3);
				GameObject defInstance = BlockBuilderInstantiate (defPrefab, blockPosition, Quaternion.identity);
				defInstance.tag = "green";
				defInstance.renderer.material.mainTexture = LoadTexture("green");
			}
		}

		for (int i = 0; i < 4; i++) {
			// The loop runs each case once, placing pig, sheep, cow and chicken in order. rot,
			// blockPosition and defInstance are declared in case 0, but the switch block is one
			// scope, so later cases only assign them. Animals get a tag but no texture.
			switch (i) {
			case 0:
				Quaternion rot = Quaternion.Euler (270, 270, 0);
				Vector3 blockPosition = new Vector3 (1, 0.48f, 2);
				GameObject defInstance = BlockBuilderInstantiate (defPigPrefab, blockPosition, rot);
				defInstance.tag = "pig";
				break;
			case 1:
				rot = Quaternion.Euler (270, 180, 0);
				blockPosition = new Vector3 (3, 0.48f, -3);
				defInstance = BlockBuilderInstantiate (defSheepPrefab, blockPosition, rot);
				defInstance.tag = "sheep";
				break;
			case 2:
				rot = Quaternion.Euler (270, 180, 0);
				blockPosition = new Vector3 (-2, 0.48f, -5);
				defInstance = BlockBuilderInstantiate (defCowPrefab, blockPosition, rot);
				defInstance.tag = "cow";
				break;
			case 3:
				rot = Quaternion.Euler (270, 270, 0);
				blockPosition = new Vector3 (-1, 0.48f, -2);
				defInstance = BlockBuilderInstantiate (defChickenPrefab, blockPosition, rot);
				defInstance.tag = "chicken";
				break;
			}
		}
	}
}
