/*
 * Holds the shared state of a block-building scene: the selected block type, color, number mode
 * and animal, window and button sizes, open-window flags, toy objects and save-slot status. Blocks
 * created through BlockBuilderInstantiate are recorded in arrayOfGameObjects. CleanBlocks destroys
 * the recorded blocks, and SaveOnline turns each one into text. Toolbar icons come from
 * LoadTexture, which caches Resources textures by name in a static dictionary shared by every
 * instance. Online saving is a chain: SaveOnline builds the upload text and starts a screenshot,
 * the name prompt calls UploadNameEntered, and that starts the Upload coroutine; each upload or
 * download stores its WWW request in a field and sets a listen flag.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System.IO;

public partial class BlockBuilderScript : MonoBehaviour {

	private static bool freeVersion = false;

	private static bool fullVersion = false;
	private static bool isIphone = false;

	private static ActionType actionType = ActionType.place;
	private float horizontalDefault = 1024f;
	private float verticalDefault = 768f;
	private bool mouseEventSend = false;
	private bool ignorePress;
	private float pressTime;
	private UnityEngine.Vector3 mouse_position;
	
	/// <summary>
	/// Has no initializer, so a list must be assigned before BlockBuilderInstantiate, CleanBlocks
	/// or SaveOnline touches it; CleanBlocks replaces it with a fresh list after destroying its
	/// contents.
	/// </summary>
	private System.Collections.ArrayList arrayOfGameObjects;

	public GameObject defPrefab;
	public GameObject defRotatePrefab;
	public GameObject defCylinderPrefab;
	public GameObject defParticlePrefab;
	public GameObject defParticleEffectPrefab;
	public GameObject defHollowCubePrefab;
	public GameObject defCarPrefab;
	public GameObject defTrainPrefab;
	public GameObject defTrainWagonPrefab;
	public GameObject defPigPrefab;
	public GameObject defCowPrefab;
	public GameObject defSheepPrefab;
	public GameObject defChickenPrefab;
	public GameObject defSquarePrefab;

	private int max_place_block_height = 15;
	private int max_blocks = 150;
	
	public int CowPushForce = 2000;

	public Font ariel16Font;
	public Font ariel32Font;
	
	private static Font smallFont;
	private static Font largeFont;

	public static string debugText = " ";

	/// <summary>
	/// Static cache of textures keyed by resource name, shared across instances; a name whose load
	/// returned null is stored too, so it is never retried.
	/// </summary>
	private static Dictionary<string, Texture2D> textures = new Dictionary<string, Texture2D>();
	
	/// <summary>
	/// block_icon and color_icon are static, so the Set*Texture methods update the icons seen by
	/// every instance.
	/// </summary>
	private static Texture2D block_icon;
	private static Texture2D color_icon;
	private Texture2D const_icon;

	private static int main_button_width = 100;
	private static int main_button_height = 100;
	private static int main_margin = 24;

	/// <summary>
	/// Default window size; SetMenuAndGUISizes shrinks it to 455x525 for 640- or 320-pixel screens,
	/// and because it is static the change stays for later instances.
	/// </summary>
	private static int window_width = 600;
	private static int window_height = 680;
	private static int window_header_height = 20;

	private static int window_colors_width = 580;
	private static int window_colors_height = 600;
	
	private static int window_number_width = 440;
	private static int window_number_height = 605;

	private static int window_animal_width = 300;
	private static int window_animal_height = 320;
	
	private static int window_block_width = 580;
	private static int window_block_height = 520;
	
	private static int window_instruct_width = 580;
	private static int window_instruct_height = 640;

	private static int block_button_width = 120;
	private static int block_button_height = 120;
	private static int block_text_height = 30;
	private static int block_margin = 20;
	private static int block_v_margin = 8;
	
	private static int const_button_width = 120;
	private static int const_button_height = 120;
	private static int const_text_height = 30;
	private static int const_margin = 24;
	private static int const_v_margin = 8;
	
	private static int gui_saved_margin = 17;
	private static int saved_group_margin = 6;
	private static int saved_margin = 20;
	
	private static int loadsave_margin = 24;
	
	private static int window_load_width = 455;
	private static int window_load_height = 520;
	
	private static int window_save_width = 455;
	private static int window_save_height = 520;
	
	private static int window_inapp_width = 600;
	private static int window_inapp_height = 400;
	
	private static int gui_button_width = 200;
	private static int gui_button_height = 40;
	private static int gui_button_margin = 16;
	private static int gui_header_height = 36;

	/// <summary>
	/// isInMenu reports true while any of these seven window flags is set.
	/// </summary>
	private static bool showBlockTypes = false;
	private static bool showBlockColor = false;
	private static bool showInstructions = false;
	private static bool showInApp = false;
	private static bool showLoad = false;
	private static bool showSave = false;
	private static bool showConstructions = false;
	
	/// <summary>
	/// The int value of each selection is used as an index into the matching Tag array below.
	/// </summary>
	private static BlockType blockType = BlockType.cube;
	private static BlockColor blockColor = BlockColor.random;
	private static BlockAnimal blockAnimal = BlockAnimal.cow;
	private static BlockNumber blockNumber = BlockNumber.count;
	
	private static int cubeIconShown = 0;
	
	// colors
	
	public static string[] TagColorArray = new string[]{"random", "red", "yellow", "green", "blue", "orange", "brown", "grey", "white", "black", "pink", "purple", "lightpurple", "lightgreen", "lightblue", "turquoise"};
	/// <summary>
	/// Has no "random" entry, so index i here matches index i+1 in TagColorArray; the hollow-cube
	/// array follows the same layout.
	/// </summary>
	public static string[] TagColorCylinderArray = new string[]{ "red_cylinder", "yellow_cylinder", "green_cylinder", "blue_cylinder", "orange_cylinder", "brown_cylinder", "grey_cylinder", "white_cylinder", "black_cylinder", "pink_cylinder", "purple_cylinder", "lightpurple_cylinder", "lightgreen_cylinder", "lightblue_cylinder", "turquoise_cylinder"};
	public static string[] TagColorHollowCubeArray = new string[]{ "red_hollowcube", "yellow_hollowcube", "green_hollowcube", "blue_hollowcube", "orange_hollowcube", "brown_hollowcube", "grey_hollowcube", "white_hollowcube", "black_hollowcube", "pink_hollowcube", "purple_hollowcube", "lightpurple_hollowcube", "lightgreen_hollowcube", "lightblue_hollowcube", "turquoise_hollowcube" };

	/// <summary>
	/// Indexed both by blockNumber (the mode icon) and by current_number (the digit shown on the
	/// block); "count" sits at 0.
	/// </summary>
	public static string[] TagNumberArray = new string[]{ "count", "no1", "no2", "no3", "no4", "no5", "no6", "no7", "no8", "no9", "noO", "noX" };

	/// <summary>
	/// Indexed by blockAnimal in SetAnimalTexture.
	/// </summary>
	private static string[] TagAnimalArray = new string[]{ "cow", "pig", "sheep", "chicken" };

	// GUI
	private Rect myWindowRect;
	private Rect myBlockWindowRect;
	private Rect myColorWindowRect;
	private Rect myNumberWindowRect;
	private Rect myAnimalWindowRect;
	private Rect myInstrWindowRect;
	private Rect myInAppWindowRect;
	private Rect myLoadWindowRect;
	private Rect mySaveWindowRect;
	
	private InetLoad inetLoad = InetLoad.choice;

	/// <summary>
	/// Slot1State to Slot3State belong to the local slots; the "o" states belong to the online
	/// slots, which SaveOnline sets to capture and OnlineIconLoader sets to wwww.
	/// </summary>
	private StateEnum Slot1State;
	private StateEnum Slot2State;
	private StateEnum Slot3State;

	private StateEnum Slot1oState;
	private StateEnum Slot2oState;
	private StateEnum Slot3oState;

	private Texture2D icon1;
	private Texture2D icon2;
	private Texture2D icon3;
	
	private Texture2D icon1o;
	private Texture2D icon2o;
	private Texture2D icon3o;
	
	private WWW www1local;
	private WWW www2local;
	private WWW www3local;
	private WWW wwwOnlineIcon1;
	private WWW wwwOnlineIcon2;
	private WWW wwwOnlineIcon3;
	/// <summary>
	/// Reset to false by SaveOnline each time a new screenshot is started.
	/// </summary>
	private bool bCaptureOnlineComplete;
	
	private bool bFacebook = false;
	
	private WWW wwwUpload;
	private WWW wwwDownload;

	/// <summary>
	/// Set to true as soon as the matching request is created, right after wwwUpload or wwwDownload
	/// is assigned.
	/// </summary>
	private bool listenUpload;
	private bool listenDownload;
	
	/// <summary>
	/// Built by SaveOnline from the placed blocks and sent as the "up" field by Upload.
	/// </summary>
	private string uploadString;
	/// <summary>
	/// Remembers the last prompt handler subscribed, so ShowPromptWithOneField can unsubscribe it
	/// before adding a new one.
	/// </summary>
	private System.Action<string> promptHandler;
	
	/// <summary>
	/// Chosen in SaveOnline and read later in UploadNameEntered, so it carries the slot across the
	/// name prompt.
	/// </summary>
	private int currentOnlineSlot;
	
	private string deviceUniqueIdentifier;
	
	private string currentCid;
	
	private string constructionNameO1;
	private string constructionNameO2;
	private string constructionNameO3;
	private string currentConstructionName;
	
	private bool facebookInProgress = false;
	
	private bool purchaseInProgress = false;
	private bool billingSupported = false;
	
	// server calls
	private string urlblockbuilder = "http://server.example/blockbuilder/server/blockbuilder.php";
	
	/// <summary>
	/// In these formats, {0} is the device identifier and {1} is the slot number or the search
	/// text.
	/// </summary>
	private string urlDownloadBySlot = "http://server.example/blockbuilder/server/blockbuilder.php?did={0}&cmd=DownSlot&slot={1}";
	private string urlDownloadRandom = "http://server.example/blockbuilder/server/blockbuilder.php?did={0}&cmd=Random";
	private string urlSearch = "http://server.example/blockbuilder/server/blockbuilder.php?did={0}&cmd=Search&search={1}";

	private string facebookAppId = "YOUR_FACEBOOK_APP_ID";

	// in app purchase
	private string upgradeProductId = "com.cyneren.blockbuilderfree.upgrade";

	private string purchaseFailedTitle = "Purchase error";
	private string puchaseCancelledTitle = "Purchase cancelled";
	private string billingUnsupported = "Billing unsupported";
	
	private string[] liteText = new string[] {"Paid\nOnly", "Kun i\nKøbt"};
	
	private static BlockColor current_color;
	private static BlockNumber current_number;
	private static bool current_gameswitch = true;
	
	private static AudioClip[] numberSounds1;
	private static AudioClip[] numberSounds2;

	private static GameObject ball;
	private static GameObject small_ball1;
	private static GameObject small_ball2;
	private static GameObject small_ball3;
	
	private static GameObject car;
	private static GameObject train;
	private static GameObject train_wagon1;

	/// <summary>
	/// Either 0 or 1; RemoteTouched toggles it on each accepted touch and ResetCar sets it back to
	/// 0.
	/// </summary>
	private static int car_direction;
	private static int current_ball;

	private static AudioSource carAudioSource;
	private static AudioClip CarSound;

    // /////////////////////////////////////////////////////////////////////////
    // Plugin interface
    // /////////////////////////////////////////////////////////////////////////
	
   	private void HideActivityView ()
	{
    }
	
	private void ShowActivityView ()
	{
    }
	
	/// <summary>
	/// One button shows a single-button alert; any other length uses the first two buttons, so
	/// extra entries are ignored and an empty array throws IndexOutOfRangeException.
	/// </summary>
	private void ShowAlertWithTitleMessageAndButtons(string title, string message, string[] buttons)
    {
		if (buttons.Length == 1)
		{
			EtceteraAndroid.showAlert(title, message, buttons[0]);
		}
		else
		{
        	EtceteraAndroid.showAlert(title, message, buttons[0], buttons[1]);
		}
    }

	private void ShowPromptWithOneField(string title, string message, System.Action<string> handler)
    {
		// The handler removes itself when a name is entered (see UploadNameEntered); the handler
		// of an earlier prompt that got no name is removed here, so only this prompt's one runs.
		RemovePromptHandler(promptHandler);
		promptHandler = handler;
		EtceteraAndroidManager.promptFinishedWithTextEvent += handler;
		// A Danish system language gets Danish button labels; every other language gets English
		// ones.
		string yesString = (Application.systemLanguage == SystemLanguage.Danish) ? "Ja" : "Yes";
		string noString = (Application.systemLanguage == SystemLanguage.Danish) ? "Nej" : "No";
		EtceteraAndroid.showAlertPrompt(title, message, string.Empty, string.Empty, yesString, noString);
    }

    private void RemovePromptHandler(System.Action<string> handler)
    {
        // Removing a delegate that is not subscribed, or a null one, leaves a C# event unchanged,
        // so this is harmless when no handler was registered.
        EtceteraAndroidManager.promptFinishedWithTextEvent -= handler;
    }

    // /////////////////////////////////////////////////////////////////////////
    // Networking
    // /////////////////////////////////////////////////////////////////////////

	private IEnumerator Upload(int slot, string name)
	{
		// Each value is escaped with EscapeURL before it is added, and the form is posted to
		// urlblockbuilder with the command "Up".
		WWWForm form = new WWWForm();
		form.AddField("cmd", WWW.EscapeURL("Up"));
		form.AddField("did", WWW.EscapeURL(deviceUniqueIdentifier));
		form.AddField("slot", WWW.EscapeURL(slot.ToString()));
		form.AddField("name", WWW.EscapeURL(name));
		form.AddField("up", WWW.EscapeURL(uploadString));

		wwwUpload = new WWW(urlblockbuilder, form);
		// The request field and the listen flag are set before the yield, so they are in place
		// from the moment the request starts.
		listenUpload = true;

		yield return wwwUpload;
	}
	
	private IEnumerator DownloadBySlot(int slot)
	{
		string url = string.Format(urlDownloadBySlot, deviceUniqueIdentifier, slot);
		wwwDownload = new WWW(url);
		listenDownload = true;

		ShowActivityView();
		
		yield return wwwDownload;
	}
	
	private IEnumerator DownloadRandom()
	{
		string url = string.Format(urlDownloadRandom, deviceUniqueIdentifier);
		wwwDownload = new WWW(url);
		listenDownload = true;
		
		yield return wwwDownload;
	}

	private IEnumerator DownloadSearch(string searchString)
	{
		// A null or empty search string is inserted unescaped (string.Format writes null as
		// nothing); any other text is URL-escaped first.
		string url = string.Format(urlSearch, deviceUniqueIdentifier, string.IsNullOrEmpty(searchString) ? searchString : WWW.EscapeURL(searchString));
		wwwDownload = new WWW(url);
		listenDownload = true;
		
		yield return wwwDownload;
	}
	
    // /////////////////////////////////////////////////////////////////////////
    // Logic
    // /////////////////////////////////////////////////////////////////////////

	private void SetMenuAndGUISizes()
	{
		smallFont = ariel16Font;
		largeFont = ariel32Font;

		// GUI
		if (Screen.width == 640 || Screen.height == 640 || Screen.width == 320 || Screen.height == 320)
		{
			window_width = 455;
			window_height = 525;
		}
	}
	
	//Error passing, there is other ways, but time constraint
	public void setDebugText(string dText)
	{
		debugText = dText;
	}
	
	public bool isInMenu(){
		if ((showBlockTypes) || (showConstructions) || (showInstructions) || (showInApp) || (showLoad) || (showSave) || (showBlockColor)) 
			return true;
		return false;
	}

	public static void StopCarSound()
	{
		// carAudioSource must already be assigned, or this call throws.
		carAudioSource.Stop();
	}

	private static void ResetCar()
	{
		car_direction = 0;
		// Puts the car back at a fixed start pose and zeroes both velocities, so no motion left
		// over from physics carries into the reset.
		car.transform.position = new Vector3(-15,1.1f, -8);
		car.transform.rotation = Quaternion.Euler(270, 330, 180);
		car.rigidbody.velocity = new Vector3(0,0,0);
		car.rigidbody.angularVelocity = new Vector3(0,0,0);
	}
	
	private static void RemoteTouched()
	{
		// The clip is loaded from Resources on the first touch only, then reused.
		if (CarSound == null)
			CarSound = Resources.Load("sound_car") as AudioClip;
		
		carAudioSource.PlayOneShot(CarSound);

		// The push only happens while the car is below y=3 and roughly upright: euler x within 45
		// degrees of 270 and euler z within 45 degrees of 0.
		if (car.transform.position.y < 3)
		{
			if (car.transform.eulerAngles.x < 315 && car.transform.eulerAngles.x > 225)
			{
				if (car.transform.eulerAngles.z < 45 || car.transform.eulerAngles.z > 315)
				{
					Vector3 currentDirection;
					
					// Alternates direction: with car_direction 0 it pushes along local left and
					// sets 1; the next accepted touch pushes along local right and sets 0.
					if (car_direction > 0)
					{
						car_direction = 0;
						currentDirection = car.transform.TransformDirection(Vector3.right);
					}
					else
					{
						car_direction = 1;
						currentDirection = car.transform.TransformDirection(Vector3.left);
					}
					
					float X_rotation;
					
					// X_rotation adds up the tilt away from x=270 and away from z=0, e.g. x=260
					// and z=10 give 10+10=20.
					if ( car.transform.eulerAngles.x < 270 )
					{
						X_rotation = 270 - car.transform.eulerAngles.x;
					}
					else
					{
						X_rotation = car.transform.eulerAngles.x - 270;
					}
					
					if ( car.transform.eulerAngles.z < 45 )
					{
						X_rotation = X_rotation + car.transform.eulerAngles.z;
					}
					else
					{
						X_rotation = X_rotation + (360 - car.transform.eulerAngles.z);
					}

					// The tilt is under 90, so the factor stays between 90 and 180; with the tilt
					// of 20 the unit direction is scaled by 200*160=32000, and steeper tilts give
					// weaker pushes.
					car.rigidbody.AddForce(currentDirection * 200 * (180-X_rotation));
				}
			}
		}
	}

	private static void SetAnimalTexture()
	{
		// The animal name is also the texture name, e.g. the index of "pig" loads "pig".
		color_icon = LoadTexture(TagAnimalArray[(int)blockAnimal]);
	}
	
	/// <summary>
	/// The "count" number mode shows the currently selected digit. Tic-tac-toe shows O or X, and
	/// "four" shows a red or blue cylinder, depending on current_gameswitch.
	/// </summary>
	private static void SetNumberTexture()
	{
		string block_texture_name;
	
		if (blockNumber == BlockNumber.count)
		{
			color_icon = LoadTexture("count");
			block_texture_name = TagNumberArray[(int)current_number] + "_icon";
		}
		else if (blockNumber == BlockNumber.tictac)
		{
			color_icon = LoadTexture("tictac_icon");

			if (current_gameswitch)
			{
				block_texture_name = "noO_icon";
			} 
			else{
				block_texture_name = "noX_icon";
			}
			
		}
		else if (blockNumber == BlockNumber.four)
		{
			color_icon = LoadTexture("four_icon");

			if (current_gameswitch)
			{
				block_texture_name = "cylinder_red";
			} 
			else{
				block_texture_name = "cylinder_blue";
			}
			
		}
		else
		{	
			// Any other mode uses its own tag as the mode icon and shows the current digit, e.g.
			// current_number 3 loads "no3_icon".
			color_icon = LoadTexture(TagNumberArray[(int)blockNumber]);
			block_texture_name = TagNumberArray[(int)current_number] + "_icon";
		}
		block_icon = LoadTexture(block_texture_name);
	}
	
	private static void SetColorTexture()
	{
		string block_texture_name;
		
		if (blockType == BlockType.cube)
		{
			// Cubes and cylinders join a shape prefix to the current color name, e.g.
			// current_color 1 gives "cube_red".
			block_texture_name = "cube_" + TagColorArray[(int)current_color];
		}
		else if (blockType == BlockType.cylinder)
		{
			block_texture_name = "cylinder_" + TagColorArray[(int)current_color];
		}
		else if (blockType == BlockType.cube_hollow)
		{
			// Hollow cubes and particles use one fixed icon whatever the color; every other type
			// falls through to the "cube3_" prefix.
			block_texture_name = "cube_hollow_icon";
		}
		else if (blockType == BlockType.particle)
		{
			block_texture_name = "particle_icon";
		}
		else
		{
			block_texture_name = "cube3_" + TagColorArray[(int)current_color];
		}
		block_icon = LoadTexture(block_texture_name);
	}
	
	private static void SetColorIcon()
	{
		// Shows the selected color itself, where index 0 loads the "random" texture.
		color_icon = LoadTexture(TagColorArray[(int)blockColor]);
	}
	
	private GameObject BlockBuilderInstantiate(GameObject original, Vector3 position, Quaternion rotation)
	{
		// Only objects made here are tracked, so objects created with plain Instantiate are
		// neither cleared by CleanBlocks nor saved by SaveOnline.
		GameObject newObject = (GameObject)Instantiate(original, position, rotation);
		
		arrayOfGameObjects.Add(newObject);

		return newObject;
	}

	private static Texture2D LoadTexture(string textureName)
	{
		Texture2D texture = null;
		
		// The first request for a name loads it from Resources and caches it; later requests
		// return the cached entry.
		if (textures.ContainsKey(textureName))
		{
			texture = (Texture2D)textures[textureName];
		}
		else
		{
			texture = (Texture2D)Resources.Load(textureName, typeof(Texture2D));
			textures.Add(textureName, texture);
		}
		return texture;
	}

	private void CleanBlocks()
	{
		foreach (GameObject go in arrayOfGameObjects) 
		{
			// Unity's Destroy takes effect at the end of the frame, so the objects still exist for
			// the rest of this frame.
			Destroy(go);
		}
		
		// A new list is assigned rather than cleared, so the destroyed objects are not kept.
		arrayOfGameObjects = new ArrayList();
	}
	
	private void LoadDefaultConstruction(int construction)
	{
		// Toys are reset and all tracked blocks removed before building, so every preset starts
		// from an empty scene.
		ResetToys();
		CleanBlocks();
		
		showConstructions = false;

		// Only numbers 1 to 13 build a preset; any other value leaves the scene empty after the
		// cleanup.
		switch(construction)
		{
		case 1:
			SetTower();
			break;
		case 2:
			SetPilars();
			break;
		case 3:
			SetNumbers();
			break;
		case 4:
			SetFort();
			break;
		case 5:
			SetBridge();
			break;
		case 6:
			SetFarm();
			break;
		case 7:
			SetCastle();
			break;
		case 8:
			SetGiraffe();
			break;
		case 9:
			SetElephant();
			break;
		case 10:
			SetFiretruck();
			break;
		case 11:
			SetPlane();
			break;
		case 12:
			SetCityscape();
			break;
		case 13:
			SetSmallFarm();
			break;
		}
	}
		
	private void LoadStoredConstruction(int construction)
	{
		showLoad = false;
		
		// The online-load choice goes back to its start value before the stored construction is
		// loaded.
		inetLoad = InetLoad.choice;
		DoLoadStoredConstruction(construction);
	}
	
	private void SaveConstruction(int construction)
	{
		showSave = false;
		
		DoStoreContruction(construction);
	}
	
	private void SaveOnline(int slot)
	{	
		// Returns at once in the web player, with no screenshot or prompt.
		if (Application.isWebPlayer) return;
	
		ShowActivityView();
	
		uploadString = string.Empty;
		currentOnlineSlot = slot;

		// Each tracked object adds five ';'-terminated fields: tag, color id, position, euler
		// rotation and local scale.
		foreach (GameObject go in arrayOfGameObjects) 
		{
			uploadString += go.tag + ";";
			int colorID;
			// Only "particle" objects read a color from BlockSoundScript; every other tag is
			// written with color id 1.
			if (go.tag == "particle")
				colorID = go.GetComponent<BlockSoundScript>().getColor();
			else
				colorID = 1;
			
			uploadString += colorID.ToString().Trim() + ";";

			uploadString += go.transform.position.ToString().Trim() + ";";
			
			Vector3 vec = go.transform.rotation.eulerAngles;
			uploadString += vec.ToString().Trim() + ";";

			Vector3 scale = go.transform.localScale;
			uploadString += scale.ToString().Trim() + ";";
		}

		// The screenshot for slot 2, for example, is "2o.png" in persistentDataPath, the same path
		// OnlineIconLoader reads.
		string imageFilename = slot.ToString() + "o.png";
		string imageFullpath = Application.persistentDataPath + "/" + imageFilename;
		
		if (Debug.isDebugBuild)
			Debug.Log(imageFullpath);
		
		// The old image is deleted first, so File.Exists in OnlineIconLoader stays false until the
		// new capture has been written.
		if (File.Exists(imageFullpath))
		{
			File.Delete(imageFullpath);
		}
		
		if (Application.platform == RuntimePlatform.IPhonePlayer)
		{
			// iPhone is given only the file name; other platforms get the full path.
			Application.CaptureScreenshot(imageFilename);
		}
		else
		{
			Application.CaptureScreenshot(imageFullpath);
		}
		
		bCaptureOnlineComplete = false;
		
		// While the capture is pending, the slot shows the "empty" texture and enters the capture
		// state; slots other than 1 to 3 change nothing here.
		switch (currentOnlineSlot) {
			case 1:
				icon1o = LoadTexture("empty");
				Slot1oState = StateEnum.capture;
				break;
			case 2:
				icon2o = LoadTexture("empty");
				Slot2oState = StateEnum.capture;
				break;
			case 3:
				icon3o = LoadTexture("empty");
				Slot3oState = StateEnum.capture;
				break;
			default:
				break;
		}
	
		HideActivityView();
		string title = (Application.systemLanguage == SystemLanguage.Danish) ? "Navngiv din konstruktion" : "Name your construction";
		string msg = (Application.systemLanguage == SystemLanguage.Danish) ? "husk det er et spil til børn!" : "remember this game is for kids!";
		
		// The upload does not start here; it starts only once the prompt returns a name to
		// UploadNameEntered.
		ShowPromptWithOneField(title, msg, UploadNameEntered);	
	}
	
	private void UploadNameEntered(string name)
	{
		// Unsubscribes first so a later prompt does not call this method again for an old save.
		RemovePromptHandler(UploadNameEntered);
		
		currentConstructionName = name;
		
		// The name is stored for the slot chosen in SaveOnline, and that same slot is passed to
		// Upload.
		switch (currentOnlineSlot) {
			case 1:
				constructionNameO1 = name;
				break;
			case 2:
				constructionNameO2 = name;
				break;
			case 3:
				constructionNameO3 = name;
				break;
			default:
				break;
		}
		
		StartCoroutine(Upload(currentOnlineSlot, name));
	}

	private IEnumerator OnlineIconLoader(int slot)
	{
		string imageFilename = slot.ToString() + "o.png";
		string imageFullpath = Application.persistentDataPath + "/" + imageFilename;

		if (Debug.isDebugBuild)
			Debug.Log("OnlineIconLoader" + slot.ToString() + " " + imageFullpath);

		// When no image file exists, nothing happens and the slot state is left as it was.
		if (File.Exists(imageFullpath))
		{
			string url = "file://" + imageFullpath;

			switch (slot)
			{
			case 1:
				wwwOnlineIcon1 = new WWW(url);
				Slot1oState = StateEnum.wwww;
				yield return wwwOnlineIcon1;
				break;
			case 2:
				wwwOnlineIcon2 = new WWW(url);
				Slot2oState = StateEnum.wwww;
				yield return wwwOnlineIcon2;
				break;
			case 3:
				wwwOnlineIcon3 = new WWW(url);
				Slot3oState = StateEnum.wwww;
				yield return wwwOnlineIcon3;
				break;
			default:
				break;
			}
		}
	}
}
