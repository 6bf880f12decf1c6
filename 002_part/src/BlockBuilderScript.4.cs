/*
 * Draws the contents of four immediate-mode GUI windows: a number-block palette, an animal
 * palette, and two construction menus with different grid sizes. Each method takes the (int
 * windowID) parameter of a window callback and uses UnityEngine.GUI, so every run looks up each
 * texture again and re-creates each button; GUI.Button returns true only during the event in which
 * a click on it completes. Palette buttons write the picked kind into static selection fields and
 * then call a texture setter. Construction buttons call LoadDefaultConstruction with a fixed index
 * and keep the pressed icon, while load and save buttons switch the window flags showLoad,
 * showSave and showConstructions.
 */
using UnityEngine;

public partial class BlockBuilderScript : MonoBehaviour
{
    /// <summary>
    /// Lays out twelve image buttons in a 3-column, 4-row grid. The top row picks the count, tictac
    /// or four block; the three rows below pick number blocks no1 to no9, in reading order. Each
    /// button, when clicked, sets actionType to place, records its kind in blockNumber, hides the
    /// colour panel through showBlockColor and then calls SetNumberTexture.
    /// </summary>
    void DoMyNumberWindow(int windowID)
	{			
		// The texture is fetched by name on every run of this method and handed straight to the
		// button, so a name LoadTexture cannot resolve only affects that button's image.
		Texture2D count_image = LoadTexture( "count" );
		
		// Cell positions follow one formula: x = block_margin + column·(block_margin +
		// block_button_width), y = block_margin + window_header_height + row·(block_margin +
		// block_button_height). With block_margin 10, width 60 and header 20, column 2 starts at x
		// = 10 + 70·2 = 150 and row 0 at y = 30. The rectangles are relative to the window's own
		// area.
		if(GUI.Button(new Rect(BlockBuilderScript.block_margin,BlockBuilderScript.block_margin+BlockBuilderScript.window_header_height,BlockBuilderScript.block_button_width,BlockBuilderScript.block_button_height), count_image)) {
			// Picking count also resets current_number to no1, unlike the no1–no9 buttons, which
			// copy their own value into it.
			BlockBuilderScript.actionType = BlockBuilderScript.ActionType.place;
			BlockBuilderScript.blockNumber = BlockBuilderScript.BlockNumber.count;
			BlockBuilderScript.current_number = BlockBuilderScript.BlockNumber.no1;			
			BlockBuilderScript.showBlockColor = false;
			// Called only after the selection fields above have been set, so whichever of them
			// SetNumberTexture reads already holds the new choice.
			SetNumberTexture();
		}
		
		// The same local variable is reused for each button's texture; only its current value
		// matters when the next GUI.Button is built.
		count_image = LoadTexture( "tictac_icon" );
		
		// Column 1: x = block_margin·2 + block_button_width, the same value the general formula
		// gives for column = 1.
		if(GUI.Button(new Rect(BlockBuilderScript.block_margin+BlockBuilderScript.block_margin+BlockBuilderScript.block_button_width,BlockBuilderScript.block_margin+BlockBuilderScript.window_header_height,BlockBuilderScript.block_button_width,BlockBuilderScript.block_button_height), count_image)) {
			BlockBuilderScript.actionType = BlockBuilderScript.ActionType.place;
			// tictac and four set current_gameswitch to true instead of touching current_number,
			// so the number last picked remains in current_number.
			BlockBuilderScript.blockNumber = BlockBuilderScript.BlockNumber.tictac;
			BlockBuilderScript.current_gameswitch = true;
			BlockBuilderScript.showBlockColor = false;
			SetNumberTexture();
		}
		
		count_image = LoadTexture( "four_icon" );
		
		// Column 2 uses the multiplied form of the same step; x = block_margin + (block_margin +
		// block_button_width)·2.
		if(GUI.Button(new Rect(BlockBuilderScript.block_margin+(BlockBuilderScript.block_margin+BlockBuilderScript.block_button_width)*2,BlockBuilderScript.block_margin+BlockBuilderScript.window_header_height,BlockBuilderScript.block_button_width,BlockBuilderScript.block_button_height), count_image)) {
			BlockBuilderScript.actionType = BlockBuilderScript.ActionType.place;
			BlockBuilderScript.blockNumber = BlockBuilderScript.BlockNumber.four;
			// Same state change as tictac, differing only in the blockNumber value.
			BlockBuilderScript.current_gameswitch = true;
			BlockBuilderScript.showBlockColor = false;
			SetNumberTexture();
		}				
		
		
		count_image = LoadTexture( "no1" );
		
		// Row 1 adds one step of block_margin + block_button_height to the y of row 0; these nine
		// buttons pick the numbered blocks.
		if(GUI.Button(new Rect(BlockBuilderScript.block_margin,BlockBuilderScript.block_margin+BlockBuilderScript.window_header_height+BlockBuilderScript.block_margin+BlockBuilderScript.block_button_height,BlockBuilderScript.block_button_width,BlockBuilderScript.block_button_height), count_image)) {
			BlockBuilderScript.actionType = BlockBuilderScript.ActionType.place;
			BlockBuilderScript.blockNumber = BlockBuilderScript.BlockNumber.no1;
			// current_number mirrors blockNumber for no1–no9, so after any of these buttons both
			// fields hold the same value.
			BlockBuilderScript.current_number = BlockBuilderScript.blockNumber;
			BlockBuilderScript.showBlockColor = false;
			SetNumberTexture();
		}
							
		count_image = LoadTexture( "no2" );
		
		// Row 1, column 1: no2.
		if(GUI.Button(new Rect(BlockBuilderScript.block_margin+BlockBuilderScript.block_margin+BlockBuilderScript.block_button_width,BlockBuilderScript.block_margin+BlockBuilderScript.window_header_height+BlockBuilderScript.block_margin+BlockBuilderScript.block_button_height,BlockBuilderScript.block_button_width,BlockBuilderScript.block_button_height), count_image)) {
			BlockBuilderScript.actionType = BlockBuilderScript.ActionType.place;
			BlockBuilderScript.blockNumber = BlockBuilderScript.BlockNumber.no2;
			BlockBuilderScript.current_number = BlockBuilderScript.blockNumber;
			BlockBuilderScript.showBlockColor = false;
			SetNumberTexture();
		}

		count_image = LoadTexture( "no3" );
		
		// Row 1, column 2: no3.
		if(GUI.Button(new Rect(BlockBuilderScript.block_margin+(BlockBuilderScript.block_margin+BlockBuilderScript.block_button_width)*2,BlockBuilderScript.block_margin+BlockBuilderScript.window_header_height+BlockBuilderScript.block_margin+BlockBuilderScript.block_button_height,BlockBuilderScript.block_button_width,BlockBuilderScript.block_button_height), count_image)) {
			BlockBuilderScript.actionType = BlockBuilderScript.ActionType.place;
			BlockBuilderScript.blockNumber = BlockBuilderScript.BlockNumber.no3;
			BlockBuilderScript.current_number = BlockBuilderScript.blockNumber;
			BlockBuilderScript.showBlockColor = false;
			SetNumberTexture();
		}									
		
		count_image = LoadTexture( "no4" );
		
		// Row 2 multiplies the row step by 2; with margin 10, height 60 and header 20 its y is 30
		// + 70·2 = 170.
		if(GUI.Button(new Rect(BlockBuilderScript.block_margin,BlockBuilderScript.block_margin+BlockBuilderScript.window_header_height+(BlockBuilderScript.block_margin+BlockBuilderScript.block_button_height)*2,BlockBuilderScript.block_button_width,BlockBuilderScript.block_button_height), count_image)) {
			BlockBuilderScript.actionType = BlockBuilderScript.ActionType.place;
			BlockBuilderScript.blockNumber = BlockBuilderScript.BlockNumber.no4;
			BlockBuilderScript.current_number = BlockBuilderScript.blockNumber;
			BlockBuilderScript.showBlockColor = false;
			SetNumberTexture();
		}
							
		count_image = LoadTexture( "no5" );
		
		// Row 2, column 1: no5.
		if(GUI.Button(new Rect(BlockBuilderScript.block_margin+BlockBuilderScript.block_margin+BlockBuilderScript.block_button_width,BlockBuilderScript.block_margin+BlockBuilderScript.window_header_height+(BlockBuilderScript.block_margin+BlockBuilderScript.block_button_height)*2,BlockBuilderScript.block_button_width,BlockBuilderScript.block_button_height), count_image)) {
			BlockBuilderScript.actionType = BlockBuilderScript.ActionType.place;
			BlockBuilderScript.blockNumber = BlockBuilderScript.BlockNumber.no5;
			BlockBuilderScript.current_number = BlockBuilderScript.blockNumber;
			BlockBuilderScript.showBlockColor = false;
			SetNumberTexture();
		}
		
		count_image = LoadTexture( "no6" );
		
		// Row 2, column 2: no6.
		if(GUI.Button(new Rect(BlockBuilderScript.block_margin+(BlockBuilderScript.block_margin+BlockBuilderScript.block_button_width)*2,BlockBuilderScript.block_margin+BlockBuilderScript.window_header_height+(BlockBuilderScript.block_margin+BlockBuilderScript.block_button_height)*2,BlockBuilderScript.block_button_width,BlockBuilderScript.block_button_height), count_image)) {
			BlockBuilderScript.actionType = BlockBuilderScript.ActionType.place;
			BlockBuilderScript.blockNumber = BlockBuilderScript.BlockNumber.no6;
			BlockBuilderScript.current_number = BlockBuilderScript.blockNumber;
			BlockBuilderScript.showBlockColor = false;
			SetNumberTexture();
		}	
		
		count_image = LoadTexture( "no7" );
		
		// Row 3 multiplies the row step by 3 and holds no7–no9.
		if(GUI.Button(new Rect(BlockBuilderScript.block_margin,BlockBuilderScript.block_margin+BlockBuilderScript.window_header_height+(BlockBuilderScript.block_margin+BlockBuilderScript.block_button_height)*3,BlockBuilderScript.block_button_width,BlockBuilderScript.block_button_height), count_image)) {
			BlockBuilderScript.actionType = BlockBuilderScript.ActionType.place;
			BlockBuilderScript.blockNumber = BlockBuilderScript.BlockNumber.no7;
			BlockBuilderScript.current_number = BlockBuilderScript.blockNumber;
			BlockBuilderScript.showBlockColor = false;
			SetNumberTexture();
		}
					
		count_image = LoadTexture( "no8" );
		
		if(GUI.Button(new Rect(BlockBuilderScript.block_margin+BlockBuilderScript.block_margin+BlockBuilderScript.block_button_width,BlockBuilderScript.block_margin+BlockBuilderScript.window_header_height+(BlockBuilderScript.block_margin+BlockBuilderScript.block_button_height)*3,BlockBuilderScript.block_button_width,BlockBuilderScript.block_button_height), count_image)) {
			BlockBuilderScript.actionType = BlockBuilderScript.ActionType.place;
			BlockBuilderScript.blockNumber = BlockBuilderScript.BlockNumber.no8;
			BlockBuilderScript.current_number = BlockBuilderScript.blockNumber;
			BlockBuilderScript.showBlockColor = false;
			SetNumberTexture();
		}
		
		count_image = LoadTexture( "no9" );
		
		// Last cell, row 3 column 2; with margin 10, width and height 60 and header 20 its
		// rectangle starts at (150, 240), so the window needs at least 300 by 310 to show it
		// whole.
		if(GUI.Button(new Rect(BlockBuilderScript.block_margin+(BlockBuilderScript.block_margin+BlockBuilderScript.block_button_width)*2,BlockBuilderScript.block_margin+BlockBuilderScript.window_header_height+(BlockBuilderScript.block_margin+BlockBuilderScript.block_button_height)*3,BlockBuilderScript.block_button_width,BlockBuilderScript.block_button_height), count_image)) {
			BlockBuilderScript.actionType = BlockBuilderScript.ActionType.place;
			BlockBuilderScript.blockNumber = BlockBuilderScript.BlockNumber.no9;
			BlockBuilderScript.current_number = BlockBuilderScript.blockNumber;
			BlockBuilderScript.showBlockColor = false;
			SetNumberTexture();
		}
	}

		/// <summary>
		/// Lays out a 2-by-2 grid of animal buttons (cow, pig on top; sheep, chicken below) using
		/// the same block_margin and button-size fields as the number window. When clicked, each
		/// button sets actionType to place, stores its animal in blockAnimal, hides the colour
		/// panel and calls SetAnimalTexture.
		/// </summary>
		void DoMyAnimalWindow(int windowID)
	{
		Texture2D animal_image = LoadTexture( "cow" );
		
		// Row 0, column 0, at the same offsets as the first number button.
		if(GUI.Button(new Rect(BlockBuilderScript.block_margin,BlockBuilderScript.block_margin+BlockBuilderScript.window_header_height,BlockBuilderScript.block_button_width,BlockBuilderScript.block_button_height), animal_image)) {
			BlockBuilderScript.actionType = BlockBuilderScript.ActionType.place;
			// Only blockAnimal changes the kind here; blockNumber and current_number keep whatever
			// the number window last set.
			BlockBuilderScript.blockAnimal = BlockBuilderScript.BlockAnimal.cow;
			BlockBuilderScript.showBlockColor = false;
			SetAnimalTexture();
		}
		
		
		animal_image = LoadTexture( "pig" );		
		
		// Row 0, column 1.
		if(GUI.Button(new Rect(BlockBuilderScript.block_margin+BlockBuilderScript.block_margin+BlockBuilderScript.block_button_width,BlockBuilderScript.block_margin+BlockBuilderScript.window_header_height,BlockBuilderScript.block_button_width,BlockBuilderScript.block_button_height), animal_image)) {
			BlockBuilderScript.actionType = BlockBuilderScript.ActionType.place;
			BlockBuilderScript.blockAnimal = BlockBuilderScript.BlockAnimal.pig;
			BlockBuilderScript.showBlockColor = false;
			SetAnimalTexture();
		}
		
		animal_image = LoadTexture( "sheep" );
		
		// Row 1 starts one step of block_margin + block_button_height below row 0.
		if(GUI.Button(new Rect(BlockBuilderScript.block_margin,BlockBuilderScript.block_margin+BlockBuilderScript.window_header_height+BlockBuilderScript.block_margin+BlockBuilderScript.block_button_height,BlockBuilderScript.block_button_width,BlockBuilderScript.block_button_height), animal_image)) {
			BlockBuilderScript.actionType = BlockBuilderScript.ActionType.place;
			BlockBuilderScript.blockAnimal = BlockBuilderScript.BlockAnimal.sheep;
			BlockBuilderScript.showBlockColor = false;
			SetAnimalTexture();
		}
		
		
		animal_image = LoadTexture( "chicken" );
		
		// Row 1, column 1; the last cell of the grid.
		if(GUI.Button(new Rect(BlockBuilderScript.block_margin+BlockBuilderScript.block_margin+BlockBuilderScript.block_button_width,BlockBuilderScript.block_margin+BlockBuilderScript.window_header_height+BlockBuilderScript.block_margin+BlockBuilderScript.block_button_height,BlockBuilderScript.block_button_width,BlockBuilderScript.block_button_height), animal_image)) {
			BlockBuilderScript.actionType = BlockBuilderScript.ActionType.place;
			BlockBuilderScript.blockAnimal = BlockBuilderScript.BlockAnimal.chicken;
			BlockBuilderScript.showBlockColor = false;
			SetAnimalTexture();
		}
	}

		/// <summary>
		/// Draws a 3-column, 3-row construction menu, each image button with a text label under it.
		/// The first two rows load a built-in construction by index; the last row opens the load or
		/// save view or calls PurchaseUpgrade. Labels are chosen per button from the system
		/// language, Danish or English.
		/// </summary>
		void DoMyiPhoneConstWindow(int windowID)
	{	
		// GetStyle returns the skin's own Label style object, so setting the font and alignment
		// changes it in place for any later label drawn with this skin, not just the ones here.
		GUIStyle tempStyle = GUI.skin.GetStyle("Label");
		tempStyle.font = smallFont;
		tempStyle.alignment = TextAnchor.UpperCenter;
		// The skin's TextField style is also changed in place: large font, centred text and no
		// normal background.
		GUIStyle tempStyle2 = GUI.skin.GetStyle("TextField");
		tempStyle2.font = largeFont;
		tempStyle2.alignment = TextAnchor.MiddleCenter;
		tempStyle2.normal.background = null;
		
		
		// empty loads construction index 0.
		Texture2D const_image = LoadTexture( "empty" );
		
		// Columns step by const_margin + const_button_width; rows step by const_v_margin +
		// const_text_height + const_button_height, so each row leaves room for the label under the
		// button.
		if(GUI.Button(new Rect(BlockBuilderScript.const_margin,BlockBuilderScript.const_margin+BlockBuilderScript.window_header_height,BlockBuilderScript.const_button_width,BlockBuilderScript.const_button_height), const_image)) {
			// The construction is loaded first; const_icon is then set to the texture of the
			// pressed button, which is the one const_image holds at that moment.
			LoadDefaultConstruction( 0 );
			this.const_icon = const_image;
		}
		string label;
		// Only Danish gets its own text; every other system language gets the English label.
		if (Application.systemLanguage == SystemLanguage.Danish) {
			label = "tom";
		} else {
			label = "empty";
		}
		// The label sits directly below its button: same x and width, y shifted down by
		// const_button_height, height const_text_height.
		GUI.Label (new Rect(BlockBuilderScript.const_margin,BlockBuilderScript.const_margin+BlockBuilderScript.window_header_height+BlockBuilderScript.const_button_height,BlockBuilderScript.const_button_width, BlockBuilderScript.const_text_height), label, tempStyle);
		
		
		const_image = LoadTexture( "tower" );
		
		// Row 0, column 1: tower, index 1.
		if(GUI.Button(new Rect(BlockBuilderScript.const_margin+BlockBuilderScript.const_margin+BlockBuilderScript.const_button_width, BlockBuilderScript.const_margin+BlockBuilderScript.window_header_height,BlockBuilderScript.const_button_width,BlockBuilderScript.const_button_height), const_image)) {
			LoadDefaultConstruction( 1 );
			this.const_icon = const_image;
		}
		if (Application.systemLanguage == SystemLanguage.Danish) {
			label = "tårn";
		} else {
			label = "tower";
		}
		GUI.Label (new Rect(BlockBuilderScript.const_margin+BlockBuilderScript.const_margin+BlockBuilderScript.const_button_width, BlockBuilderScript.const_margin+BlockBuilderScript.window_header_height+BlockBuilderScript.const_button_height ,BlockBuilderScript.const_button_width, BlockBuilderScript.const_text_height), label, tempStyle);
		
		const_image = LoadTexture( "numbers" );
		
		// Row 0, column 2: numbers, index 3; the index passed, not the grid cell, decides which
		// construction loads.
		if(GUI.Button(new Rect(BlockBuilderScript.const_margin+(BlockBuilderScript.const_margin+BlockBuilderScript.const_button_width)*2, BlockBuilderScript.const_margin+BlockBuilderScript.window_header_height,BlockBuilderScript.const_button_width,BlockBuilderScript.const_button_height), const_image)) {
			LoadDefaultConstruction( 3 );
			this.const_icon = const_image;
		}
		if (Application.systemLanguage == SystemLanguage.Danish) {
			label = "tal";
		} else {
			label = "numbers";
		}
		GUI.Label (new Rect(BlockBuilderScript.const_margin+(BlockBuilderScript.const_margin+BlockBuilderScript.const_button_width)*2, BlockBuilderScript.const_margin+BlockBuilderScript.window_header_height+BlockBuilderScript.const_button_height,BlockBuilderScript.const_button_width, BlockBuilderScript.const_text_height), label , tempStyle);
		
		const_image = LoadTexture( "city" );
		
		// Row 1. With const_margin 10, header 20, v_margin 5, text height 20 and button height 80,
		// its buttons start at y = 10 + 20 + 105 = 135 and their labels at 215.
		if(GUI.Button(new Rect(BlockBuilderScript.const_margin, BlockBuilderScript.const_margin+BlockBuilderScript.window_header_height+(BlockBuilderScript.const_v_margin+BlockBuilderScript.const_text_height + BlockBuilderScript.const_button_height),BlockBuilderScript.const_button_width,BlockBuilderScript.const_button_height), const_image)) {
			// city loads index 12.
			LoadDefaultConstruction( 12 );
			this.const_icon = const_image;
		}
		if (Application.systemLanguage == SystemLanguage.Danish) {
			label = "by";
		} else {
			label = "city";
		}
		GUI.Label (new Rect(BlockBuilderScript.const_margin, BlockBuilderScript.const_margin+BlockBuilderScript.window_header_height+BlockBuilderScript.const_button_height + (BlockBuilderScript.const_v_margin+BlockBuilderScript.const_text_height + BlockBuilderScript.const_button_height) ,BlockBuilderScript.const_button_width, BlockBuilderScript.const_text_height), label, tempStyle);
		
		const_image = LoadTexture( "small_farm" );
		
		if(GUI.Button(new Rect(BlockBuilderScript.const_margin+BlockBuilderScript.const_margin+BlockBuilderScript.const_button_width, BlockBuilderScript.const_margin+BlockBuilderScript.window_header_height+(BlockBuilderScript.const_v_margin+BlockBuilderScript.const_text_height + BlockBuilderScript.const_button_height),BlockBuilderScript.const_button_width,BlockBuilderScript.const_button_height), const_image)) {
			// The button shows the small_farm texture but loads index 13 and is labelled farm (på
			// landet in Danish).
			LoadDefaultConstruction( 13 );
			this.const_icon = const_image;
		}
		if (Application.systemLanguage == SystemLanguage.Danish) {
			label = "på landet";
		} else {
			label = "farm";
		}
		GUI.Label (new Rect(BlockBuilderScript.const_margin+BlockBuilderScript.const_margin+BlockBuilderScript.const_button_width, BlockBuilderScript.const_margin+BlockBuilderScript.window_header_height+BlockBuilderScript.const_button_height + (BlockBuilderScript.const_v_margin+BlockBuilderScript.const_text_height + BlockBuilderScript.const_button_height) ,BlockBuilderScript.const_button_width, BlockBuilderScript.const_text_height), label, tempStyle);
		
		const_image = LoadTexture( "plane" );
		
		if(GUI.Button(new Rect(BlockBuilderScript.const_margin+(BlockBuilderScript.const_margin+BlockBuilderScript.const_button_width)*2, BlockBuilderScript.const_margin+BlockBuilderScript.window_header_height+(BlockBuilderScript.const_v_margin+BlockBuilderScript.const_text_height + BlockBuilderScript.const_button_height) ,BlockBuilderScript.const_button_width,BlockBuilderScript.const_button_height), const_image)) {
			// plane loads index 11, the same index as the plane button in DoMyConstWindow.
			LoadDefaultConstruction( 11 );
			this.const_icon = const_image;
		}
		if (Application.systemLanguage == SystemLanguage.Danish) {
			label = "flyvemaskine";
		} else {
			label = "plane";
		}
		GUI.Label (new Rect(BlockBuilderScript.const_margin+(BlockBuilderScript.const_margin+BlockBuilderScript.const_button_width)*2, BlockBuilderScript.const_margin+BlockBuilderScript.window_header_height+BlockBuilderScript.const_button_height + (BlockBuilderScript.const_v_margin+BlockBuilderScript.const_text_height + BlockBuilderScript.const_button_height) ,BlockBuilderScript.const_button_width, BlockBuilderScript.const_text_height), label, tempStyle);
		
		
		
		if (Application.systemLanguage == SystemLanguage.Danish) {
			label = "min bygning";
		} else {
			label = "my blocks";
		}
		// Row 2 holds the load, save and store buttons, which call no LoadDefaultConstruction and
		// leave const_icon unchanged.
		const_image = LoadTexture( "load" );
		
		// Row 2 multiplies the row step by 2; with the numbers above its buttons start at y = 30 +
		// 105·2 = 240.
		if(GUI.Button(new Rect(BlockBuilderScript.const_margin, BlockBuilderScript.const_margin+BlockBuilderScript.window_header_height+(BlockBuilderScript.const_v_margin+BlockBuilderScript.const_text_height + BlockBuilderScript.const_button_height)* 2 ,BlockBuilderScript.const_button_width,BlockBuilderScript.const_button_height), const_image)) {
			// Setting showLoad and clearing showConstructions swaps this menu for the load view on
			// the next GUI pass; the current pass still draws the rest of this window.
			showLoad = true;
			showConstructions = false;
		}
		if (Application.systemLanguage == SystemLanguage.Danish) {
			label = "hent";
		} else {
			label = "load";
		}
		GUI.Label (new Rect(BlockBuilderScript.const_margin, BlockBuilderScript.const_margin+BlockBuilderScript.window_header_height+BlockBuilderScript.const_button_height + (BlockBuilderScript.const_v_margin+BlockBuilderScript.const_text_height + BlockBuilderScript.const_button_height)* 2 ,BlockBuilderScript.const_button_width, BlockBuilderScript.const_text_height), label, tempStyle);

		const_image = LoadTexture( "save" );
		
		if(GUI.Button(new Rect(BlockBuilderScript.const_margin+BlockBuilderScript.const_margin+BlockBuilderScript.const_button_width, BlockBuilderScript.const_margin+BlockBuilderScript.window_header_height+(BlockBuilderScript.const_v_margin+BlockBuilderScript.const_text_height + BlockBuilderScript.const_button_height)* 2 ,BlockBuilderScript.const_button_width,BlockBuilderScript.const_button_height), const_image)) {
			// Same swap as the load button, but to the save view through showSave.
			showSave = true;
			showConstructions = false;
		}
		if (Application.systemLanguage == SystemLanguage.Danish) {
			label = "gem";
		} else {
			label = "save";
		}
		GUI.Label (new Rect(BlockBuilderScript.const_margin+BlockBuilderScript.const_margin+BlockBuilderScript.const_button_width, BlockBuilderScript.const_margin+BlockBuilderScript.window_header_height+BlockBuilderScript.const_button_height + (BlockBuilderScript.const_v_margin+BlockBuilderScript.const_text_height + BlockBuilderScript.const_button_height)* 2 ,BlockBuilderScript.const_button_width, BlockBuilderScript.const_text_height), label, tempStyle);
		
		
		const_image = LoadTexture( "store" );
		
		if(GUI.Button(new Rect(BlockBuilderScript.const_margin+(BlockBuilderScript.const_margin+BlockBuilderScript.const_button_width)*2, BlockBuilderScript.const_margin+BlockBuilderScript.window_header_height+(BlockBuilderScript.const_v_margin+BlockBuilderScript.const_text_height + BlockBuilderScript.const_button_height)* 2 ,BlockBuilderScript.const_button_width,BlockBuilderScript.const_button_height), const_image)) {
			// PurchaseUpgrade is called without changing any window flag, so this menu stays open.
			PurchaseUpgrade();
		}
		if (Application.systemLanguage == SystemLanguage.Danish) {
			label = "butik";
		} else {
			label = "store";
		}
		// Last label of the 3-by-3 grid: column 2, row 2.
		GUI.Label (new Rect(BlockBuilderScript.const_margin+(BlockBuilderScript.const_margin+BlockBuilderScript.const_button_width)*2, BlockBuilderScript.const_margin+BlockBuilderScript.window_header_height+BlockBuilderScript.const_button_height + (BlockBuilderScript.const_v_margin+BlockBuilderScript.const_text_height + BlockBuilderScript.const_button_height)* 2 ,BlockBuilderScript.const_button_width, BlockBuilderScript.const_text_height), label, tempStyle);
	}
	
	/// <summary>
	/// Draws a 4-column, 4-row construction menu on the same layout rules as DoMyiPhoneConstWindow,
	/// with more built-in constructions and an extra rate button. Rows 0 to 2 load constructions by
	/// index; row 3 holds load, save, rate and store. Buttons present in both menus pass the same
	/// indices: empty 0, tower 1, numbers 3, plane 11 and city 12.
	/// </summary>
	void DoMyConstWindow(int windowID)
	{
		// Same in-place changes to the skin's Label and TextField styles as in
		// DoMyiPhoneConstWindow.
		GUIStyle tempStyle = GUI.skin.GetStyle("Label");
		tempStyle.font = smallFont;
		tempStyle.alignment = TextAnchor.UpperCenter;
		
		GUIStyle tempStyle2 = GUI.skin.GetStyle("TextField");
		tempStyle2.font = largeFont;
		tempStyle2.alignment = TextAnchor.MiddleCenter;
		tempStyle2.normal.background = null;
		
		Texture2D const_image = LoadTexture( "empty" );
		
		// Row 0, column 0: empty, index 0.
		if(GUI.Button(new Rect(BlockBuilderScript.const_margin,BlockBuilderScript.const_margin+BlockBuilderScript.window_header_height,BlockBuilderScript.const_button_width,BlockBuilderScript.const_button_height), const_image)) {
			LoadDefaultConstruction( 0 );
			this.const_icon = const_image;
		}
		string label;
		if (Application.systemLanguage == SystemLanguage.Danish) {
			label = "tom";
		} else {
			label = "empty";
		}
		GUI.Label (new Rect(BlockBuilderScript.const_margin,BlockBuilderScript.const_margin+BlockBuilderScript.window_header_height+BlockBuilderScript.const_button_height,BlockBuilderScript.const_button_width, BlockBuilderScript.const_text_height), label, tempStyle);
		
		
		const_image = LoadTexture( "tower" );
		
		// Row 0, column 1: tower, index 1.
		if(GUI.Button(new Rect(BlockBuilderScript.const_margin+BlockBuilderScript.const_margin+BlockBuilderScript.const_button_width, BlockBuilderScript.const_margin+BlockBuilderScript.window_header_height,BlockBuilderScript.const_button_width,BlockBuilderScript.const_button_height), const_image)) {
			LoadDefaultConstruction( 1 );
			this.const_icon = const_image;
		}
		if (Application.systemLanguage == SystemLanguage.Danish) {
			label = "tårn";
		} else {
			label = "tower";
		}
		GUI.Label (new Rect(BlockBuilderScript.const_margin+BlockBuilderScript.const_margin+BlockBuilderScript.const_button_width, BlockBuilderScript.const_margin+BlockBuilderScript.window_header_height+BlockBuilderScript.const_button_height ,BlockBuilderScript.const_button_width, BlockBuilderScript.const_text_height), label, tempStyle);
		
		const_image = LoadTexture( "city" );
		
		// city sits in column 2 here, so the column order differs from DoMyiPhoneConstWindow,
		// where numbers takes that cell; the indices stay the same.
		if(GUI.Button(new Rect(BlockBuilderScript.const_margin+(BlockBuilderScript.const_margin+BlockBuilderScript.const_button_width)*2, BlockBuilderScript.const_margin+BlockBuilderScript.window_header_height,BlockBuilderScript.const_button_width,BlockBuilderScript.const_button_height), const_image)) {
			LoadDefaultConstruction( 12 );
			this.const_icon = const_image;
		}
		if (Application.systemLanguage == SystemLanguage.Danish) {
			label = "by";
		} else {
			label = "city";
		}
		GUI.Label (new Rect(BlockBuilderScript.const_margin+(BlockBuilderScript.const_margin+BlockBuilderScript.const_button_width)*2, BlockBuilderScript.const_margin+BlockBuilderScript.window_header_height+BlockBuilderScript.const_button_height,BlockBuilderScript.const_button_width, BlockBuilderScript.const_text_height), label , tempStyle);
		
		
		const_image = LoadTexture( "numbers" );
		
		// Column 3 uses a multiplier of 3; with const_margin 10 and width 80 its x is 10 + 90·3 =
		// 280.
		if(GUI.Button(new Rect(BlockBuilderScript.const_margin+(BlockBuilderScript.const_margin+BlockBuilderScript.const_button_width)*3, BlockBuilderScript.const_margin+BlockBuilderScript.window_header_height,BlockBuilderScript.const_button_width,BlockBuilderScript.const_button_height), const_image)) {
			LoadDefaultConstruction( 3 );
			this.const_icon = const_image;
		}
		if (Application.systemLanguage == SystemLanguage.Danish) {
			label = "tal";
		} else {
			label = "numbers";
		}
		GUI.Label (new Rect(BlockBuilderScript.const_margin+(BlockBuilderScript.const_margin+BlockBuilderScript.const_button_width)*3, BlockBuilderScript.const_margin+BlockBuilderScript.window_header_height+BlockBuilderScript.const_button_height,BlockBuilderScript.const_button_width, BlockBuilderScript.const_text_height), label , tempStyle);
		
		
		const_image = LoadTexture( "castle" );
		
		// The castle texture loads index 4 and is labelled fortress (borg in Danish).
		if(GUI.Button(new Rect(BlockBuilderScript.const_margin, BlockBuilderScript.const_margin+BlockBuilderScript.window_header_height+(BlockBuilderScript.const_v_margin+BlockBuilderScript.const_text_height + BlockBuilderScript.const_button_height),BlockBuilderScript.const_button_width,BlockBuilderScript.const_button_height), const_image)) {
			LoadDefaultConstruction( 4 );
			this.const_icon = const_image;
		}
		if (Application.systemLanguage == SystemLanguage.Danish) {
			label = "borg";
		} else {
			label = "fortress";
		}
		GUI.Label (new Rect(BlockBuilderScript.const_margin, BlockBuilderScript.const_margin+BlockBuilderScript.window_header_height+BlockBuilderScript.const_button_height + (BlockBuilderScript.const_v_margin+BlockBuilderScript.const_text_height + BlockBuilderScript.const_button_height) ,BlockBuilderScript.const_button_width, BlockBuilderScript.const_text_height), label, tempStyle);
		
		const_image = LoadTexture( "bridge" );
		
		// Row 1, column 1: bridge, index 5.
		if(GUI.Button(new Rect(BlockBuilderScript.const_margin+BlockBuilderScript.const_margin+BlockBuilderScript.const_button_width, BlockBuilderScript.const_margin+BlockBuilderScript.window_header_height+(BlockBuilderScript.const_v_margin+BlockBuilderScript.const_text_height + BlockBuilderScript.const_button_height),BlockBuilderScript.const_button_width,BlockBuilderScript.const_button_height), const_image)) {
			LoadDefaultConstruction( 5 );
			this.const_icon = const_image;
		}
		if (Application.systemLanguage == SystemLanguage.Danish) {
			label = "bro";
		} else {
			label = "bridge";
		}
		GUI.Label (new Rect(BlockBuilderScript.const_margin+BlockBuilderScript.const_margin+BlockBuilderScript.const_button_width, BlockBuilderScript.const_margin+BlockBuilderScript.window_header_height+BlockBuilderScript.const_button_height + (BlockBuilderScript.const_v_margin+BlockBuilderScript.const_text_height + BlockBuilderScript.const_button_height) ,BlockBuilderScript.const_button_width, BlockBuilderScript.const_text_height), label, tempStyle);
		
		const_image = LoadTexture( "farm" );
		
		// Row 1, column 2: farm, index 6.
		if(GUI.Button(new Rect(BlockBuilderScript.const_margin+(BlockBuilderScript.const_margin+BlockBuilderScript.const_button_width)*2, BlockBuilderScript.const_margin+BlockBuilderScript.window_header_height+(BlockBuilderScript.const_v_margin+BlockBuilderScript.const_text_height + BlockBuilderScript.const_button_height) ,BlockBuilderScript.const_button_width,BlockBuilderScript.const_button_height), const_image)) {
			LoadDefaultConstruction( 6 );
			this.const_icon = const_image;
		}
		if (Application.systemLanguage == SystemLanguage.Danish) {
			label = "bondegård";
		} else {
			label = "farm";
		}
		GUI.Label (new Rect(BlockBuilderScript.const_margin+(BlockBuilderScript.const_margin+BlockBuilderScript.const_button_width)*2, BlockBuilderScript.const_margin+BlockBuilderScript.window_header_height+BlockBuilderScript.const_button_height + (BlockBuilderScript.const_v_margin+BlockBuilderScript.const_text_height + BlockBuilderScript.const_button_height) ,BlockBuilderScript.const_button_width, BlockBuilderScript.const_text_height), label, tempStyle);
		
		const_image = LoadTexture( "whitecastle" );
		
		// The whitecastle texture loads index 7 and is the one labelled castle (slot in Danish).
		if(GUI.Button(new Rect(BlockBuilderScript.const_margin+(BlockBuilderScript.const_margin+BlockBuilderScript.const_button_width)*3, BlockBuilderScript.const_margin+BlockBuilderScript.window_header_height+(BlockBuilderScript.const_v_margin+BlockBuilderScript.const_text_height + BlockBuilderScript.const_button_height) ,BlockBuilderScript.const_button_width,BlockBuilderScript.const_button_height), const_image)) {
			LoadDefaultConstruction( 7 );
			this.const_icon = const_image;
		}
		if (Application.systemLanguage == SystemLanguage.Danish) {
			label = "slot";
		} else {
			label = "castle";
		}
		GUI.Label (new Rect(BlockBuilderScript.const_margin+(BlockBuilderScript.const_margin+BlockBuilderScript.const_button_width)*3, BlockBuilderScript.const_margin+BlockBuilderScript.window_header_height+BlockBuilderScript.const_button_height + (BlockBuilderScript.const_v_margin+BlockBuilderScript.const_text_height + BlockBuilderScript.const_button_height) ,BlockBuilderScript.const_button_width, BlockBuilderScript.const_text_height), label, tempStyle);
		
		const_image = LoadTexture( "giraffe" );
		
		// Row 2, column 0: giraffe, index 8.
		if(GUI.Button(new Rect(BlockBuilderScript.const_margin, BlockBuilderScript.const_margin+BlockBuilderScript.window_header_height+(BlockBuilderScript.const_v_margin+BlockBuilderScript.const_text_height + BlockBuilderScript.const_button_height)* 2 ,BlockBuilderScript.const_button_width,BlockBuilderScript.const_button_height), const_image)) {
			LoadDefaultConstruction( 8 );
			this.const_icon = const_image;
		}
		if (Application.systemLanguage == SystemLanguage.Danish) {
			label = "giraf";
		} else {
			label = "giraffe";
		}
		GUI.Label (new Rect(BlockBuilderScript.const_margin, BlockBuilderScript.const_margin+BlockBuilderScript.window_header_height+BlockBuilderScript.const_button_height + (BlockBuilderScript.const_v_margin+BlockBuilderScript.const_text_height + BlockBuilderScript.const_button_height)* 2 ,BlockBuilderScript.const_button_width, BlockBuilderScript.const_text_height), label, tempStyle);
		
		const_image = LoadTexture( "elephant" );
		
		// Row 2, column 1: elephant, index 9.
		if(GUI.Button(new Rect(BlockBuilderScript.const_margin+BlockBuilderScript.const_margin+BlockBuilderScript.const_button_width, BlockBuilderScript.const_margin+BlockBuilderScript.window_header_height+(BlockBuilderScript.const_v_margin+BlockBuilderScript.const_text_height + BlockBuilderScript.const_button_height)* 2 ,BlockBuilderScript.const_button_width,BlockBuilderScript.const_button_height), const_image)) {
			LoadDefaultConstruction( 9 );
			this.const_icon = const_image;
		}
		if (Application.systemLanguage == SystemLanguage.Danish) {
			label = "elefant";
		} else {
			label = "elephant";
		}
		GUI.Label (new Rect(BlockBuilderScript.const_margin+BlockBuilderScript.const_margin+BlockBuilderScript.const_button_width, BlockBuilderScript.const_margin+BlockBuilderScript.window_header_height+BlockBuilderScript.const_button_height + (BlockBuilderScript.const_v_margin+BlockBuilderScript.const_text_height + BlockBuilderScript.const_button_height)* 2 ,BlockBuilderScript.const_button_width, BlockBuilderScript.const_text_height), label, tempStyle);
		
		const_image = LoadTexture( "firetruck" );
		
		// Row 2, column 2: firetruck, index 10.
		if(GUI.Button(new Rect(BlockBuilderScript.const_margin+(BlockBuilderScript.const_margin+BlockBuilderScript.const_button_width)*2, BlockBuilderScript.const_margin+BlockBuilderScript.window_header_height+(BlockBuilderScript.const_v_margin+BlockBuilderScript.const_text_height + BlockBuilderScript.const_button_height)* 2 ,BlockBuilderScript.const_button_width,BlockBuilderScript.const_button_height), const_image)) {
			LoadDefaultConstruction( 10 );
			this.const_icon = const_image;
		}
		if (Application.systemLanguage == SystemLanguage.Danish) {
			label = "brandbil";
		} else {
			label = "firetruck";
		}
		GUI.Label (new Rect(BlockBuilderScript.const_margin+(BlockBuilderScript.const_margin+BlockBuilderScript.const_button_width)*2, BlockBuilderScript.const_margin+BlockBuilderScript.window_header_height+BlockBuilderScript.const_button_height + (BlockBuilderScript.const_v_margin+BlockBuilderScript.const_text_height + BlockBuilderScript.const_button_height)* 2 ,BlockBuilderScript.const_button_width, BlockBuilderScript.const_text_height), label, tempStyle);
		
		const_image = LoadTexture( "plane" );
		
		// Row 2, column 3: plane, index 11, the highest index in this window.
		if(GUI.Button(new Rect(BlockBuilderScript.const_margin+(BlockBuilderScript.const_margin+BlockBuilderScript.const_button_width)*3, BlockBuilderScript.const_margin+BlockBuilderScript.window_header_height+(BlockBuilderScript.const_v_margin+BlockBuilderScript.const_text_height + BlockBuilderScript.const_button_height) * 2 ,BlockBuilderScript.const_button_width,BlockBuilderScript.const_button_height), const_image)) {
			LoadDefaultConstruction( 11 );
			this.const_icon = const_image;
		}
		if (Application.systemLanguage == SystemLanguage.Danish) {
			label = "flyvemaskine";
		} else {
			label = "plane";
		}
		GUI.Label (new Rect(BlockBuilderScript.const_margin+(BlockBuilderScript.const_margin+BlockBuilderScript.const_button_width)*3, BlockBuilderScript.const_margin+BlockBuilderScript.window_header_height+BlockBuilderScript.const_button_height + (BlockBuilderScript.const_v_margin+BlockBuilderScript.const_text_height + BlockBuilderScript.const_button_height)* 2 ,BlockBuilderScript.const_button_width, BlockBuilderScript.const_text_height), label, tempStyle);
		
		
		
		if (Application.systemLanguage == SystemLanguage.Danish) {
			label = "min bygning";
		} else {
			label = "my blocks";
		}
		const_image = LoadTexture( "load" );
		
		// Row 3 uses a row multiplier of 3; with the sample sizes above its buttons start at y =
		// 30 + 105·3 = 345.
		if(GUI.Button(new Rect(BlockBuilderScript.const_margin, BlockBuilderScript.const_margin+BlockBuilderScript.window_header_height+(BlockBuilderScript.const_v_margin+BlockBuilderScript.const_text_height + BlockBuilderScript.const_button_height)*3 ,BlockBuilderScript.const_button_width,BlockBuilderScript.const_button_height), const_image)) {
			// Same flag swap to the load view as in DoMyiPhoneConstWindow.
			showLoad = true;
			showConstructions = false;
		}
		if (Application.systemLanguage == SystemLanguage.Danish) {
			label = "hent";
		} else {
			label = "load";
		}
		GUI.Label (new Rect(BlockBuilderScript.const_margin, BlockBuilderScript.const_margin+BlockBuilderScript.window_header_height+BlockBuilderScript.const_button_height + (BlockBuilderScript.const_v_margin+BlockBuilderScript.const_text_height + BlockBuilderScript.const_button_height)*3 ,BlockBuilderScript.const_button_width, BlockBuilderScript.const_text_height), label, tempStyle);

		const_image = LoadTexture( "save" );
		
		if(GUI.Button(new Rect(BlockBuilderScript.const_margin+BlockBuilderScript.const_margin+BlockBuilderScript.const_button_width, BlockBuilderScript.const_margin+BlockBuilderScript.window_header_height+(BlockBuilderScript.const_v_margin+BlockBuilderScript.const_text_height + BlockBuilderScript.const_button_height)* 3 ,BlockBuilderScript.const_button_width,BlockBuilderScript.const_button_height), const_image)) {
			// Same flag swap to the save view.
			showSave = true;
			showConstructions = false;
		}
		if (Application.systemLanguage == SystemLanguage.Danish) {
			label = "gem";
		} else {
			label = "save";
		}
		GUI.Label (new Rect(BlockBuilderScript.const_margin+BlockBuilderScript.const_margin+BlockBuilderScript.const_button_width, BlockBuilderScript.const_margin+BlockBuilderScript.window_header_height+BlockBuilderScript.const_button_height + (BlockBuilderScript.const_v_margin+BlockBuilderScript.const_text_height + BlockBuilderScript.const_button_height)* 3 ,BlockBuilderScript.const_button_width, BlockBuilderScript.const_text_height), label, tempStyle);
		
		const_image = LoadTexture( "rate" );
		
		// Present only in this menu; when clicked it builds a title and description and calls
		// EtceteraAndroid.askForReviewNow with them.
		if(GUI.Button(new Rect(BlockBuilderScript.const_margin+(BlockBuilderScript.const_margin+BlockBuilderScript.const_button_width)*2, BlockBuilderScript.const_margin+BlockBuilderScript.window_header_height+(BlockBuilderScript.const_v_margin+BlockBuilderScript.const_text_height + BlockBuilderScript.const_button_height)*3 ,BlockBuilderScript.const_button_width,BlockBuilderScript.const_button_height), const_image)) {
			string title;
			string description;
			// The title and description follow the same Danish-or-English rule as the labels.
			if (Application.systemLanguage == SystemLanguage.Danish) {
				title = "Anmeld Block Builder";
				description = "Hvis du synes Block Builder er sjovt, så er det super hvis du vil skrive en kort anmeldelse af spillet det tager kun et par minutter.";
			} else {
				title = "Rate Block Builder";
				description = "If you like Block Builder then please write a short review, it will only take a couple of minutes";
			}
			// fullVersion decides which of two package identifiers is passed with the same title
			// and description; the last argument is false in both calls.
			if (fullVersion) {
				EtceteraAndroid.askForReviewNow( title, description, "com.example.blockbuilder", false);
			} else {
				EtceteraAndroid.askForReviewNow( title, description, "com.example.blockbuilderfree", false);
			}
		}
		if (Application.systemLanguage == SystemLanguage.Danish) {
			label = "rate";
		} else {
			label = "rate";
		}
		GUI.Label (new Rect(BlockBuilderScript.const_margin+(BlockBuilderScript.const_margin+BlockBuilderScript.const_button_width)*2, BlockBuilderScript.const_margin+BlockBuilderScript.window_header_height+BlockBuilderScript.const_button_height + (BlockBuilderScript.const_v_margin+BlockBuilderScript.const_text_height + BlockBuilderScript.const_button_height)* 3 ,BlockBuilderScript.const_button_width, BlockBuilderScript.const_text_height), label, tempStyle);
		
		
		const_image = LoadTexture( "store" );
		
		// Row 3, column 3: store, which calls PurchaseUpgrade and leaves the window flags
		// unchanged.
		if(GUI.Button(new Rect(BlockBuilderScript.const_margin+(BlockBuilderScript.const_margin+BlockBuilderScript.const_button_width)*3, BlockBuilderScript.const_margin+BlockBuilderScript.window_header_height+(BlockBuilderScript.const_v_margin+BlockBuilderScript.const_text_height + BlockBuilderScript.const_button_height)* 3 ,BlockBuilderScript.const_button_width,BlockBuilderScript.const_button_height), const_image)) {
			PurchaseUpgrade();
		}
		if (Application.systemLanguage == SystemLanguage.Danish) {
			label = "butik";
		} else {
			label = "store";
		}
		// Last label of the grid at column 3, row 3: y = const_margin + header +
		// const_button_height + 3·(const_v_margin + const_text_height + const_button_height), e.g.
		// 10 + 20 + 80 + 3·105 = 425, so the window needs at least 445 in height for it.
		GUI.Label (new Rect(BlockBuilderScript.const_margin+(BlockBuilderScript.const_margin+BlockBuilderScript.const_button_width)*3, BlockBuilderScript.const_margin+BlockBuilderScript.window_header_height+BlockBuilderScript.const_button_height + (BlockBuilderScript.const_v_margin+BlockBuilderScript.const_text_height + BlockBuilderScript.const_button_height)* 3 ,BlockBuilderScript.const_button_width, BlockBuilderScript.const_text_height), label, tempStyle);
	}
	}
