/*
 * Draws the game's immediate-mode GUI and saves the current construction when the app stops or
 * loses focus. OnGUI runs for GUI events and scales a 1024x768 or 768x1024 virtual canvas to the
 * screen. It centres every window rect, opens each window whose show flag is set, and draws the
 * main toggle buttons. The window callbacks draw their contents, act on clicks, and clear their
 * own show flag to close. Opening a panel from a main button clears the other show flags, and
 * every main button press sets ignorePress. The quit, focus-loss and pause hooks each store slot
 * 0.
 */
using System;
using UnityEngine;

public partial class BlockBuilderScript : MonoBehaviour
{
#region Save Construction

	/// <summary>
	/// Window callback that OnGUI passes to GUI.Window while showSave is set. It draws two rows of
	/// three slots. A local-slot click calls SaveConstruction(n), takes that slot's icon as
	/// const_icon and closes the window. An online-slot click calls SaveOnline(n) and closes the
	/// window.
	/// </summary>
	void DoMySaveWindow(int windowID)
	{
		// GetStyle returns the skin's own style object, so these font and alignment changes stay
		// on the Label style for later draws until something else resets them.
		GUIStyle d_style_label = GUI.skin.GetStyle("Label");
		d_style_label.font = smallFont;
		d_style_label.alignment = TextAnchor.UpperCenter;
		GUIStyle d_style_text = GUI.skin.GetStyle("TextField"); 
		d_style_text.font = largeFont; 
		d_style_text.alignment = TextAnchor.MiddleCenter;
		// With no background the text field draws only its text, so the slot number sits over the
		// slot icon drawn just before it.
		d_style_text.normal.background = null; //set the text box background to null
		
		Texture2D tempTexture;
		// txt holds the number printed on each local slot and is set to "2" and "3" before the
		// second and third slots are drawn.
		String showText;

		// SAVE
		String txt = "1";
		if(Application.systemLanguage == SystemLanguage.Danish)
			showText = "Gem Lokalt";
		else
			showText = "Save Local";

		// The section header spans the full save window width and sits one gui_button_margin below
		// the top.
		GUI.Label(new Rect(0, gui_button_margin, window_save_width, gui_header_height), showText,d_style_text);

		if(Application.systemLanguage == SystemLanguage.Danish)
			showText = "min konstruktion";
		else
			showText = "my construction";
		
		// tempTexture keeps the slot's icon so the same texture is drawn in the slot and becomes
		// const_icon if that slot is clicked.
		tempTexture = icon1;
			// The button is drawn with the "empty" texture as a clickable frame. The slot icon is
			// drawn over it afterwards inside a clipping group, and the click is still read from
			// this call.
			if(GUI.Button(new Rect(loadsave_margin,gui_button_margin * 2 + gui_header_height,const_button_width,const_button_height), LoadTexture("empty"))) 
			{
				SaveConstruction(1);
				const_icon = tempTexture;
				showSave = false;
			}

			// The group is inset by saved_group_margin on every side. The texture inside starts at
			// -saved_margin and is 2*saved_margin larger, so the group trims its edges. For
			// example, with width 100, saved_group_margin 5 and saved_margin 10, the group is 90
			// wide and the texture rect runs from -10 to 110.
			GUI.BeginGroup (new Rect (loadsave_margin + saved_group_margin, gui_button_margin * 2 + gui_header_height + saved_group_margin, const_button_width - saved_group_margin * 2, const_button_height - saved_group_margin * 2));
			// Draw the background image
			GUI.DrawTexture (new Rect(-saved_margin, -saved_margin, const_button_width + saved_margin * 2, const_button_height + saved_margin * 2), tempTexture, ScaleMode.ScaleToFit);
			GUI.EndGroup ();

			// The return value of TextField is discarded, so the field only displays txt and
			// typing into it changes nothing.
			GUI.TextField(new Rect(loadsave_margin,gui_button_margin * 2 + gui_header_height,const_button_width,const_button_height), txt,d_style_text); 
			// The caption goes directly under the slot, at the slot's top plus
			// const_button_height.
			GUI.Label(new Rect(loadsave_margin,gui_button_margin * 2 + gui_header_height + const_button_height,const_button_width,const_text_height), showText,d_style_label);

			tempTexture = icon2;
			// Slot n, counting from 0, sits at x = loadsave_margin + n*(loadsave_margin +
			// const_button_width). With margin 20 and width 100 this gives 20, 140 and 260.
			if(GUI.Button(new Rect(loadsave_margin+loadsave_margin+const_button_width,gui_button_margin * 2 + gui_header_height,const_button_width,const_button_height), LoadTexture("empty"))) 
			{
				SaveConstruction(2);
				const_icon = tempTexture;
				showSave = false;
			}
			GUI.BeginGroup (new Rect (loadsave_margin+loadsave_margin+const_button_width + saved_group_margin, gui_button_margin * 2 + gui_header_height + saved_group_margin, const_button_width - 2 * saved_group_margin, const_button_height - 2 * saved_group_margin));
			// Draw the background image
			GUI.DrawTexture (new Rect(-saved_margin, -saved_margin, const_button_width + saved_margin * 2, const_button_height + saved_margin * 2), tempTexture, ScaleMode.ScaleToFit);
			GUI.EndGroup ();
			txt = "2";
			GUI.TextField(new Rect(loadsave_margin+loadsave_margin+const_button_width,gui_button_margin * 2 + gui_header_height,const_button_width,const_button_height), txt,d_style_text); 
			GUI.Label(new Rect(loadsave_margin+loadsave_margin+const_button_width,const_button_height + gui_button_margin * 2 + gui_header_height,const_button_width,const_text_height), showText,d_style_label);

			// SAVE
			tempTexture = icon3;
			if(GUI.Button(new Rect(loadsave_margin+(loadsave_margin+const_button_width)*2,gui_button_margin * 2 + gui_header_height,const_button_width,const_button_height), LoadTexture("empty"))) 
			{
				SaveConstruction(3);
				const_icon = tempTexture;
				showSave = false;
			}
			GUI.BeginGroup (new Rect (loadsave_margin+(loadsave_margin+const_button_width)*2 + saved_group_margin, gui_button_margin * 2 + gui_header_height + saved_group_margin, const_button_width - 2 * saved_group_margin, const_button_height - 2 * saved_group_margin));
			// Draw the background image
			GUI.DrawTexture (new Rect(-saved_margin, -saved_margin, const_button_width + saved_margin * 2, const_button_height + saved_margin * 2), tempTexture, ScaleMode.ScaleToFit);
			GUI.EndGroup ();
			txt = "3";
			GUI.TextField(new Rect(loadsave_margin+(loadsave_margin+const_button_width)*2,gui_button_margin * 2 + gui_header_height,const_button_width,const_button_height), txt,d_style_text); 
			GUI.Label(new Rect(loadsave_margin+(loadsave_margin+const_button_width)*2,const_button_height+gui_button_margin * 2 + gui_header_height,const_button_width,const_text_height), showText,d_style_label);

		// saved_y is where the online section begins. It adds the local header and margins, one
		// slot row (const_v_margin + const_text_height + const_button_height), loadsave_margin and
		// window_header_height.
		int saved_y = gui_button_margin * 2 + gui_header_height + loadsave_margin + window_header_height + (const_v_margin + const_text_height + const_button_height);
		
		if(Application.systemLanguage == SystemLanguage.Danish)
			showText = "Del på Internet";
		else
			showText = "Share on Internet";
		
		// The online header is drawn at saved_y, and every online slot below is offset by saved_y
		// from the local slot layout.
		GUI.Label(new Rect(0, saved_y, window_save_width, gui_header_height), showText,d_style_text);
		
		// Online slots use the same button, group and icon drawing as local slots, but they draw
		// no number field. Their caption is the stored construction name rather than a fixed text.
		tempTexture = icon1o;
			if(GUI.Button(new Rect(loadsave_margin, saved_y + gui_button_margin * 2 + gui_header_height, const_button_width, const_button_height), LoadTexture("empty"))) 
			{
				showSave = false;
				// In this slot the window is closed before SaveOnline runs. Slots 2 and 3 call
				// SaveOnline first and then close.
				SaveOnline(1);
			}
		GUI.BeginGroup (new Rect (loadsave_margin + saved_group_margin, saved_y + gui_button_margin * 2 + gui_header_height + saved_group_margin, const_button_width - saved_group_margin * 2, const_button_height - saved_group_margin * 2));
		// Draw the background image
		GUI.DrawTexture (new Rect(-saved_margin, -saved_margin, const_button_width + saved_margin * 2, const_button_height + saved_margin * 2), tempTexture, ScaleMode.ScaleToFit);
		GUI.EndGroup ();
		showText = constructionNameO1;
		// The name label is two text heights tall, so a longer name has room for a second line.
		GUI.Label(new Rect(loadsave_margin ,saved_y + gui_button_margin * 2 + gui_header_height + const_button_height,const_button_width,const_text_height * 2), showText,d_style_label);

		tempTexture = icon2o;
		if(GUI.Button(new Rect(loadsave_margin+loadsave_margin+const_button_width,saved_y + gui_button_margin * 2 + gui_header_height,const_button_width,const_button_height), LoadTexture("empty"))) 
		{
			SaveOnline(2);
			showSave = false;
		}

		GUI.BeginGroup (new Rect (loadsave_margin+loadsave_margin+const_button_width + saved_group_margin, saved_y + gui_button_margin * 2 + gui_header_height + saved_group_margin, const_button_width - 2 * saved_group_margin, const_button_height - 2 * saved_group_margin));
		// Draw the background image
		GUI.DrawTexture (new Rect(-saved_margin, -saved_margin, const_button_width + saved_margin * 2, const_button_height + saved_margin * 2), tempTexture, ScaleMode.ScaleToFit);
		GUI.EndGroup ();
		showText = constructionNameO2;
		GUI.Label(new Rect(loadsave_margin+loadsave_margin+const_button_width ,saved_y + const_button_height + gui_button_margin * 2 + gui_header_height,const_button_width,const_text_height * 2), showText,d_style_label);

		// SAVE
		tempTexture = icon3o;
		if(GUI.Button(new Rect(loadsave_margin+(loadsave_margin+const_button_width)*2, saved_y + gui_button_margin * 2 + gui_header_height,const_button_width,const_button_height), LoadTexture("empty"))) 
		{
			SaveOnline(3);
			showSave = false;
		}
		GUI.BeginGroup (new Rect (loadsave_margin+(loadsave_margin+const_button_width)*2 + saved_group_margin, saved_y + gui_button_margin * 2 + gui_header_height + saved_group_margin, const_button_width - 2 * saved_group_margin, const_button_height - 2 * saved_group_margin));
		// Draw the background image
		GUI.DrawTexture (new Rect(-saved_margin, -saved_margin, const_button_width + saved_margin * 2, const_button_height + saved_margin * 2), tempTexture, ScaleMode.ScaleToFit);
		GUI.EndGroup ();
		showText = constructionNameO3;
		GUI.Label(new Rect(loadsave_margin+(loadsave_margin+const_button_width)*2 ,saved_y + const_button_height + gui_button_margin * 2 + gui_header_height,const_button_width,const_text_height * 2), showText,d_style_label);
	}

#endregion
#region In App Purchase
	
	/// <summary>
	/// Upgrade window callback. When freeVersion is set it shows a BUY button that calls
	/// InAppPurchase and previews four features as icons. Otherwise it shows an upgraded message, a
	/// promo image with text, and a PLAY button that opens a store search. A close button is drawn
	/// in both cases.
	/// </summary>
	void DoMyInAppWindow(int windowID)
	{
		GUIStyle d_style_button = GUI.skin.GetStyle ("Button");
		d_style_button.font = largeFont;
		d_style_button.alignment = TextAnchor.MiddleCenter;
		GUIStyle d_style_label = GUI.skin.GetStyle("Label");
		d_style_label.font = largeFont;
		d_style_label.alignment = TextAnchor.MiddleLeft;
		
		// Tint used for the window's labels and images. It is reset to white before the buttons
		// are drawn.
		Color txtColor = new Color(0.29019607843137254901960784313725f,0.38431372549019607843137254901961f,0.50196078431372549019607843137255f);
		
		String ret, showText;
		String crt;
		String txt, lukText, clkTxt, holTxt, nogTxt, prtTxt;
		String inappFullVersion, inappMoreApps;
		
		if(Application.systemLanguage == SystemLanguage.Danish)
		{
			ret = "KØB";
			showText = "Adgang til mere funktionalitet:";
			
			crt = "GENDAN";
			txt = "tidligere køb (gratis)";
			lukText = "LUK";
			clkTxt = "flere farver";
			holTxt = "hul klods";
			nogTxt = "fjern tyngde";
			prtTxt = "partikler";

			inappFullVersion = "Spillet er fuldt opgraderet";
			inappMoreApps = "Hvis du synes godt om Block Builder skulle du prøve vores Space Builder spil, hvor du kan bygge med mange flere klods typer samt styre tyngedekraften.\n\nVi har også andre spil du måske synes er sjovt, f.eks. strategi spillet Steam City og arkade spillet Mook.";
		}
		else
		{
			ret = "BUY";
			showText = "Access to more features:";

			crt = "RESTORE";
			txt = "previous purchase (free)";
			lukText = "CLOSE";
			clkTxt = "more colors";
			holTxt = "hollow block";
			nogTxt = "remove gravity";
			prtTxt = "particles";

			inappFullVersion = "Game upgraded with all features";
			inappMoreApps = "If you like Block Builder, you should have a look at our Space Builder game where you can build with many more blocks types and play around with gravity.\n\nWe also have other games you might like such as the strategy game Steam City and arcade game Mook.";
		}

		// The background fills the in-app window, inset by saved_group_margin on each side.
		Texture2D tempTexture = LoadTexture("bb_store_bg");
		// Draw the background image
		GUI.DrawTexture (new Rect(saved_group_margin, saved_group_margin, window_inapp_width - 2*saved_group_margin, window_inapp_height -2*saved_group_margin), tempTexture);

		// xPos centres a row of four const_button_width tiles with three gui_button_margin gaps
		// inside window_block_width, using integer division. With width 600, margin 10 and tile
		// 100 it is (600-430)/2 = 85.
		int xPos = (window_block_width - (gui_button_margin * 3 + const_button_width * 4))/2;

		// contentColor tints every label and texture drawn until it is set back to white further
		// down.
		GUI.contentColor = txtColor;

		if(freeVersion)
		{
			d_style_label.alignment = TextAnchor.MiddleCenter;
			GUI.Label(new Rect(gui_button_margin,gui_button_height+gui_button_margin*2,window_block_width-gui_button_margin*2,gui_button_height+gui_button_margin*2),showText,d_style_label);
			
			// The feature captions use smallFont. The style object is shared, so the font is
			// restored to largeFont after this branch.
			d_style_label.font = smallFont; 

			tempTexture = LoadTexture("four_new_colors");
			// Each feature icon advances by const_button_width + gui_button_margin from xPos.
			GUI.DrawTexture (new Rect(xPos, gui_button_height*2+gui_button_margin*4, const_button_width, const_button_height), tempTexture);
			// The caption starts at 2*gui_button_height + 3*gui_button_margin +
			// const_button_height. The icon ends one margin lower, so each caption overlaps its
			// icon's bottom by one margin.
			GUI.Label(new Rect(xPos, gui_button_height*2+gui_button_margin*3+const_button_height, const_button_width, block_text_height), clkTxt, d_style_label); 

			tempTexture = LoadTexture("cube_hollow_icon");
			GUI.DrawTexture (new Rect(xPos+gui_button_margin+const_button_width, gui_button_height*2+gui_button_margin*4, const_button_width, const_button_height), tempTexture);
			GUI.Label(new Rect(xPos+gui_button_margin+const_button_width, gui_button_height*2+gui_button_margin*3+const_button_height, const_button_width, block_text_height), holTxt, d_style_label); 

			tempTexture = LoadTexture("nograv_icon");
			GUI.DrawTexture (new Rect(xPos+gui_button_margin*2+const_button_width*2, gui_button_height*2+gui_button_margin*4, const_button_width, const_button_height), tempTexture);
			GUI.Label(new Rect(xPos+gui_button_margin*2+const_button_width*2, gui_button_height*2+gui_button_margin*3+const_button_height, const_button_width, block_text_height), nogTxt, d_style_label); 

			tempTexture = LoadTexture("particle_icon");
			GUI.DrawTexture (new Rect(xPos+gui_button_margin*3+const_button_width*3, gui_button_height*2+gui_button_margin*4, const_button_width, const_button_height), tempTexture);
			GUI.Label(new Rect(xPos+gui_button_margin*3+const_button_width*3, gui_button_height*2+gui_button_margin*3+const_button_height, const_button_width, block_text_height), prtTxt, d_style_label); 
		}
		else
		{		
			d_style_label.alignment = TextAnchor.MiddleCenter;

			GUI.Label(new Rect(gui_button_margin,gui_button_height+gui_button_margin,window_block_width-gui_button_margin*2,gui_button_height+gui_button_margin*2),inappFullVersion,d_style_label);


			tempTexture = LoadTexture("spacebuilder_icon");
			// The promo image uses a fixed 200x150 rect starting at xPos.
			Rect spaceRect = new Rect(xPos,gui_button_height*2+gui_button_margin*3,200,150);
			GUI.DrawTexture (spaceRect, tempTexture);
			
			d_style_label.alignment = TextAnchor.UpperLeft;
			d_style_label.font = smallFont; 
			// The text box starts one gui_button_margin to the right of the 200-wide image and
			// takes the rest of window_block_width less three margins.
			Rect atRect = new Rect(xPos+gui_button_margin+200,gui_button_height*2+gui_button_margin*3,window_block_width-200-gui_button_margin*3,150);
			GUI.Label(atRect,inappMoreApps ,d_style_label); 

		}

		// This restores largeFont on the shared Label style so later label draws do not keep
		// smallFont.
		d_style_label.font = largeFont;
		
		// Content colour goes back to white so the buttons below are not tinted.
		GUI.contentColor = Color.white;
		
		if(freeVersion)
		{
			// The BUY button sits in the top-left corner. The window is hidden before
			// InAppPurchase is called.
			if(GUI.Button(new Rect(gui_button_margin, gui_button_margin, gui_button_width, gui_button_height), ret))
			{
				showInApp = false;
				InAppPurchase();
			}
		}	
		else
		{
			if(GUI.Button(new Rect(gui_button_margin, gui_button_margin, gui_button_width, gui_button_height), "PLAY"))
			{
				showInApp = false;
				// Opens a market: search URI. This button's "PLAY" label is the same for both
				// languages.
				Application.OpenURL ("market://search?q=pub:Renberen+Entertainment");
			}
		}
		
		// The close button mirrors the left button: x = window_inapp_width - (gui_button_width +
		// gui_button_margin). It only clears showInApp.
		if(GUI.Button(new Rect(window_inapp_width-(gui_button_width+gui_button_margin), gui_button_margin, gui_button_width, gui_button_height), lukText))
		{
			showInApp = false;
		}
	}	
#endregion

	/// <summary>
	/// Instruction window callback. The whole text is drawn as one window-sized button, so a tap
	/// anywhere in it closes the window.
	/// </summary>
	void DoMyInstrWindow(int windowID)
    {
		GUIStyle d_style_button = GUI.skin.GetStyle ("Button");
		// The text is drawn with the Button style, so its font and alignment are set here on the
		// skin's shared Button style.
		d_style_button.font = smallFont;
		d_style_button.alignment = TextAnchor.MiddleCenter;

		String showText;
		if(Application.systemLanguage == SystemLanguage.Danish)
		{
			showText = "\nDer er to simple menuer: en Action menu som åbnes med knappen i\n øverste højre hjørne og en Construction menu som åbnes med knappen\n i øverste venstre hjørne.\n\nTryk på en klods for at skubbe til den, når skub action er valgt.\nTryk for at kaste en bold, når kast bold action er valgt.\nTryk på en klods for at fjerne tyngdekraft fra den, når fjern tyngde action er valgt.\n\nTryk på gulvet eller på en klods for at placere en klods, når placer klods\n action er valgt. Klodser som kan placeres er: normal klods, lang klods,\n hul klods, cylinder klods, partikler, dyreklods og talklods.\n\nKlodser som placeres på ternene midt på gulvet følger ternene. Klodser\n placeret på gulvet udenfor ternene bliver frit placeret. Så hvis du vil\n bygge præcise konstruktioner skal du vælge at sætte dem i ternene.\n\nLange klodser der bliver placeret på gulvet vil blive sat lodret, hvis de\n bliver placeret på en anden klods vil de blive sat vandret fra hvor du\n trykkede og mod højre.\n\nDu kan vælge klodsens farve, de forskellige dyr eller tal ved at trykke på\n Klods Type menu knappen som dukker frem under Action menu knappen.\nDu kan vælge at spille Kryds-og-Bolle eller Fire-på-Stribe i toppen af\n Klods Type menuen, når Talklodserne er valgt.\n\nHent og Gem dine egne konstruktioner i Construction menu'en.\n\nTryk på fjernstyringen for at køre med den fjernstyrede bil. Tryk på\n bilen for at sætte den tilbage.\nTryk på en af boldene for at få dem til at hoppe.\nTryk på toget for at få det til at starte og stoppe.";
		}
		else
		{
			showText = "\nThere are two simple menus: an Action menu accessed by the button in\n top right corner and a Construction menu accessed by the button in top\n left corner.\n\nTap a block to push it, when the push action is selected.\nTap to throw a ball, when the throw ball action is selected.\nTap a block to remove gravity from it, when the remove gravity action is selected.\n\nTap the floor or a block to place a block, when one of the place block\n actions are selected. Blocks which can be placed are: normal block,\n long block, hollow block, cylinder block, particles, animal block, and number block.\n\nBlocks placed on the grid in the middle of the floor will be aligned with the\n grid, blocks placed outside the grid will be more freeform, so if you are\n building precise constructions keep them inside the grid.\n\nWhen placing a long block on the floor it will be placed vertical. When\n placing it on another block it will be placed horizontally from where you\n tapped toward the right.\n\nYou can choose the color, the type of animal, or the number using the\n Block Type menu button that appears under the Action menu button.\nYou can select to play Tic-Tac-Toe or Four-in-a-row in the top of the Block\n Type menu, when Numbered blocks are selected.\n\nLoad and save your own constructions in the Construction menu.\n\nTap the remote to make the RC Car move. Tap the car to put it back.\nTap the balls to make them bounce.\nTap the train to make it start and stop.";
		}
		if(GUI.Button(new Rect(0, 0, window_instruct_width, window_instruct_height), showText)) 
		{
			showInstructions = false;
		}
    }
	
	/// <summary>
	/// Draws a centred one-line banner across the full virtual width, one const_button_height above
	/// the bottom of the canvas. smalltxt chooses between the two fonts. OnGUI uses it for the
	/// block-limit warning.
	/// </summary>
	public void ShowText(string label_text, bool smalltxt)
	{
		GUIStyle d_style = GUI.skin.GetStyle("TextField"); 
		if(smalltxt)
			d_style.font = smallFont; 
		else
			d_style.font = largeFont; 

		d_style.alignment = TextAnchor.MiddleCenter;
		// Clearing the TextField background leaves only text, so this style acts like a plain
		// label with a large font.
		d_style.normal.background = null; //set the text box background to null

		GUI.Label(new Rect(0, verticalDefault - const_button_height, horizontalDefault, const_button_height), label_text,d_style);
	}
	
	/// <summary>
	/// Each call recomputes the scaling and window rects and then draws in a fixed order. The order
	/// is: the warning, the block-type window and its button, instructions, in-app, load and save
	/// windows, the picker window and colours button, then the constructions window and its button.
	/// Each main button toggles its panel, clears the other panels when opening, and sets
	/// ignorePress.
	/// </summary>
	private void OnGUI()
	{                

		// The orientation of the virtual canvas follows the screen, so layouts are authored
		// against either 1024x768 or 768x1024 units.
		if(Screen.width > Screen.height)
		{
			horizontalDefault = 1024;
			verticalDefault = 768;
		}
		else
		{
			horizontalDefault = 768;
			verticalDefault = 1024;
		}

		// GUI.matrix scales every later GUI coordinate by these factors. A 2048x1536 landscape
		// screen gives rx = ry = 2, so a rect at (100,50) lands at (200,100) in pixels.
		float rx = Screen.width/horizontalDefault;
		float ry = Screen.height/verticalDefault;
		GUI.matrix = Matrix4x4.TRS(Vector3.zero, Quaternion.identity, new Vector3(rx, ry, 1));

		// Every window is centred on the virtual canvas. A 600-wide window on the 1024-wide canvas
		// gets x = (1024-600)/2 = 212.
		myWindowRect.Set((horizontalDefault-window_width)/2,(verticalDefault-window_height)/2, window_width, window_height);
		
		myBlockWindowRect.Set((horizontalDefault-window_block_width)/2,(verticalDefault-window_block_height)/2, window_block_width, window_block_height);
		myColorWindowRect.Set((horizontalDefault-window_colors_width)/2,(verticalDefault-window_colors_height)/2, window_colors_width, window_colors_height);
		
		myNumberWindowRect.Set((horizontalDefault-window_number_width)/2,(verticalDefault-window_number_height)/2, window_number_width, window_number_height);

		myAnimalWindowRect.Set((horizontalDefault-window_animal_width)/2,(verticalDefault-window_animal_height)/2, window_animal_width, window_animal_height);
		
		myInstrWindowRect.Set((horizontalDefault-window_instruct_width)/2,(verticalDefault-window_instruct_height)/2, window_instruct_width, window_instruct_height);

		myInAppWindowRect.Set((horizontalDefault-window_inapp_width)/2,(verticalDefault-window_inapp_height)/2, window_inapp_width, window_inapp_height);
	
		myLoadWindowRect.Set((horizontalDefault-window_load_width)/2,(verticalDefault-window_load_height)/2, window_load_width, window_load_height);
		mySaveWindowRect.Set((horizontalDefault-window_save_width)/2,(verticalDefault-window_save_height)/2, window_save_width, window_save_height);
	
		
		// The warning shows once the count has reached max_blocks, when no more can be placed.
		if(arrayOfGameObjects.Count >= max_blocks)
		{
			if(Application.systemLanguage == SystemLanguage.Danish)
				ShowText("MAXIUM ANTAL KLODSER BRUGT", false);
			else
				ShowText("MAXIUM NUMBER OF BLOCKS USED", false);
		}

		if(showBlockTypes) 
		{
			myBlockWindowRect = GUI.Window(0, myBlockWindowRect, DoMyBlockWindow, string.Empty);
		}
		
		// The block-types button sits in the top-right corner, main_margin in from the right and
		// top edges.
		bool blockTypesPressed = GUI.Button(new Rect(horizontalDefault-(main_button_width+main_margin),main_margin,main_button_width,main_button_height), block_icon);

		if(blockTypesPressed)
		{
			if(showBlockTypes)
				showBlockTypes = false;
			else
			{
				showBlockTypes = true;
				showConstructions = false;
				showBlockColor = false;
				showInstructions = false;
				showLoad = false;
				showSave = false;
				showInApp = false;
			}
			ignorePress = true;
		}
		
		if(showInstructions) 
		{
			myInstrWindowRect = GUI.Window(0, myInstrWindowRect, DoMyInstrWindow, string.Empty);
		}
		
		if(showInApp) 
		{
			myInAppWindowRect = GUI.Window(0, myInAppWindowRect, DoMyInAppWindow, string.Empty);
		}
		
		if(showLoad)
		{
			myLoadWindowRect = GUI.Window(0, myLoadWindowRect, DoMyLoadWindow, string.Empty);
		}		
		
		if(showSave)
		{
			mySaveWindowRect = GUI.Window(0, mySaveWindowRect, DoMySaveWindow, string.Empty);
		}
		
		if(showBlockColor)
		{
			// showBlockColor opens one of three pickers chosen by blockType: animal, number, or
			// the colour window for every other type.
			if(blockType == BlockType.animal)
			{
				myAnimalWindowRect = GUI.Window(0, myAnimalWindowRect, DoMyAnimalWindow, string.Empty);	
			}
			else if(blockType == BlockType.number)
			{
				myAnimalWindowRect = GUI.Window(0, myNumberWindowRect, DoMyNumberWindow, string.Empty);	
			}
			else
			{
				myColorWindowRect = GUI.Window(0, myColorWindowRect, DoMyColorWindow, string.Empty);
			}
		}

		if(actionType == ActionType.place)
		{
			// This button appears only while the place action is selected. It sits below the
			// block-types button, at y = 2*main_margin + main_button_height.
			bool colorsPressed = GUI.Button(new Rect(horizontalDefault-(main_button_width+main_margin),(main_margin*2)+main_button_height,main_button_width,main_button_height), color_icon);
			if(colorsPressed)
			{
				if(showBlockColor)
					showBlockColor = false;
				else
				{
					showBlockColor = true;
					showConstructions = false;
					showBlockTypes = false;
					showInstructions = false;
					showLoad = false;
					showSave = false;
					showInApp = false;
				}
				ignorePress = true;
			}
		}
		
		if(showConstructions)
		{
			// The constructions window has three variants: one for iPhone when isIphone is also
			// set, one for the web player, and a default one.
			if(Application.platform == RuntimePlatform.IPhonePlayer && isIphone)
			{
				myWindowRect = GUI.Window(0, myWindowRect, DoMyiPhoneConstWindow, string.Empty);	
			}
			else if(Application.isWebPlayer)
			{
				myWindowRect = GUI.Window(0, myWindowRect, DoMyConstWindowWeb, string.Empty);	
			}
			else
			{
				myWindowRect = GUI.Window(0, myWindowRect, DoMyConstWindow, string.Empty);	
			}
		}

		bool constPressed;
		
		// A non-square const_icon is drawn like the save slots, as an "empty" button with the icon
		// cropped by gui_saved_margin in a clipping group. A null or square icon is passed
		// straight to the button as its content.
		if (const_icon != null && const_icon.width != const_icon.height)
		{
			constPressed = GUI.Button(new Rect(main_margin,main_margin,main_button_width,main_button_height), LoadTexture ("empty"));				
			GUI.BeginGroup (new Rect (main_margin + saved_group_margin, main_margin + saved_group_margin, main_button_width - saved_group_margin * 2, main_button_height - saved_group_margin * 2));
			// Draw the background image
			GUI.DrawTexture (new Rect(-gui_saved_margin, -gui_saved_margin, main_button_width + gui_saved_margin * 2, main_button_height + gui_saved_margin * 2), const_icon, ScaleMode.ScaleToFit);
			GUI.EndGroup ();
		}
		else
			constPressed = GUI.Button(new Rect(main_margin,main_margin,main_button_width,main_button_height), const_icon);
		
		if(constPressed)
		{
			if(showConstructions)
				showConstructions = false;
			else
			{ 
				showConstructions = true;
				showBlockTypes = false;
				showBlockColor = false;
				showInstructions = false;
				showLoad = false;
				showSave = false;
				showInApp = false;
				// Each time the constructions panel opens, inetLoad is reset to InetLoad.choice,
				// so the panel starts from its choice state.
				inetLoad = InetLoad.choice;
			}
			ignorePress = true;
		}
	}

#region Quit

	/// <summary>
	/// Quitting, losing focus and pausing each store the current construction into slot 0 through
	/// DoStoreContruction.
	/// </summary>
	void OnApplicationQuit()
	{ 
		DoStoreContruction(0);
	}

	void OnApplicationFocus(bool focus)
	{
		// Only focus loss stores. Regaining focus does nothing.
		if(!focus)
		{
			DoStoreContruction(0);
		}
	}
	
	void OnApplicationPause(bool pause)
	{
		// Only entering pause stores. Resuming does nothing.
		if (pause)
		{
			DoStoreContruction(0);
		}
	}

#endregion
}
