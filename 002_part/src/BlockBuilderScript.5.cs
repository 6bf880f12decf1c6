/*
 * Draws two Unity IMGUI window bodies for the block builder: a grid of twelve predefined
 * constructions, and a load window with three local slots above an internet section. Each button
 * press calls a loader (LoadDefaultConstruction, LoadStoredConstruction, or a download coroutine)
 * and stores the picture it stands for in const_icon. Visible text is Danish when the system
 * language is Danish and English otherwise. The internet section is a small menu driven by the
 * inetLoad field: the top view offers My own, Random and Search, My own switches to three numbered
 * download slots, and each download choice sets inetLoad to choice and clears showLoad. Search
 * opens a one-field prompt whose callback, SearchNameEntered, starts the search download.
 */
using System;
using UnityEngine;

public partial class BlockBuilderScript : MonoBehaviour
{
    /// <summary>
    /// Window callback that lays out a 4-column by 3-row grid; windowID is not read. Column x is
    /// const_margin + (const_margin + const_button_width) * col, so with a margin of 10 and a width
    /// of 100 the fourth column starts at 10 + 110 * 3 = 340. The index passed to
    /// LoadDefaultConstruction is not the grid position: the third button passes 12, and no button
    /// here passes 2.
    /// </summary>
    void DoMyConstWindowWeb(int windowID)
    {

        // GetStyle hands back the skin's own GUIStyle object, so setting font and alignment edits
        // the skin's Label style in place for every later control drawn with this skin.
        GUIStyle labelStyle = GUI.skin.GetStyle("Label");
        // smallFont with bottom-centred alignment keeps each caption tight against the button
        // above it.
        labelStyle.font = smallFont;
        labelStyle.alignment = TextAnchor.LowerCenter;

        // This edits the skin's TextField style in place. DoMyLoadWindow sets the same values and
        // then draws its headers and slot numbers with it.
        GUIStyle myStyle = GUI.skin.GetStyle("TextField");
        myStyle.font = largeFont;
        myStyle.alignment = TextAnchor.MiddleCenter;
        // A null background removes the text field's box, so only its text shows over whatever is
        // drawn beneath it.
        myStyle.normal.background = null;

        // LoadTexture runs again on every GUI event this window receives, because IMGUI calls the
        // window function repeatedly.
        Texture2D icon = LoadTexture("empty");
        // Construction one
        if (GUI.Button(new Rect(const_margin, const_margin + window_header_height, const_button_width, const_button_height), icon))
        {
            // GUI.Button is true only on the event where the click completes, so the construction
            // is loaded once per press.
            LoadDefaultConstruction(0);
            // const_icon keeps the picture of the last construction chosen, here the empty one.
            const_icon = icon;
        }
        // The text below the construction - Danish or English
        string iconText;
        // Only Danish is checked. Every other system language falls through to the English
        // caption.
        if (Application.systemLanguage == SystemLanguage.Danish) {
            iconText = "tom";
        } else {
            iconText = "empty";
        }
        // The caption rectangle starts const_button_height below the button's top, directly under
        // it, and is const_text_height tall.
        GUI.Label(new Rect(const_margin, const_margin + window_header_height + const_button_height, const_button_width, const_text_height), iconText, labelStyle);

        // Construction two
        icon = LoadTexture("tower");
        // The second column is offset by one margin plus one button width from the first.
        if (GUI.Button(new Rect(const_margin + (const_margin + const_button_width), const_margin + window_header_height, const_button_width, const_button_height), icon))
        {
            LoadDefaultConstruction(1);
            const_icon = icon;
        }
        if (Application.systemLanguage == SystemLanguage.Danish) {
            iconText = "tårn";
        } else {
            iconText = "tower";
        }
        GUI.Label(new Rect(const_margin + (const_margin + const_button_width), const_margin + window_header_height + const_button_height, const_button_width, const_text_height), iconText, labelStyle);

        // Construction three
        icon = LoadTexture("city");
        // The city button loads index 12, not 2, while the buttons around it follow their own
        // numbering.
        if (GUI.Button(new Rect(const_margin + (const_margin + const_button_width) * 2, const_margin + window_header_height, const_button_width, const_button_height), icon))
        {
            LoadDefaultConstruction(12);
            const_icon = icon;
        }
        if (Application.systemLanguage == SystemLanguage.Danish) {
            iconText = "by";
        } else {
            iconText = "city";
        }
        GUI.Label(new Rect(const_margin + (const_margin + const_button_width) * 2, const_margin + window_header_height + const_button_height, const_button_width, const_text_height), iconText, labelStyle);

        // Construction four
        icon = LoadTexture("numbers");
        // The fourth column uses a multiplier of 3, which is the last column of each row.
        if (GUI.Button(new Rect(const_margin + (const_margin + const_button_width) * 3, const_margin + window_header_height, const_button_width, const_button_height), icon))
        {
            LoadDefaultConstruction(3);
            const_icon = icon;
        }
        if (Application.systemLanguage == SystemLanguage.Danish) {
            iconText = "tal";
        } else {
            iconText = "numbers";
        }
        GUI.Label(new Rect(const_margin + (const_margin + const_button_width) * 3, const_margin + window_header_height + const_button_height, const_button_width, const_text_height), iconText, labelStyle);

        // Construction five
        icon = LoadTexture("castle");
        // Second row. The vertical step const_v_margin + const_text_height + const_button_height
        // clears the previous row's button and caption. With values 10, 20 and 100, this row
        // starts 130 below the first.
        if (GUI.Button(new Rect(const_margin, const_margin + window_header_height + (const_v_margin + const_text_height + const_button_height), const_button_width, const_button_height), icon))
        {
            LoadDefaultConstruction(4);
            const_icon = icon;
        }
        if (Application.systemLanguage == SystemLanguage.Danish) {
            iconText = "borg";
        } else {
            iconText = "fortress";
        }
        // The caption y is the row's y plus const_button_height, repeated for every row.
        GUI.Label(new Rect(const_margin, const_margin + window_header_height + const_button_height + (const_v_margin + const_text_height + const_button_height), const_button_width, const_text_height), iconText, labelStyle);

        // Construction six
        icon = LoadTexture("bridge");
        if (GUI.Button(new Rect(const_margin + (const_margin + const_button_width), const_margin + window_header_height + (const_v_margin + const_text_height + const_button_height), const_button_width, const_button_height), icon))
        {
            LoadDefaultConstruction(5);
            const_icon = icon;
        }
        if (Application.systemLanguage == SystemLanguage.Danish) {
            iconText = "bro";
        } else {
            iconText = "bridge";
        }
        GUI.Label(new Rect(const_margin + (const_margin + const_button_width), const_margin + window_header_height + const_button_height + (const_v_margin + const_text_height + const_button_height), const_button_width, const_text_height), iconText, labelStyle);

        // Construction seven
        icon = LoadTexture("farm");
        if (GUI.Button(new Rect(const_margin + (const_margin + const_button_width) * 2, const_margin + window_header_height + (const_v_margin + const_text_height + const_button_height), const_button_width, const_button_height), icon))
        {
            LoadDefaultConstruction(6);
            const_icon = icon;
        }
        if (Application.systemLanguage == SystemLanguage.Danish) {
            iconText = "bondegård";
        } else {
            iconText = "farm";
        }
        GUI.Label(new Rect(const_margin + (const_margin + const_button_width) * 2, const_margin + window_header_height + const_button_height + (const_v_margin + const_text_height + const_button_height), const_button_width, const_text_height), iconText, labelStyle);

        // Construction eight
        icon = LoadTexture("whitecastle");
        if (GUI.Button(new Rect(const_margin + (const_margin + const_button_width) * 3, const_margin + window_header_height + (const_v_margin + const_text_height + const_button_height), const_button_width, const_button_height), icon))
        {
            LoadDefaultConstruction(7);
            const_icon = icon;
        }
        if (Application.systemLanguage == SystemLanguage.Danish) {
            // The "whitecastle" picture is captioned castle/slot, and the "castle" picture is
            // captioned fortress/borg.
            iconText = "slot";
        } else {
            iconText = "castle";
        }
        GUI.Label(new Rect(const_margin + (const_margin + const_button_width) * 3, const_margin + window_header_height + const_button_height + (const_v_margin + const_text_height + const_button_height), const_button_width, const_text_height), iconText, labelStyle);
        
        // Construction nine
        icon = LoadTexture("giraffe");
        // Third row: the row step is multiplied by 2.
        if (GUI.Button(new Rect(const_margin, const_margin + window_header_height + (const_v_margin + const_text_height + const_button_height) * 2, const_button_width, const_button_height), icon))
        {
            LoadDefaultConstruction(8);
            const_icon = icon;
        }
        if (Application.systemLanguage == SystemLanguage.Danish) {
            iconText = "giraf";
        } else {
            iconText = "giraffe";
        }
        GUI.Label(new Rect(const_margin, const_margin + window_header_height + const_button_height + (const_v_margin + const_text_height + const_button_height) * 2, const_button_width, const_text_height), iconText, labelStyle);

        // Construction ten
        icon = LoadTexture("elephant");
        if (GUI.Button(new Rect(const_margin + (const_margin + const_button_width), const_margin + window_header_height + (const_v_margin + const_text_height + const_button_height) * 2, const_button_width, const_button_height), icon))
        {
            LoadDefaultConstruction(9);
            const_icon = icon;
        }
        if (Application.systemLanguage == SystemLanguage.Danish) {
            iconText = "elefant";
        } else {
            iconText = "elephant";
        }
        GUI.Label(new Rect(const_margin + (const_margin + const_button_width), const_margin + window_header_height + const_button_height + (const_v_margin + const_text_height + const_button_height) * 2, const_button_width, const_text_height), iconText, labelStyle);

        // Construction eleven
        icon = LoadTexture("firetruck");
        if (GUI.Button(new Rect(const_margin + (const_margin + const_button_width) * 2, const_margin + window_header_height + (const_v_margin + const_text_height + const_button_height) * 2, const_button_width, const_button_height), icon))
        {
            LoadDefaultConstruction(10);
            const_icon = icon;
        }
        if (Application.systemLanguage == SystemLanguage.Danish) {
            iconText = "brandbil";
        } else {
            iconText = "firetruck";
        }
        GUI.Label(new Rect(const_margin + (const_margin + const_button_width) * 2, const_margin + window_header_height + const_button_height + (const_v_margin + const_text_height + const_button_height) * 2, const_button_width, const_text_height), iconText, labelStyle);

        // Construction twelve
        icon = LoadTexture("plane");
        if (GUI.Button(new Rect(const_margin + (const_margin + const_button_width) * 3, const_margin + window_header_height + (const_v_margin + const_text_height + const_button_height) * 2, const_button_width, const_button_height), icon))
        {
            LoadDefaultConstruction(11);
            const_icon = icon;
        }
        if (Application.systemLanguage == SystemLanguage.Danish) {
            iconText = "flyvemaskine";
        } else {
            iconText = "plane";
        }
        GUI.Label(new Rect(const_margin + (const_margin + const_button_width) * 3, const_margin + window_header_height + const_button_height + (const_v_margin + const_text_height + const_button_height) * 2, const_button_width, const_text_height), iconText, labelStyle);
    }

    /// <summary>
    /// Window callback with two stacked sections. Local slots 1 to 3 sit at the top, and the
    /// internet section sits below at yTop2. The internet buttons and their captions depend on
    /// inetLoad, which this method also changes when the user clicks.
    /// </summary>
    void DoMyLoadWindow(int windowID)
    {

        // As in DoMyConstWindowWeb, these assignments modify the shared skin styles rather than
        // copies.
        GUIStyle labelStyle = GUI.skin.GetStyle("Label");
        labelStyle.font = smallFont;
        labelStyle.alignment = TextAnchor.LowerCenter;

        GUIStyle myStyle = GUI.skin.GetStyle("TextField");
        myStyle.font = largeFont;
        myStyle.alignment = TextAnchor.MiddleCenter;
        myStyle.normal.background = null;

        string iconText;
        // The local header starts one gui_button_margin from the window top. It spans the full
        // window_load_width from x 0 so the centred TextField style centres it in the window.
        int yTop = gui_button_margin;
        if (Application.systemLanguage == SystemLanguage.Danish)
        {
            iconText = "Hent Lokalt";
        } else
        {
            iconText = "Load Local";
        }
        GUI.Label(new Rect(0, yTop, window_load_width, gui_header_height), iconText, myStyle);

        // Local first construction
        if (Application.systemLanguage == SystemLanguage.Danish)
        {
            iconText = "min konstruktion";
        } else
        {
            iconText = "my construction";
        }
        // icon1 is the preview for local slot 1. The button draws the "empty" texture as its face,
        // and the preview is painted over it afterwards.
        Texture2D icon = icon1;
        // Buttons start below the header at gui_button_margin * 2 + gui_header_height.
        if (GUI.Button(new Rect(loadsave_margin, gui_button_margin * 2 + gui_header_height, const_button_width, const_button_height), LoadTexture("empty")))
        {
            // Stored slots are numbered from 1 here, while LoadDefaultConstruction starts at 0.
            LoadStoredConstruction(1);
            // const_icon takes the slot's preview picture, not the "empty" texture shown on the
            // button face.
            const_icon = icon;
        }
        // The group is the button rectangle shrunk by saved_group_margin on every side, and it
        // clips what is drawn inside it.
        GUI.BeginGroup(new Rect(loadsave_margin + saved_group_margin, gui_button_margin * 2 + gui_header_height + saved_group_margin, const_button_width - saved_group_margin * 2, const_button_height - saved_group_margin * 2));
        // Inside the group, coordinates are group-relative. The preview is drawn saved_margin up
        // and left of the group origin and enlarged by 2 * saved_margin, so its outer strip falls
        // outside the group and is clipped away.
        GUI.DrawTexture(new Rect(-saved_margin, -saved_margin, const_button_width + saved_margin * 2, const_button_height + saved_margin * 2), icon, ScaleMode.StretchToFill);
        GUI.EndGroup();
        // The slot number is shown as text over the preview, not taken from any stored data.
        string iconText2 = "1";
        // Drawn over the button with the borderless TextField style. The returned text is not
        // stored, so the field shows "1" again on the next GUI pass.
        GUI.TextField(new Rect(loadsave_margin, gui_button_margin * 2 + gui_header_height, const_button_width, const_button_height), iconText2, myStyle);
        // All three local slots share the single caption "my construction"/"min konstruktion" set
        // above.
        GUI.Label(new Rect(loadsave_margin, gui_button_margin * 2 + gui_header_height + const_button_height, const_button_width, const_text_height), iconText, labelStyle);

        // Local second construction
        icon = icon2;
        // Second slot: same layout shifted by loadsave_margin + const_button_width, with slot 2's
        // preview icon2.
        if (GUI.Button(new Rect(loadsave_margin + (loadsave_margin + const_button_width), gui_button_margin * 2 + gui_header_height, const_button_width, const_button_height), LoadTexture("empty")))
        {
            LoadStoredConstruction(2);
            const_icon = icon;
        }
        GUI.BeginGroup(new Rect(loadsave_margin + (loadsave_margin + const_button_width) + saved_group_margin, gui_button_margin * 2 + gui_header_height + saved_group_margin, const_button_width - 2 * saved_group_margin, const_button_height - 2 * saved_group_margin));
        GUI.DrawTexture(new Rect(-saved_margin, -saved_margin, const_button_width + saved_margin * 2, const_button_height + saved_margin * 2), icon, ScaleMode.StretchToFill);
        GUI.EndGroup();
        iconText2 = "2";
        GUI.TextField(new Rect(loadsave_margin + (loadsave_margin + const_button_width), gui_button_margin * 2 + gui_header_height, const_button_width, const_button_height), iconText2, myStyle);
        GUI.Label(new Rect(loadsave_margin + (loadsave_margin + const_button_width), const_button_height + gui_button_margin * 2 + gui_header_height, const_button_width, const_text_height), iconText, labelStyle);


        // Local third construction
        icon = icon3;
        // Third slot, shifted by two column steps and showing icon3.
        if (GUI.Button(new Rect(loadsave_margin + (loadsave_margin + const_button_width) * 2, gui_button_margin * 2 + gui_header_height, const_button_width, const_button_height), LoadTexture("empty")))
        {
            LoadStoredConstruction(3);
            const_icon = icon;
        }
        GUI.BeginGroup(new Rect(loadsave_margin + (loadsave_margin + const_button_width) * 2 + saved_group_margin, gui_button_margin * 2 + gui_header_height + saved_group_margin, const_button_width - 2 * saved_group_margin, const_button_height - 2 * saved_group_margin));
        GUI.DrawTexture(new Rect(-saved_margin, -saved_margin, const_button_width + saved_margin * 2, const_button_height + saved_margin * 2), icon, ScaleMode.StretchToFill);
        GUI.EndGroup();
        iconText2 = "3";
        GUI.TextField(new Rect(loadsave_margin + (loadsave_margin + const_button_width) * 2, gui_button_margin * 2 + gui_header_height, const_button_width, const_button_height), iconText2, myStyle);
        GUI.Label(new Rect(loadsave_margin + (loadsave_margin + const_button_width) * 2, const_button_height + gui_button_margin * 2 + gui_header_height, const_button_width, const_text_height), iconText, labelStyle);

        // Top of the internet section: the local buttons' top, plus loadsave_margin and
        // window_header_height, plus one full row step. For example, 10 + 30 + 10 + 20 + 130 = 200
        // with sample values.
        int yTop2 = gui_button_margin * 2 + gui_header_height + loadsave_margin + window_header_height + (const_v_margin + const_text_height + const_button_height);

        // Internet second row choice
        if (inetLoad == InetLoad.myown)
        {
            // The header shows which internet view is active: "Select own" while inetLoad is
            // myown, "Load from Internet" otherwise.
            if (Application.systemLanguage == SystemLanguage.Danish)
            {
                iconText = "Vælg egen fra Internet";
            }
            else
            {
                iconText = "Select own from Internet";
            }
        } else
        {
            if (Application.systemLanguage == SystemLanguage.Danish)
            {
                iconText = "Hent fra Internet";
            }
            else
            {
                iconText = "Load from Internet";
            }
        }
        // The header uses the same full-width centred layout as the local header, at yTop2.
        GUI.Label(new Rect(0, yTop2, window_load_width, gui_header_height), iconText, myStyle);

        // The three button rectangles and their captions are built once and used by both internet
        // views. Caption rectangles are two text lines tall (const_text_height * 2) to fit longer
        // names.
        var r1 = new Rect(loadsave_margin, yTop2 + gui_button_margin * 2 + gui_header_height, const_button_width, const_button_height);
        var r1t = new Rect(loadsave_margin, yTop2 + gui_button_margin * 2 + gui_header_height + const_button_height, const_button_width, const_text_height * 2);
        var r2 = new Rect(loadsave_margin + (loadsave_margin + const_button_width), yTop2 + gui_button_margin * 2 + gui_header_height, const_button_width, const_button_height);
        var r2t = new Rect(loadsave_margin + (loadsave_margin + const_button_width), yTop2 + const_button_height + gui_button_margin * 2 + gui_header_height, const_button_width, const_text_height * 2);
        var r3 = new Rect(loadsave_margin + (loadsave_margin + const_button_width) * 2, yTop2 + gui_button_margin * 2 + gui_header_height, const_button_width, const_button_height);
        var r3t = new Rect(loadsave_margin + (loadsave_margin + const_button_width) * 2, yTop2 + const_button_height + gui_button_margin * 2 + gui_header_height, const_button_width, const_text_height * 2);

        if (inetLoad == InetLoad.myown)
        {
            // One group-relative rectangle serves all three previews, because each BeginGroup
            // below supplies its own origin.
            Rect r11 = new Rect(-saved_margin, -saved_margin, const_button_width  + saved_margin * 2, const_button_height  + saved_margin * 2);
            // Option 1 loed by number
            if (GUI.Button(r1, LoadTexture("empty")))
            {
                // Downloaded slot 1. inetLoad returns to choice so the next pass shows the top
                // menu again. The coroutine runs across later frames, so const_icon is set to
                // icon1o before the download has finished.
                inetLoad = InetLoad.choice;
                StartCoroutine(DownloadBySlot(1));
                const_icon = icon1o;
                showLoad = false;
            }
            // The same clipped-preview technique as the local slots, positioned below yTop2.
            GUI.BeginGroup(new Rect(loadsave_margin + saved_group_margin, yTop2 + gui_button_margin * 2 + gui_header_height + saved_group_margin, const_button_width - saved_group_margin * 2, const_button_height - saved_group_margin * 2));
            GUI.DrawTexture(r11, icon1o, ScaleMode.StretchToFill);
            GUI.EndGroup();
            // The caption shows the stored name for online slot 1 instead of fixed text.
            GUI.Label(r1t, constructionNameO1, labelStyle);

            // Option 2
            if (GUI.Button(r2, LoadTexture("empty")))
            {
                inetLoad = InetLoad.choice;
                // Same sequence as option 1, but for slot 2 and its icon2o preview.
                StartCoroutine(DownloadBySlot(2));
                const_icon = icon2o;
                showLoad = false;
            }
            GUI.BeginGroup(new Rect(loadsave_margin + (loadsave_margin + const_button_width) + saved_group_margin, yTop2 + gui_button_margin * 2 + gui_header_height + saved_group_margin, const_button_width - 2 * saved_group_margin, const_button_height - 2 * saved_group_margin));
            GUI.DrawTexture(r11, icon2o, ScaleMode.StretchToFill);
            GUI.EndGroup();
            GUI.Label(r2t, constructionNameO2, labelStyle);

            // Option 3
            if (GUI.Button(r3, LoadTexture("empty")))
            {
                inetLoad = InetLoad.choice;
                // Same sequence for slot 3 with icon3o.
                StartCoroutine(DownloadBySlot(3));
                const_icon = icon3o;
                showLoad = false;
            }
            GUI.BeginGroup(new Rect(loadsave_margin + (loadsave_margin + const_button_width) * 2 + saved_group_margin, yTop2 + gui_button_margin * 2 + gui_header_height + saved_group_margin, const_button_width - 2 * saved_group_margin, const_button_height - 2 * saved_group_margin));
            GUI.DrawTexture(r11, icon3o, ScaleMode.StretchToFill);
            GUI.EndGroup();
            GUI.Label(r3t, constructionNameO3, labelStyle);
        }
        else
        {
            // Option 1 My constructions
            if (Application.systemLanguage == SystemLanguage.Danish)
            {
                iconText = "Egne";
            }
            else
            {
                iconText = "My own";
            }
            // My own only switches inetLoad to myown. Nothing downloads and showLoad is untouched,
            // so the next GUI pass draws the three numbered slots.
            if (GUI.Button(r1, LoadTexture("myown")))
            {
                inetLoad = InetLoad.myown;
            }
            GUI.Label(r1t, iconText, labelStyle);

            // Option 2 Random
            if (Application.systemLanguage == SystemLanguage.Danish)
            {
                iconText = "Tilfældig";
            }
            else
            {
                iconText = "Random";
            }
            // Random starts DownloadRandom, resets the menu to choice, and records the "newest"
            // picture as const_icon.
            if (GUI.Button(r2, LoadTexture("newest")))
            {
                // load random
                StartCoroutine(DownloadRandom());
                // chose text
                inetLoad = InetLoad.choice;
                const_icon = LoadTexture("newest");
                showLoad = false;
            }
            GUI.Label(r2t, iconText, labelStyle);

            // Option 3
            if (Application.systemLanguage == SystemLanguage.Danish)
            {
                iconText = "Søg";
            }
            else
            {
                iconText = "Search";
            }
            // Search does not download anything here. It opens a prompt and returns the menu to
            // choice at once, and the download starts only from SearchNameEntered.
            if (GUI.Button(r3, LoadTexture("search")))
            {
                // ask what to search for
                string ask;
                if (Application.systemLanguage == SystemLanguage.Danish)
                {
                    ask = "Skriv navnet på en konstruktion";
                }
                else
                {
                    ask = "Write the name of a contruction";
                }
                // The button caption (Search/Søg) becomes the prompt title, and SearchNameEntered
                // is registered as the handler that receives the entered name.
                ShowPromptWithOneField(iconText, ask, SearchNameEntered);
                // chose text
                inetLoad = InetLoad.choice;
                const_icon = LoadTexture("search");
                showLoad = false;
            }
            GUI.Label(r3t, iconText, labelStyle);
        }
    }

    /// <summary>
    /// Callback for the search prompt. It unregisters itself first, so this handler answers only
    /// this one entry. It then passes the name unchanged, even if empty, to the DownloadSearch
    /// coroutine.
    /// </summary>
    void SearchNameEntered(string name)
    {
        RemovePromptHandler(SearchNameEntered);
        StartCoroutine(DownloadSearch(name));
    }
}
