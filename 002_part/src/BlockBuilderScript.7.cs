/*
 * Builds the block-building scene and runs its per-frame input and background work. Start picks
 * free or full mode, lays a 10 by 10 checkerboard floor, places the train, car and four balls, and
 * loads either the last stored construction or a default one. Update turns a short press into
 * PlaceBlock(true) and a hold past 0.3 seconds into PlaceBlock(false), then moves the thumbnail
 * slots through their states and polls pending upload and download requests. A finished upload can
 * raise an alert whose Yes sets bFacebook, which a later Update turns into a wall post. Purchase
 * callbacks share purchaseInProgress, showInApp and freeVersion with the menus.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.IO;
using System.Text;
using System;

public partial class BlockBuilderScript : MonoBehaviour {

	// Use this for initialization
	void Start()
	{
		// The web player or a fullVersion build skips billing setup entirely; otherwise
		// InitPurchase sets freeVersion from the stored purchase record.
		if (Application.isWebPlayer || fullVersion) {
			freeVersion = false;
		} else {
			InitPurchase();
		}

		deviceUniqueIdentifier = SystemInfo.deviceUniqueIdentifier;
		// Alert answers reach AlertButtonClicked, where a Yes is what arms the Facebook post.
		EtceteraAndroidManager.alertButtonClickedEvent += AlertButtonClicked;
		// Only the screen width is checked, so any device whose width is 960, 640, 480 or 320
		// counts here.
		isIphone = (Screen.width == 960) || (Screen.width == 640) || (Screen.width == 480) || (Screen.width == 320);
		if (Application.platform == RuntimePlatform.IPhonePlayer && isIphone) {
			max_blocks = 100;
		}
		if (Application.isWebPlayer) {
			window_height = 525;
		}
		// Runs after window_height may have been changed for the web player, so the sizes use that
		// height.
		SetMenuAndGUISizes();

		// Checkerboard: activate flips once per row so each row starts opposite the last, and
		// alternateSquare flips before every cell. For row 0 the first cell flips false to true
		// and gets the light colour; for row 1 it flips true to false and gets the darker one, so
		// neighbours differ both ways. Cells sit at x and z from -5 to 4.
		bool activate = false;
		bool alternateSquare;
		Color alternate = new Color(0.8f, 0.8f, 0.8f, 0.3f);
		Color orig = new Color(0.5f, 0.5f, 0.5f, 0.3f);
		for (int j = 0; j < 10; j++) {
			alternateSquare = activate;
			activate = !activate;
			for (int j1 = 0; j1 < 10; j1++) {
				alternateSquare = !alternateSquare;
				Vector3 position = new Vector3(j - 5, 0, j1 - 5);
				GameObject gameObject = (GameObject) Instantiate(defSquarePrefab, position, Quaternion.identity);
				// The transparent shader is what lets the 0.3 alpha of both colours show.
				gameObject.renderer.material.shader = Shader.Find("Transparent/Diffuse");
				if (alternateSquare) {
					gameObject.renderer.material.color = alternate;
				} else {
					gameObject.renderer.material.color = orig;
				}
			}
		}

		// Starting menu selections; the two icons loaded below match the push action and random
		// colour chosen here.
		textures = new Dictionary<string, Texture2D>();
		actionType = ActionType.push;
		blockType = BlockType.cube;
		blockColor = BlockColor.random;
		blockAnimal = BlockAnimal.cow;
		blockNumber = BlockNumber.count;
		current_number = BlockNumber.no1;
		current_gameswitch = false;
		current_color = BlockColor.red;
		block_icon = LoadTexture("push");
		color_icon = LoadTexture("random");
		// Created before either construction loader further down runs.
		arrayOfGameObjects = new ArrayList();

		Vector3 position2 = new Vector3(0, 0.7f, -12);
		train = (GameObject) Instantiate(defTrainPrefab, position2, Quaternion.identity);		
		train.transform.rotation = Quaternion.Euler(0, 90, 0);

		Vector3 position3 = new Vector3(-3.2f, 0.7f, -12);
		train_wagon1 = (GameObject) Instantiate(defTrainWagonPrefab, position3, Quaternion.identity);
		train_wagon1.transform.rotation = Quaternion.Euler(0, 105, 0);

		Vector3 position4 = new Vector3(-15, 2.1f, -8);
		car = (GameObject) Instantiate(defCarPrefab, position4, Quaternion.identity);
		// The car gets its own AudioSource that neither loops nor plays on awake, so it sounds
		// only when started explicitly; minDistance 30 keeps it at full volume within 30 units.
		carAudioSource = car.gameObject.AddComponent<AudioSource>();
		carAudioSource.loop = false;
		carAudioSource.playOnAwake = false;
		carAudioSource.volume = 1.0f;
		carAudioSource.minDistance = 30.0f;

		// SetDensity runs after the mass assignment and sets mass from the collider volume at
		// density 0.5, so the ball's final mass comes from its 2.8 scale, not from the 2 set just
		// before.
		ball = GameObject.CreatePrimitive(PrimitiveType.Sphere);
		ball.transform.position = new Vector3(-7.6f, 1.1f, -17.5f);
		ball.transform.localScale = new Vector3(2.8f, 2.8f, 2.8f);
		ball.transform.rotation = Quaternion.Euler(0, 0, 15);
		ball.AddComponent<Rigidbody>();
		ball.AddComponent<BlockSoundScript>();
		ball.rigidbody.mass = 2;
		ball.rigidbody.SetDensity(0.5f);
		ball.renderer.material.mainTexture = (Texture) (Texture2D) Resources.Load("bold", typeof(Texture2D));
		ball.renderer.material.mainTextureScale = new Vector2(2.0f, 2.0f);
		// All four spheres share the "ball" tag and a collider bounciness of 1.4.
		ball.tag = "ball";
		ball.collider.material.bounciness = 1.4f;

		// The three small balls repeat the large ball's setup with density 1.5 and their own
		// position, tilt and texture; two start 12.8 units up and drop when physics begins.
		small_ball1 = GameObject.CreatePrimitive(PrimitiveType.Sphere);
		small_ball1.transform.position = new Vector3(18.0f, 0.5f, 0);
		small_ball1.transform.rotation = Quaternion.Euler(0, 0, 15);
		small_ball1.AddComponent<Rigidbody>();
		small_ball1.AddComponent<BlockSoundScript>();
		small_ball1.rigidbody.mass = 1;
		small_ball1.rigidbody.SetDensity(1.5f);
		small_ball1.renderer.material.mainTexture = (Texture) (Texture2D) Resources.Load("texture_red_white", typeof(Texture2D));
		small_ball1.renderer.material.mainTextureScale = new Vector2(3.0f, 3.0f);
		small_ball1.tag = "ball";
		small_ball1.collider.material.bounciness = 1.4f;

		small_ball2 = GameObject.CreatePrimitive(PrimitiveType.Sphere);
		small_ball2.transform.position = new Vector3(-16.0f, 12.8f, -17.0f);
		small_ball2.transform.rotation = Quaternion.Euler(30, 0, 20);
		small_ball2.AddComponent<Rigidbody>();
		small_ball2.AddComponent<BlockSoundScript>();
		small_ball2.rigidbody.mass = 1;
		small_ball2.rigidbody.SetDensity(1.5f);
		small_ball2.renderer.material.mainTexture = (Texture) (Texture2D) Resources.Load("texture_blue_green", typeof(Texture2D));
		small_ball2.renderer.material.mainTextureScale = new Vector2(3.0f, 3.0f);
		small_ball2.tag = "ball";
		small_ball2.collider.material.bounciness = 1.4f;

		small_ball3 = GameObject.CreatePrimitive(PrimitiveType.Sphere);
		small_ball3.transform.position = new Vector3(-10.0f, 12.8f, -18.5f);
		small_ball3.transform.rotation = Quaternion.Euler(20, 0, 0);
		small_ball3.AddComponent<Rigidbody>();
		small_ball3.AddComponent<BlockSoundScript>();
		small_ball3.rigidbody.mass = 1;
		small_ball3.rigidbody.SetDensity(1.5f);
		small_ball3.renderer.material.mainTexture = (Texture) (Texture2D) Resources.Load("texture_purple_yellow", typeof(Texture2D));
		small_ball3.renderer.material.mainTextureScale = new Vector2(3.0f, 3.0f);
		small_ball3.tag = "ball";
		small_ball3.collider.material.bounciness = 1.4f;

		// A positive value under PlayerPrefs key "0" marks a stored construction; the web player
		// always takes the tower path and loads default construction 1.
		if ( (! Application.isWebPlayer) && PlayerPrefs.GetInt("0",0) > 0) {
			const_icon = LoadTexture("empty");
			DoLoadStoredConstruction(0);
		} else {
			const_icon = LoadTexture("tower");
			LoadDefaultConstruction(1);
		}

		// All three local icons share one "empty" texture, and so do the three online icons, until
		// Update swaps in loaded thumbnails.
		icon1 = LoadTexture("empty");
		icon2 = icon1;
		icon3 = icon1;
		icon1o = LoadTexture("empty");
		icon2o = icon1o;
		icon3o = icon1o;

		// The web player stops here, with no file slots, saved online names or Facebook setup.
		if (Application.isWebPlayer) {
			return;
		}

		// A PNG already on disk puts its slot in the file state, so the first Update starts
		// loading it; 1 to 3 are local slots and 1o to 3o online ones.
		if (File.Exists(Application.persistentDataPath + "/1.png")) {
			Slot1State = StateEnum.file;
		}

		if (File.Exists(Application.persistentDataPath + "/2.png")) {
			Slot2State = StateEnum.file;
		}

		if (File.Exists(Application.persistentDataPath + "/3.png")) {
			Slot3State = StateEnum.file;
		}

		if (File.Exists(Application.persistentDataPath + "/1o.png")) {
			Slot1oState = StateEnum.file;
		}

		if (File.Exists(Application.persistentDataPath + "/2o.png")) {
			Slot2oState = StateEnum.file;
		}

		if (File.Exists(Application.persistentDataPath + "/3o.png")) {
			Slot3oState = StateEnum.file;
		}

		// "Empty" is shown for an online slot with no saved name.
		constructionNameO1 = PlayerPrefs.GetString("constructionNameO1", "Empty");
		constructionNameO2 = PlayerPrefs.GetString("constructionNameO2", "Empty");
		constructionNameO3 = PlayerPrefs.GetString("constructionNameO3", "Empty");

		FacebookAndroid.init(facebookAppId);
	}

	// Update is called once per frame
	void Update ()
	{
		// iPhone reads touches and other platforms mouse button 0; both use the same 0.3 second
		// threshold between tap and hold.
		if (Application.platform == RuntimePlatform.IPhonePlayer) {
			foreach(Touch touch in Input.touches)
			{
				if (touch.phase == UnityEngine.TouchPhase.Began)
				{
					// A new press clears mouseEventSend; a press while any menu panel is open sets
					// ignorePress, so its release or hold places nothing.
					mouseEventSend = false;
					if (! showBlockTypes && ! showConstructions && ! showInstructions && ! showBlockColor && ! showInApp && ! showLoad && ! showSave ) {
						ignorePress = false;
						pressTime = Time.time;
						mouse_position = Input.mousePosition;
					} else {
						ignorePress = true;
					}
					// Returning ends this frame's Update, so slot and network polling below waits
					// for a frame without a press event.
					return;
				}
				else if (touch.phase == UnityEngine.TouchPhase.Ended)
				{
					// Release within 0.3 seconds is a tap: pressed at 5.00 and released at 5.20
					// gives 0.20, so PlaceBlock(true) runs.
					if ((Time.time - pressTime) < 0.3f) {
						if (! ignorePress) {
							PlaceBlock(true);
						}
						mouseEventSend = true;
						pressTime = 0.0f;
						return;
					} else {
						ignorePress = false;
					}
				}
				else if (touch.phase == UnityEngine.TouchPhase.Stationary)
				{
					// A hold fires once: mouseEventSend stays true until the next Began, and
					// resetting pressTime to 0 makes the later release too old to count as a tap.
					if ((Time.time - pressTime) > 0.3f) {
						if (! ignorePress && ! mouseEventSend) {
							PlaceBlock(false);
						}
						mouseEventSend = true;
						pressTime = 0.0f;
						return;
					}
				} 
			}
		} else {
			// Mouse path mirrors the touch path, with button-down, button-up and button-held in
			// place of the touch phases.
			if(Input.GetMouseButtonDown(0))
			{
				mouseEventSend = false;
				if (! showBlockTypes && ! showConstructions && ! showInstructions && ! showBlockColor && ! showInApp && ! showLoad && ! showSave ) {
					ignorePress = false;
					pressTime = Time.time;
					mouse_position = Input.mousePosition;
				} else {
					ignorePress = true;
				}
				return;
			} else if (Input.GetMouseButtonUp(0) && (Time.time - pressTime) < 0.3f)
			{
				if (! ignorePress ) {
					PlaceBlock(true);
				}
				mouseEventSend = true;
				pressTime = 0.0f;
				ignorePress = false;
				return;
			} else if (Input.GetMouseButton(0) && (Time.time - pressTime) > 0.3f)
			{
				if (! ignorePress && ! mouseEventSend) {
					PlaceBlock(false);
				}
				mouseEventSend = true;
				pressTime = 0.0f;
				ignorePress = false;
				return;
			}
		}

		if (Application.isWebPlayer) {
			return;
		}

		// Slot states advance capture, to file once the PNG appears, to loading, then wwww where
		// the icon is set. A loader coroutine starts on every frame a slot stays in file, so the
		// state has to leave file for the starts to stop.
		if (Slot1State == StateEnum.capture && File.Exists(Application.persistentDataPath + "/1.png")) {
			Slot1State = StateEnum.file;
		}

		if (Slot2State == StateEnum.capture && File.Exists(Application.persistentDataPath + "/2.png")) {
			Slot2State = StateEnum.file;
		}

		if (Slot3State == StateEnum.capture && File.Exists(Application.persistentDataPath + "/3.png")) {
			Slot3State = StateEnum.file;
		}

		if (Slot1State == StateEnum.file) {
			StartCoroutine(WwwLoader(1));
		}
		if (Slot2State == StateEnum.file) {
			StartCoroutine(WwwLoader(2));
		}
		if (Slot3State == StateEnum.file) {
			StartCoroutine(WwwLoader(3));
		}
		if (Slot1State == StateEnum.wwww) {
			SetIcon1();
		}
		if (Slot2State == StateEnum.wwww) {
			SetIcon2();
		}
		if (Slot3State == StateEnum.wwww) {
			SetIcon3();
		}

		// Online slots follow the same sequence with their own files, OnlineIconLoader and SetIcon
		// methods.
		if (Slot1oState == StateEnum.capture && File.Exists(Application.persistentDataPath + "/1o.png")) {
			Slot1oState = StateEnum.file;
		}

		if (Slot2oState == StateEnum.capture && File.Exists(Application.persistentDataPath + "/2o.png")) {
			Slot2oState = StateEnum.file;
		}

		if (Slot3oState == StateEnum.capture && File.Exists(Application.persistentDataPath + "/3o.png")) {
			Slot3oState = StateEnum.file;
		}

		if (Slot1oState == StateEnum.file) {
			StartCoroutine(OnlineIconLoader(1));
		}
		if (Slot2oState == StateEnum.file) {
			StartCoroutine(OnlineIconLoader(2));
		}
		if (Slot3oState == StateEnum.file) {
			StartCoroutine(OnlineIconLoader(3));
		}

		if (Slot1oState == StateEnum.wwww) {
			SetIcon1o();
		}
		if (Slot2oState == StateEnum.wwww) {
			SetIcon2o();
		}
		if (Slot3oState == StateEnum.wwww) {
			SetIcon3o();
		}

		// listenUpload is cleared first so each response is handled once. Any reply containing
		// "error" in any case is a failure and removes that slot's online thumbnail; otherwise the
		// reply is stored as the id, e.g. slot 2 writes keys "o2" and "constructionNameO2".
		if (listenUpload && wwwUpload.isDone) {
			listenUpload = false;
			if (Debug.isDebugBuild) {
				Debug.Log("Upload Done: " + wwwUpload.text);
			}
			if (wwwUpload.text.ToLower().Contains("error")) {
				if (Debug.isDebugBuild) {
					Debug.Log(wwwUpload.text);
				}
				string filename = Application.persistentDataPath + "/" + currentOnlineSlot.ToString() + "o.png";
				if (File.Exists(filename)) {
					File.Delete(filename);
				}
				ShowAlertWithTitleMessageAndButtons("Error", wwwUpload.text, new string[] { "OK" });
			} else {
				currentCid = wwwUpload.text;
				PlayerPrefs.SetString("o" + currentOnlineSlot.ToString(), currentCid);
				PlayerPrefs.SetString("constructionNameO" + currentOnlineSlot.ToString(), currentConstructionName);

				string sTitle = (Application.systemLanguage == SystemLanguage.Danish) ? "Konstruktion Gemt" : "Construction Saved";
				string sDescription = (Application.systemLanguage == SystemLanguage.Danish) ? "Vil du dele din konstruktion på Facebook?" : "Do you want to share your construction on Facebook?";
				string[] sButtons = (Application.systemLanguage == SystemLanguage.Danish) ? new string[] { "Ja","Nej" } : new string[] { "Yes","No" };
				ShowAlertWithTitleMessageAndButtons(sTitle,sDescription,sButtons);
			}
		}

		// A post waits for both a Yes answer and a finished online capture.
		if (bFacebook && bCaptureOnlineComplete) {
			ShareCreationOnFacebook();
		}

		// The activity view is hidden on either outcome; an error reply goes to setDebugText,
		// anything else is URL-unescaped and handed to LoadOnline.
		if (listenDownload && wwwDownload.isDone) {
			listenDownload = false;
			HideActivityView();
			if (Debug.isDebugBuild) {
				Debug.Log("Download Done: " + wwwDownload.text);
			}

			if (wwwDownload.text.ToLower().Contains("error")) {
				setDebugText(wwwDownload.text);
			} else {
				LoadOnline(WWW.UnEscapeURL(wwwDownload.text));
			}
		}
	}

	/// <summary>
	/// Only Yes or Ja sets bFacebook; the upload prompt and the Facebook retry prompt both use
	/// these labels, so Yes in either arms a post, and every other label does nothing.
	/// </summary>
	private void AlertButtonClicked( string text ) {
		switch (text) {
		case "Ja":
		case "Yes":
			bFacebook = true;
			break;
		case "OK":
		case "No":
		case "Nej":
		default:
			break;
		}
	}

	/// <summary>
	/// facebookInProgress is cleared first so a retry can start. Success is recognised only when
	/// the result is a Hashtable with an "id" entry; anything else offers a retry whose Yes sets
	/// bFacebook again.
	/// </summary>
	private void WriteOnFacebookWallHandler( string error, object result ) {

		facebookInProgress = false;
		HideActivityView();
		if (error != null) {
			if (Debug.isDebugBuild) {
				Debug.LogError(error);
			}
			string sTitle = (Application.systemLanguage == SystemLanguage.Danish) ? "Facebook Fejl" : "Facebook Error";
			ShowAlertWithTitleMessageAndButtons(sTitle,error,new string[]{"OK"});
		} else {
			ResultLogger.logObject(result);
			if (result.GetType() == typeof(Hashtable) && ((Hashtable) result).Contains("id")) {
				string sTitle = "Facebook";
				string sDescription = (Application.systemLanguage == SystemLanguage.Danish) ? "Screenshot delt på din væg." : "Screenshot shared on your wall.";
				ShowAlertWithTitleMessageAndButtons(sTitle,sDescription,new string[]{"OK"});
			} else {
				string sTitle = "Facebook";
				string sDescription = (Application.systemLanguage == SystemLanguage.Danish) ? "Fejl, vil du prøve igen?" : "Error, Do you want to try again?";
				string[] sButtons = (Application.systemLanguage == SystemLanguage.Danish) ? new string[]{"Ja","Nej"} : new string[]{"Yes","No"};
				ShowAlertWithTitleMessageAndButtons(sTitle,sDescription,sButtons);
			}
		}
	}

	/// <summary>
	/// The facebookInProgress guard stops overlapping posts, and clearing bFacebook stops Update
	/// calling again. The post goes out in the same call as any login request, using const_icon
	/// encoded as PNG.
	/// </summary>
	private void ShareCreationOnFacebook() {
		if (! facebookInProgress) {
			bFacebook = false;
			if (!FacebookAndroid.isSessionValid()) {
				FacebookAndroid.loginWithRequestedPermissions(new string[] { "publish_actions", "user_games_activity"} );
			}
			string sDescription = (Application.systemLanguage == SystemLanguage.Danish) ? "Min seneste konstruktion i Block Builder" : "My latest contruction in Block Builder";
			sDescription = sDescription + ": " + currentConstructionName;
			facebookInProgress = true;
			ShowActivityView();

		    byte[] pngData = const_icon.EncodeToPNG();
			Facebook.instance.postImage(pngData, sDescription, WriteOnFacebookWallHandler);
		}
	}

	private void InAppPurchase() {
		PurchaseProductAndroid(upgradeProductId);
	}

	/// <summary>
	/// Every purchase outcome ends here, clearing the busy flag and reopening the in-app panel.
	/// </summary>
	private void PurchaseEnd() {
		purchaseInProgress = false;
		HideActivityView();
		showInApp = true;
	}

	/// <summary>
	/// PurchaseFailed and PurchaseCancelled each have a one-argument and a two-argument overload;
	/// the subscriptions in InitPurchaseAndroid bind whichever overload matches the event's
	/// delegate type.
	/// </summary>
	private void PurchaseFailed( string error ) {
		PurchaseEnd();
		string sTitle = (Application.systemLanguage == SystemLanguage.Danish) ? "Fejl ved køb" : "Purchase error";
		ShowAlertWithTitleMessageAndButtons(sTitle,error,new string[]{"OK"});
	}

	private void PurchaseCancelled( string error ) {
		PurchaseEnd();
		string sTitle = (Application.systemLanguage == SystemLanguage.Danish) ? "Køb afbrudt" : "Purchase cancelled";
		ShowAlertWithTitleMessageAndButtons(sTitle,error,new string[]{"OK"});
	}

	/// <summary>
	/// Opens the in-app panel alone by closing every other panel, and resets inetLoad to choice.
	/// </summary>
	private void PurchaseUpgrade() {
		showInApp = true;
		showBlockTypes = false;
		showConstructions = false;
		showBlockColor = false;
		showInstructions = false;
		showLoad = false;
		showSave = false;
		inetLoad = InetLoad.choice;
	}

	/// <summary>
	/// Full mode only when the PlayerPrefs string keyed by the product id is exactly "true"; a
	/// missing or other value means free.
	/// </summary>
	private void InitPurchase() {
		InitPurchaseAndroid();

		if (PlayerPrefs.GetString(upgradeProductId,"false") == "true") {
			freeVersion = false;
		} else {
			freeVersion = true;
		}
	}

	private void InitPurchaseAndroid() {

		IABAndroidManager.purchaseSucceededEvent += PurchaseSuccessful;
       	IABAndroidManager.purchaseCancelledEvent += PurchaseCancelled;
       	IABAndroidManager.purchaseFailedEvent += PurchaseFailed;
		// billingSupported keeps whatever value it has until this event fires, and
		// PurchaseProductAndroid refuses to buy while it is false.
		IABAndroidManager.billingSupportedEvent += (x) => billingSupported = x;

		string key = "YOUR_GOOGLE_PLAY_LICENSE_PUBLIC_KEY";
		IABAndroid.init(key);

		// Only Danish overrides these titles; other languages keep the values the fields already
		// hold.
		if (Application.systemLanguage == SystemLanguage.Danish) {
			billingUnsupported = "Køb ikke tilgængligt";
			purchaseFailedTitle = "Fejl ved køb";
			puchaseCancelledTitle = "Køb afbrudt";
		}
	}

	private void PurchaseProductAndroid(string productId) {

		// Repeat requests are ignored until PurchaseEnd clears purchaseInProgress.
		if (! purchaseInProgress) {
        	if( billingSupported )
        	{
				purchaseInProgress = true;
            	IABAndroid.purchaseProduct(upgradeProductId);
        	}
        	else
        	{
				ShowAlertWithTitleMessageAndButtons(purchaseFailedTitle,billingUnsupported,new string[]{"OK"});
        	}
		}
	}

	/// <summary>
	/// Only the upgrade product unlocks; the "true" it writes is what InitPurchase reads on later
	/// launches.
	/// </summary>
	void PurchaseSuccessful( string itemId, string payload )
	{
		PurchaseEnd();
     	if (itemId == upgradeProductId) {
			PlayerPrefs.SetString("freeVersion","false");
			PlayerPrefs.SetString(upgradeProductId,"true");
			freeVersion = false;
		}
	}

	void PurchaseFailed( string itemId, string payload )
	{
		PurchaseEnd();
		// A null payload becomes an empty message.
		ShowAlertWithTitleMessageAndButtons(purchaseFailedTitle,( payload != null ) ? payload : string.Empty,new string[]{"OK"});
	}

	void PurchaseCancelled( string itemId, string payload )
	{
		PurchaseEnd();
		ShowAlertWithTitleMessageAndButtons(puchaseCancelledTitle,( payload != null ) ? payload : string.Empty,new string[]{"OK"});
	}

	/// <summary>
	/// Nine layers at heights j1 + 0.481, each with one colour from Random.Range(1,5), which gives
	/// 1 to 4. A roll equal to the previous colour is bumped by one and wraps 5 to 1, e.g. previous
	/// 4 and roll 4 gives 1, so adjacent layers differ.
	/// </summary>
	private void SetTower() {

		int last_color = 0;
		for (int j1 = 0; j1 < 9; j1++) {
			int color;
			color = UnityEngine.Random.Range(1,5);
			if (color == last_color) {
				last_color = color + 1;
				if (last_color == 5) {
					last_color = 1;
				}
			} else {
				last_color = color;
			}
			// Ordinary layers place a 2 by 2 set of cubes at x and z of -1 and 1. Layers 4 and 8
			// place only when j2 is 1, giving two beams scaled to length 3: along x at z -1 and 1
			// on layer 4, and along z at x -1 and 1 on layer 8.
			for (int j = 0; j < 2; j++) {
				for (int j2 = 0; j2 < 2; j2++) {
					if (j1 == 4 || j1 == 8) {
						if (j2 > 0) {
							Vector3 position = new Vector3(0, j1 + 0.481f, 0);
							if (j1 == 4) {
								position += new Vector3(0, 0, -1 + j * 2);
							} else {
								position += new Vector3(-1 + j * 2, 0, 0);
							}
							GameObject gameObject = BlockBuilderInstantiate (defPrefab, position, Quaternion.identity);
							if (j1 == 4) {
								gameObject.transform.localScale = new Vector3(3, 1, 1);
							} else {
								gameObject.transform.localScale = new Vector3(1, 1, 3);
							}
							// Colour number maps to a tag, 1 red, 2 yellow, 3 green, 4 blue, and
							// the texture loaded has the same name.
							switch (last_color) {
							case 1:
								gameObject.tag = "red";
								gameObject.renderer.material.mainTexture = LoadTexture("red");
								break;
							case 2:
								gameObject.tag = "yellow";
								gameObject.renderer.material.mainTexture = LoadTexture("yellow");
								break;
							case 3:
								gameObject.tag = "green";
								gameObject.renderer.material.mainTexture = LoadTexture("green");
								break;
							case 4:
								gameObject.tag = "blue";
								gameObject.renderer.material.mainTexture = LoadTexture("blue");
								break;
							}
						}
					} else {
						Vector3 position = new Vector3((j2 * 2) - 1, j1 + 0.481f, (j * 2) - 1);
						GameObject gameObject = BlockBuilderInstantiate (defPrefab, position, Quaternion.identity);
						switch (last_color) {
						case 1:
							gameObject.tag = "red";
							gameObject.renderer.material.mainTexture = LoadTexture(gameObject.tag);
							break;
						case 2:
							gameObject.tag = "yellow";
							gameObject.renderer.material.mainTexture = LoadTexture(gameObject.tag);
							break;
						case 3:
							gameObject.tag = "green";
							gameObject.renderer.material.mainTexture = LoadTexture(gameObject.tag);
							break;
						case 4:
							gameObject.tag = "blue";
							gameObject.renderer.material.mainTexture = LoadTexture(gameObject.tag);
							break;
						}
					}
				}
			}
		}
	}
}
