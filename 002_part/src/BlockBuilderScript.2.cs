/*
 * Rebuilds, saves and reloads block constructions, and resets the scene's toys. LoadOnline parses
 * a semicolon-separated text of five-field block records. DoStoreContruction writes every block in
 * arrayOfGameObjects to PlayerPrefs under keys built from the slot and block index, and
 * DoLoadStoredConstruction reads those same keys back. Both loaders first clear the scene, then
 * choose a prefab and texture from each block's tag. WwwLoader starts a file request for a slot's
 * saved screenshot and marks the slot as waiting; the polled SetIcon methods take the finished
 * texture and clear that state.
 */
using UnityEngine;
using System.Collections;
using System.IO;

public partial class BlockBuilderScript : MonoBehaviour {

	/// <summary>
	/// Returns at once in the web player, before any clearing, so nothing in the scene changes
	/// there. Otherwise the old blocks and toy positions are cleared before the new construction is
	/// built.
	/// </summary>
	private void LoadOnline(string loadString)
	{
		if(Application.isWebPlayer) return;
		
		// destroy everything in the scene
		CleanBlocks();
		
		// and reset the toys
		ResetToys();
		
		// split the string
		string[] result = loadString.Split(new char[] {';'}, System.StringSplitOptions.RemoveEmptyEntries);
		// Vector fields arrive as text such as "(1.5, 2, 3)". Splitting on commas and both
		// parentheses while dropping empty entries leaves "1.5", " 2" and " 3". float.TryParse
		// accepts the leading space and parses with the current culture's number format.
		char[] delimiter = new char[] {',','(',')'};
		// Each record is five consecutive fields: tag, integer, position, Euler rotation, scale.
		// The bound i <= Length-5 drops a trailing partial record. For example, 12 fields build
		// records at 0 and 5 and stop, because 10 > 7. An empty string gives Length 0, so no block
		// is built.
		for (int i=0;i<=result.Length-5;i+=5)
		{
			float tmp;
			
			// The tag selects the prefab and texture below and is also written to the new object's
			// tag.
			string tag = result[i];

			int j;
			// When parsing fails, TryParse leaves j at 0. Only the particle branch reads j, as its
			// colour.
			int.TryParse(result[i+1], out j);
            // The field must yield at least three numbers, or indexing nums throws. A component
            // that fails to parse becomes 0 rather than stopping the load.
            string[] nums = result[i + 2].Split(delimiter, System.StringSplitOptions.RemoveEmptyEntries);
            float.TryParse(nums[0], out tmp);
            Vector3 positionv = new Vector3(tmp, 0, 0);
			float.TryParse(nums[1], out tmp); positionv.y = tmp;
			float.TryParse(nums[2], out tmp); positionv.z = tmp;

            // The fourth field holds Euler angles in degrees. scalev only collects them;
            // Quaternion.Euler turns them into rotationv, and they are never used as a scale.
            nums = result[i + 3].Split(delimiter, System.StringSplitOptions.RemoveEmptyEntries);
			
			float.TryParse(nums[0], out tmp);
			Vector3 scalev = new Vector3(tmp,0,0);
			float.TryParse(nums[1], out tmp); scalev.y = tmp;
			float.TryParse(nums[2], out tmp); scalev.z = tmp;
			Quaternion rotationv = Quaternion.Euler(scalev);
			
			
            // The fifth field is the block's size. It is applied to localScale after
            // instantiation, overriding whatever scale the prefab had.
            nums = result[i + 4].Split(delimiter, System.StringSplitOptions.RemoveEmptyEntries);
			
			float.TryParse(nums[0], out tmp);
			Vector3 sizev = new Vector3(tmp,0,0);
			float.TryParse(nums[1], out tmp); sizev.y = tmp;
			float.TryParse(nums[2], out tmp); sizev.z = tmp;

            // generating the blocks
			GameObject go;
			
			// Tags are tested in a fixed chain. The four animal tags use their own prefabs and
			// keep the prefab's texture. "particle" takes its colour from j. Each
			// "<colour>_cylinder" or "<colour>_hollowcube" tag loads the texture named by its
			// colour prefix.
			if(tag=="pig")
				go = BlockBuilderInstantiate(defPigPrefab, positionv, rotationv);
			else
			if(tag=="cow")
				go = BlockBuilderInstantiate(defCowPrefab, positionv, rotationv);
			else
			if(tag=="chicken")
				go = BlockBuilderInstantiate(defChickenPrefab, positionv, rotationv);
			else
			if(tag=="sheep")
				go = BlockBuilderInstantiate(defSheepPrefab, positionv, rotationv);
			else
			if(tag=="particle")
			{
				go = BlockBuilderInstantiate(defParticlePrefab, positionv, rotationv);
				// The same integer goes both to BlockSoundScript and, cast to BlockColor, to the
				// particle start colour. This keeps the stored value and the visible colour in
				// step, and DoStoreContruction later reads it back through getColor. The particle
				// prefab must carry both components.
				go.GetComponent<BlockSoundScript>().setColor(j);
				go.GetComponent<ParticleSystem>().startColor = BlockColorToUnityColor((BlockColor)j); 
			}
			else
			if(tag=="red_cylinder")
			{
				go = BlockBuilderInstantiate(defCylinderPrefab, positionv, rotationv);
				// Reading renderer.material gives this object its own material instance in Unity,
				// so changing the texture affects only this block, not others built from the same
				// prefab.
				go.renderer.material.mainTexture = (Texture2D)Resources.Load("red", typeof(Texture2D));    
			}
			else
			if(tag=="blue_cylinder")
			{
				go = BlockBuilderInstantiate(defCylinderPrefab, positionv, rotationv);
				go.renderer.material.mainTexture = (Texture2D)Resources.Load("blue", typeof(Texture2D));    
			}
			else
			if(tag=="green_cylinder")
			{
				go = BlockBuilderInstantiate(defCylinderPrefab, positionv, rotationv);
				go.renderer.material.mainTexture = (Texture2D)Resources.Load("green", typeof(Texture2D));
			}
			else
			if(tag=="yellow_cylinder")
			{
				go = BlockBuilderInstantiate(defCylinderPrefab, positionv, rotationv);
				go.renderer.material.mainTexture = (Texture2D)Resources.Load("yellow", typeof(Texture2D));
			}
			else
			if(tag=="brown_cylinder")
			{
				go = BlockBuilderInstantiate(defCylinderPrefab, positionv, rotationv);
				go.renderer.material.mainTexture = (Texture2D)Resources.Load("brown", typeof(Texture2D));
			}
			else
			if(tag=="orange_cylinder")
			{
				go = BlockBuilderInstantiate(defCylinderPrefab, positionv, rotationv);
				go.renderer.material.mainTexture = (Texture2D)Resources.Load("orange", typeof(Texture2D));
			}
			else
			if(tag=="white_cylinder")
			{
				go = BlockBuilderInstantiate(defCylinderPrefab, positionv, rotationv);
				go.renderer.material.mainTexture = (Texture2D)Resources.Load("white", typeof(Texture2D));
			}
			else
			if(tag=="black_cylinder")
			{
				go = BlockBuilderInstantiate(defCylinderPrefab, positionv, rotationv);
				go.renderer.material.mainTexture = (Texture2D)Resources.Load("black", typeof(Texture2D));
			}
			else
			if(tag=="grey_cylinder")
			{
				go = BlockBuilderInstantiate(defCylinderPrefab, positionv, rotationv);
				go.renderer.material.mainTexture = (Texture2D)Resources.Load("grey", typeof(Texture2D));
			}
			else
			if(tag=="pink_cylinder")
			{
				go = BlockBuilderInstantiate(defCylinderPrefab, positionv, rotationv);
				go.renderer.material.mainTexture = (Texture2D)Resources.Load("pink", typeof(Texture2D));
			}
			else
			if(tag=="purple_cylinder")
			{
				go = BlockBuilderInstantiate(defCylinderPrefab, positionv, rotationv);
				go.renderer.material.mainTexture = (Texture2D)Resources.Load("purple", typeof(Texture2D));
			}
			else
			if(tag=="lightpurple_cylinder")
			{
				go = BlockBuilderInstantiate(defCylinderPrefab, positionv, rotationv);
				go.renderer.material.mainTexture = (Texture2D)Resources.Load("lightpurple", typeof(Texture2D));
			}
			else
				if(tag=="lightgreen_cylinder")
			{
				go = BlockBuilderInstantiate(defCylinderPrefab, positionv, rotationv);
				go.renderer.material.mainTexture = (Texture2D)Resources.Load("lightgreen", typeof(Texture2D));
			}
			else
				if(tag=="lightblue_cylinder")
			{
				go = BlockBuilderInstantiate(defCylinderPrefab, positionv, rotationv);
				go.renderer.material.mainTexture = (Texture2D)Resources.Load("lightblue", typeof(Texture2D));
			}
			else
				if(tag=="turquoise_cylinder")
			{
				go = BlockBuilderInstantiate(defCylinderPrefab, positionv, rotationv);
				go.renderer.material.mainTexture = (Texture2D)Resources.Load("turquoise", typeof(Texture2D));
			}
			else
			if(tag=="red_hollowcube")
			{
				// Hollow cubes follow the same colour-prefix pattern as cylinders, using
				// defHollowCubePrefab instead.
				go = BlockBuilderInstantiate(defHollowCubePrefab, positionv, rotationv);
				go.renderer.material.mainTexture = (Texture2D)Resources.Load("red", typeof(Texture2D));    
			}
			else
				if(tag=="blue_hollowcube")
			{
				go = BlockBuilderInstantiate(defHollowCubePrefab, positionv, rotationv);
				go.renderer.material.mainTexture = (Texture2D)Resources.Load("blue", typeof(Texture2D));    
			}
			else
				if(tag=="green_hollowcube")
			{
				go = BlockBuilderInstantiate(defHollowCubePrefab, positionv, rotationv);
				go.renderer.material.mainTexture = (Texture2D)Resources.Load("green", typeof(Texture2D));
			}
			else
				if(tag=="yellow_hollowcube")
			{
				go = BlockBuilderInstantiate(defHollowCubePrefab, positionv, rotationv);
				go.renderer.material.mainTexture = (Texture2D)Resources.Load("yellow", typeof(Texture2D));
			}
			else
				if(tag=="brown_hollowcube")
			{
				go = BlockBuilderInstantiate(defHollowCubePrefab, positionv, rotationv);
				go.renderer.material.mainTexture = (Texture2D)Resources.Load("brown", typeof(Texture2D));
			}
			else
				if(tag=="orange_hollowcube")
			{
				go = BlockBuilderInstantiate(defHollowCubePrefab, positionv, rotationv);
				go.renderer.material.mainTexture = (Texture2D)Resources.Load("orange", typeof(Texture2D));
			}
			else
				if(tag=="white_hollowcube")
			{
				go = BlockBuilderInstantiate(defHollowCubePrefab, positionv, rotationv);
				go.renderer.material.mainTexture = (Texture2D)Resources.Load("white", typeof(Texture2D));
			}
			else
				if(tag=="black_hollowcube")
			{
				go = BlockBuilderInstantiate(defHollowCubePrefab, positionv, rotationv);
				go.renderer.material.mainTexture = (Texture2D)Resources.Load("black", typeof(Texture2D));
			}
			else
				if(tag=="grey_hollowcube")
			{
				go = BlockBuilderInstantiate(defHollowCubePrefab, positionv, rotationv);
				go.renderer.material.mainTexture = (Texture2D)Resources.Load("grey", typeof(Texture2D));
			}
			else
				if(tag=="pink_hollowcube")
			{
				go = BlockBuilderInstantiate(defHollowCubePrefab, positionv, rotationv);
				go.renderer.material.mainTexture = (Texture2D)Resources.Load("pink", typeof(Texture2D));
			}
			else
				if(tag=="purple_hollowcube")
			{
				go = BlockBuilderInstantiate(defHollowCubePrefab, positionv, rotationv);
				go.renderer.material.mainTexture = (Texture2D)Resources.Load("purple", typeof(Texture2D));
			}
			else
				if(tag=="lightpurple_hollowcube")
			{
				go = BlockBuilderInstantiate(defHollowCubePrefab, positionv, rotationv);
				go.renderer.material.mainTexture = (Texture2D)Resources.Load("lightpurple", typeof(Texture2D));
			}
			else
				if(tag=="lightgreen_hollowcube")
			{
				go = BlockBuilderInstantiate(defHollowCubePrefab, positionv, rotationv);
				go.renderer.material.mainTexture = (Texture2D)Resources.Load("lightgreen", typeof(Texture2D));
			}
			else
				if(tag=="lightblue_hollowcube")
			{
				go = BlockBuilderInstantiate(defHollowCubePrefab, positionv, rotationv);
				go.renderer.material.mainTexture = (Texture2D)Resources.Load("lightblue", typeof(Texture2D));
			}
			else
				if(tag=="turquoise_hollowcube")
			{
				go = BlockBuilderInstantiate(defHollowCubePrefab, positionv, rotationv);
				go.renderer.material.mainTexture = (Texture2D)Resources.Load("turquoise", typeof(Texture2D));
			}
			else
			{
				// Any other tag builds the default prefab and loads a texture named exactly like
				// the tag, so tag "red" loads the "red" resource. If no resource has that name,
				// Resources.Load returns null and the material gets no main texture.
				go = BlockBuilderInstantiate(defPrefab, positionv, rotationv);
				go.renderer.material.mainTexture = (Texture2D)Resources.Load(tag, typeof(Texture2D));    
			}
			
			// The scale must be set after instantiation, because the instantiate call only takes
			// position and rotation.
			go.transform.localScale = sizev;
			// Storing the tag on the object is what lets DoStoreContruction write the kind of
			// block back out. Unity only accepts tags defined in the project's tag list.
			go.tag = tag;
		}
	}
	
	/// <summary>
	/// Key layout: the bare slot number holds the block count, and each block uses
	/// "slot,index,field". For example, block 0 of slot 2 stores "2,0,positionx". Entries left from
	/// an earlier, larger save stay in PlayerPrefs but are never read, because loading stops at the
	/// stored count.
	/// </summary>
	private void DoStoreContruction(int slot)
	{		
		// The web player neither writes PlayerPrefs nor takes a screenshot here.
		if(Application.isWebPlayer) return;
		
		// first we store the number of blocks in the construction under the slot number
		string storeName = slot.ToString();
		// The count is written first because DoLoadStoredConstruction uses it as the loop bound.
		int count = arrayOfGameObjects.Count;
		PlayerPrefs.SetInt(storeName, count);
		
		for(int i=0;i<count;i++)
		{
			// Each element of arrayOfGameObjects must be a GameObject, or this cast throws.
			GameObject go = (GameObject)(arrayOfGameObjects[i]);
			
			// Rotation is saved as Euler angles, which Unity reports in the 0 to 360 range. The
			// loader rebuilds the same orientation with Quaternion.Euler.
			Vector3 v = go.transform.rotation.eulerAngles;
			storeName = slot.ToString()+","+i.ToString(); 
			PlayerPrefs.SetFloat( storeName +",rotationx", v.x);
			PlayerPrefs.SetFloat( storeName +",rotationy", v.y);
			PlayerPrefs.SetFloat( storeName +",rotationz", v.z);

			v = go.transform.position;
			PlayerPrefs.SetFloat( storeName +",positionx", v.x);
			PlayerPrefs.SetFloat( storeName +",positiony", v.y);
			PlayerPrefs.SetFloat( storeName +",positionz", v.z);
			
			v = go.transform.localScale;
			PlayerPrefs.SetFloat( storeName +",scalex", v.x);
			PlayerPrefs.SetFloat( storeName +",scaley", v.y);
			PlayerPrefs.SetFloat( storeName +",scalez", v.z);

			// The tag is the only record of the block's kind and colour. On load it selects the
			// same branch of the tag chain.
			PlayerPrefs.SetString( storeName +",tag", go.tag);

			// Only particle blocks store a colour. For other tags the loader never asks for one.
			if(go.tag=="particle")
			{
				PlayerPrefs.SetInt( storeName +",color", go.GetComponent<BlockSoundScript>().getColor());
			}
		}
		
		// and also create a screenshot of the construction
		if(slot!=0)
		if(count>0)
		{
			// A screenshot is taken only for slots other than 0 that hold at least one block. The
			// name "<slot>.png" in persistentDataPath is the same path WwwLoader checks.
			string imageName = slot.ToString()+".png";
			string path = Application.persistentDataPath + "/" + imageName;
			if(Debug.isDebugBuild) Debug.Log(path);
			
			// Deleting the previous image first means the old picture for this slot is not what a
			// later File.Exists check finds.
			if(File.Exists(path)) File.Delete(path);
			
			// On iOS, CaptureScreenshot takes a file name relative to persistentDataPath, while
			// other platforms get the full path. Both resolve to the same file.
			if(Application.platform == RuntimePlatform.IPhonePlayer)
				Application.CaptureScreenshot(imageName);
			else
				Application.CaptureScreenshot(path);
			
			
			// Slots 1 to 3 show the "empty" placeholder and enter the capture state. Other
			// non-zero slots get only the image file.
			switch(slot)
			{
				case 1:
					icon1 = LoadTexture("empty");
					Slot1State = StateEnum.capture;
					break;
				case 2:
					icon2 = LoadTexture("empty");
					Slot2State = StateEnum.capture;
					break;
				case 3:
					icon3 = LoadTexture("empty");
					Slot3State = StateEnum.capture;
					break;
			}
		}
	}
	
	//-----------------
	// LOAD CONSTRUCTION
	//-----------------
	private void DoLoadStoredConstruction(int slot)
	{
		// destroy and reset everything!
		ResetToys();
		// The old blocks are destroyed so the loaded construction is not added on top of them.
		CleanBlocks();
		
		// find out how many blocks are in the slot
		int count = PlayerPrefs.GetInt(slot.ToString(), 0);
		
		// A slot with no stored count reads as 0, so no block is built. The constructions view is
		// still closed at the end.
		string storeName = slot.ToString();
		float x,y,z;
		if(count>0)
		for(int i=0;i<count;i++)
		{
			storeName = slot.ToString()+","+i.ToString();
			// Missing keys read as 0. A missing scale therefore gives a zero-size block.
			x = PlayerPrefs.GetFloat(storeName + ",rotationx", 0);
			y = PlayerPrefs.GetFloat(storeName + ",rotationy", 0);
			z = PlayerPrefs.GetFloat(storeName + ",rotationz", 0);
			Quaternion rotationV = Quaternion.Euler(x,y,z);
			
			x = PlayerPrefs.GetFloat(storeName + ",positionx", 0);
			y = PlayerPrefs.GetFloat(storeName + ",positiony", 0);
			z = PlayerPrefs.GetFloat(storeName + ",positionz", 0);
			Vector3 positionV = new Vector3(x, y, z);			
			
			x = PlayerPrefs.GetFloat(storeName + ",scalex", 0);
			y = PlayerPrefs.GetFloat(storeName + ",scaley", 0);
			z = PlayerPrefs.GetFloat(storeName + ",scalez", 0);
			Vector3 scaleV = new Vector3(x, y, z);

	
			// A missing tag defaults to "red". That tag reaches the final else branch and builds
			// the default prefab with the "red" texture.
			string tag = PlayerPrefs.GetString(storeName + ",tag", "red");
			
			GameObject go;
			
			if(tag=="pig")
				go = BlockBuilderInstantiate(defPigPrefab, positionV, rotationV);
			else
			if(tag=="cow")
				go = BlockBuilderInstantiate(defCowPrefab, positionV, rotationV);
			else
				if(tag=="chicken")
				go = BlockBuilderInstantiate(defChickenPrefab, positionV, rotationV);
			else
				if(tag=="sheep")
				go = BlockBuilderInstantiate(defSheepPrefab, positionV, rotationV);
			else
			if(tag=="particle")
			{
				go = BlockBuilderInstantiate(defParticlePrefab, positionV, rotationV);

				// A particle saved without a colour key falls back to 1. The value feeds both the
				// sound script and the particle colour, as in LoadOnline.
				int color = PlayerPrefs.GetInt(storeName + ",color", 1);
				go.GetComponent<BlockSoundScript>().setColor(color);
				go.GetComponent<ParticleSystem>().startColor = BlockColorToUnityColor((BlockColor)color);
			}
			else
			if(tag=="red_cylinder")
			{
				go = BlockBuilderInstantiate(defCylinderPrefab, positionV, rotationV);
				go.renderer.material.mainTexture = (Texture2D)Resources.Load("red", typeof(Texture2D));    
			}
			else
			if(tag=="blue_cylinder")
			{
				go = BlockBuilderInstantiate(defCylinderPrefab, positionV, rotationV);
				go.renderer.material.mainTexture = (Texture2D)Resources.Load("blue", typeof(Texture2D));    
			}
			else
			if(tag=="green_cylinder")
			{
				go = BlockBuilderInstantiate(defCylinderPrefab, positionV, rotationV);
				go.renderer.material.mainTexture = (Texture2D)Resources.Load("green", typeof(Texture2D));
			}
			else
			if(tag=="yellow_cylinder")
			{
				go = BlockBuilderInstantiate(defCylinderPrefab, positionV, rotationV);
				go.renderer.material.mainTexture = (Texture2D)Resources.Load("yellow", typeof(Texture2D));
			}
			else
			if(tag=="brown_cylinder")
			{
				go = BlockBuilderInstantiate(defCylinderPrefab, positionV, rotationV);
				go.renderer.material.mainTexture = (Texture2D)Resources.Load("brown", typeof(Texture2D));
			}
			else
			if(tag=="orange_cylinder")
			{
				go = BlockBuilderInstantiate(defCylinderPrefab, positionV, rotationV);
				go.renderer.material.mainTexture = (Texture2D)Resources.Load("orange", typeof(Texture2D));
			}
			else
			if(tag=="white_cylinder")
			{
				go = BlockBuilderInstantiate(defCylinderPrefab, positionV, rotationV);
				go.renderer.material.mainTexture = (Texture2D)Resources.Load("white", typeof(Texture2D));
			}
			else
			if(tag=="black_cylinder")
			{
				go = BlockBuilderInstantiate(defCylinderPrefab, positionV, rotationV);
				go.renderer.material.mainTexture = (Texture2D)Resources.Load("black", typeof(Texture2D));
			}
			else
			if(tag=="grey_cylinder")
			{
				go = BlockBuilderInstantiate(defCylinderPrefab, positionV, rotationV);
				go.renderer.material.mainTexture = (Texture2D)Resources.Load("grey", typeof(Texture2D));
			}
			else
			if(tag=="pink_cylinder")
			{
				go = BlockBuilderInstantiate(defCylinderPrefab, positionV, rotationV);
				go.renderer.material.mainTexture = (Texture2D)Resources.Load("pink", typeof(Texture2D));
			}
			else
			if(tag=="purple_cylinder")
			{
				go = BlockBuilderInstantiate(defCylinderPrefab, positionV, rotationV);
				go.renderer.material.mainTexture = (Texture2D)Resources.Load("purple", typeof(Texture2D));
			}
			else
			if(tag=="lightpurple_cylinder")
			{
				go = BlockBuilderInstantiate(defCylinderPrefab, positionV, rotationV);
				go.renderer.material.mainTexture = (Texture2D)Resources.Load("lightpurple", typeof(Texture2D));
			}
			else
				if(tag=="lightgreen_cylinder")
			{
				go = BlockBuilderInstantiate(defCylinderPrefab, positionV, rotationV);
				go.renderer.material.mainTexture = (Texture2D)Resources.Load("lightgreen", typeof(Texture2D));
			}
			else
				if(tag=="lightblue_cylinder")
			{
				go = BlockBuilderInstantiate(defCylinderPrefab, positionV, rotationV);
				go.renderer.material.mainTexture = (Texture2D)Resources.Load("lightblue", typeof(Texture2D));
			}
			else
				if(tag=="turquoise_cylinder")
			{
				go = BlockBuilderInstantiate(defCylinderPrefab, positionV, rotationV);
				go.renderer.material.mainTexture = (Texture2D)Resources.Load("turquoise", typeof(Texture2D));
			}
			else
			if(tag=="red_hollowcube")
			{
				go = BlockBuilderInstantiate(defHollowCubePrefab, positionV, rotationV);
				go.renderer.material.mainTexture = (Texture2D)Resources.Load("red", typeof(Texture2D));    
			}
			else
				if(tag=="blue_hollowcube")
			{
				go = BlockBuilderInstantiate(defHollowCubePrefab, positionV, rotationV);
				go.renderer.material.mainTexture = (Texture2D)Resources.Load("blue", typeof(Texture2D));    
			}
			else
				if(tag=="green_hollowcube")
			{
				go = BlockBuilderInstantiate(defHollowCubePrefab, positionV, rotationV);
				go.renderer.material.mainTexture = (Texture2D)Resources.Load("green", typeof(Texture2D));
			}
			else
				if(tag=="yellow_hollowcube")
			{
				go = BlockBuilderInstantiate(defHollowCubePrefab, positionV, rotationV);
				go.renderer.material.mainTexture = (Texture2D)Resources.Load("yellow", typeof(Texture2D));
			}
			else
				if(tag=="brown_hollowcube")
			{
				go = BlockBuilderInstantiate(defHollowCubePrefab, positionV, rotationV);
				go.renderer.material.mainTexture = (Texture2D)Resources.Load("brown", typeof(Texture2D));
			}
			else
				if(tag=="orange_hollowcube")
			{
				go = BlockBuilderInstantiate(defHollowCubePrefab, positionV, rotationV);
				go.renderer.material.mainTexture = (Texture2D)Resources.Load("orange", typeof(Texture2D));
			}
			else
				if(tag=="white_hollowcube")
			{
				go = BlockBuilderInstantiate(defHollowCubePrefab, positionV, rotationV);
				go.renderer.material.mainTexture = (Texture2D)Resources.Load("white", typeof(Texture2D));
			}
			else
				if(tag=="black_hollowcube")
			{
				go = BlockBuilderInstantiate(defHollowCubePrefab, positionV, rotationV);
				go.renderer.material.mainTexture = (Texture2D)Resources.Load("black", typeof(Texture2D));
			}
			else
				if(tag=="grey_hollowcube")
			{
				go = BlockBuilderInstantiate(defHollowCubePrefab, positionV, rotationV);
				go.renderer.material.mainTexture = (Texture2D)Resources.Load("grey", typeof(Texture2D));
			}
			else
				if(tag=="pink_hollowcube")
			{
				go = BlockBuilderInstantiate(defHollowCubePrefab, positionV, rotationV);
				go.renderer.material.mainTexture = (Texture2D)Resources.Load("pink", typeof(Texture2D));
			}
			else
				if(tag=="purple_hollowcube")
			{
				go = BlockBuilderInstantiate(defHollowCubePrefab, positionV, rotationV);
				go.renderer.material.mainTexture = (Texture2D)Resources.Load("purple", typeof(Texture2D));
			}
			else
				if(tag=="lightpurple_hollowcube")
			{
				go = BlockBuilderInstantiate(defHollowCubePrefab, positionV, rotationV);
				go.renderer.material.mainTexture = (Texture2D)Resources.Load("lightpurple", typeof(Texture2D));
			}
			else
				if(tag=="lightgreen_hollowcube")
			{
				go = BlockBuilderInstantiate(defHollowCubePrefab, positionV, rotationV);
				go.renderer.material.mainTexture = (Texture2D)Resources.Load("lightgreen", typeof(Texture2D));
			}
			else
				if(tag=="lightblue_hollowcube")
			{
				go = BlockBuilderInstantiate(defHollowCubePrefab, positionV, rotationV);
				go.renderer.material.mainTexture = (Texture2D)Resources.Load("lightblue", typeof(Texture2D));
			}
			else
				if(tag=="turquoise_hollowcube")
			{
				go = BlockBuilderInstantiate(defHollowCubePrefab, positionV, rotationV);
				go.renderer.material.mainTexture = (Texture2D)Resources.Load("turquoise", typeof(Texture2D));
			}
			else
			{
				go = BlockBuilderInstantiate(defPrefab, positionV, rotationV);
				go.renderer.material.mainTexture = (Texture2D)Resources.Load(tag, typeof(Texture2D));    
			}
			
			
			
			// Scale and tag are applied after the tag chain, as in LoadOnline, so the rebuilt
			// block can be saved again unchanged.
			go.transform.localScale = scaleV;
			go.tag = tag;
		}
		// Closes the constructions view after every call, including when the slot was empty.
		showConstructions = false;
	}
	
	/// <summary>
	/// Meant to be polled. It acts only once slot 1 is waiting on its request and that request has
	/// finished. It then takes the texture as the slot icon and as const_icon, and sets the state
	/// to none so the same request is not applied twice.
	/// </summary>
	private void SetIcon1()
	{
		if(Slot1State==StateEnum.wwww && www1local.isDone)
		{
			icon1 = www1local.texture;
			Slot1State = StateEnum.none;
			const_icon = icon1;
		}
	}
	/// <summary>
	/// Same as SetIcon1, for slot 2 and its own request and icon.
	/// </summary>
	private void SetIcon2()
	{
		if(Slot2State==StateEnum.wwww && www2local.isDone)
		{
			icon2 = www2local.texture;
			Slot2State = StateEnum.none;
			const_icon = icon2;
		}
	}	
	/// <summary>
	/// Same as SetIcon1, for slot 3.
	/// </summary>
	private void SetIcon3()
	{
		if(Slot3State==StateEnum.wwww && www3local.isDone)
		{
			icon3 = www3local.texture;
			Slot3State = StateEnum.none;
			const_icon = icon3;
		}
	}	
	
	/// <summary>
	/// Works like SetIcon1 but reads wwwOnlineIcon1 into icon1o. It also raises
	/// bCaptureOnlineComplete when the texture arrives.
	/// </summary>
	private void SetIcon1o()
	{
		if(Slot1oState==StateEnum.wwww && wwwOnlineIcon1.isDone)
		{
			icon1o = wwwOnlineIcon1.texture;
			Slot1oState = StateEnum.none;
			bCaptureOnlineComplete = true;
			const_icon = icon1o;
		}
	}
	
	/// <summary>
	/// Online counterpart for slot 2, with the same completion flag.
	/// </summary>
	private void SetIcon2o()
	{
		if(Slot2oState==StateEnum.wwww && wwwOnlineIcon2.isDone)
		{
			icon2o = wwwOnlineIcon2.texture;
			Slot2oState = StateEnum.none;
			bCaptureOnlineComplete = true;
			const_icon = icon2o;
		}
	}	
	
	/// <summary>
	/// Online counterpart for slot 3, with the same completion flag.
	/// </summary>
	private void SetIcon3o()
	{
		if(Slot3oState==StateEnum.wwww && wwwOnlineIcon3.isDone)
		{
			icon3o = wwwOnlineIcon3.texture;
			Slot3oState = StateEnum.none;
			bCaptureOnlineComplete = true;
			const_icon = icon3o;
		}
	}	
	
	/// <summary>
	/// A coroutine that builds the same "&lt;slot&gt;.png" path DoStoreContruction writes. If the
	/// file is missing, or the slot is not 1 to 3, it ends without changing any state.
	/// </summary>
	private IEnumerator WwwLoader(int slot)
	{
		string path = Application.persistentDataPath + "/" + slot.ToString()+".png";
		
		if(File.Exists(path))
		{
			string url = "file://" + path;
			
			switch(slot)
			{
				case 1:
					// The state becomes wwww before yielding, so a polled SetIcon method can see
					// the request and take its texture once isDone is true.
					www1local = new WWW(url);
					Slot1State = StateEnum.wwww;
					// Yielding a WWW suspends the coroutine until the request completes.
					yield return www1local;
					break;
				case 2:
					www2local = new WWW(url);
					Slot2State = StateEnum.wwww;
					yield return www2local;
					break;
				case 3:
					www3local = new WWW(url);
					Slot3State = StateEnum.wwww;
					yield return www3local;
					break;
			}
		}
	}	
	
	
	//-----------------
	// RESET TOYS
	//-----------------
	private void ResetToys()
	{
		// Puts every toy back at a fixed start pose. Both loaders call it so a construction always
		// starts with toys in the same places.
		ResetCar();
		
		// reset train
		train.transform.position = new Vector3(0,0.7f,-12);
		train.transform.rotation = Quaternion.Euler(0,90,0);
		Train tr = train.GetComponent<Train>();
		// Clearing runTrain stops the train, so it does not drive off from its reset position.
		tr.runTrain = false;
		
		// The first wagon is placed behind the engine with a rotation of its own.
		train_wagon1.transform.position = new Vector3(-3.2f,0.7f,-12f);
		train_wagon1.transform.rotation = Quaternion.Euler(0,105,0);
		
		
		// reset ball
		ball.transform.position = new Vector3(-4.6f, 1.1f, -15.5f);
		// Zeroing linear and angular velocity after moving the ball stops physics from carrying
		// its old momentum into the new position.
		ball.rigidbody.velocity = new Vector3(0,0,0);
		ball.rigidbody.angularVelocity = new Vector3(0,0,0);
		// current_ball returns to 1 whenever the toys are reset.
		current_ball = 1;

		// reset small balls
		small_ball1.transform.position = new Vector3(18f, 0.5f, 0f);
		// Each small ball is moved to a fixed point and stopped the same way as the large ball.
		small_ball1.rigidbody.velocity = new Vector3(0,0,0);
		small_ball1.rigidbody.angularVelocity = new Vector3(0,0,0);

		small_ball2.transform.position = new Vector3(-16f, 12.8f, -17f);
		small_ball2.rigidbody.velocity = new Vector3(0,0,0);
		small_ball2.rigidbody.angularVelocity = new Vector3(0,0,0);

		small_ball3.transform.position = new Vector3(-10f, 12.8f, -18.5f);
		small_ball3.rigidbody.velocity = new Vector3(0,0,0);
		small_ball3.rigidbody.angularVelocity = new Vector3(0,0,0);
	}	
}
