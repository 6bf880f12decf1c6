/*
 * Handles one mouse click in the building scene. PlaceBlock casts a ray from the cursor and acts
 * on what it hits: it resets the car, touches the remote, throws the next of three balls, or kicks
 * a ball. Depending on actionType it otherwise pushes, floats or deletes a piece, or builds a new
 * one. Building works out a target cell from the hit, lifts it past anything above with upward
 * raycasts, then creates the chosen prefab and sets its tag and texture from shared selection
 * state such as blockType, blockColor, current_color, current_number and current_gameswitch.
 * PlayAudioClip and BlockColorToUnityColor serve the sound and particle-tint steps.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public partial class BlockBuilderScript : MonoBehaviour
{
	/// <summary>
	/// The push flag only matters in push mode; every other mode acts the same whether it is true
	/// or false.
	/// </summary>
	void PlaceBlock(bool push)
	{
		float diff = Vector3.Distance(mouse_position, Input.mousePosition);

		// A cursor that has moved 20 pixels or more from the stored mouse_position is treated as a
		// drag and ignored. For example, a move of (12, 16) is exactly 20 pixels and does nothing.
		if (diff < 20)
		{
			Camera camera = FindCamera();
			RaycastHit hit;
			Ray ray = camera.ScreenPointToRay(Input.mousePosition);
			// Only colliders within 100 units count; if nothing is hit, the click ends here.
			if (!Physics.Raycast(ray, out hit, 100.0f))
				return;

			// The car and remote checks run before any mode check, so clicking either never
			// throws, builds or deletes.
			if (hit.collider.tag == "car")
			{
				ResetCar();
				return;
			}

			if (hit.collider.tag == "remote")
			{
				RemoteTouched();
				return;
			}

			// Throw mode does not use the hit object. The ball starts one unit along the ray and
			// one unit lower, and is shoved along the ray with half a unit of extra lift, scaled
			// by 500.
			if (actionType == ActionType.throw_stuff)
			{
				Ray ray2 = camera.ScreenPointToRay(Input.mousePosition);
				Vector3 pos = ray2.origin + ray2.direction.normalized;
				pos.y -= 1;
				Vector3 direction = (ray2.direction + Vector3.up*0.5f) * 500;

				// Velocity and spin are cleared before the ball is moved, so each throw starts
				// from rest whatever the ball was doing. Each ball gets a different spin axis.
				switch (current_ball)
				{
				case 1:
					small_ball1.rigidbody.velocity = new Vector3(0, 0, 0);
					small_ball1.rigidbody.angularVelocity = new Vector3(0, 0, 0);
					small_ball1.transform.position = pos;
					small_ball1.rigidbody.AddForce(direction);
					small_ball1.rigidbody.AddTorque(Vector3.left * 15);
					break;
				case 2:
					small_ball2.rigidbody.velocity = new Vector3(0, 0, 0);
					small_ball2.rigidbody.angularVelocity = new Vector3(0, 0, 0);
					small_ball2.transform.position = pos;
					small_ball2.rigidbody.AddForce(direction);
					small_ball2.rigidbody.AddTorque(Vector3.right * 15);
					break;
				case 3:
					small_ball3.rigidbody.velocity = new Vector3(0, 0, 0);
					small_ball3.rigidbody.angularVelocity = new Vector3(0, 0, 0);
					small_ball3.transform.position = pos;
					small_ball3.rigidbody.AddForce(direction);
					small_ball3.rigidbody.AddTorque(Vector3.up * 15);
					break;
				}
				// current_ball cycles 1, 2, 3, 1. A value outside 1 to 3 throws nothing but is
				// still incremented.
				current_ball++;
				if (current_ball == 4)
					current_ball = 1;
				return;
			}

			if (hit.collider.tag == "ball")
			{
				Vector3 pos;

				// Heavier balls get a stronger, steeper kick. With CowPushForce 10 and mass 2, the
				// force is (direction + up) * 15; with mass 1 it is (direction + 0.5 up) * 5.
				if (hit.rigidbody.mass > 1.0f)
					pos = (ray.direction + Vector3.up) * 1.5f * CowPushForce;
				else
					pos = (ray.direction + Vector3.up * 0.5f) * 0.5f * CowPushForce;

				hit.rigidbody.AddForce(pos);
				hit.rigidbody.AddTorque(Vector3.left * 100.0f);
			}

			// Only blocks, animals, particles and the listed scenery tags go on to the mode
			// handling below; any other target ends the click.
			if (!isNyk(hit.collider.tag)
				&& hit.collider.tag != "square"
				&& hit.collider.tag != "chair"
				&& hit.collider.tag != "floor"
				&& hit.collider.tag != "wagon"
				&& !isAnimal(hit.collider.tag)
				&& !isParticle(hit.collider.tag))
				return;

			if (actionType == ActionType.push)
			{
				if (push)
				{
					// Fixed scenery is never pushed. Everything else gets a force along the ray
					// scaled by CowPushForce.
					if (hit.collider.tag != "square" && hit.collider.tag != "floor" && hit.collider.tag != "chair" && hit.collider.tag != "wagon")
						hit.rigidbody.AddForce(ray.direction * CowPushForce);
				}
			}
			else if (actionType == ActionType.nograv)
			{
				if (isNyk(hit.collider.tag) || isAnimal(hit.collider.tag))
				{
					// Turning gravity off and adding a small upward force leaves the piece
					// drifting upward.
					hit.rigidbody.useGravity = false;
					hit.rigidbody.AddForce(Vector3.up * 20);
				}
			}
			else if (actionType == ActionType.delete)
			{
				if (isNyk(hit.collider.tag) || isAnimal(hit.collider.tag) || isParticle(hit.collider.tag))
				{
					// Particle pieces are removed without the burst effect. Other pieces spawn a
					// one-second effect whose texture is the colour looked up from their tag.
					if (!isParticle(hit.collider.tag))
					{
						GameObject gameobject = (GameObject)Instantiate(defParticleEffectPrefab, hit.transform.position, Quaternion.Euler(270, 0, 90));
						gameobject.renderer.material.mainTexture = (Texture2D)Resources.Load(TagColorArray[(int)getBlockColorTypeFromTag(hit.collider.tag)]);
						Destroy(gameobject, 1);
					}
					// The piece is taken out of arrayOfGameObjects before it is destroyed, so the
					// max_blocks count stays in step with the scene.
					arrayOfGameObjects.Remove(hit.transform.gameObject);
					Destroy(hit.transform.gameObject);
					PlayAudioClip(BlockSoundScript.RemoveSound(), FindCamera().transform.position);
				}
			}
			else if (!isParticle(hit.collider.tag))
			{
				// No piece is placed once the count has reached max_blocks.
				if (arrayOfGameObjects.Count >= max_blocks)
					return;

				Vector3 pos;
				Quaternion rot;
				// point_off is a probe point 0.02 above the base cell. It is the origin of the
				// upward clearance raycasts, while pos is where the new piece's centre goes.
				Vector3 point_off = new Vector3(0, 0.02f, 0);

				if (hit.collider.tag == "floor")
				{
					// A unit cube's centre sits 0.505 above the surface. From a floor hit at y 0,
					// pos.y becomes 0.505, 1.505 for a three-tall cube3, 1.255 for a cow and 1.005
					// for a sheep.
					pos = hit.point + new Vector3(0, 0.505f, 0);
					point_off += hit.point;

					if (blockType == BlockType.cube3)
						pos += new Vector3(0f, 1f, 0f); // 1 above original
					if (blockType == BlockType.animal && blockAnimal == BlockAnimal.cow)
						pos += new Vector3(0f, 0.75f, 0f); // cow is higher than block
					if (blockType == BlockType.animal && blockAnimal == BlockAnimal.sheep)
						pos += new Vector3(0f, 0.5f, 0f); // sheep is higher than block
				}
				else if (hit.point.y < 0.02) // hit floor block
				{
					// A hit below y 0.02 on a non-floor object uses that object's position rather
					// than the exact hit point, so the piece snaps to the object's grid cell.
					pos = hit.transform.position + new Vector3(0, 0.505f, 0);
					point_off += hit.transform.position;

					if (blockType == BlockType.cube3)
						pos += new Vector3(0f, 1f, 0f); // 1 above original
					if (blockType == BlockType.animal && blockAnimal == BlockAnimal.cow)
						pos += new Vector3(0f, 0.75f, 0f); // cow is higher than block
					if (blockType == BlockType.animal && blockAnimal == BlockAnimal.sheep)
						pos += new Vector3(0f, 0.5f, 0f); // sheep is higher than block
				}
				else
				{
					pos = hit.transform.position;

					// calculate new position of new block to be within
					// the current block that they clicked so we can check the height
					if (hit.transform.localScale.x == 3) // 3 block on x axis (left - right)
					{
						// On a three-long block the cell under the cursor is chosen. For example,
						// with the block centre at x 4 and a click at x 4.8, the offset 0.8
						// exceeds 0.5, so the base cell becomes x 5.
						float x = hit.point.x - hit.transform.position.x;
						if (x > 0.5)
							pos += new Vector3(1f, 0f, 0f);
						else if (x < -0.5)
							pos += new Vector3(-1f, 0f, 0f);
					}
					else if (hit.transform.localScale.z == 3) // 3 block on z axis (front - back)
					{
						float z = hit.point.z - hit.transform.position.z;
						if (z > 0.5)    
							pos += new Vector3(0f, 0f, 1f);
						else if (z < -0.5)
							pos += new Vector3(0f, 0f, -1f);
					}

					point_off += pos;

					// One unit up puts the new piece on top of the clicked cell. cube3 also moves
					// one unit in x, which is the centre of its three cells when the camera looks
					// right.
					pos += new Vector3(0, 1, 0);

					if (blockType == BlockType.cube3)
						pos += new Vector3(1f, 0f, 0f);
					if (isNyk(hit.collider.tag))
					{
						// Block pieces stretched to a height between 1 and 5 exclusive get one
						// extra unit, so the new piece clears the taller top.
						if (hit.transform.localScale.y > 1)
						{
							if (hit.transform.localScale.y < 5)
							{
								pos += new Vector3(0f, 1f, 0f); // make it stay above, scaled version
								point_off += new Vector3(0, 1, 0);
							}
						}
					}
					if (blockType == BlockType.animal && blockAnimal == BlockAnimal.cow)
						pos += new Vector3(0f, 0.75f, 0f); // cow is higher than block
					if (blockType == BlockType.animal && blockAnimal == BlockAnimal.sheep)
						pos += new Vector3(0f, 0.5f, 0f); // sheep is higher than block
				}

				// The new piece inherits the hit object's rotation. Number pieces with a yaw below
				// 90 degrees are turned 180 degrees.
				rot = hit.transform.rotation;

				if (blockType == BlockType.number)
				{
					if (rot.eulerAngles.y < 90f)
						rot *= Quaternion.Euler(0, 180, 0);
				}

				// These scenery offsets are added after every branch above, on top of the earlier
				// height choices.
				if (hit.collider.tag == "chair")
					pos += new Vector3(0f, 1f, 0f); // chair

				if (hit.collider.tag == "wagon")
					pos += new Vector3(0f, 0.5f, 0f); // cart

				if (blockType == BlockType.cube3)
				{
					// --- BEGIN CHECK FOR HEIGHT OF NEW BLOCK AND MOVE IF NECESSARY ---

					Camera cam = FindCamera();

					Vector3 v1, v2, v3, v4;

					// Camera yaw picks one of four quarters: 45 to 135, 135 to 225, 225 to 315,
					// and everything else. Because the bounds are strict, exactly 45, 135 or 225
					// falls to the last case. v2 and v4 are the second and third cells of the row.
					if (cam.transform.rotation.eulerAngles.y > 45 && cam.transform.rotation.eulerAngles.y < 45 + 90) // looking forward
					{
						v2 = point_off + new Vector3(0,0,-1); // get all three spaces
						v4 = point_off + new Vector3(0,0,-2);
					}
					else if (cam.transform.rotation.eulerAngles.y > 45 + 90 && cam.transform.rotation.eulerAngles.y < 45 + 90 + 90) // looking left
					{
						v2 = point_off + new Vector3(-1,0,0); // get all three spaces
						v4 = point_off + new Vector3(-2,0,0);
					}
					else if (cam.transform.rotation.eulerAngles.y > 45 + 90 + 90 && cam.transform.rotation.eulerAngles.y < 45 + 90 + 90 + 90) // looking back
					{
						v2 = point_off + new Vector3(0,0,1); // get all three spaces
						v4 = point_off + new Vector3(0,0,2);
					}
					else // looking right
					{
						v2 = point_off + new Vector3(1,0,0); // get all three spaces
						v4 = point_off + new Vector3(2,0,0);
					}

					RaycastHit h1, h2, h3;

					bool r1 = false, r2 = false, r3 = false;

					// Each pass probes 2 units up from all three cells. If any probe hits, all
					// cells and pos rise one unit and the probes repeat until the whole row is
					// clear. A particle in any cell cancels the placement.
					do {

						r1 = Physics.Raycast(point_off, Vector3.up, out h1, 2f);
						r2 = Physics.Raycast(v2,        Vector3.up, out h2, 2f);
						r3 = Physics.Raycast(v4,        Vector3.up, out h3, 2f);

						// a particle is in one of the spaces, so nope
						if ((r1 && isParticle(h1.collider.tag)) ||
							(r2 && isParticle(h2.collider.tag)) ||
							(r3 && isParticle(h3.collider.tag)))
							return;

						// raise all possible block spaces
						if (r1 || r2 || r3)
						{
							pos             += new Vector3(0f, 1f, 0f);
							point_off       += new Vector3(0f, 1f, 0f);
							v2 += new Vector3(0f, 1f, 0f);
							v4 += new Vector3(0f, 1f, 0f);
						}

					} while (r1 || r2 || r3);

					// --- END CHECK FOR HEIGHT OF NEW BLOCK AND MOVE IF NECESSARY ---
				}
				else
				{
					if (blockType == BlockType.animal && blockAnimal == BlockAnimal.cow)
					{
						RaycastHit h1;
						// Other pieces probe only their base cell. A cow climbs 1.9 units per
						// blocked step; a sheep or a plain block climbs 1 unit.
						while (Physics.Raycast(point_off, Vector3.up, out h1, 2f)) {
							if (isParticle(h1.collider.tag))
								return;
							
							pos             += new Vector3(0f, 1.9f, 0f);
							point_off       += new Vector3(0f, 1.9f, 0f);
						}
					}
					else if (blockType == BlockType.animal && blockAnimal == BlockAnimal.sheep)
					{
						RaycastHit h1;
						while (Physics.Raycast(point_off, Vector3.up, out h1, 2f)) {
							if (isParticle(h1.collider.tag))
								return;

							pos             += new Vector3(0f, 1f, 0f);
							point_off       += new Vector3(0f, 1f, 0f);
						}
					}
					else
					{
						RaycastHit h1;
						while (Physics.Raycast(point_off, Vector3.up, out h1, 2f)) {
							if (isParticle(h1.collider.tag))
								return;

							pos             += new Vector3(0f, 1f, 0f);
							point_off       += new Vector3(0f, 1f, 0f);
						}
					}
				}

				// The height check uses the final, lifted pos, so a stack that pushes the piece
				// too high cancels it.
				if (pos.y > max_place_block_height)
					return;

				if (blockType == BlockType.rotate)
				{
					GameObject go = BlockBuilderInstantiate(defRotatePrefab, pos, rot);

					// Rotate pieces take their texture straight from blockColor. Colours not
					// listed fall back to grey.
					switch (blockColor)
					{
					case BlockColor.red:
						go.renderer.material.mainTexture = LoadTexture("red");
						break;
					case BlockColor.yellow:
						go.renderer.material.mainTexture = LoadTexture("yellow");
						break;
					case BlockColor.green:
						go.renderer.material.mainTexture = LoadTexture("green");
						break;
					case BlockColor.blue:
						go.renderer.material.mainTexture = LoadTexture("blue");
						break;
					case BlockColor.orange:
						go.renderer.material.mainTexture = LoadTexture("orange");
						break;
					case BlockColor.grey:
						go.renderer.material.mainTexture = LoadTexture("grey");
						break;
					case BlockColor.brown:
						go.renderer.material.mainTexture = LoadTexture("brown");
						break;
					case BlockColor.white:
						go.renderer.material.mainTexture = LoadTexture("white");
						break;
					case BlockColor.black:
						go.renderer.material.mainTexture = LoadTexture("black");
						break;
					case BlockColor.pink:
						go.renderer.material.mainTexture = LoadTexture("pink");
						break;
					case BlockColor.purple:
						go.renderer.material.mainTexture = LoadTexture("purple");
						break;
					default:
						go.renderer.material.mainTexture = LoadTexture("grey");
						break;
					}
				}
				else if (blockType == BlockType.animal)
				{
					Camera cam = FindCamera();

					// Animals ignore the hit object's rotation. They get a 270-degree x tilt and
					// one of four yaws chosen by the same camera quarters.
					if (cam.transform.rotation.eulerAngles.y > 45 && cam.transform.rotation.eulerAngles.y < 45 + 90) // looking forward
						rot = Quaternion.Euler(270, 90, 0);
					else if (cam.transform.rotation.eulerAngles.y > 45 + 90 && cam.transform.rotation.eulerAngles.y < 45 + 90 + 90) // looking left
						rot = Quaternion.Euler(270, 180, 0);
					else if (cam.transform.rotation.eulerAngles.y > 45 + 90 + 90 && cam.transform.rotation.eulerAngles.y < 45 + 90 + 90 + 90) // looking back
						rot = Quaternion.Euler(270, 270, 0);
					else // looking right
						rot = Quaternion.Euler(270, 0, 0);
					
					// Each animal plays its own sound. A blockAnimal value not listed places
					// nothing.
					switch (blockAnimal)
					{
					case BlockAnimal.cow:
						BlockBuilderInstantiate(defCowPrefab, pos, rot);
						PlayAudioClip(BlockSoundScript.CowSound(), FindCamera().transform.position);
						break;
					case BlockAnimal.pig:
						BlockBuilderInstantiate(defPigPrefab, pos, rot);
						PlayAudioClip(BlockSoundScript.PigSound(), FindCamera().transform.position);
						break;
					case BlockAnimal.sheep:
						BlockBuilderInstantiate(defSheepPrefab, pos, rot);
						PlayAudioClip(BlockSoundScript.SheepSound(), FindCamera().transform.position);
						break;
					case BlockAnimal.chicken:
						BlockBuilderInstantiate(defChickenPrefab, pos, rot);
						PlayAudioClip(BlockSoundScript.ChickenSound(), FindCamera().transform.position);
						break;
					}

				}
				else
				{
					// actual block creation
					GameObject go;

					// While placing numbers, the four-in-a-row mode uses the cylinder model.
					if ((blockType == BlockType.number && blockNumber == BlockNumber.four) || blockType == BlockType.cylinder)
						go = BlockBuilderInstantiate(defCylinderPrefab, pos, rot);
					else if (blockType == BlockType.cube_hollow)
						go = BlockBuilderInstantiate(defHollowCubePrefab, pos, rot);
					else if (blockType == BlockType.particle)
						go = BlockBuilderInstantiate(defParticlePrefab, pos, Quaternion.Euler(270, 0, 90));
					else
						go = BlockBuilderInstantiate(defPrefab, pos, rot);
					
					// A piece placed on the floor is reset to a yaw of 180 degrees, except a
					// particle, which keeps its fixed rotation.
					if (hit.collider.tag == "floor" && blockType != BlockType.particle)
						go.transform.rotation = Quaternion.Euler(0, 180, 0);

					if (blockType == BlockType.number)
					{
						if (blockNumber == BlockNumber.count)
						{
							// Count mode tags the piece with the number at current_number, then
							// advances that number further down.
							go.tag = TagNumberArray[(int)current_number];
						}
						else if (blockNumber == BlockNumber.tictac)
						{
							// Tic-tac and four-in-a-row alternate between two tags.
							// current_gameswitch flips after each piece, and SetNumberTexture
							// refreshes the display for the next one.
							if (current_gameswitch)
							{
								go.tag = "noO";
								current_gameswitch = false;
								SetNumberTexture();
							}
							else
							{
								go.tag = "noX";
								current_gameswitch = true;
								SetNumberTexture();
							}
						}
						else if (blockNumber == BlockNumber.four)
						{
							if (current_gameswitch)
							{
								go.tag = "red_cylinder";
								current_gameswitch = false;
								SetNumberTexture();
								go.renderer.material.mainTexture = (Texture2D)Resources.Load("red");
							}
							else
							{
								go.tag = "blue_cylinder";
								current_gameswitch = true;
								SetNumberTexture();
								go.renderer.material.mainTexture = (Texture2D)Resources.Load("blue");
							}
						}
						else
						{
							go.tag = TagNumberArray[(int)blockNumber];
						}
						// Every number mode except four-in-a-row loads its texture by the tag
						// name. Four-in-a-row has already set red or blue above.
						if (blockNumber != BlockNumber.four)
							go.renderer.material.mainTexture = (Texture2D)Resources.Load(go.tag);
						
						if (blockNumber != BlockNumber.tictac && blockNumber != BlockNumber.four)
							playNumberSound();
						
						if (blockNumber == BlockNumber.count)
						{
							// The number steps up by one. Reaching noO wraps it back to no1, so
							// counting cycles through the values before noO.
							current_number = ((BlockNumber)((int)current_number) + 1);
							if (current_number == BlockNumber.noO)
								current_number = BlockNumber.no1;
							SetNumberTexture();
						}
					}
					else
					{
						if (blockType == BlockType.cube3)
						{
							// A cube3 placed on the floor is stretched three tall. pos was already
							// raised one extra unit, so the column starts at the floor.
							if (hit.point.y < 0.02)
							{
								// hit floor
								go.transform.localScale = new Vector3(1, 3, 1); // scale it to fit up directly
							}
							else
							{
								// hit block

								Camera cam = FindCamera();

								// A cube3 placed on a block is stretched along the facing row, and
								// pos is moved to that row's centre. It arrives one unit in +x
								// from the base cell. Looking forward, the cells run to -2 z, so
								// the centre needs (-1, 0, -1). Looking left needs -2 x, and
								// looking back needs (-1, 0, 1). Looking right is already centred.
								if (cam.transform.rotation.eulerAngles.y > 45 && cam.transform.rotation.eulerAngles.y < 45 + 90) // looking forward
								{
									go.transform.localScale = new Vector3(1, 1, 3); // scale it to fit directly, scale Z to 3
									go.transform.position += new Vector3(-1, 0, -1);
								}
								else if (cam.transform.rotation.eulerAngles.y > 45 + 90 && cam.transform.rotation.eulerAngles.y < 45 + 90 + 90) // looking left
								{
									go.transform.localScale = new Vector3(3, 1, 1); // scale to X
									go.transform.position += new Vector3(-2, 0, 0);
								}
								else if (cam.transform.rotation.eulerAngles.y > 45 + 90 + 90 && cam.transform.rotation.eulerAngles.y < 45 + 90 + 90 + 90) // looking back
								{
									go.transform.localScale = new Vector3(1, 1, 3); // scale to Z
									go.transform.position += new Vector3(-1, 0, 1);
								}
								else // looking right
								{
									go.transform.localScale = new Vector3(3, 1, 1); // scale to X
								}
							}
						}

						if (blockType == BlockType.cylinder)
						{
							// Cylinder and hollow-cube tag tables are indexed one below
							// current_color, while the texture uses current_color itself.
							// Particles store the colour in BlockSoundScript and tint the particle
							// system instead.
							go.tag = TagColorCylinderArray[(int)current_color - 1];
							go.renderer.material.mainTexture = (Texture2D)Resources.Load(TagColorArray[(int)current_color]);
						}
						else if (blockType == BlockType.cube_hollow)
						{
							go.tag = TagColorHollowCubeArray[(int)current_color-1];
							go.renderer.material.mainTexture = (Texture2D)Resources.Load(TagColorArray[(int)current_color]);
						}
						else if (blockType == BlockType.particle)
						{
							go.tag = "particle";
							go.GetComponent<BlockSoundScript>().setColor((int)current_color);
							go.GetComponent<ParticleSystem>().startColor = BlockColorToUnityColor(current_color);
							PlayAudioClip(BlockSoundScript.ParticleSound(), FindCamera().transform.position);
						}
						else
						{
							go.tag = TagColorArray[(int)current_color];
							go.renderer.material.mainTexture = (Texture2D)Resources.Load(go.tag);
						}

						if (blockColor == BlockColor.random)
						{
							// pick the next BLOCK for the next time PlaceBlock is called
							// Don't pick 0, it's random and not a block
							current_color = (BlockColor)UnityEngine.Random.Range(1, 16);
							SetColorTexture();
						}
					}
				}
			}
		}
	}

	/// <summary>
	/// Each sound plays on its own new object at the given position. The object is destroyed after
	/// the clip's length, so overlapping sounds do not cut each other off. minDistance 30 keeps
	/// full volume within 30 units.
	/// </summary>
	private AudioSource PlayAudioClip(AudioClip clip, Vector3 position) {
		GameObject go = new GameObject("One shot audio");
		go.transform.position = position;
		AudioSource source = go.AddComponent<AudioSource>();
		source.clip = clip;
		source.volume = 1.0f;
		source.minDistance = 30;
		source.Play();
		Destroy(go, clip.length);
		return source;
	}

	private Color BlockColorToUnityColor(BlockColor blockColor)
	{
		// Custom shades are given as 0 to 255 channel values divided by 255. For example, orange
		// is (231, 119, 9) / 255. The default returns yellow, which covers yellow and any value
		// not listed.
		switch (blockColor)
		{
		case BlockColor.black:
			return Color.black;
		case BlockColor.blue:
			return Color.blue;
		case BlockColor.brown:
			return new Color(158f / 255f, 78f / 255f, 55f / 255f);
		case BlockColor.green:
			return Color.green;
		case BlockColor.grey:
			return Color.grey;
		case BlockColor.lightblue:
			return new Color(89f / 255f, 133f / 255f, 180f / 255f);
		case BlockColor.lightgreen:
			return new Color(138f / 255f, 197f / 255f, 79f / 255f);
		case BlockColor.lightpurple:
			return new Color(212f / 255f, 120f / 255f, 203f / 255f);
		case BlockColor.orange:
			return new Color(231f / 255f, 119f / 255f, 9f / 255f);
		case BlockColor.pink:
			return new Color(255f / 255f, 141f / 255f, 140f / 255f);
		case BlockColor.purple:
			return new Color(160f / 255f, 72f / 255f, 150f / 255f);
		case BlockColor.red:
			return Color.red;
		case BlockColor.turquoise:
			return new Color(88f / 255f, 179f / 255f, 180f / 255f);
		case BlockColor.white:
			return Color.white;
		default:
			return Color.yellow;
		}
	}
}
