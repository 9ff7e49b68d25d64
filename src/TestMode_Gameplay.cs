/*
 * Draws an on-screen debug overlay with Unity's immediate-mode GUI. It has two independent parts.
 * The first is a collapsible box at the top-left, with time-scale controls and Win/Lose buttons
 * that call GameModel.GameStateActivate. The second is a card-testing menu that is reached through
 * an editor-only button. It first lists categories and then the cards in the chosen category.
 * Picking a card calls SetTesting, which writes that card number into both sides' hands and decks
 * through GameModel, then switches the game to the action state. Start must run before OnGUI,
 * because the row height and row step are set there.
 */
using UnityEngine;

partial class TestMode_Gameplay : MonoBehaviour
{
    /// <summary>
    /// Toggled by the root button in OnGUI. While it is false, OnGUI calls HideTestMode on every
    /// GUI event.
    /// </summary>
    bool active_TestMode = false;

    /// <summary>
    /// Expands the time-scale buttons under the "Change Speed" row. DrawButton flips it through a
    /// ref parameter.
    /// </summary>
    bool showChangeStateGame = false;

    public Color color = Color.white;

    /// <summary>
    /// Gates the card-testing menu. It starts false and is set to true by the editor-only "Enable
    /// Test Mode" button. The field is public, so other code can also set it. Once it is true, the
    /// menu is drawn outside the editor as well, because the else-if branch in OnGUI does not check
    /// Application.isEditor.
    /// </summary>
    public bool isTesting = false;

    /// <summary>
    /// Selects which menu OnGUI draws. 0 is the category list, and 1 to 14 are the submenus in the
    /// order of the category buttons (1 Warrior through 14 Shadow Abilities). Only the category
    /// buttons and each "&lt;&lt; Back" button change it. Any value outside 0 to 14 would match no
    /// branch and draw no menu.
    /// </summary>
    int testingClass = 0;

    bool testingActivated = false;

    /// <summary>
    /// Width in pixels of the root button. Rows under it are lableExpanWidth narrower, so with
    /// these defaults they are 240 wide.
    /// </summary>
    float buttonWidth = 250;

    /// <summary>
    /// Screen.height is read once, in Start, so a later resize does not change
    /// these sizes.
    /// </summary>
    float buttonHeight;

    /// <summary>
    /// Vertical step between stacked rows: one button height plus 2 pixels, so rows sit with a
    /// small gap rather than touching.
    /// </summary>
    float paddingLine;

    /// <summary>
    /// Horizontal indent for rows under the root button. The child rect starts this much further
    /// right and is this much narrower, so its right edge lines up with the root's.
    /// </summary>
    float lableExpanWidth = 10;

    /// <summary>
    /// Margin from the top-left corner of the screen for the root button, applied to both x and y.
    /// </summary>
    float spaceWidth = 5;

    void CloseOther()
    {

    }

    /// <summary>
    /// Clears the toggle and calls CloseOther. OnGUI calls this on every GUI event while the box is
    /// collapsed, not only once at the moment the box closes.
    /// </summary>
    void HideTestMode()
    {
        active_TestMode = false;
        CloseOther();
    }

    void Update()
    {

    }

    private void Start()
    {
        // The button height scales with the screen height. At a height of 1080 it is 1080 × 0.045
        // = 48.6 pixels, and paddingLine becomes 50.6.
        buttonHeight = Screen.height * 0.045f;
        paddingLine = buttonHeight + 2;
    }

    /// <summary>
    /// Unity calls OnGUI several times per frame, once per GUI event. GUI.Button returns true only
    /// on the event in which a click completes, so each toggle below flips once per click rather
    /// than once per call.
    /// </summary>
    void OnGUI()
    {
        GUI.depth = 0; // draw before console
        GUI.contentColor = Color.white; // font color
        GUI.backgroundColor = new Color(0, 0, 0, 255); // back ground

        // Test mode box
        Rect rect = new Rect(spaceWidth, spaceWidth, buttonWidth, buttonHeight);
        // test box root
        if (GUI.Button(rect, active_TestMode ? "Hide Test Mode" : "Show Test Mode"))
        {
            // Each click of the root button flips the box. Its label is chosen from the same flag,
            // so the label always matches the state that the next click will leave.
            active_TestMode = !active_TestMode;
        }

        // test box
        rect = new Rect(spaceWidth + lableExpanWidth, spaceWidth, buttonWidth - lableExpanWidth, buttonHeight);

        if (active_TestMode)
        {
            // This overload advances rect by one row before drawing, so "Change Speed" appears
            // directly below the root button. Its label is prefixed with "<< " while expanded and
            // ">> " while collapsed.
            DrawButton(ref rect, ref showChangeStateGame, "Change Speed");

            if (showChangeStateGame)
            {
                // The speed buttons are laid out from textBoxRect, which DrawLable provides,
                // rather than from rect. Expanding them therefore does not move the Win and Lose
                // rows.
                DrawLable(ref showChangeStateGame, rect, out Rect textBoxRect);

                // Widens the speed buttons to one and a half times the rect they came from. For
                // example, a width of 100 becomes 150.
                textBoxRect.width *= 1.5f;

                if (GUI.Button(textBoxRect, "x2"))
                {
                    // Repeated presses compound. Starting from 1, two presses give 2 and then 4.
                    // "/2" halves in the same way, so 1 becomes 0.5 and then 0.25. "Reset" goes
                    // back to 1 no matter how many presses came before.
                    Time.timeScale *= 2;
                }
                textBoxRect.y += paddingLine;
                if (GUI.Button(textBoxRect, "/2"))
                {
                    Time.timeScale /= 2;
                }
                textBoxRect.y += paddingLine;
                if (GUI.Button(textBoxRect, "Reset"))
                {
                    Time.timeScale = 1;
                }
            }

            // state change
            if (Screen.width < Screen.height)
            {
                rect.y += paddingLine;
            }
            rect.y += paddingLine;

            // Win and Lose each hand a fixed state type to GameModel.GameStateActivate. Lose is
            // drawn one row below Win.
            if (GUI.Button(rect, "Win"))
            {
                GameModel.GameStateActivate(GameModel.GameStateType.victory);
            }

            rect.y += paddingLine;
            if (GUI.Button(rect, "Lose"))
            {
                GameModel.GameStateActivate(GameModel.GameStateType.defeat);
            }

            // other state
            ShowDrawOthers(rect);
        }
        else
        {
            // Runs on every GUI event while the box is collapsed, including the one right after
            // the root button closes it.
            HideTestMode();
        }

        // Only in the editor, and only until testing is enabled, is an entry button shown. In a
        // build with isTesting false, neither this button nor the card menu is drawn.
        if (!isTesting && Application.isEditor)
        {
            // Setting GUI.skin to null makes the immediate-mode GUI fall back to its default skin.
            // The previous skin is saved and restored afterwards, so the switch does not carry
            // over into later GUI code.
            GUISkin oldStyle = GUI.skin;
            GUI.skin = null;

            // GUILayout places controls automatically from the top-left of the screen. It does not
            // use the rect positions of the test box above.
            GUILayout.BeginVertical();
            if (GUILayout.Button("Enable Test Mode"))
            {
                isTesting = true;
            }
            GUILayout.EndVertical();
            GUI.skin = oldStyle;
        }
        else if(isTesting)
        {
            GUISkin oldStyle = GUI.skin;
            GUI.skin = null;
            // Category list. Each button only switches testingClass, and the matching submenu is
            // drawn on later GUI events. Nothing in the game changes until a card button in a
            // submenu is pressed.
            if (testingClass == 0)
            {
                GUILayout.BeginVertical();
                if (GUILayout.Button("Warrior"))
                {
                    testingClass = 1;
                }
                if (GUILayout.Button("Mage"))
                {
                    testingClass = 2;
                }
                if (GUILayout.Button("Hunter"))
                {
                    testingClass = 3;
                }
                if (GUILayout.Button("Priest"))
                {
                    testingClass = 4;
                }
                if (GUILayout.Button("Rogue"))
                {
                    testingClass = 5;
                }
                if (GUILayout.Button("Wulven"))
                {
                    testingClass = 6;
                }
                if (GUILayout.Button("Elemental"))
                {
                    testingClass = 7;
                }
                if (GUILayout.Button("Other"))
                {
                    testingClass = 8;
                }
                if (GUILayout.Button("Armor"))
                {
                    testingClass = 9;
                }
                if (GUILayout.Button("Weapons"))
                {
                    testingClass = 10;
                }
                if (GUILayout.Button("Human Allies"))
                {
                    testingClass = 11;
                }
                if (GUILayout.Button("Shadow Allies"))
                {
                    testingClass = 12;
                }
                if (GUILayout.Button("Human Abilities"))
                {
                    testingClass = 13;
                }
                if (GUILayout.Button("Shadow Abilities"))
                {
                    testingClass = 14;
                }
                GUILayout.EndVertical();
            }
            else if (testingClass == 1)
            {
                // Card submenu. Each button passes its card number to SetTesting, and testingClass
                // is left unchanged. The submenu therefore stays open, and another card can be
                // picked straight away. "<< Back" returns to the category list.
                GUILayout.BeginVertical();
                if (GUILayout.Button("Valiant Defender"))
                {
                    SetTesting(61);
                }
                if (GUILayout.Button("Dual Wield"))
                {
                    SetTesting(62);
                }
                if (GUILayout.Button("Leadership"))
                {
                    SetTesting(63);
                }
                if (GUILayout.Button("Smashing Blow"))
                {
                    SetTesting(64);
                }
                if (GUILayout.Button("Enrage"))
                {
                    SetTesting(65);
                }
                if (GUILayout.Button("Warrior Training"))
                {
                    SetTesting(66);
                }
                if (GUILayout.Button("Crippling Blow"))
                {
                    SetTesting(67);
                }
                if (GUILayout.Button("Rampage"))
                {
                    SetTesting(68);
                }
                if (GUILayout.Button("Shield Bash"))
                {
                    SetTesting(69);
                }
                if (GUILayout.Button("Blood Frenzy"))
                {
                    SetTesting(70);
                }
                if (GUILayout.Button("<< Back"))
                {
                    testingClass = 0;
                }
                GUILayout.EndVertical();
            }
            else if (testingClass == 2)
            {
                GUILayout.BeginVertical();
                if (GUILayout.Button("Fireball"))
                {
                    SetTesting(71);
                }
                if (GUILayout.Button("Freeze"))
                {
                    SetTesting(72);
                }
                if (GUILayout.Button("Poison Gas"))
                {
                    SetTesting(73);
                }
                if (GUILayout.Button("Lightning"))
                {
                    SetTesting(74);
                }
                if (GUILayout.Button("Flames"))
                {
                    SetTesting(75);
                }
                if (GUILayout.Button("Research"))
                {
                    SetTesting(76);
                }
                if (GUILayout.Button("Portal"))
                {
                    SetTesting(77);
                }
                if (GUILayout.Button("Supernova"))
                {
                    SetTesting(78);
                }
                if (GUILayout.Button("Arcane Burst"))
                {
                    SetTesting(79);
                }
                if (GUILayout.Button("Webs"))
                {
                    SetTesting(80);
                }
                if (GUILayout.Button("<< Back"))
                {
                    testingClass = 0;
                }
                GUILayout.EndVertical();
            }
            else if (testingClass == 3)
            {
                GUILayout.BeginVertical();
                if (GUILayout.Button("Aimed Shot"))
                {
                    SetTesting(81);
                }
                if (GUILayout.Button("Poison Arrow"))
                {
                    SetTesting(82);
                }
                if (GUILayout.Button("Flaming Arrow"))
                {
                    SetTesting(83);
                }
                if (GUILayout.Button("Rapid Fire"))
                {
                    SetTesting(84);
                }
                if (GUILayout.Button("Death Trap"))
                {
                    SetTesting(85);
                }
                if (GUILayout.Button("Into the Forest"))
                {
                    SetTesting(86);
                }
                if (GUILayout.Button("Careful Planning"))
                {
                    SetTesting(87);
                }
                if (GUILayout.Button("Surprise Attack"))
                {
                    SetTesting(88);
                }
                if (GUILayout.Button("Net Trap"))
                {
                    SetTesting(89);
                }
                if (GUILayout.Button("Tracking"))
                {
                    SetTesting(90);
                }
                if (GUILayout.Button("<< Back"))
                {
                    testingClass = 0;
                }
                GUILayout.EndVertical();
            }
            else if (testingClass == 4)
            {
                GUILayout.BeginVertical();
                if (GUILayout.Button("Heal"))
                {
                    SetTesting(91);
                }
                if (GUILayout.Button("Strength"))
                {
                    SetTesting(92);
                }
                if (GUILayout.Button("Tidal Wave"))
                {
                    SetTesting(93);
                }
                if (GUILayout.Button("Ice Storm"))
                {
                    SetTesting(94);
                }
                if (GUILayout.Button("Destroy Arms"))
                {
                    SetTesting(95);
                }
                if (GUILayout.Button("Resurrection"))
                {
                    SetTesting(96);
                }
                if (GUILayout.Button("Holy Shield"))
                {
                    SetTesting(97);
                }
                if (GUILayout.Button("Plague"))
                {
                    SetTesting(98);
                }
                if (GUILayout.Button("Smite"))
                {
                    SetTesting(99);
                }
                if (GUILayout.Button("Curse"))
                {
                    SetTesting(100);
                }
                if (GUILayout.Button("<< Back"))
                {
                    testingClass = 0;
                }
                GUILayout.EndVertical();
            }
            else if (testingClass == 5)
            {
                GUILayout.BeginVertical();
                // In this submenu, and in the ally and ability submenus below, each label begins
                // with the same number that its button passes to SetTesting.
                if (GUILayout.Button("101 Assassination"))
                {
                    SetTesting(101);
                }
                if (GUILayout.Button("102 Reconnaissance"))
                {
                    SetTesting(102);
                }
                if (GUILayout.Button("103 Throwing Knife"))
                {
                    SetTesting(103);
                }
                if (GUILayout.Button("104 Sorcerous Poison"))
                {
                    SetTesting(104);
                }
                if (GUILayout.Button("105 Stop, Thief!"))
                {
                    SetTesting(105);
                }
                if (GUILayout.Button("106 Assassin Training"))
                {
                    SetTesting(106);
                }
                if (GUILayout.Button("107 Ill-Gotten Gains"))
                {
                    SetTesting(107);
                }
                if (GUILayout.Button("108 Lay Low"))
                {
                    SetTesting(108);
                }
                if (GUILayout.Button("109 Mugged!"))
                {
                    SetTesting(109);
                }
                if (GUILayout.Button("110 Nightshade"))
                {
                    SetTesting(110);
                }
                if (GUILayout.Button("<< Back"))
                {
                    testingClass = 0;
                }
                GUILayout.EndVertical();
            }
            else if (testingClass == 6)
            {
                GUILayout.BeginVertical();
                if (GUILayout.Button("Captured Prey"))
                {
                    SetTesting(111);
                }
                if (GUILayout.Button("Pack Wolf"))
                {
                    SetTesting(112);
                }
                if (GUILayout.Button("Now You're Mine"))
                {
                    SetTesting(113);
                }
                if (GUILayout.Button("Speedstrike"))
                {
                    SetTesting(114);
                }
                if (GUILayout.Button("What Big Teeth"))
                {
                    SetTesting(115);
                }
                if (GUILayout.Button("Regeneration"))
                {
                    SetTesting(116);
                }
                if (GUILayout.Button("Full Moon"))
                {
                    SetTesting(117);
                }
                if (GUILayout.Button("Rabid Bite"))
                {
                    SetTesting(118);
                }
                if (GUILayout.Button("Lone Wolf"))
                {
                    SetTesting(119);
                }
                if (GUILayout.Button("???"))
                {
                    SetTesting(120);
                }
                if (GUILayout.Button("<< Back"))
                {
                    testingClass = 0;
                }
                GUILayout.EndVertical();
            }
            else if (testingClass == 7)
            {
                GUILayout.BeginVertical();
                if (GUILayout.Button("Energy Discharge"))
                {
                    SetTesting(121);
                }
                if (GUILayout.Button("Conversion"))
                {
                    SetTesting(122);
                }
                if (GUILayout.Button("Soul Reaper"))
                {
                    SetTesting(123);
                }
                if (GUILayout.Button("Spark"))
                {
                    SetTesting(124);
                }
                if (GUILayout.Button("Transference"))
                {
                    SetTesting(125);
                }
                if (GUILayout.Button("Mind Control"))
                {
                    SetTesting(126);
                }
                if (GUILayout.Button("Feedback"))
                {
                    SetTesting(127);
                }
                if (GUILayout.Button("Shard of Power"))
                {
                    SetTesting(128);
                }
                if (GUILayout.Button("Life Infusion"))
                {
                    SetTesting(129);
                }
                if (GUILayout.Button("Eternal Renewal"))
                {
                    SetTesting(130);
                }
                if (GUILayout.Button("<< Back"))
                {
                    testingClass = 0;
                }
                GUILayout.EndVertical();
            }
            else if (testingClass == 8)
            {
                // This mixed list reuses numbers that other submenus also offer. 32, 40, 45, 48
                // and 50 appear under the ally lists, 131, 132 and 135 under Human Abilities, and
                // 141 to 144 under Shadow Abilities. Number 157 appears only here.
                GUILayout.BeginVertical();
                if (GUILayout.Button("Bad Santa"))
                {
                    SetTesting(157);
                }
                if (GUILayout.Button("Aldon the Brave"))
                {
                    SetTesting(32);
                }
                if (GUILayout.Button("Aeon Stormcaller"))
                {
                    SetTesting(40);
                }
                if (GUILayout.Button("Plasma Behemoth"))
                {
                    SetTesting(45);
                }
                if (GUILayout.Button("Belladonna"))
                {
                    SetTesting(48);
                }
                if (GUILayout.Button("Medusil"))
                {
                    SetTesting(50);
                }
                if (GUILayout.Button("Cover of Night"))
                {
                    SetTesting(131);
                }
                if (GUILayout.Button("Retreat!"))
                {
                    SetTesting(132);
                }
                if (GUILayout.Button("Campfire Stories"))
                {
                    SetTesting(135);
                }
                if (GUILayout.Button("Blood Lust"))
                {
                    SetTesting(141);
                }
                if (GUILayout.Button("Here Be Monsters"))
                {
                    SetTesting(142);
                }
                if (GUILayout.Button("Shadowspawn"))
                {
                    SetTesting(143);
                }
                if (GUILayout.Button("Shriek of Vengeance"))
                {
                    SetTesting(144);
                }
                if (GUILayout.Button("Rain Delay"))
                {
                    SetTesting(151);
                }
                if (GUILayout.Button("Extra Sharp"))
                {
                    SetTesting(154);
                }
                if (GUILayout.Button("<< Back"))
                {
                    testingClass = 0;
                }
                GUILayout.EndVertical();
            }
            else if (testingClass == 9)
            {
                GUILayout.BeginVertical();
                // The armor buttons pass 161 to 170 in order.
                if (GUILayout.Button("Nova Infusion"))
                {
                    SetTesting(161);
                }
                if (GUILayout.Button("Snow Sapphire"))
                {
                    SetTesting(162);
                }
                if (GUILayout.Button("Violet Thunderstorm"))
                {
                    SetTesting(163);
                }
                if (GUILayout.Button("Armor of Ages"))
                {
                    SetTesting(164);
                }
                if (GUILayout.Button("The King's Pride"))
                {
                    SetTesting(165);
                }
                if (GUILayout.Button("Night Prowler"))
                {
                    SetTesting(166);
                }
                if (GUILayout.Button("Wrath of the Forest"))
                {
                    SetTesting(167);
                }
                if (GUILayout.Button("Crimson Vest"))
                {
                    SetTesting(168);
                }
                if (GUILayout.Button("Gravedigger's Cloak"))
                {
                    SetTesting(169);
                }
                if (GUILayout.Button("Cobraskin Wraps"))
                {
                    SetTesting(170);
                }
                if (GUILayout.Button("<< Back"))
                {
                    testingClass = 0;
                }
                GUILayout.EndVertical();
            }
            else if (testingClass == 10)
            {
                GUILayout.BeginVertical();
                // The weapon buttons pass 181 to 187, 189, 190 and 193. The numbers in between are
                // not offered here.
                if (GUILayout.Button("Mournblade"))
                {
                    SetTesting(181);
                }
                if (GUILayout.Button("Dimension Ripper"))
                {
                    SetTesting(182);
                }
                if (GUILayout.Button("Berserker's Edge"))
                {
                    SetTesting(183);
                }
                if (GUILayout.Button("Jeweler's Dream"))
                {
                    SetTesting(184);
                }
                if (GUILayout.Button("Soul Seeker"))
                {
                    SetTesting(185);
                }
                if (GUILayout.Button("Guardian's Oath"))
                {
                    SetTesting(186);
                }
                if (GUILayout.Button("Beetle Demon Bow"))
                {
                    SetTesting(187);
                }
                if (GUILayout.Button("Wrath of Summer"))
                {
                    SetTesting(189);
                }
                if (GUILayout.Button("Voice of Winter"))
                {
                    SetTesting(190);
                }
                if (GUILayout.Button("Wizent's Staff"))
                {
                    SetTesting(193);
                }
                if (GUILayout.Button("<< Back"))
                {
                    testingClass = 0;
                }
                GUILayout.EndVertical();
            }
            else if (testingClass == 11)
            {
                GUILayout.BeginVertical();
                if (GUILayout.Button("21 Jasmine Rosecult"))
                {
                    SetTesting(21);
                }
                if (GUILayout.Button("22 Dirk Saber"))
                {
                    SetTesting(22);
                }
                if (GUILayout.Button("23 Sandra Trueblade"))
                {
                    SetTesting(23);
                }
                if (GUILayout.Button("24 Lily Rosecult"))
                {
                    SetTesting(24);
                }
                if (GUILayout.Button("25 Kristoffer Wyld"))
                {
                    SetTesting(25);
                }
                if (GUILayout.Button("26 Puwen Bloodhelm"))
                {
                    SetTesting(26);
                }
                if (GUILayout.Button("27 Birgitte Skullborn"))
                {
                    SetTesting(27);
                }
                if (GUILayout.Button("28 Kurt Whitehelm"))
                {
                    SetTesting(28);
                }
                if (GUILayout.Button("29 Erika Shadowhunter"))
                {
                    SetTesting(29);
                }
                if (GUILayout.Button("30 Blake Windrunner"))
                {
                    SetTesting(30);
                }
                if (GUILayout.Button("31 Raven Wildheart"))
                {
                    SetTesting(31);
                }
                if (GUILayout.Button("32 Aldon the Brave"))
                {
                    SetTesting(32);
                }
                if (GUILayout.Button("33 Zoe Silversmith"))
                {
                    SetTesting(33);
                }
                if (GUILayout.Button("34 Katrin the Shieldmaiden"))
                {
                    SetTesting(34);
                }
                if (GUILayout.Button("35 Priest of the Light"))
                {
                    SetTesting(35);
                }
                if (GUILayout.Button("36 Armored Sandworm"))
                {
                    SetTesting(36);
                }
                if (GUILayout.Button("37 Marshland Sentinel"))
                {
                    SetTesting(37);
                }
                if (GUILayout.Button("38 Tainted Oracle"))
                {
                    SetTesting(38);
                }
                if (GUILayout.Button("39 Earthen Protector"))
                {
                    SetTesting(39);
                }
                if (GUILayout.Button("40 Aeon Stormcaller"))
                {
                    SetTesting(40);
                }
                if (GUILayout.Button("<< Back"))
                {
                    testingClass = 0;
                }
                GUILayout.EndVertical();
            }
            else if (testingClass == 12)
            {
                GUILayout.BeginVertical();
                if (GUILayout.Button("41 Deathbone"))
                {
                    SetTesting(41);
                }
                if (GUILayout.Button("42 Keldor"))
                {
                    SetTesting(42);
                }
                if (GUILayout.Button("43 Infernal Gargoyle"))
                {
                    SetTesting(43);
                }
                if (GUILayout.Button("44 Brutalis"))
                {
                    SetTesting(44);
                }
                if (GUILayout.Button("45 Plasma Behmoth"))
                {
                    SetTesting(45);
                }
                if (GUILayout.Button("46 Chimera"))
                {
                    SetTesting(46);
                }
                if (GUILayout.Button("47 Fire Snake"))
                {
                    SetTesting(47);
                }
                if (GUILayout.Button("48 Belladonna"))
                {
                    SetTesting(48);
                }
                if (GUILayout.Button("49 Bad Wolf"))
                {
                    SetTesting(49);
                }
                if (GUILayout.Button("50 Medusil"))
                {
                    SetTesting(50);
                }
                if (GUILayout.Button("51 Hellsteed"))
                {
                    SetTesting(51);
                }
                if (GUILayout.Button("52 Dark Flayer"))
                {
                    SetTesting(52);
                }
                if (GUILayout.Button("53 Death Mage"))
                {
                    SetTesting(53);
                }
                if (GUILayout.Button("54 Carniboar"))
                {
                    SetTesting(54);
                }
                if (GUILayout.Button("55 Shadow Knight"))
                {
                    SetTesting(55);
                }
                if (GUILayout.Button("56 Cobra Demon"))
                {
                    SetTesting(56);
                }
                if (GUILayout.Button("57 Molten Destroyer"))
                {
                    SetTesting(57);
                }
                if (GUILayout.Button("58 Brutal Minotaur"))
                {
                    SetTesting(58);
                }
                if (GUILayout.Button("59 Wulven Tracker"))
                {
                    SetTesting(59);
                }
                if (GUILayout.Button("60 ???"))
                {
                    SetTesting(60);
                }
                if (GUILayout.Button("<< Back"))
                {
                    testingClass = 0;
                }
                GUILayout.EndVertical();
            }
            else if (testingClass == 13)
            {
                GUILayout.BeginVertical();
                if (GUILayout.Button("131 Cover of Night"))
                {
                    SetTesting(131);
                }
                if (GUILayout.Button("132 Retreat!"))
                {
                    SetTesting(132);
                }
                if (GUILayout.Button("133 Reinforced Armor"))
                {
                    SetTesting(133);
                }
                if (GUILayout.Button("134 Special Delivery"))
                {
                    SetTesting(134);
                }
                if (GUILayout.Button("135 Campfire Stories"))
                {
                    SetTesting(135);
                }
                if (GUILayout.Button("136 Good Ascendant"))
                {
                    SetTesting(136);
                }
                if (GUILayout.Button("137 Radiant Sunlight"))
                {
                    SetTesting(137);
                }
                if (GUILayout.Button("138 Misplaced"))
                {
                    SetTesting(138);
                }
                if (GUILayout.Button("139 Poor Quality"))
                {
                    SetTesting(139);
                }
                if (GUILayout.Button("140 Honored Dead"))
                {
                    SetTesting(140);
                }
                if (GUILayout.Button("<< Back"))
                {
                    testingClass = 0;
                }
                GUILayout.EndVertical();
            }
            else if (testingClass == 14)
            {
                GUILayout.BeginVertical();
                if (GUILayout.Button("141 Bloodlust"))
                {
                    SetTesting(141);
                }
                if (GUILayout.Button("142 Here Be Monsters"))
                {
                    SetTesting(142);
                }
                if (GUILayout.Button("143 Shadowspawn"))
                {
                    SetTesting(143);
                }
                if (GUILayout.Button("144 Shriek of Vengeance"))
                {
                    SetTesting(144);
                }
                if (GUILayout.Button("145 Evil Ascendant"))
                {
                    SetTesting(145);
                }
                if (GUILayout.Button("146 Pleasure From Pain"))
                {
                    SetTesting(146);
                }
                if (GUILayout.Button("147 Selfishness"))
                {
                    SetTesting(147);
                }
                if (GUILayout.Button("148 Acid Jet"))
                {
                    SetTesting(148);
                }
                if (GUILayout.Button("149 Shadow Font"))
                {
                    SetTesting(149);
                }
                if (GUILayout.Button("150 ???"))
                {
                    SetTesting(150);
                }
                if (GUILayout.Button("<< Back"))
                {
                    testingClass = 0;
                }
                GUILayout.EndVertical();
            }

            GUI.skin = oldStyle;
        }
    }

#region Draw Action
    /// <summary>
    /// Rebuilds both sides' cards around one card number. The current side's hand is filled to
    /// seven, its slot 0 is set to cardNo, and every card in its deck is set to cardNo. The enemy
    /// side, computed as 1 − CurSide() (0 becomes 1, 1 becomes 0), gets the same treatment for hand
    /// slot 0 and every deck card. If either side has no allies, its deck slot 0 becomes card 30
    /// and is moved to the allies. The enemy's resources are topped up to five from its deck.
    /// Finally the game enters the action state. The order matters: resources and allies are taken
    /// from decks that already hold the new cards.
    /// </summary>
    private void SetTesting(int cardNo)
    {
        // Fill the current side's hand to seven cards first, so slot 0 exists before it is
        // overwritten below; an empty deck ends the fill.
        while(GameModel.HandCount() < 7 && GameModel.DeckCount() > 0)
        {
            // For example, with 4 cards in hand and 10 in the deck, this draws three times,
            // leaving 7 in hand and 7 in the deck. With 4 in hand and 2 in the deck, it stops
            // after two draws at 6 in hand.
            GameModel.Draw(GameModel.CurSide());
        }
        if (GameModel.HandCount() > 0)
        {
            // Only hand slot 0 becomes the picked card. The sides follow the current side, as the
            // accessors do; each changed card shows as its new card, as a dealt card does.
            GameModel.GetHand(0).SetCard(cardNo, GameModel.CurSide());
            GameModel.GetHand(0).SetCharacter();
        }

        // Every card left in the current side's deck becomes the same card, so each later draw
        // brings it again. An empty deck makes this loop a no-op.
        for(int i = 0; i < GameModel.DeckCount(); i++)
        {
            // Rewriting a card does not change the deck size, so the loop visits each slot exactly
            // once.
            GameModel.GetDeck(i).SetCard(cardNo, GameModel.CurSide());
            GameModel.GetDeck(i).SetCharacter();
        }
        // The enemy hand is not topped up. Only its slot 0 is rewritten, and only if the hand has
        // any cards at all.
        if (GameModel.EnemyHandCount() > 0)
        {
            GameModel.GetEnemyHand(0).SetCard(cardNo, 1 - GameModel.CurSide());
            GameModel.GetEnemyHand(0).SetCharacter();
        }

        // The enemy side is 1 − CurSide(), the same side used for its hand above.
        for (int i = 0; i < GameModel.EnemyDeckCount(); i++)
        {
            GameModel.GetEnemyDeck(i).SetCard(cardNo, 1 - GameModel.CurSide());
            GameModel.GetEnemyDeck(i).SetCharacter();
        }

        if (GameModel.EnemyAlliesCount() == 0)
        {
            // Enemy deck slot 0 was just set to cardNo by the loop above. Here it is rewritten as
            // card 30 before it joins the allies, so the new ally is always card 30 and never the
            // picked card.
            var ally = GameModel.GetEnemyDeck(0);
            ally.SetCard(30, 1 - GameModel.CurSide());
            ally.SetCharacter();
            GameModel.AddAlly(ally);
            GameModel.RemoveDeck(ally);
            // The card is un-exhausted only after it has been added to the allies and removed from
            // the deck.
            ally.SetExhausted(false);
        }

        // This does the same for the current side, taking its deck slot 0 and making it card 30
        // on that side.
        if (GameModel.AlliesCount() == 0)
        {
            var ally = GameModel.GetDeck(0);
            ally.SetCard(30, GameModel.CurSide());
            ally.SetCharacter();
            GameModel.AddAlly(ally);
            GameModel.RemoveDeck(ally);
            ally.SetExhausted(false);
        }    

        // The shortfall is computed once before the loop, so the loop count stays fixed even as
        // resources grow. For example, with 2 enemy resources, numberRemove is 3, and the top
        // enemy deck card is moved three times. Those cards were already rewritten to cardNo
        // above. With 5 or more resources, nothing is moved.
        if (GameModel.EnemyResourcesCount() < 5)
        {
            var numberRemove = 5 - GameModel.EnemyResourcesCount();

            for (int i = 0; i < numberRemove; i++)
            {
                // Slot 0 is read fresh on each pass. Because each moved card is removed from the
                // deck, the next pass takes the card that followed it.
                var card = GameModel.GetEnemyDeck(0);
                GameModel.AddResource(card);
                GameModel.RemoveDeck(card);
            }
        }

        // The state switch comes last, so the action state begins with every hand, deck, ally and
        // resource change already in place.
        GameModel.GameStateActivate(GameModel.GameStateType.action);
    }
#endregion

#region ShowDrawOthers
    // draw other
    void ShowDrawOthers(Rect rect)
    {
    }
#endregion

    Rect DrawRect(Rect parentRect, int index)
    {
        return new Rect(0, 0, buttonWidth, buttonHeight);
    }

#region Math
    /// <summary>
    /// Steps a button rect to the next row. While rectButton.y is still within the screen height
    /// and isFullScreen is false, it moves down by paddingLine. On the first call where y passes
    /// Screen.height, isFullScreen is set through the ref, and y becomes rectRoot.y − paddingLine.
    /// From then on, each call moves it up one row. For example, with a paddingLine of 50, a root y
    /// of 5 and a button y of 1010 on a 1000-pixel screen, the result is y = −45, then −95 on the
    /// next call.
    /// </summary>
    Rect GetNewRectButton(Rect rectRoot, Rect rectButton, ref bool isFullScreen)
    {
        if (rectButton.y > Screen.height || isFullScreen)
        {
            if (!isFullScreen)
            {
                isFullScreen = true;
                float fix;
                rectRoot.y = fix = rectRoot.y - paddingLine;
                rectButton.y = fix;
            }
            else
            {
                rectButton.y -= paddingLine;
            }
        }
        else
        {
            rectButton.y += paddingLine;
        }

        return rectButton;
    }
#endregion

#region Draw Button
    /// <summary>
    /// Draws the row through the isFist overload, then sets varAlwayTrue to true whether or not the
    /// button was clicked.
    /// </summary>
    void DrawButton(ref Rect rect, ref bool boolParameter, ref bool varAlwayTrue, string text, bool isFist)
    {
        DrawButton(ref rect, ref boolParameter, text, isFist);
        varAlwayTrue = true;
    }

    /// <summary>
    /// Always advances one row before drawing. Callers therefore pass the rect of the previous row
    /// and get back the rect of the row just drawn, ready for the next call.
    /// </summary>
    void DrawButton(ref Rect rect, ref bool boolParameter, string text)
    {
        rect.y += paddingLine;
        if (GUI.Button(rect, boolParameter ? "<< " + text : ">> " + text))
        {
            boolParameter = !boolParameter;
        }
    }

    void DrawButton(ref Rect rect, ref bool boolParameter, string text, bool isFist)
    {
        var boolSave = boolParameter;

        // Passing isFist as true draws at the rect's current y without advancing. This lets the
        // first row of a group sit exactly where the caller placed it.
        if (!isFist)
        {
            rect.y += paddingLine;
        }

        if (GUI.Button(rect, boolParameter ? "<< " + text : ">> " + text))
        {
            boolParameter = !boolParameter;

            if (boolParameter == boolSave)
            {
                boolParameter = !boolParameter;
            }
        }
    }
#endregion
}
