/*
 * Plays a sound when a piece hits something at a relative speed above 2, choosing the sound by the
 * piece's tag. Clips are loaded lazily from Resources into static fields on first need and then
 * shared by every instance, and animals pick one of two clips at random. Sounds go through
 * AudioSources added to the colliding object: animals rotate through five static slots, blocks
 * through nine with varied pitch, and balls share one source. A slot that is still playing drops
 * the new sound rather than cutting it off.
 */
using UnityEngine;

public class BlockSoundScript : MonoBehaviour {
	/// <summary>
	/// Only written by setColor and returned by getColor; nothing in this class uses it for sound.
	/// </summary>
	private int block_color;
	/// <summary>
	/// These clip fields are static, so every instance shares them. Each pair stays null until its
	/// getter's first call, which loads both clips at once.
	/// </summary>
	public static AudioClip CowSound1 = null;
	public static AudioClip CowSound2;
	public static AudioClip PigSound1;
	public static AudioClip PigSound2;
	public static AudioClip SheepSound1;
	public static AudioClip SheepSound2;
	public static AudioClip ChickenSound1;
	public static AudioClip ChickenSound2;
	static AudioClip removeSound;
	static AudioClip particleSound;
	static AudioClip BallSound;
	static AudioClip Block1Sound;
	static AudioClip Block2Sound;
	
	//AudioSource are used to avoid WWW loads of audio
	static AudioSource animalAudioSource1;
	static AudioSource animalAudioSource2;
	static AudioSource animalAudioSource3;
	static AudioSource animalAudioSource4;
	static AudioSource animalAudioSource5;
	/// <summary>
	/// Slot counter shared by all animals; it starts at 0, so the first sound uses slot 1, then it
	/// cycles 1 to 5.
	/// </summary>
	static int animalAudioSourceCounter;
	
	static AudioSource blockAudioSource1;
	static AudioSource blockAudioSource2;
	static AudioSource blockAudioSource3;
	static AudioSource blockAudioSource4;
	static AudioSource blockAudioSource5;
	static AudioSource blockAudioSource6;
	static AudioSource blockAudioSource7;
	static AudioSource blockAudioSource8;
	static AudioSource blockAudioSource9;
	/// <summary>
	/// Cycles 1 to 9 across all blocks, so up to nine block sounds can overlap before a slot is
	/// reused.
	/// </summary>
	static int blockAudioSourceCounter;
	/// <summary>
	/// One source for every ball, attached to whichever ball first needed it.
	/// </summary>
	static AudioSource ballAudioSource;
	
	public void setColor(int color) {
		block_color = color;
	}
	public int getColor() {
		return block_color;
	}
	
	void OnCollisionEnter(Collision collision) {
		// Relative speed is in units per second, and 2 or less is silent for every tag. Animals
		// need more than 4 in PlayAnimalSound, so an animal hit at 3 plays nothing.
		if (collision.relativeVelocity.magnitude > 2) {
			// Tags car and particle are silent. Every tag not listed, which covers all block tags,
			// falls to the block sound.
			switch (gameObject.tag) {
				case "cow":
					PlayAnimalSound(CowSound(), collision.relativeVelocity.magnitude);
					break;
				case "sheep":
					PlayAnimalSound(SheepSound(), collision.relativeVelocity.magnitude);
					break;
				case "chicken":
					PlayAnimalSound(ChickenSound(), collision.relativeVelocity.magnitude);
					break;
				case "pig":
					PlayAnimalSound(PigSound(), collision.relativeVelocity.magnitude);
					break;
				case "ball":
					// The ball source lives on the ball that bounced first; it is made again on
					// this ball when that one has been destroyed.
					if (BallSound == null || !ballAudioSource) {
						BallSound = Resources.Load("sound_bounce") as AudioClip;
						ballAudioSource = gameObject.AddComponent<AudioSource>();
						ballAudioSource.clip = BallSound;
						ballAudioSource.volume = 1;
						// Up to 30 units from the listener the source plays at full volume before
						// distance falloff begins.
						ballAudioSource.minDistance = (30);
					}
					// Play restarts the clip if it is still sounding, so rapid bounces cut each
					// other short.
					ballAudioSource.Play();
					break;
				case "car":
					break;
				case "particle":
					break;
				default:
					if (Block1Sound == null) {
						Block1Sound = Resources.Load("sound_block2") as AudioClip;
						Block2Sound = Resources.Load("sound_block3") as AudioClip;
					}
					PlayBlockSound();
					break;
			}
		}
	}
	
	//get CowSound
	public static AudioClip CowSound() {
		if (CowSound1 == null) {
			CowSound1 = Resources.Load("sound_cow1") as AudioClip;
			CowSound2 = Resources.Load("sound_cow2") as AudioClip;
		}
		// The int overload of Random.Range excludes its maximum, so this yields 1 or 2, each about
		// half the time.
		if (Random.Range(1, 3) == 1) {
			return CowSound1;
		} else {
			return CowSound2;
		}
	}
	
	//get PigSound
	
	public static AudioClip PigSound() {
		if (PigSound1 == null) {
			// The language is checked only on the first load, and the chosen pair stays for the
			// rest of the run.
			if(Application.systemLanguage.ToString() == "Danish")
			{
				PigSound1 = Resources.Load("DK_Em_Oef_1a") as AudioClip;
				PigSound2 = Resources.Load("DK_Em_Oef_1b") as AudioClip;
			}
			else
			{
				PigSound1 = Resources.Load("UK_Em_Oink_1a") as AudioClip;
				PigSound2 = Resources.Load("UK_Em_Oink_1b") as AudioClip;
			}
		}
		if (Random.Range(1, 3) == 1) {
			return PigSound1;
		} else {
			return PigSound2;
		}
	}
	
	//get SheepSound
	
	public static AudioClip SheepSound() {
		if (SheepSound1 == null) {
			SheepSound1 = Resources.Load("sound_sheep1") as AudioClip;
			SheepSound2 = Resources.Load("sound_sheep2") as AudioClip;
		}
		if (Random.Range(1, 3) == 1) {
			return SheepSound1;
		} else {
			return SheepSound2;
		}
	}
	
	//get ChickenSound (goes ça!ça! - don't know how to write it!
	
	public static AudioClip ChickenSound() {
		if (ChickenSound1 == null) {
			ChickenSound1 = Resources.Load("sound_chicken1") as AudioClip;
			ChickenSound2 = Resources.Load("sound_chicken2") as AudioClip;
		}
		if (Random.Range(1, 3) == 1) {
			return ChickenSound1;
		} else {
			return ChickenSound2;
		}
	}
	
	/*ask for an audioSource (of 5 avaialble) and plays the sound. A source that is still playing is not interrupted
	*/	
	private void PlayAnimalSound(AudioClip clip, float collision_force) {
		if (collision_force > 4) {
			// An animal that already has an AudioSource, including one added by an earlier slot
			// below, replays that source and ignores the clip argument. It therefore keeps the
			// clip its source got first.
			if (gameObject.audio) {	//fixed animals have no audio attached - sound is shuffled around...
				if (!gameObject.audio.isPlaying) gameObject.audio.Play();
			} else {
				// The counter advances even when the slot below is busy and nothing plays; at 6 it
				// wraps to 1.
				animalAudioSourceCounter += 1;
				if (animalAudioSourceCounter == 6) animalAudioSourceCounter = 1;
				switch(animalAudioSourceCounter) {
					case 1:
						// If the slot's source is playing, this hit makes no sound. Otherwise a
						// new source is added to this animal and takes the slot, and the previous
						// one is left on its animal.
						if (animalAudioSource1 && animalAudioSource1.isPlaying) break;
						// The new AudioSource stays on the animal, which plays it through
						// gameObject.audio above on its later hits.
						animalAudioSource1 = gameObject.AddComponent<AudioSource>();
						animalAudioSource1.clip = clip;
						animalAudioSource1.volume = 1;
						animalAudioSource1.minDistance = (30);
						animalAudioSource1.Play();
						break;
					case 2:
						if (animalAudioSource2 && animalAudioSource2.isPlaying) break;
						animalAudioSource2 = gameObject.AddComponent<AudioSource>();
						animalAudioSource2.clip = clip;
						// Slots 2 and 4 shift pitch to 1.2 and 0.8; the others keep the default of
						// 1.
						animalAudioSource2.pitch = 1.2f;
						animalAudioSource2.volume = 1;
						animalAudioSource2.minDistance = (30);
						animalAudioSource2.Play();
						break;
					case 3:
						if (animalAudioSource3 && animalAudioSource3.isPlaying) break;
						animalAudioSource3 = gameObject.AddComponent<AudioSource>();
						animalAudioSource3.clip = clip;
						animalAudioSource3.volume = 1;
						animalAudioSource3.minDistance = (30);
						animalAudioSource3.Play();
						break;
					case 4:
						if (animalAudioSource4 && animalAudioSource4.isPlaying) break;
						animalAudioSource4 = gameObject.AddComponent<AudioSource>();
						animalAudioSource4.clip = clip;
						animalAudioSource4.pitch = 0.8f;
						animalAudioSource4.volume = 1;
						animalAudioSource4.minDistance = (30);
						animalAudioSource4.Play();
						break;
					case 5:
						if (animalAudioSource5 && animalAudioSource5.isPlaying) break;
						animalAudioSource5 = gameObject.AddComponent<AudioSource>();
						animalAudioSource5.clip = clip;
						animalAudioSource5.volume = 1;
						animalAudioSource5.minDistance = (30);
						animalAudioSource5.Play();
						break;
				}
			}
		}
	}
	
	
	//do the same for Block-sounds
	private void PlayBlockSound() {
		// Wraps at 10 back to 1, giving slots 1 to 9; the clip is picked at random on every call.
		blockAudioSourceCounter += 1;
		if (blockAudioSourceCounter == 10) blockAudioSourceCounter = 1;
		AudioClip clip;
		if (Random.Range(1, 3) == 1) {
			clip = Block1Sound;
		} else {
			clip = Block2Sound;
		}
		// As with animals, a busy slot drops the sound instead of interrupting it. A slot's old
		// source has finished, so it is destroyed before the new one is added.
		switch(blockAudioSourceCounter) {
			case 1:
				if (blockAudioSource1 && blockAudioSource1.isPlaying) break;
				// Destroy removes the old component from whichever block it was added to, which
				// can be a different block from this one.
				if (blockAudioSource1) Destroy(blockAudioSource1);
				blockAudioSource1 = gameObject.AddComponent<AudioSource>();
						blockAudioSource1.clip = clip;
						blockAudioSource1.volume = 1;
						blockAudioSource1.minDistance = (30);
						blockAudioSource1.Play();
						break;
			case 2:
				if (blockAudioSource2 && blockAudioSource2.isPlaying) break;
				if (blockAudioSource2) Destroy(blockAudioSource2);
				blockAudioSource2 = gameObject.AddComponent<AudioSource>();
				blockAudioSource2.clip = clip;
				// Pitch varies by slot: 1 for slots 1, 4 and 7, and 0.7, 1.2, 0.8, 1.4, 0.9 and
				// 1.3 for slots 2, 3, 5, 6, 8 and 9.
				blockAudioSource2.pitch = 0.7f;
				blockAudioSource2.volume = 1;
						blockAudioSource2.minDistance = (30);
						blockAudioSource2.Play();
						break;
					case 3:
						if (blockAudioSource3 && blockAudioSource3.isPlaying) break;
						if (blockAudioSource3) Destroy(blockAudioSource3);
						blockAudioSource3 = gameObject.AddComponent<AudioSource>();
						blockAudioSource3.clip = clip;
						blockAudioSource3.pitch = 1.2f;
						blockAudioSource3.volume = 1;
						blockAudioSource3.minDistance = (30);
						blockAudioSource3.Play();
						break;
					case 4:
						if (blockAudioSource4 && blockAudioSource4.isPlaying) break;
						if (blockAudioSource4) Destroy(blockAudioSource4);
						blockAudioSource4 = gameObject.AddComponent<AudioSource>();
						blockAudioSource4.clip = clip;
						blockAudioSource4.volume = 1;
						blockAudioSource4.minDistance = (30);
						blockAudioSource4.Play();
						break;
					case 5:
						if (blockAudioSource5 && blockAudioSource5.isPlaying) break;
						if (blockAudioSource5) Destroy(blockAudioSource5);
						blockAudioSource5 = gameObject.AddComponent<AudioSource>();
						blockAudioSource5.clip = clip;
						blockAudioSource5.pitch = 0.8f;
						blockAudioSource5.volume = 1;
						blockAudioSource5.minDistance = (30);
						blockAudioSource5.Play();
						break;
					case 6:
						if (blockAudioSource6 && blockAudioSource6.isPlaying) break;
						if (blockAudioSource6) Destroy(blockAudioSource6);
						blockAudioSource6 = gameObject.AddComponent<AudioSource>();
						blockAudioSource6.clip = clip;
						blockAudioSource6.pitch = 1.4f;
						blockAudioSource6.volume = 1;
						blockAudioSource6.minDistance = (30);
						blockAudioSource6.Play();
						break;
					case 7:
						if (blockAudioSource7 && blockAudioSource7.isPlaying) break;
						if (blockAudioSource7) Destroy(blockAudioSource7);
						blockAudioSource7 = gameObject.AddComponent<AudioSource>();
						blockAudioSource7.clip = clip;
						blockAudioSource7.volume = 1;
						blockAudioSource7.minDistance = (30);
						blockAudioSource7.Play();
						break;
					case 8:
						if (blockAudioSource8 && blockAudioSource8.isPlaying) break;
						if (blockAudioSource8) Destroy(blockAudioSource8);
						blockAudioSource8 = gameObject.AddComponent<AudioSource>();
						blockAudioSource8.clip = clip;
						blockAudioSource8.pitch = 0.9f;
						blockAudioSource8.volume = 1;
						blockAudioSource8.minDistance = (30);
						blockAudioSource8.Play();
						break;
					case 9:
						if (blockAudioSource9 && blockAudioSource9.isPlaying) break;
						if (blockAudioSource9) Destroy(blockAudioSource9);
						blockAudioSource9 = gameObject.AddComponent<AudioSource>();
						blockAudioSource9.clip = clip;
						blockAudioSource9.pitch = 1.3f;
						blockAudioSource9.volume = 1;
						blockAudioSource9.minDistance = (30);
						blockAudioSource9.Play();
						break;
				}
			}
	
	/// <summary>
	/// Loaded on the first call and cached. If loading fails the result is null, and the next call
	/// tries again.
	/// </summary>
	public static AudioClip RemoveSound() {
		if (removeSound == null) {
			removeSound = Resources.Load("pop") as AudioClip;
		}
		return removeSound;
	}
	
	/// <summary>
	/// Same lazy caching as RemoveSound.
	/// </summary>
	public static AudioClip ParticleSound() {
		if (particleSound == null) {
			particleSound = Resources.Load("pixie") as AudioClip;
		}
		return particleSound;
	}

}
