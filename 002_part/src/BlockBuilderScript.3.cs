/*
 * Draws two immediate-mode GUI panels, a grid of tools and block types and a grid of colors, and
 * plays a spoken clip for the current number. Each panel method rebuilds all of its buttons on
 * every GUI pass. On a click it writes the shared selection state (actionType, blockType,
 * blockColor, current_color, block_icon), clears the flag that keeps the picker open, and then
 * calls the texture and icon helpers so they read the new choice. Labels and sound files follow
 * Application.systemLanguage: Danish gets Danish text and files, and every other language gets
 * English. When freeVersion is set, some entries get a greyed icon with liteText drawn over them
 * and cannot be selected.
 */
using UnityEngine;

public partial class BlockBuilderScript : MonoBehaviour {

    /// <summary>
    /// Speaks current_number by playing one of two clips for that digit, at the camera's position.
    /// The clips are loaded lazily on the first call and cached in numberSounds1 and numberSounds2
    /// for every later call.
    /// </summary>
    private void playNumberSound()
    {

        // Both arrays are created together in this block, so checking only the first is enough to
        // know whether loading has run. The language is read only at this point, so a change of
        // system language after the first call does not reload the clips.
        if (numberSounds1 == null) // load the sounds
        {
            // Only slots 1 to 9 are filled below, and slot 0 is never assigned. Resources.Load
            // followed by "as AudioClip" leaves a slot null if the asset is missing or is not an
            // AudioClip.
            numberSounds1 = new AudioClip[10];
            numberSounds2 = new AudioClip[10];

            // find out what language the system is set to, load the correct sound files. 

            if (Application.systemLanguage == SystemLanguage.Danish)
            {
                numberSounds1[1] = Resources.Load("DK_Em_1") as AudioClip;
                numberSounds1[2] = Resources.Load("DK_Em_2") as AudioClip;
                numberSounds1[3] = Resources.Load("DK_Em_3") as AudioClip;
                numberSounds1[4] = Resources.Load("DK_Em_4") as AudioClip;
                numberSounds1[5] = Resources.Load("DK_Em_5") as AudioClip;
                numberSounds1[6] = Resources.Load("DK_Em_6") as AudioClip;
                numberSounds1[7] = Resources.Load("DK_Em_7") as AudioClip;
                numberSounds1[8] = Resources.Load("DK_Em_8") as AudioClip;
                numberSounds1[9] = Resources.Load("DK_Em_9") as AudioClip;

                numberSounds2[1] = Resources.Load("DK_Id_1") as AudioClip;
                numberSounds2[2] = Resources.Load("DK_Id_2") as AudioClip;
                numberSounds2[3] = Resources.Load("DK_Id_3") as AudioClip;
                numberSounds2[4] = Resources.Load("DK_Id_4") as AudioClip;
                numberSounds2[5] = Resources.Load("DK_Id_5") as AudioClip;
                numberSounds2[6] = Resources.Load("DK_Id_6") as AudioClip;
                numberSounds2[7] = Resources.Load("DK_Id_7") as AudioClip;
                numberSounds2[8] = Resources.Load("DK_Id_8") as AudioClip;
                numberSounds2[9] = Resources.Load("DK_Id_9") as AudioClip;
            }
            else // default to english
            {
                numberSounds1[1] = Resources.Load("UK_Em_1") as AudioClip;
                numberSounds1[2] = Resources.Load("UK_Em_2") as AudioClip;
                numberSounds1[3] = Resources.Load("UK_Em_3") as AudioClip;
                numberSounds1[4] = Resources.Load("UK_Em_4") as AudioClip;
                numberSounds1[5] = Resources.Load("UK_Em_5") as AudioClip;
                numberSounds1[6] = Resources.Load("UK_Em_6") as AudioClip;
                numberSounds1[7] = Resources.Load("UK_Em_7") as AudioClip;
                numberSounds1[8] = Resources.Load("UK_Em_8") as AudioClip;
                numberSounds1[9] = Resources.Load("UK_Em_9") as AudioClip;

                numberSounds2[1] = Resources.Load("UK_Id_1") as AudioClip;
                numberSounds2[2] = Resources.Load("UK_Id_2") as AudioClip;
                numberSounds2[3] = Resources.Load("UK_Id_3") as AudioClip;
                numberSounds2[4] = Resources.Load("UK_Id_4") as AudioClip;
                numberSounds2[5] = Resources.Load("UK_Id_5") as AudioClip;
                numberSounds2[6] = Resources.Load("UK_Id_6") as AudioClip;
                numberSounds2[7] = Resources.Load("UK_Id_7") as AudioClip;
                numberSounds2[8] = Resources.Load("UK_Id_8") as AudioClip;
                numberSounds2[9] = Resources.Load("UK_Id_9") as AudioClip;
            }
        }


        // The camera position is used as the play point, so the clip is heard at the listener
        // rather than at a block.
        Camera myCamera = FindCamera();

        // With integer arguments Random.Range excludes the upper bound, so this returns 1 or 2
        // with equal odds. Each call therefore picks either set of clips, half the time each.
        // current_number is cast to int and used directly as the array index.
        if (Random.Range(1, 3) == 1)
            PlayAudioClip(numberSounds1[(int)(current_number)], myCamera.transform.position);
        else
            PlayAudioClip(numberSounds2[(int)(current_number)], myCamera.transform.position);
    }




    /// <summary>
    /// Draws the tool and block-type picker as a grid that is four columns wide. The signature (int
    /// windowID) matches a GUI.Window callback, and windowID is not read. Each button is followed
    /// by a label one button-height below it. Column k starts at block_margin plus k times
    /// (block_margin + block_button_width). For example, with a margin of 10 and a width of 80, the
    /// columns start at 10, 100, 190 and 280.
    /// </summary>
    void DoMyBlockWindow(int windowID) {

        // GetStyle returns the skin's own GUIStyle object, so these settings change the shared
        // Label style and stay in effect for any later label drawn with this skin.
        GUIStyle style = GUI.skin.GetStyle("Label");

        style.font = smallFont;
        style.alignment = TextAnchor.UpperCenter;
        style.normal.textColor = Color.white;

        // The TextField style is restyled with no background so that the liteText overlay drawn on
        // locked buttons shows as bare large text over the greyed icon.
        GUIStyle style2 = GUI.skin.GetStyle("TextField");
        style2.font = largeFont;
        style2.alignment = TextAnchor.MiddleCenter;
        style2.normal.background = null;

        // liteText[0] is the default. Index 1 is picked only when freeVersion is set and the
        // system language is Danish. When freeVersion is not set the overlay is never drawn, so
        // the value is unused in that case.
        string lite = liteText[0];

        if (freeVersion)
        {
            if (Application.systemLanguage == SystemLanguage.Danish)
            {
                lite = liteText[1];
            }
            else
            {
                lite = liteText[0];
            }
        }

        // row 1 tools
        string s;
        Texture2D t;

        // These two textures are loaded once here because each is used for its button's face and
        // also stored into block_icon when that button is clicked.
        Texture2D remove_block_icon = LoadTexture("remove");
        Texture2D ball_icon = LoadTexture("ball_icon");

        t = LoadTexture("push");

        // First row, first column. Choosing a tool sets actionType, closes the picker through
        // showBlockTypes, and stores the tool's texture in block_icon for display elsewhere.
        // blockType is left unchanged.
        if (GUI.Button(new Rect(block_margin, block_margin + window_header_height, block_button_width, block_button_height), t))
        {
            actionType = ActionType.push;

            showBlockTypes = false; // return to showing the buttons for this window!
            block_icon = LoadTexture("push");
        }

        // Each label's text is chosen by the same Danish-or-English check that is used for every
        // button in both panels.
        if (Application.systemLanguage == SystemLanguage.Danish)
        {
            s = "skub til klodser";
        }
        else
        {
            s = "push blocks";
        }

        // The label sits on the same x as its button and is shifted down by block_button_height,
        // so it appears directly under the button.
        GUI.Label(new Rect(block_margin, block_margin + window_header_height + block_button_height, block_button_width, block_text_height), s, style);


        t = ball_icon;

        // The x offset here is block_margin + block_margin + block_button_width, which is the
        // second column.
        if (GUI.Button(new Rect(block_margin + block_margin + block_button_width, block_margin + window_header_height, block_button_width, block_button_height), t))
        {
            actionType = ActionType.throw_stuff;
            showBlockTypes = false; // return to showing the buttons for this window!
            block_icon = ball_icon;
        }

        if (Application.systemLanguage == SystemLanguage.Danish)
        {
            s = "kast bold";
        }
        else
        {
            s = "throw ball";
        }

        GUI.Label(new Rect(block_margin + block_margin + block_button_width, block_margin + window_header_height + block_button_height, block_button_width, block_text_height), s, style);


        Texture2D nograv_icon;

        // The greyed texture is used in free mode so that the locked tool looks disabled even
        // though the button still receives clicks.
        if (freeVersion)
            nograv_icon = LoadTexture("nograv_icon_greyed");
        else
            nograv_icon = LoadTexture("nograv_icon");

        t = nograv_icon;

        if (GUI.Button(new Rect(block_margin + block_margin + block_button_width + block_margin + block_button_width, block_margin + window_header_height, block_button_width, block_button_height), t))
        {
            // A click in free mode leaves the current tool unchanged and calls PurchaseUpgrade
            // instead. Only the full version switches to the nograv action.
            if (!freeVersion)
            {
                actionType = ActionType.nograv;
                showBlockTypes = false; // return to showing the buttons for this window!
                block_icon = nograv_icon;
            }
            else
                PurchaseUpgrade();
        }

        // Drawn after the button and at the same Rect, so the liteText label lies on top of the
        // greyed icon. The returned string is discarded, so the field shows lite again on every
        // pass whatever is typed into it.
        if (freeVersion)
            GUI.TextField(new Rect(block_margin + block_margin + block_button_width + block_margin + block_button_width, block_margin + window_header_height, block_button_width, block_button_height), lite, style2);

        if (Application.systemLanguage == SystemLanguage.Danish)
        {
            s = "fjern tyngde";
        }
        else
        {
            s = "remove gravity";
        }

        GUI.Label(new Rect(block_margin + block_margin + block_button_width + block_margin + block_button_width, block_margin + window_header_height + block_button_height, block_button_width, block_text_height), s, style);


        t = remove_block_icon;

        // The fourth column is the last in the row. It is reached by adding block_margin +
        // block_button_width three times to the left margin.
        if (GUI.Button(new Rect(block_margin + block_margin + block_button_width + block_margin + block_button_width + block_margin + block_button_width, block_margin + window_header_height, block_button_width, block_button_height), t))
        {
            actionType = ActionType.delete;
            showBlockTypes = false; // return to showing the buttons for this window!
            block_icon = remove_block_icon;
        }

        if (Application.systemLanguage == SystemLanguage.Danish)
        {
            s = "fjern klods";
        }
        else
        {
            s = "remove block";
        }

        GUI.Label(new Rect(block_margin + block_margin + block_button_width + block_margin + block_button_width + block_margin + block_button_width, block_margin + window_header_height + block_button_height, block_button_width, block_text_height), s, style);



        // row 2 tools

        t = LoadTexture("cube_icon");

        // Second row. The y offset adds block_v_margin + block_button_height + block_text_height
        // to the first row's y, which skips the first row's buttons and labels plus a vertical
        // gap. Choosing a shape sets the place action and the block type, and then SetColorTexture
        // and SetColorIcon refresh the visuals for the new shape with the current color.
        if (GUI.Button(new Rect(block_margin, block_margin + window_header_height + block_v_margin + block_button_height + block_text_height, block_button_width, block_button_height), t))
        {
            actionType = ActionType.place;
            blockType = BlockType.cube;
            showBlockTypes = false;
            SetColorTexture();
            SetColorIcon();

        }

        if (Application.systemLanguage == SystemLanguage.Danish)
        {
            s = "klods";
        }
        else
        {
            s = "block";
        }

        // The label's y is the row's button y plus block_button_height. The terms are written in a
        // different order from the button's Rect, but they add up to the same base value.
        GUI.Label(new Rect(block_margin, block_margin + window_header_height + block_button_height + block_v_margin + block_button_height + block_text_height, block_button_width, block_text_height), s, style);


        t = LoadTexture("cube3_icon");

        if (GUI.Button(new Rect(block_margin + block_margin + block_button_width, block_margin + window_header_height + block_v_margin + block_button_height + block_text_height, block_button_width, block_button_height), t))
        {
            actionType = ActionType.place;
            blockType = BlockType.cube3;
            showBlockTypes = false;
            SetColorTexture();
            SetColorIcon();
        }


        if (Application.systemLanguage == SystemLanguage.Danish)
        {
            s = "lang klods";
        }
        else
        {
            s = "long block";
        }

        GUI.Label(new Rect(block_margin + block_margin + block_button_width, block_margin + window_header_height + block_button_height + block_v_margin + block_button_height + block_text_height, block_button_width, block_text_height), s, style);


        // The hollow block is locked in free mode in the same way as the gravity tool: it gets a
        // greyed icon, a liteText overlay and a PurchaseUpgrade call on click.
        Texture2D tx;

        if (freeVersion)
            tx = LoadTexture("cube_hollow_icon_greyed");
        else
            tx = LoadTexture("cube_hollow_icon");

        t = tx;

        if (GUI.Button(new Rect(block_margin + block_margin + block_button_width + block_margin + block_button_width, block_margin + window_header_height + block_v_margin + block_button_height + block_text_height, block_button_width, block_button_height), t))
        {
            // Only the full version selects the hollow cube. In free mode the previous tool and
            // block type stay active.
            if (!freeVersion)
            {
                actionType = ActionType.place;
                blockType = BlockType.cube_hollow;
                showBlockTypes = false;
                SetColorTexture();
                SetColorIcon();
            }
            else
                PurchaseUpgrade();
        }

        // The overlay uses the same Rect as the hollow-block button so that the two line up
        // exactly.
        if (freeVersion)
            GUI.TextField(new Rect(block_margin + block_margin + block_button_width + block_margin + block_button_width, block_margin + window_header_height + block_v_margin + block_button_height + block_text_height, block_button_width, block_button_height), lite, style2);

        if (Application.systemLanguage == SystemLanguage.Danish)
        {
            s = "hul klods";
        }
        else
        {
            s = "hollow block";
        }

        GUI.Label(new Rect(block_margin + block_margin + block_button_width + block_margin + block_button_width, block_margin + window_header_height + block_button_height + block_v_margin + block_button_height + block_text_height, block_button_width, block_text_height), s, style);


        t = LoadTexture("cylinder_icon");

        if (GUI.Button(new Rect(block_margin + block_margin + block_button_width + block_margin + block_button_width + block_margin + block_button_width, block_margin + window_header_height + block_v_margin + block_button_height + block_text_height, block_button_width, block_button_height), t))
        {
            actionType = ActionType.place;
            blockType = BlockType.cylinder;
            showBlockTypes = false;
            SetColorTexture();
            SetColorIcon();
        }


        // Both branches give the same text, so this label is the same in either language.
        if (Application.systemLanguage == SystemLanguage.Danish)
        {
            s = "cylinder";
        }
        else
        {
            s = "cylinder";
        }

        GUI.Label(new Rect(block_margin + block_margin + block_button_width + block_margin + block_button_width + block_margin + block_button_width, block_margin + window_header_height + block_button_height + block_v_margin + block_button_height + block_text_height, block_button_width, block_text_height), s, style);

        Texture2D icon;

        // Third row, whose y offset adds the row step twice. Unlike the color shapes, the animal
        // choice sets block_icon directly and calls SetAnimalTexture rather than the color
        // helpers, so the current color is not applied.
        icon = LoadTexture("animal");
        t = icon;

        if (GUI.Button(new Rect(block_margin, block_margin + window_header_height + block_v_margin + block_button_height + block_text_height + block_v_margin + block_button_height + block_text_height, block_button_width, block_button_height), t))
        {
            actionType = ActionType.place;
            blockType = BlockType.animal;
            showBlockTypes = false;
            block_icon = icon;
            SetAnimalTexture();
        }


        if (Application.systemLanguage == SystemLanguage.Danish)
        {
            s = "dyr";
        }
        else
        {
            s = "animals";
        }

        GUI.Label(new Rect(block_margin, block_margin + window_header_height + block_button_height + block_v_margin + block_button_height + block_text_height + block_v_margin + block_button_height + block_text_height, block_button_width, block_text_height), s, style);

        // The number block calls only SetNumberTexture, and neither block_icon nor the color
        // helpers are touched here.
        Texture2D n;

        n = LoadTexture("number_icon");

        t = n;

        if (GUI.Button(new Rect(block_margin + block_margin + block_button_width, block_margin + window_header_height + block_v_margin + block_button_height + block_text_height + block_v_margin + block_button_height + block_text_height, block_button_width, block_button_height), t))
        {
            actionType = ActionType.place;
            blockType = BlockType.number;
            showBlockTypes = false;
            SetNumberTexture();
        }


        if (Application.systemLanguage == SystemLanguage.Danish)
        {
            s = "tal";
        }
        else
        {
            s = "numbers";
        }

        GUI.Label(new Rect(block_margin + block_margin + block_button_width, block_margin + window_header_height + block_button_height + block_v_margin + block_button_height + block_text_height + block_v_margin + block_button_height + block_text_height, block_button_width, block_text_height), s, style);



        Texture2D pp;

        // The particle entry is the third item locked in free mode, with the same greyed icon,
        // overlay and PurchaseUpgrade behavior as the other locked items.
        if (freeVersion)
            pp = LoadTexture("particle_icon_greyed");
        else
            pp = LoadTexture("particle_icon");

        t = pp;

        if (GUI.Button(new Rect(block_margin + block_margin + block_button_width + block_margin + block_button_width, block_margin + window_header_height + block_v_margin + block_button_height + block_text_height + block_v_margin + block_button_height + block_text_height, block_button_width, block_button_height), t))
        {
            // The particle type goes through the color helpers, the same as the cube shapes, so it
            // takes on the currently selected color.
            if (!freeVersion)
            {
                actionType = ActionType.place;
                blockType = BlockType.particle;
                showBlockTypes = false;
                SetColorTexture();
                SetColorIcon();
            }
            else
                PurchaseUpgrade();
        }

        // Third-row overlay, placed at the particle button's Rect.
        if (freeVersion)
            GUI.TextField(new Rect(block_margin + block_margin + block_button_width + block_margin + block_button_width, block_margin + window_header_height + block_v_margin + block_button_height + block_text_height + block_v_margin + block_button_height + block_text_height, block_button_width, block_button_height), lite, style2);


        if (Application.systemLanguage == SystemLanguage.Danish)
        {
            s = "partikler";
        }
        else
        {
            s = "particles";
        }

        GUI.Label(new Rect(block_margin + block_margin + block_button_width + block_margin + block_button_width, block_margin + window_header_height + block_button_height + block_v_margin + block_button_height + block_text_height + block_v_margin + block_button_height + block_text_height, block_button_width, block_text_height), s, style);

        // The instructions button changes no selection state. It only closes the picker and raises
        // showInstructions, so the current tool and block type are kept.
        icon = LoadTexture("instructions_icon");
        t = icon;
        if (GUI.Button(new Rect(block_margin + block_margin + block_button_width + block_margin + block_button_width + block_margin + block_button_width, block_margin + window_header_height + block_v_margin + block_button_height + block_text_height + block_v_margin + block_button_height + block_text_height, block_button_width, block_button_height), t))
        {
            showBlockTypes = false; // return to showing the buttons for this window!
            showInstructions = true;
        }

        if (Application.systemLanguage == SystemLanguage.Danish)
        {
            s = "instruktioner";
        }
        else
        {
            s = "instructions";
        }

        GUI.Label(new Rect(block_margin + block_margin + block_button_width + block_margin + block_button_width + block_margin + block_button_width, block_margin + window_header_height + block_button_height + block_v_margin + block_button_height + block_text_height + block_v_margin + block_button_height + block_text_height, block_button_width, block_text_height), s, style);


    }

    /// <summary>
    /// Draws the color picker as a grid of four columns and four rows. Rows are spaced by
    /// block_margin + block_button_height and have no label space, unlike the block window. Every
    /// enabled color sets actionType to place, records the choice in blockColor and the actual
    /// color in current_color, closes the picker through showBlockColor, and then refreshes the
    /// icon and the texture.
    /// </summary>
    void DoMyColorWindow(int windowID) {


        // This modifies the skin's shared Label style in the same way as the block window, but it
        // does not set the font. The font therefore stays at whatever was last assigned.
        GUIStyle style = GUI.skin.GetStyle("Label");
        style.alignment = TextAnchor.UpperCenter;
        style.normal.textColor = Color.white;

        GUIStyle style2 = GUI.skin.GetStyle("TextField");
        style2.font = largeFont;
        style2.alignment = TextAnchor.MiddleCenter;
        style2.normal.background = null;

        Texture2D t;

        // The same liteText selection as in the block window. Here it is only used as the overlay
        // text on the colors that are locked in free mode.
        string s = liteText[0];

        if (freeVersion)
        {
            if (Application.systemLanguage == SystemLanguage.Danish)
            {
                s = liteText[1];
            }
            else
            {
                s = liteText[0];
            }
        }

        // First row
        t = LoadTexture("random");

        // The random entry keeps BlockColor.random in blockColor as the chosen mode, while
        // current_color receives a concrete color. The icon and texture helpers are called after
        // current_color is set, so they can use that concrete color.
        if (GUI.Button(new Rect(block_margin, block_margin + window_header_height, block_button_width, block_button_height), t))
        {
            actionType = ActionType.place;
            blockColor = BlockColor.random;
            // Random.Range(1, 16) with integers gives 1 to 15, and the result is cast to
            // BlockColor. Which named colors can be produced therefore depends on how BlockColor
            // numbers its members. For example, a roll of 3 becomes (BlockColor)3.
            current_color = (BlockColor)(Random.Range(1, 16));
            showBlockColor = false; // return to showing the buttons for this window!
            SetColorIcon();
            SetColorTexture();
        }

        t = LoadTexture("yellow");

        // Fixed colors copy blockColor into current_color, so both fields hold the same value
        // after one of these clicks.
        if (GUI.Button(new Rect(block_margin + block_margin + block_button_width, block_margin + window_header_height, block_button_width, block_button_height), t))
        {
            actionType = ActionType.place;
            blockColor = BlockColor.yellow;
            current_color = blockColor;
            showBlockColor = false; // return to showing the buttons for this window!
            SetColorIcon();
            SetColorTexture();
        }

        t = LoadTexture("orange");

        if (GUI.Button(new Rect(block_margin + block_margin + block_button_width + block_margin + block_button_width, block_margin + window_header_height, block_button_width, block_button_height), t))
        {
            actionType = ActionType.place;
            blockColor = BlockColor.orange;
            current_color = blockColor;
            showBlockColor = false; // return to showing the buttons for this window!
            SetColorIcon();
            SetColorTexture();
        }

        t = LoadTexture("red");

        if (GUI.Button(new Rect(block_margin + block_margin + block_button_width + block_margin + block_button_width + block_margin + block_button_width, block_margin + window_header_height, block_button_width, block_button_height), t))
        {
            actionType = ActionType.place;
            blockColor = BlockColor.red;
            current_color = blockColor;
            showBlockColor = false; // return to showing the buttons for this window!
            SetColorIcon();
            SetColorTexture();
        }


        // Second row

        t = LoadTexture("lightgreen");

        // Second row, whose y offset is block_margin + block_button_height below the first row.
        if (GUI.Button(new Rect(block_margin, block_margin + window_header_height + block_margin + block_button_height, block_button_width, block_button_height), t))
        {
            // In free mode a click on this color is ignored and nothing is changed. The color
            // window, unlike the block window, makes no PurchaseUpgrade call for locked colors.
            if (!freeVersion)
            {
                actionType = ActionType.place;
                blockColor = BlockColor.lightgreen;
                current_color = blockColor;
                showBlockColor = false; // return to showing the buttons for this window!
                SetColorIcon();
                SetColorTexture();
            }
        }

        // Overlay drawn on top of the locked lightgreen button. Its text resets to s on every pass
        // because the returned value is discarded.
        if (freeVersion)
            GUI.TextField(new Rect(block_margin, block_margin + window_header_height + block_margin + block_button_height, block_button_width, block_button_height), s, style2);



        t = LoadTexture("green");

        if (GUI.Button(new Rect(block_margin + block_margin + block_button_width, block_margin + window_header_height + block_margin + block_button_height, block_button_width, block_button_height), t))
        {
            actionType = ActionType.place;
            blockColor = BlockColor.green;
            current_color = blockColor;
            showBlockColor = false; // return to showing the buttons for this window!
            SetColorIcon();
            SetColorTexture();
        }



        t = LoadTexture("lightblue");

        if (GUI.Button(new Rect(block_margin + block_margin + block_button_width + block_margin + block_button_width, block_margin + window_header_height + block_margin + block_button_height, block_button_width, block_button_height), t))
        {
            if (!freeVersion)
            {
                actionType = ActionType.place;
                blockColor = BlockColor.lightblue;
                current_color = blockColor;
                showBlockColor = false; // return to showing the buttons for this window!
                SetColorIcon();
                SetColorTexture();
            }
        }

        // Overlay for lightblue, which is in the third column of the second row.
        if (freeVersion)
            GUI.TextField(new Rect(block_margin + block_margin + block_button_width + block_margin + block_button_width, block_margin + window_header_height + block_margin + block_button_height, block_button_width, block_button_height), s, style2);




        t = LoadTexture("blue");

        if (GUI.Button(new Rect(block_margin + block_margin + block_button_width + block_margin + block_button_width + block_margin + block_button_width, block_margin + window_header_height + block_margin + block_button_height, block_button_width, block_button_height), t))
        {
            actionType = ActionType.place;
            blockColor = BlockColor.blue;
            current_color = blockColor;
            showBlockColor = false; // return to showing the buttons for this window!
            SetColorIcon();
            SetColorTexture();
        }




        // Third row
        t = LoadTexture("turquoise");

        // Third row, offset by two row steps. Turquoise and lightpurple are the locked colors in
        // this row, and pink and purple are always available.
        if (GUI.Button(new Rect(block_margin, block_margin + window_header_height + block_margin + block_button_height + block_margin + block_button_height, block_button_width, block_button_height), t))
        {

            if (!freeVersion)
            {
                actionType = ActionType.place;
                blockColor = BlockColor.turquoise;
                current_color = blockColor;
                showBlockColor = false; // return to showing the buttons for this window!
                SetColorIcon();
                SetColorTexture();
            }
        }

        // Overlay for the locked turquoise button at the start of the third row.
        if (freeVersion)
            GUI.TextField(new Rect(block_margin, block_margin + window_header_height + block_margin + block_button_height + block_margin + block_button_height, block_button_width, block_button_height), s, style2);

        t = LoadTexture("pink");

        if (GUI.Button(new Rect(block_margin + block_margin + block_button_width, block_margin + window_header_height + block_margin + block_button_height + block_margin + block_button_height, block_button_width, block_button_height), t))
        {
            actionType = ActionType.place;
            blockColor = BlockColor.pink;
            current_color = blockColor;
            showBlockColor = false; // return to showing the buttons for this window!
            SetColorIcon();
            SetColorTexture();
        }


        t = LoadTexture("lightpurple");

        if (GUI.Button(new Rect(block_margin + block_margin + block_button_width + block_margin + block_button_width, block_margin + window_header_height + block_margin + block_button_height + block_margin + block_button_height, block_button_width, block_button_height), t))
        {

            if (!freeVersion)
            {
                actionType = ActionType.place;
                blockColor = BlockColor.lightpurple;
                current_color = blockColor;
                showBlockColor = false; // return to showing the buttons for this window!
                SetColorIcon();
                SetColorTexture();
            }
        }

        // Overlay for the locked lightpurple button in the third column.
        if (freeVersion)
            GUI.TextField(new Rect(block_margin + block_margin + block_button_width + block_margin + block_button_width, block_margin + window_header_height + block_margin + block_button_height + block_margin + block_button_height, block_button_width, block_button_height), s, style2);



        t = LoadTexture("purple");

        if (GUI.Button(new Rect(block_margin + block_margin + block_button_width + block_margin + block_button_width + block_margin + block_button_width, block_margin + window_header_height + block_margin + block_button_height + block_margin + block_button_height, block_button_width, block_button_height), t))
        {
            actionType = ActionType.place;
            blockColor = BlockColor.purple;
            current_color = blockColor;
            showBlockColor = false; // return to showing the buttons for this window!
            SetColorIcon();
            SetColorTexture();
        }









        // Fourth row
        t = LoadTexture("brown");

        // Fourth row, offset by three row steps. None of the colors in this row are locked in free
        // mode.
        if (GUI.Button(new Rect(block_margin, block_margin + window_header_height + block_margin + block_button_height + block_margin + block_button_height + block_margin + block_button_height, block_button_width, block_button_height), t))
        {
            actionType = ActionType.place;
            blockColor = BlockColor.brown;
            current_color = blockColor;
            showBlockColor = false; // return to showing the buttons for this window!
            SetColorIcon();
            SetColorTexture();
        }



        t = LoadTexture("white");

        if (GUI.Button(new Rect(block_margin + block_margin + block_button_width, block_margin + window_header_height + block_margin + block_button_height + block_margin + block_button_height + block_margin + block_button_height, block_button_width, block_button_height), t))
        {
            actionType = ActionType.place;
            blockColor = BlockColor.white;
            current_color = blockColor;
            showBlockColor = false; // return to showing the buttons for this window!
            SetColorIcon();
            SetColorTexture();
        }


        t = LoadTexture("grey");

        if (GUI.Button(new Rect(block_margin + block_margin + block_button_width + block_margin + block_button_width, block_margin + window_header_height + block_margin + block_button_height + block_margin + block_button_height + block_margin + block_button_height, block_button_width, block_button_height), t))
        {
            actionType = ActionType.place;
            blockColor = BlockColor.grey;
            current_color = blockColor;
            showBlockColor = false; // return to showing the buttons for this window!
            SetColorIcon();
            SetColorTexture();
        }



        t = LoadTexture("black");

        // The last cell of the grid, at the fourth column of the fourth row. No overlay or lock
        // applies to it.
        if (GUI.Button(new Rect(block_margin + block_margin + block_button_width + block_margin + block_button_width + block_margin + block_button_width, block_margin + window_header_height + block_margin + block_button_height + block_margin + block_button_height + block_margin + block_button_height, block_button_width, block_button_height), t))
        {
            actionType = ActionType.place;
            blockColor = BlockColor.black;
            current_color = blockColor;
            showBlockColor = false; // return to showing the buttons for this window!
            SetColorIcon();
            SetColorTexture();
        }

    }
}
