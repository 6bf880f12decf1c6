/*
 * Builds six fixed block models in the scene: a fenced farm with animals, a walled castle with a
 * tower, a giraffe, an elephant, a fire truck and a plane. Each method takes no input and places
 * every piece at literal coordinates or simple loop formulas. Every piece goes through
 * BlockBuilderInstantiate with one of the class's prefab fields. Most pieces then get a
 * colour-name tag, a texture from LoadTexture for that colour, and sometimes a localScale of 3
 * along one axis to make a three-long piece. No method reads objects that another one created, so
 * they do not depend on each other's order.
 */
using UnityEngine;

public partial class BlockBuilderScript : MonoBehaviour {

	/// <summary>
	/// Each block layer is one unit tall, with centres at 0.48, 1.48 and so on. The shift from 0.5
	/// used by the other models lowers the farm by 0.02, so its y values must keep the .48 ending
	/// to stay aligned with each other.
	/// </summary>
	void SetFarm(){

		//左右の塀
						//赤ブロック
		for(int x = 0 ; x < 2 ; x++){
			// Two rows of seven, at x = -4 (x = 0) and x = -1 (x = 1), each running from z = -2 to
			// 4.
			for(int y = 0 ; y < 7 ; y++){
				Vector3 v = new Vector3 (x*3-4,  1.48f, y-2);
				// The `as` cast gives null if BlockBuilderInstantiate returns anything but a
				// GameObject, and the tag assignment on the next line would then throw; the same
				// holds for every placement in these methods.
				GameObject go = BlockBuilderInstantiate (defPrefab, v , Quaternion.identity) as GameObject;
				// The white posts land at z = -2, 1 and 4, the same three z values where the roof
				// beams are placed, so each beam rests on a pair of white posts.
				if(y == 0 || y == 3 || y == 6){
					go.tag = "white";
					go.renderer.material.mainTexture = LoadTexture(go.tag);
				}else{
					go.tag = "red";
					go.renderer.material.mainTexture = LoadTexture(go.tag);
				}
				// A height scale of 3 about a centre of 1.48 makes each piece three layers tall,
				// so its top meets the roof beam layer at 3.48.
				go.transform.localScale = new Vector3(1,3,1);
			}
		}
		//前後の塀
						//赤ブロック
		for(int x = 0 ; x < 2 ; x++){
			// Fills x = -3 and -2 at z = 4, closing the gap between the two side rows at that end
			// only.
			Vector3 v = new Vector3 (x-3,  1.48f, 4);
			GameObject go = BlockBuilderInstantiate (defPrefab, v , Quaternion.identity) as GameObject;
			go.tag = "red";
			go.renderer.material.mainTexture = LoadTexture(go.tag);
			go.transform.localScale = new Vector3(1,3,1);
		}
		//屋根
		for(int z = 0 ; z < 3 ; z++){
			// Beams at z = 4, 1 and -2. Width 3 centred on x = -2.5 covers both side rows at x =
			// -4 and -1.
			Vector3 v = new Vector3 (-2.5f,  3.48f,  4-z*3);
			GameObject go = BlockBuilderInstantiate (defPrefab, v , Quaternion.identity) as GameObject;
			go.tag = "white";
			go.renderer.material.mainTexture = LoadTexture(go.tag);
			go.transform.localScale = new Vector3(3,1,1);
			for(int y = 0 ; y < 2 ; y++){
				for(int x = 0 ; x < 2 ; x++){
					// Skipping y == 1, x == 1 leaves three red blocks per beam: x = -3 and -2 on
					// layer 4.48, and one on 5.48 that is moved to x = -2.5 so it sits centred
					// over the pair.
					if(!(y == 1 && x == 1)){
						Vector3 vv = new Vector3 ((-3+x),  4.48f+y , 4-z*3);
						if(y > 0){
							vv += new Vector3(0.5f, 0,0);
						}
						GameObject ggo = BlockBuilderInstantiate (defPrefab, vv , Quaternion.identity) as GameObject;
						ggo.tag = "red";
						ggo.renderer.material.mainTexture = LoadTexture(ggo.tag);
					}
				}
			}
		}
		//柱
		for(int z = 0 ; z < 2 ; z ++){
		for(int x = 0 ; x < 2 ; x++){
				for(int y = 0 ; y < 4 ; y ++){
					// kHa steps each layer half a block inward. x = 0 gives x = -4.5, -4, -3.5, -3
					// for y = 0 to 3, and x = 1 gives -0.5, -1, -1.5, -2, so the two sides slope
					// toward each other as they rise.
					float kHa = 0.5f;
					if(x > 0){
						kHa = -0.5f;
					}
					// z = 2.5 for z = 0 and -0.5 for z = 1; with the z scale of 3 below, the two
					// pieces cover about z = 1 to 4 and -2 to 1.
					Vector3 v = new Vector3 ((-4.5f+x*4)+(kHa*y),  3.48f + y, 2.5f-z*3);

					GameObject go = BlockBuilderInstantiate (defPrefab, v , Quaternion.identity) as GameObject;
					go.tag = "black";
					go.renderer.material.mainTexture = LoadTexture(go.tag);
					go.transform.localScale = new Vector3(1,1,3);

					float kHa2 = 0.5f;
					if(x > 0){
						kHa2 = -0.5f;
					}
					// kHa2 always equals kHa, so each end block lines up with its long piece. The
					// z formula gives 4.5 for z = 0 and -2.5 for z = 1, one block past each end of
					// the three-long pieces.
					Vector3 vv = new Vector3 ((-4.5f+x*4)+(kHa2*y),  3.48f + y, 4.5f-z*7);
					
					GameObject ggo = BlockBuilderInstantiate (defPrefab, vv , Quaternion.identity) as GameObject;
					ggo.tag = "black";
					ggo.renderer.material.mainTexture = LoadTexture(ggo.tag);

				}
			}
		}
		//家
		for(int y = 0 ; y < 2 ; y++){
			for(int x = 0 ; x < 2 ; x++){
			// A 2 by 2 yellow floor at x = -3 and -2, z = 2 and 3, on the ground layer.
			Vector3 v = new Vector3 (x-3,  0.48f, y+2);
			GameObject go = BlockBuilderInstantiate (defPrefab, v , Quaternion.identity) as GameObject;
			go.tag = "yellow";
			go.renderer.material.mainTexture = LoadTexture("yellow");
		}
		}
		for(int x = 0 ; x < 2 ; x++){
			// x = 0 gives (-3, 0.48, 3), lifted one layer onto the floor; x = 1 gives (-3, 0.48,
			// -1) on the ground away from it.
			Vector3 v = new Vector3 (-3,  0.48f, 3-x*4);
			if(x == 0){
				v += new Vector3(0, 1,0);
			}
			GameObject go = BlockBuilderInstantiate (defPrefab, v , Quaternion.identity) as GameObject;
			go.tag = "yellow";
			go.renderer.material.mainTexture = LoadTexture("yellow");
		}
		//木
		for(int x = 0 ; x < 3 ; x++){
			// Three cylinders stacked at (4, 0, 0) from layer 0.48 to 2.48. The tag carries a
			// "_cylinder" suffix, so the texture name is passed as a literal rather than the tag.
			Vector3 v = new Vector3 (4,  0.48f + x , 0);
			GameObject go = BlockBuilderInstantiate (defCylinderPrefab, v , Quaternion.identity) as GameObject;
			go.tag = "brown_cylinder";
			go.renderer.material.mainTexture = LoadTexture("brown");
		}
		for(int y = 0 ; y < 2 ; y ++){
			Vector3 v = new Vector3 (4,  3.48f + y , 0);
			GameObject go = BlockBuilderInstantiate (defPrefab, v , Quaternion.identity) as GameObject;
			go.tag = "green";
			go.renderer.material.mainTexture = LoadTexture("green");
			// Two three-wide green layers (3.48 and 4.48) centred on the trunk, covering about x =
			// 2.5 to 5.5.
			go.transform.localScale = new Vector3(3,1,1);
		}
		for(int x = 0 ; x < 2 ; x++){
			// x = 3.5 and 4.5 on layer 5.48: a two-wide top centred over the trunk at x = 4.
			Vector3 v = new Vector3 (3.5f+x,  5.48f , 0);
			GameObject go = BlockBuilderInstantiate (defPrefab, v , Quaternion.identity) as GameObject;
			go.tag = "green";
			go.renderer.material.mainTexture = LoadTexture("green");
		}
		//動物
		for(int x = 0 ; x < 4 ; x++){
			// Declared inside the loop so each iteration starts fresh. The switch handles x = 0 to
			// 3 with no default, and each case assigns all three. Animals get only a tag; no
			// texture is loaded for them.
			Quaternion rotation;
			Vector3 vector;
			GameObject gameOb;

			switch(x){
				case 0:
				// Every animal gets 270 degrees about x; only the y angle differs, 270 for the pig
				// and chicken and 180 for the sheep and cow.
				rotation = Quaternion.Euler(270,270,0);
				vector = new Vector3(1, 0.48f, 2);
				gameOb = BlockBuilderInstantiate (defPigPrefab, vector ,rotation) as GameObject;
				gameOb.tag = "pig";
				break;

				case 1:
				rotation = Quaternion.Euler(270,180,0);
				vector = new Vector3(3, 0.48f, -3);
				gameOb = BlockBuilderInstantiate (defSheepPrefab, vector ,rotation) as GameObject;
				gameOb.tag = "sheep";
				break;
				case 2:
				rotation = Quaternion.Euler(270,180,0);
				vector = new Vector3(-2, 0.48f, -5);
				gameOb = BlockBuilderInstantiate (defCowPrefab, vector ,rotation) as GameObject;
				gameOb.tag = "cow";
				break;
				case 3:
				rotation = Quaternion.Euler(270, 270,0);
				// The chicken is placed at height 7.3, not on a ground layer, at x = -2, z = -2
				// inside the farm's footprint.
				vector =  vector = new Vector3 (-2f, 7.3f, -2);
				gameOb = BlockBuilderInstantiate (defChickenPrefab, vector ,rotation) as GameObject;
				gameOb.tag = "chicken";
				break;
			}
		}
	}

	/// <summary>
	/// Uses shared locals go and v for every piece; each one is overwritten before use, so no value
	/// carries over between pieces.
	/// </summary>
	void SetCastle(){
		GameObject go;
		Vector3 v;
		//壁
		for(int x = 0 ; x < 4 ; x++){
			// The four placements in each iteration trace four diagonal walls, one per corner. For
			// x = 0 to 3 this one gives (-5,-2), (-4,-3), (-3,-4), (-2,-5); the others mirror it
			// to (4,-2)…(1,-5), (-5,1)…(-2,4) and (4,1)…(1,4).
			v = new Vector3(-5+x, 1.48f, 
			                               -2 - x);
			go = BlockBuilderInstantiate (defPrefab, v , Quaternion.identity) as GameObject;
			go.tag = "white";
			go.renderer.material.mainTexture = LoadTexture("white");
			go.transform.localScale = new Vector3(1, 3, 1);
			// Each three-tall white piece centred at 1.48 gets a purple cap at 3.48, directly on
			// top.
			v = new Vector3(-5+x, 3.48f, 
			                -2  - x);
			go = BlockBuilderInstantiate (defPrefab, v , Quaternion.identity) as GameObject;
			go.tag = "purple";
			go.renderer.material.mainTexture = LoadTexture("purple");
			
			v = new Vector3  (4-x, 1.48f, 
			                               -2 - x);
			go = BlockBuilderInstantiate (defPrefab, v , Quaternion.identity) as GameObject;
			go.tag = "white";
			go.renderer.material.mainTexture = LoadTexture("white");
			go.transform.localScale = new Vector3(1, 3, 1);
			v = new Vector3  (4-x, 3.48f, 
			                                 -2 - x);
			go = BlockBuilderInstantiate (defPrefab, v , Quaternion.identity) as GameObject;
			go.tag = "purple";
			go.renderer.material.mainTexture = LoadTexture("purple");
			
			
			v = new Vector3 (-5+x, 1.48f, 
			                               1 + x);
			go = BlockBuilderInstantiate (defPrefab, v , Quaternion.identity) as GameObject;
			go.tag = "white";
			go.renderer.material.mainTexture = LoadTexture("white");
			go.transform.localScale = new Vector3(1, 3, 1);
			v = new Vector3 (-5+x, 3.48f, 
			                                 1 + x);
			go = BlockBuilderInstantiate (defPrefab, v , Quaternion.identity) as GameObject;
			go.tag = "purple";
			go.renderer.material.mainTexture = LoadTexture("purple");
			
			v = new Vector3 (4-x, 1.48f, 
			                               1 + x);
			go = BlockBuilderInstantiate (defPrefab, v , Quaternion.identity) as GameObject;
			go.tag = "white";
			go.renderer.material.mainTexture = LoadTexture("white");
			go.transform.localScale = new Vector3(1, 3, 1);
			v = new Vector3 (4-x, 3.48f, 
			                                 1 + x);
			go = BlockBuilderInstantiate (defPrefab, v , Quaternion.identity) as GameObject;
			go.tag = "purple";
			go.renderer.material.mainTexture = LoadTexture("purple");
			
		}

		for(int x = 0 ; x < 2 ; x ++){
		for(int y = 0 ; y < 2 ; y ++){
			// x = 0 and 1 give the sides x = -5 and 4. On layer 4.48 the piece is three deep
			// centred at z = -0.5, reaching from the wall end at z = -2 to the one at z = 1 and
			// bridging the two-block gap between them.
			v = new Vector3(-5+(x * 9),
							4.48f + y,
							-0.5f);
			go = BlockBuilderInstantiate (defPrefab, v , Quaternion.identity) as GameObject;
			go.tag = "purple";
			go.renderer.material.mainTexture = LoadTexture("purple");
			// Only the lower piece is stretched; the one on 5.48 stays a single block centred on
			// it.
			if(y == 0){
				go.transform.localScale = new Vector3(1, 1, 3);
			}
			// The same lintel pattern turned 90 degrees, for the sides z = 4 and -5, spanning the
			// wall ends at x = -2 and 1.
			v = new Vector3(-0.5f,
							4.48f + y,
							(4-x * 9));
			go = BlockBuilderInstantiate (defPrefab, v , Quaternion.identity) as GameObject;
			go.tag = "purple";
			go.renderer.material.mainTexture = LoadTexture("purple");
			if(y == 0){
				go.transform.localScale = new Vector3(3, 1, 1);
			}
		}
		}
		//汚いスティック
		Quaternion q270 = Quaternion.Euler(270, 0, 90);
			// Four grey cylinders at (3,3), (-4,3), (3,-4) and (-4,-4), each with a particle
			// object one layer above it.
			v = new Vector3(3,
							0.5f,
							3);
			go = BlockBuilderInstantiate (defCylinderPrefab, v , Quaternion.identity) as GameObject;
			go.tag = "grey_cylinder";
			go.renderer.material.mainTexture = LoadTexture("grey");
			v = new Vector3(3,
							1.5f,
							3);
			go = BlockBuilderInstantiate (defParticlePrefab, v , q270 ) as GameObject;
			go.tag = "particle";
			// The particle prefab must carry both a BlockSoundScript and a ParticleSystem;
			// GetComponent returns null for a missing one and the call would throw. All four
			// particles get the same two colour settings.
			go.GetComponent<BlockSoundScript>().setColor(12);
			go.GetComponent<ParticleSystem>().startColor = BlockColorToUnityColor(BlockColor.lightpurple);

			v = new Vector3(-4,
			                	0.5f,
			                	3);
			go = BlockBuilderInstantiate (defCylinderPrefab, v , Quaternion.identity) as GameObject;
			go.tag = "grey_cylinder";
			go.renderer.material.mainTexture = LoadTexture("grey");
			v = new Vector3(-4,
			                	1.5f,
			                	3);
			go = BlockBuilderInstantiate (defParticlePrefab, v , q270) as GameObject;
			go.tag = "particle";
				go.GetComponent<BlockSoundScript>().setColor(12);
			go.GetComponent<ParticleSystem>().startColor = BlockColorToUnityColor(BlockColor.lightpurple);

			v = new Vector3(3,
			                0.5f,
			                -4);
			go = BlockBuilderInstantiate (defCylinderPrefab, v , Quaternion.identity) as GameObject;
			go.tag = "grey_cylinder";
			go.renderer.material.mainTexture = LoadTexture("grey");
			v = new Vector3(3,
			                1.5f,
			                -4);
			go = BlockBuilderInstantiate (defParticlePrefab, v , q270 ) as GameObject;
			go.tag = "particle";
				go.GetComponent<BlockSoundScript>().setColor(12);
			go.GetComponent<ParticleSystem>().startColor = BlockColorToUnityColor(BlockColor.lightpurple);

			v = new Vector3(-4,
			                0.5f,
			                -4);
			go = BlockBuilderInstantiate (defCylinderPrefab, v , Quaternion.identity) as GameObject;
			go.tag = "grey_cylinder";
			go.renderer.material.mainTexture = LoadTexture("grey");
			v = new Vector3(-4,
			                1.5f,
			                -4);
			go = BlockBuilderInstantiate (defParticlePrefab, v , q270) as GameObject;
			go.tag = "particle";
				go.GetComponent<BlockSoundScript>().setColor(12);
			go.GetComponent<ParticleSystem>().startColor = BlockColorToUnityColor(BlockColor.lightpurple);

			//鉄棒
		for(int x = 0; x < 2 ; x ++){
			for(int z = 0 ; z < 2 ; z ++){
					for(int y = 0 ; y < 3 ; y ++){
			// Skips the top story on the z = -2 side; the framed opening placed after these loops
			// takes its place.
			if(!(y == 2 && z == 0)){

				// This pair covers x = -1 and 0 on the z = -2 and z = 1 sides.
				v = new Vector3((-1+x),
				                1.48f + (y*4),
				                (-2 + z*3));
				go = BlockBuilderInstantiate (defPrefab, v , Quaternion.identity) as GameObject;
				go.tag = "white";
				go.renderer.material.mainTexture = LoadTexture("white");
				go.transform.localScale = new Vector3(1, 3, 1);

				// Grey caps go on both of these sides at 3.48, but on 7.48 only at z = 1; the z =
				// -2 side at 7.48 gets the three-wide grey bar placed after the loops.
				if(y == 0 || (y == 1 && z == 1)){
				v = new Vector3((-1+x),
				                3.48f + (y*4),
				                (-2 + z*3));
				go = BlockBuilderInstantiate (defPrefab, v , Quaternion.identity) as GameObject;
				go.tag = "grey";
				go.renderer.material.mainTexture = LoadTexture("grey");
				}
			}//if
			// The other pair of sides: x = -2 and 1, at z = -1 and 0.
			v = new Vector3((-2 + x*3),
			                1.48f + (y*4),
			                (-1 + z));
			go = BlockBuilderInstantiate (defPrefab, v , Quaternion.identity) as GameObject;
			go.tag = "white";
			go.renderer.material.mainTexture = LoadTexture("white");
			go.transform.localScale = new Vector3(1, 3, 1);

			// No cap for y == 2, since the purple roof slabs sit directly on those top columns at
			// 11.48.
			if(y < 2){
				v = new Vector3((-2 + x*3),
				                3.48f + (y*4),
				                (-1 + z));
				go = BlockBuilderInstantiate (defPrefab, v , Quaternion.identity) as GameObject;
				go.tag = "purple";
				go.renderer.material.mainTexture = LoadTexture("purple");
			}
			}//yのf
			}//zのfor
			}//xのfor

			// Three wide, centred at x = -0.5, so it spans both z = -2 columns on the 7.48 layer
			// where the loop left them uncapped.
			v = new Vector3(-0.5f,
			                7.48f,
			                -2);
				go = BlockBuilderInstantiate (defPrefab, v , Quaternion.identity) as GameObject;
				go.tag = "grey";
				go.renderer.material.mainTexture = LoadTexture("grey");
			go.transform.localScale = new Vector3(3,1,1);

			for(int y = 0 ; y < 2 ; y ++){
				for(int x = 0 ; x < 2 ; x++){
					// x = -1.5 and 0.5 on layers 8.48 and 9.48: two white stacks on the z = -2
					// side with a gap between them, in place of the skipped top columns.
					v = new Vector3(-1.5f+x*2 ,
					                8.48f + y,
					                -2);
					go = BlockBuilderInstantiate (defPrefab, v , Quaternion.identity) as GameObject;
					go.tag = "white";
					go.renderer.material.mainTexture = LoadTexture("white");
				}
			}
			// Lintel on 10.48 over both stacks, so the opening's top meets the roof layer at
			// 11.48.
			v = new Vector3(-0.5f,
			                10.48f,
			                -2);
			go = BlockBuilderInstantiate (defPrefab, v , Quaternion.identity) as GameObject;
			go.tag = "white";
			go.renderer.material.mainTexture = LoadTexture("white");
			go.transform.localScale = new Vector3(3,1,1);

			for(int x = 0 ; x < 2 ; x ++){
					// Two three-wide purple slabs at z = -1 and 0 cover the centre of the tower at
					// 11.48.
					v = new Vector3(-0.5f,
			                		11.48f,
			                		-1 + x);
				go = BlockBuilderInstantiate (defPrefab, v , Quaternion.identity) as GameObject;
				go.tag = "purple";
				go.renderer.material.mainTexture = LoadTexture("purple");
			go.transform.localScale = new Vector3(3,1,1);
			}

			for(int x = 0 ; x < 2 ; x++){
				for(int y = 0 ; y < 4 ; y ++){
					v = new Vector3(-1+x,
			                		11.48f,
			                		-2 + y);
			     // y = 0 and 3 (z = -2 and 1) stay on 11.48 beside the slabs; y = 1 and 2 (z = -1
			     // and 0) rise to 12.48 on top of them, stepping the roof up.
			     if(y == 1 || y ==2){
			     	v += new Vector3(0, 1, 0);
			     }
					go = BlockBuilderInstantiate (defPrefab, v , Quaternion.identity) as GameObject;
					go.tag = "purple";
					go.renderer.material.mainTexture = LoadTexture("purple");
				}
			}
			// A single block centred over the 2 by 2 raised layer closes the roof at 13.48.
			v = new Vector3(-0.5f,
			                13.48f,
			                -0.5f);
			go = BlockBuilderInstantiate (defPrefab, v , Quaternion.identity) as GameObject;
			go.tag = "purple";
			go.renderer.material.mainTexture = LoadTexture("purple");
	}

	/// <summary>
	/// Builds a standing yellow figure from four legs, a layered body, a two-column neck and a
	/// rotated block on top; every loop variable is a plain index, and z in the first loop is
	/// height.
	/// </summary>
	void SetGiraffe(){
		//足
		for(int x = 0 ; x < 2 ; x ++){
			for(int y = 0 ; y < 2 ; y ++){
				for(int z = 0 ; z < 4 ; z ++){
					// Legs at x = -1 and 1 and z = -2 and 0, four blocks tall from 0.5 to 3.5; the
					// bottom block of each is black.
					Vector3 v = new Vector3 (2*x-1, 0.5f+z, 2*y-2);
					GameObject go = BlockBuilderInstantiate (defPrefab, v , Quaternion.identity) as GameObject;
					if(z == 0){
						go.tag = "black";
						go.renderer.material.mainTexture = LoadTexture(go.tag);
					}else{
						go.tag = "yellow";
						go.renderer.material.mainTexture = LoadTexture(go.tag);
					}
			}
		}
		}
			//体
			for(int x = 0 ; x < 2 ; x ++){
				// Two long pieces, three deep along z and centred at z = -1, each running over the
				// tops of one side's two legs.
				Vector3 v = new Vector3(-1+ 2*x, 4.5f, -1f);
				GameObject go = BlockBuilderInstantiate (defPrefab, v , Quaternion.identity) as GameObject;
				go.tag = "yellow";
				go.renderer.material.mainTexture = LoadTexture(go.tag);
				go.transform.localScale = new Vector3(1,1,3);
			}
			for(int z = 0 ; z < 3 ; z ++){
				// Three three-wide pieces at z = -2, -1 and 0 on 5.5 form the layer above.
				Vector3 v = new Vector3(0, 5.5f,z-2);
				GameObject go = BlockBuilderInstantiate (defPrefab, v , Quaternion.identity) as GameObject;
				go.tag = "yellow";
				go.renderer.material.mainTexture = LoadTexture(go.tag);
				go.transform.localScale = new Vector3(3,1,1);
			}
			//頭
			for(int z = 0 ; z < 2 ; z ++){
				// Shifted a quarter block to x = -0.25 and centred at z = -1.5 and -0.5, so this
				// layer is offset from the one below.
				Vector3 v = new Vector3(-0.25f, 6.5f,z-1.5f);
				GameObject go = BlockBuilderInstantiate (defPrefab, v , Quaternion.identity) as GameObject;
				go.tag = "yellow";
				go.renderer.material.mainTexture = LoadTexture(go.tag);
				go.transform.localScale = new Vector3(3,1,1);
			}
			//メインの首
			for(int y = 0 ; y < 1 ; y ++){
				// The loop runs once; it places a single three-wide piece at x = -0.5, z = -1.
				Vector3 v = new Vector3(-0.5f, 7.5f,-1);
				GameObject go = BlockBuilderInstantiate (defPrefab, v , Quaternion.identity) as GameObject;
				go.tag = "yellow";
				go.renderer.material.mainTexture = LoadTexture(go.tag);
				go.transform.localScale = new Vector3(3,1,1);
			}
			//首
			for(int y = 0 ; y < 2 ; y ++){
				// Column at x = 0.7, two blocks tall; the upper one (9.5) is black.
				Vector3 v = new Vector3(0.7f, 8.5f+y,-1);
				GameObject go = BlockBuilderInstantiate (defPrefab, v , Quaternion.identity) as GameObject;
				if(y == 1){
					go.tag = "black";
					go.renderer.material.mainTexture = LoadTexture(go.tag);
				}else{
					go.tag = "yellow";
					go.renderer.material.mainTexture = LoadTexture(go.tag);
				}
			}
			for(int y = 0 ; y < 3 ; y ++){
				// Column at x = -1.4, three blocks tall, reaching 10.5.
				Vector3 v = new Vector3(-1.4f, 8.5f+y,-1);
				GameObject go = BlockBuilderInstantiate (defPrefab, v , Quaternion.identity) as GameObject;
				go.tag = "yellow";
				go.renderer.material.mainTexture = LoadTexture(go.tag);
			}
			//角
			Vector3 v2 = new Vector3(-1.4f, 11.5f,  -1 );
			// Sits on the x = -1.4 column at 11.5 and is turned 45 degrees about the vertical
			// axis.
			Quaternion q = Quaternion.Euler(0, 45,0);
			GameObject go2 = BlockBuilderInstantiate (defPrefab, v2 , q ) as GameObject;
			go2.tag = "yellow";
			go2.renderer.material.mainTexture = LoadTexture(go2.tag);
	}

	/// <summary>
	/// Builds a blue figure on four thick legs: a frame and body in three-long pieces, and white
	/// and blue blocks at the x = -2 side.
	/// </summary>
	void SetElephant(){
		//足
		for(int x = 0 ; x < 2 ; x++){
			for(int y = 0 ; y < 2 ; y ++){
				for(int z = 0 ; z < 3 ; z ++){
					for(int yy = 0 ; yy < 2 ; yy++){
						for(int xx = 0 ; xx < 2 ; xx++){
							// y picks the leg's x range (-2,-1 or 1,2) and x its z range (-3,-2 or
							// 0,1); xx and yy fill a 2 by 2 footprint, and z stacks three layers
							// with a white bottom, giving 48 blocks.
							Vector3 v = new Vector3(xx-2+y * 3, z+0.5f, yy-3+x* 3);
							GameObject go = BlockBuilderInstantiate (defPrefab, v , Quaternion.identity) as GameObject;
							if(z == 0){
								go.tag = "white";
								go.renderer.material.mainTexture = LoadTexture(go.tag);
							}else{
								go.tag = "blue";
								go.renderer.material.mainTexture = LoadTexture(go.tag);
							}
						}
					}

				}
			}
		}
		for(int x = 0 ; x < 2 ; x ++){
			for(int y = 0 ; y < 5 ; y ++){
				if(y != 2){
					// Three-wide pieces centred at x = 0 for z = -3, -2, 0 and 1 on layers 3.5 and
					// 4.5; skipping y == 2 leaves z = -1 empty in this loop.
					Vector3 v = new Vector3(0, 3.5f+x, -3+y);
					GameObject go = BlockBuilderInstantiate (defPrefab, v , Quaternion.identity) as GameObject;
					go.tag = "blue";
					go.renderer.material.mainTexture = LoadTexture(go.tag);
					go.transform.localScale = new Vector3(3,1,1);
				}
			}
		}
		//足上部
			for(int y = 0 ; y < 2 ; y ++){
				for(int xx = 0 ; xx < 2 ; xx++){
					// Fills the z = -1 row at x = 2 and -2. On 3.5 they are three deep along z,
					// spanning about -2.5 to 0.5; on 4.5 they are three wide instead.
					Vector3 v = new Vector3(2-xx*4, 3.5f+y, -1);
					// Only the upper piece on the x = -2 side moves, by 0.25 toward the centre.
					if(y == 1 && xx == 1){
						v += new Vector3(0.25f,0,0);
					}
					GameObject go = BlockBuilderInstantiate (defPrefab, v , Quaternion.identity) as GameObject;
					go.tag = "blue";
					go.renderer.material.mainTexture = LoadTexture(go.tag);
					if(y == 1){
						go.transform.localScale = new Vector3(3,1,1);
					}else{
						go.transform.localScale = new Vector3(1,1,3);
					}
				}
			}
			//胴体
			for(int x = 0 ; x < 3 ; x ++){
				// Three pieces at x = 1, 0 and -1 on 5.5, each three deep about z = -1.
				Vector3 v = new Vector3(1-x, 5.5f, -1);
				GameObject go = BlockBuilderInstantiate (defPrefab, v , Quaternion.identity) as GameObject;
				go.tag = "blue";
				go.renderer.material.mainTexture = LoadTexture(go.tag);
				go.transform.localScale = new Vector3(1,1,3);
			}
			for(int x = 0 ; x < 2 ; x ++){
				// Two single blocks at x = -0.5, z = -1.5 and -0.5, centred over the body.
				Vector3 v = new Vector3(-0.5f, 6.5f, -1.5f+x);
				GameObject go = BlockBuilderInstantiate (defPrefab, v , Quaternion.identity) as GameObject;
				go.tag = "blue";
				go.renderer.material.mainTexture = LoadTexture(go.tag);
			}
			//頭
			for(int x = 0 ; x < 2 ; x++){
				// White blocks at (-2, 4.5, 0) and (-2, 4.5, -2), one each side of z = -1.
				Vector3 v = new Vector3(-2, 4.5f, -2* x);
				GameObject go = BlockBuilderInstantiate (defPrefab, v , Quaternion.identity) as GameObject;
				go.tag = "white";
				go.renderer.material.mainTexture = LoadTexture(go.tag);
			}

			for(int x = 0 ; x < 3 ; x ++){
				// A blue column at x = -2.75 on 5.5, 6.5 and 7.5 centred at z = -1; the top block
				// moves to x = -2.35.
				Vector3 v = new Vector3(-2.75f, 5.5f + x ,-1);
				if(x == 2){
					v += new Vector3(0.4f, 0,0);
				}
				GameObject go = BlockBuilderInstantiate (defPrefab, v , Quaternion.identity) as GameObject;
				go.tag = "blue";
				go.renderer.material.mainTexture = LoadTexture(go.tag);
			}
	}

	/// <summary>
	/// Builds a fire truck facing +x: six black wheels, a long red body, a white cab with a blue
	/// light, and a grey ladder with white rungs on top.
	/// </summary>
	void SetFiretruck(){
		//Wheels and chassis
		for(int x = 0 ; x < 3 ; x ++){
			// z = 0 and 1 give z = -1 and 1, the two outer rows of the body.
			for(int z = 0 ; z < 2 ; z ++){
				// Wheels at x = -3, 0 and 3 on both sides, under the middle of each long body block.
				Vector3 v = new Vector3(x*3-3, 0.5f, z*2-1);
				GameObject go = BlockBuilderInstantiate (defCylinderPrefab, v , Quaternion.identity) as GameObject;
				go.tag = "black_cylinder";
				go.renderer.material.mainTexture = LoadTexture("black");
			}
			// The chassis fills the row between the wheels, so the middle of the body rests on it.
			Vector3 vv = new Vector3(x*3-3, 0.5f, 0);
			GameObject ggo = BlockBuilderInstantiate (defPrefab, vv , Quaternion.identity) as GameObject;
			ggo.tag = "black";
			ggo.renderer.material.mainTexture = LoadTexture(ggo.tag);
			// Three wide along x, so the three chassis pieces at x = -3, 0 and 3 meet end to end.
			ggo.transform.localScale = new Vector3(3,1,1);
		}
		//Body
		for(int y = 0 ; y < 2 ; y ++){
			for(int x = 0 ; x < 3 ; x ++){
				for(int z = 0 ; z < 3 ; z ++){
					// The upper layer stops at x = 1, leaving x = 2 to 4 for the cab.
					if(!(y == 1 && x == 2)){
						// Three rows (z = -1, 0, 1) of three three-long pieces per layer; the skip
						// removes three, so the body uses 15 red pieces.
						Vector3 v = new Vector3(x*3-3, 1.5f+y, z-1);
						GameObject go = BlockBuilderInstantiate (defPrefab, v , Quaternion.identity) as GameObject;
						go.tag = "red";
						go.renderer.material.mainTexture = LoadTexture(go.tag);
						go.transform.localScale = new Vector3(3,1,1);
					}
				}
			}
		}
		//Cab
		for(int y = 0 ; y < 2 ; y ++){
			for(int x = 0 ; x < 3 ; x ++){
				// x = 2 is one red layer that closes the body. The cab at x = 3 and 4 is two layers
				// tall, with a grey windscreen at the front of the upper layer.
				if(!(y == 1 && x == 0)){
					// Five pieces in all, each three deep along z to cover the body's width: x = 2
					// on 2.5, and x = 3 and 4 on 2.5 and 3.5.
					Vector3 v = new Vector3(2+x, 2.5f+y, 0);
					GameObject go = BlockBuilderInstantiate (defPrefab, v , Quaternion.identity) as GameObject;
					if(x == 0){
						go.tag = "red";
						go.renderer.material.mainTexture = LoadTexture(go.tag);
					}else if(y == 1 && x == 2){
						go.tag = "grey";
						go.renderer.material.mainTexture = LoadTexture(go.tag);
					}else{
						go.tag = "white";
						go.renderer.material.mainTexture = LoadTexture(go.tag);
					}
					go.transform.localScale = new Vector3(1,1,3);
				}
			}
		}
		//Light
		Vector3 v2 = new Vector3(3, 4.5f, 0);
		// Placed on the upper white piece at x = 3, one layer above it.
		GameObject go2 = BlockBuilderInstantiate (defPrefab, v2 , Quaternion.identity) as GameObject;
		go2.tag = "blue";
		go2.renderer.material.mainTexture = LoadTexture(go2.tag);
		//Ladder
		for(int x = 0 ; x < 2 ; x ++){
			for(int z = 0 ; z < 2 ; z ++){
				// Two grey rails on the body sides, from x = -4 to 1.
				Vector3 v = new Vector3(x*3-3, 3.5f, z*2-1);
				// Rails sit on the 3.5 layer, directly on the upper red layer at 2.5.
				GameObject go = BlockBuilderInstantiate (defPrefab, v , Quaternion.identity) as GameObject;
				go.tag = "grey";
				go.renderer.material.mainTexture = LoadTexture(go.tag);
				go.transform.localScale = new Vector3(3,1,1);
			}
		}
		for(int x = 0 ; x < 3 ; x ++){
			// White rungs between the rails at x = -3, -1 and 1.
			Vector3 v = new Vector3(x*2-3, 3.5f, 0);
			// Rungs use z = 0, between the rails at z = -1 and 1.
			GameObject go = BlockBuilderInstantiate (defPrefab, v , Quaternion.identity) as GameObject;
			go.tag = "white";
			go.renderer.material.mainTexture = LoadTexture(go.tag);
		}
	}

	/// <summary>
	/// Builds an aeroplane facing +z: a white fuselage on five black wheels, wide wings with red
	/// tips and grey engines, a blue cockpit and a red tail fin.
	/// </summary>
	void SetPlane(){
		//Wheels
		for(int x = 0 ; x < 3 ; x ++){
			// Main wheels at x = -3, 0 and 3, one under each piece of the wing spar.
			Vector3 v = new Vector3(x*3-3, 0.5f, 0);
			GameObject go = BlockBuilderInstantiate (defCylinderPrefab, v , Quaternion.identity) as GameObject;
			go.tag = "black_cylinder";
			// Wheels are tagged "black_cylinder" but textured with "black", so the texture name is
			// passed as a literal.
			go.renderer.material.mainTexture = LoadTexture("black");
		}
		for(int z = 0 ; z < 2 ; z ++){
			// Nose wheel at z = 3 and tail wheel at z = -3.
			Vector3 v = new Vector3(0, 0.5f, z*6-3);
			GameObject go = BlockBuilderInstantiate (defCylinderPrefab, v , Quaternion.identity) as GameObject;
			go.tag = "black_cylinder";
			go.renderer.material.mainTexture = LoadTexture("black");
		}
		//Wing spar and lower fuselage
		for(int x = 0 ; x < 3 ; x ++){
			// Three three-wide grey pieces at x = -3, 0 and 3 meet end to end on 1.5, resting on
			// the main wheels.
			Vector3 v = new Vector3(x*3-3, 1.5f, 0);
			GameObject go = BlockBuilderInstantiate (defPrefab, v , Quaternion.identity) as GameObject;
			go.tag = "grey";
			go.renderer.material.mainTexture = LoadTexture(go.tag);
			go.transform.localScale = new Vector3(3,1,1);
		}
		for(int z = 0 ; z < 2 ; z ++){
			// The lower fuselage runs from z = -3 to -1 and from 1 to 3, in front of and behind
			// the spar.
			Vector3 v = new Vector3(0, 1.5f, z*4-2);
			GameObject go = BlockBuilderInstantiate (defPrefab, v , Quaternion.identity) as GameObject;
			go.tag = "white";
			go.renderer.material.mainTexture = LoadTexture(go.tag);
			go.transform.localScale = new Vector3(1,1,3);
		}
		//Wing and upper fuselage
		for(int x = 0 ; x < 9 ; x ++){
			// Nine pieces laid side by side on the spar make the wing, from x = -4 to 4. The middle
			// piece is part of the fuselage, and the two outermost pieces are red tips.
			Vector3 v = new Vector3(x-4, 2.5f, 0);
			GameObject go = BlockBuilderInstantiate (defPrefab, v , Quaternion.identity) as GameObject;
			if(x == 0 || x == 8){
				go.tag = "red";
				go.renderer.material.mainTexture = LoadTexture(go.tag);
			}else{
				go.tag = "white";
				go.renderer.material.mainTexture = LoadTexture(go.tag);
			}
			// Stretched along z, so each wing piece is three deep, about z = -1 to 1, centred on
			// the spar.
			go.transform.localScale = new Vector3(1,1,3);
		}
		for(int z = 0 ; z < 2 ; z ++){
			// The upper fuselage reaches one block further than the lower, to z = -4 and 4.
			Vector3 v = new Vector3(0, 2.5f, z*6-3);
			GameObject go = BlockBuilderInstantiate (defPrefab, v , Quaternion.identity) as GameObject;
			go.tag = "white";
			go.renderer.material.mainTexture = LoadTexture(go.tag);
			go.transform.localScale = new Vector3(1,1,3);
		}
		//Cockpit and engines
		for(int z = 0 ; z < 2 ; z ++){
			// Cockpit blocks at z = 1 and 2 on 3.5, on the upper fuselage ahead of the wing
			// centre.
			Vector3 v = new Vector3(0, 3.5f, 1+z);
			GameObject go = BlockBuilderInstantiate (defPrefab, v , Quaternion.identity) as GameObject;
			go.tag = "blue";
			go.renderer.material.mainTexture = LoadTexture(go.tag);

			// One engine sits on each wing, at x = -2 and 2.
			Vector3 vv = new Vector3(z*4-2, 3.5f, 0);
			// Engines stand on the white wing layer at 2.5.
			GameObject ggo = BlockBuilderInstantiate (defCylinderPrefab, vv , Quaternion.identity) as GameObject;
			ggo.tag = "grey_cylinder";
			ggo.renderer.material.mainTexture = LoadTexture("grey");
		}
		//Tail
		Vector3 v2 = new Vector3(0, 3.5f, -4);
		GameObject go2 = BlockBuilderInstantiate (defPrefab, v2 , Quaternion.identity) as GameObject;
		go2.tag = "white";
		go2.renderer.material.mainTexture = LoadTexture(go2.tag);
		// A three-wide tailplane at z = -4 on 3.5, resting on the rear upper fuselage piece
		// centred at z = -3.
		go2.transform.localScale = new Vector3(3,1,1);
		for(int y = 0 ; y < 2 ; y ++){
			// A white block and a red one in front of the fin, so it slopes toward the nose.
			Vector3 v = new Vector3(0, 3.5f+y, -3);
			GameObject go = BlockBuilderInstantiate (defPrefab, v , Quaternion.identity) as GameObject;
			if(y == 0){
				go.tag = "white";
				go.renderer.material.mainTexture = LoadTexture(go.tag);
			}else{
				go.tag = "red";
				go.renderer.material.mainTexture = LoadTexture(go.tag);
			}
		}
		// The fin is three layers tall (centres 4.5 to 6.5), standing on the tailplane.
		Vector3 v3 = new Vector3(0, 5.5f, -4);
		GameObject go3 = BlockBuilderInstantiate (defPrefab, v3 , Quaternion.identity) as GameObject;
		go3.tag = "red";
		go3.renderer.material.mainTexture = LoadTexture(go3.tag);
		// The height scale of 3 about 5.5 puts its base on the tailplane's top at 4.
		go3.transform.localScale = new Vector3(1,3,1);
	}
}
