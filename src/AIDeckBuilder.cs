/*
 * Runs a deck-building screen for an AI opponent: a paged grid of library cards above and a fanned
 * row of deck cards below. Cards move between the two by clicking, which lifts a card toward the
 * camera and offers ADD or REMOVE, or by dragging into or out of the band where the deck row lies.
 * The library is held as two parallel lists of distinct card numbers and remaining copies, and
 * each change to library or deck is followed by MaxPage, DrawDeck and DrawCards, which destroy and
 * recreate the card objects. The OnMouse handlers receive the card object, OnGUI draws buttons
 * every frame, and blockedInput and isDragged keep the two from acting at once. Only a card
 * numbered 20 or below can start an empty deck, and PLAY needs at least 30 cards before it writes
 * the deck to the static deckAI as a comma-separated string and loads the gameplay scene.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

/// <summary>
/// A scene component reached through the Instance property; it holds all library, deck and page
/// state for the screen.
/// </summary>
public class AIDeckBuilder : MonoBehaviour
{
    /// <summary>
    /// DrawCards fills exactly 10 slots, two rows of five. DrawNumberOfCard also divides by this
    /// value to split a count into tens and units, so it doubles as the digit base there.
    /// </summary>
    private const int MAX_CARD_PER_PAGE = 10;

    /// <summary>
    /// Used when the screen is narrower than 960 pixels; guiSkin960 is used at 960 and wider.
    /// </summary>
    public GUISkin guiSkin;
    public GUISkin guiSkin960;
    /// <summary>
    /// Filled on the first read of Instance and returned unchanged after that.
    /// </summary>
    private static AIDeckBuilder _instance;

    /// <summary>
    /// The card objects on the current library page; DrawCards destroys and refills this list on
    /// every redraw.
    /// </summary>
    private List<GameObject> cards = new List<GameObject>();
    /// <summary>
    /// One card object per deck entry, created in the sorted order of deck, so deckCards[i] shows
    /// deck[i] after each DrawDeck.
    /// </summary>
    private List<GameObject> deckCards = new List<GameObject>();
    /// <summary>
    /// The card last lifted toward the camera by a click; DrawDeckButtons shows ADD or REMOVE for
    /// it while blockedInput is set.
    /// </summary>
    private GameObject clickedLastCard;
    /// <summary>
    /// Parallel to numCards: library[i] is a distinct card number in ascending order and
    /// numCards[i] is how many copies are left. For example, the input {21, 5, 21} gives library
    /// {5, 21} and numCards {1, 2}.
    /// </summary>
    private List<int> library = new List<int>();
    private List<int> numCards = new List<int>();
    /// <summary>
    /// Zero-based page shown by DrawCards; kept between 0 and maxPage.
    /// </summary>
    private int currentPage;
    /// <summary>
    /// Index of the last page, not a page count; MaxPage never lets it drop below 0.
    /// </summary>
    private int maxPage;
    /// <summary>
    /// Card numbers in the deck; DrawDeck sorts it, so deck[0] is the smallest number, which
    /// CheckCard compares against.
    /// </summary>
    private List<int> deck = new List<int>();
    /// <summary>
    /// Index into deckCards of the selected card, which ScrollDeck enlarges and raises and
    /// DrawSelectEffect marks.
    /// </summary>
    private int currentDeck = 0;

    /// <summary>
    /// Set while a card is held in front of the camera or a message box is open; OnOK, a second
    /// click or the ADD/REMOVE/CANCEL buttons clear it.
    /// </summary>
    private bool blockedInput = false;
    /// <summary>
    /// Becomes true only after OnMouseDrag has moved the card off both its starting x and its
    /// starting z; OnMouseUp reads it to tell a drop from a click and then resets it.
    /// </summary>
    private bool isDragged = false;

    private bool initialized = false;

    /// <summary>
    /// Last dragged position; OnMouseUp treats a drop with z between -90 and -20 as landing in the
    /// deck row at z = -58.
    /// </summary>
    private Vector3 lastPosition = new Vector3(0.0f, 0.0f, 0.0f);
    /// <summary>
    /// Where the pressed card stood, so tweens can send it back there after a click, a cancel or a
    /// refused drop.
    /// </summary>
    private Vector3 firstPosition = new Vector3(0, 0, 0);
    /// <summary>
    /// Gap between the card and the pointer on the drag plane, kept during the drag so the card
    /// does not jump under the pointer.
    /// </summary>
    private Vector3 clickOffset;

    /// <summary>
    /// Placeholder card with number 0 shown while the deck is empty; DrawDeck destroys it once
    /// cards are drawn.
    /// </summary>
    private GameObject emptyDeck;
    /// <summary>
    /// Created empty in Start and moved to sit on the selected deck card, or to follow it while it
    /// is dragged or lifted.
    /// </summary>
    private GameObject selectEffect;

    /// <summary>
    /// Comma-separated card numbers. Start reads it to preload the deck, and PLAY overwrites it
    /// with the finished deck.
    /// </summary>
    public static string deckAI = "";

    /// <summary>
    /// Bound to the "Hide Unusable" toggle; when false, DrawCards also draws cards that fail
    /// CheckCard, tinted.
    /// </summary>
    private bool hideUnusable = true;

    // Load Deck-
    private bool isShowingLoad = false;
    /// <summary>
    /// Indexed from 1 to 20 by the load overlay, so the array needs at least 21 entries.
    /// </summary>
    public Texture2D[] heroIcons;
    /// <summary>
    /// Hover background of the portrait buttons in the load overlay.
    /// </summary>
    public Texture2D classOn;

    /// <summary>
    /// Looks up the scene object named "AIDeckBuilder" only on first access, caches its component
    /// and runs Init on it; later reads return the cached component.
    /// </summary>
    public static AIDeckBuilder Instance
    {
        get
        {
            if (_instance == null)
            {
                GameObject go = GameObject.Find("AIDeckBuilder");
                
                if (go == null)
                {
                    Debug.LogError("AIDeckBuilder object not found!");
                }
                
                _instance = go.GetComponent<AIDeckBuilder>();
                _instance.Init();
            }
            return _instance;
        }
    }

    /// <summary>
    /// Going through Instance fills the static cache during Awake; the initialized flag turns the
    /// second Init call into a no-op.
    /// </summary>
    public void Awake()
    {
        Instance.Init();
    }
    
    /// <summary>
    /// Guarded by initialized, so repeated calls from Instance and Awake do the setup only once.
    /// </summary>
    private void Init()
    {
        if (initialized)
        {
            return;
        }

        initialized = true;
        
        Debug.Log("AIDeckBuilder Init()");
    }

    /// <summary>
    /// A coroutine: it sets the music, preloads the deck from deckAI and builds the full library,
    /// then waits one frame before drawing the library page and another before drawing the deck and
    /// handing this object to GameManager.
    /// </summary>
    public IEnumerator Start()
    {
        AudioManager am = AudioManager.Instance;
        am.ClearPlayList();
        am.AddSongToPlayList("Menu2");
        am.AddSongToPlayList("MenuTheme");
        am.Play();
        
        this.selectEffect = new GameObject("CyanStatus (disabled)");

        this.deck = new List<int>();

        int user_id = GameManager.Instance.player.id;
        
        // Split on an empty string returns one empty element, so the length check below keeps an
        // empty deckAI from adding a card.
        string[] ai_deck = deckAI.Split(',');

        if (deckAI.Length > 0)
        {
            for(int i=0;i<ai_deck.Length;i++)
            {
                int card_id = 0;
                // A token that does not parse leaves card_id at 0, and that 0 is still added to
                // the deck.
                int.TryParse(ai_deck[i], out card_id);
                this.deck.Add(card_id);
            }
        }

        // Numbers 1 to 20 get one copy each and 21 to 200 get four each, so 20 + 180 × 4 = 740
        // entries. Unlike ResetLibrary, this skips the IsCardEnabled check and does not subtract
        // cards already preloaded into the deck.
        List<int> startingLibrary = new List<int>();
        for (int i = 1; i <= 200; i++)
        {
            if (i >= 21)
            {
                for (int k = 1; k <= 4; k++)
                    startingLibrary.Add(i);
            }
            else
            {
                startingLibrary.Add(i);
            }
        }

        this.BuildLibrary(startingLibrary);
        
        // Each yield return 0 waits one frame before the next drawing step.
        yield return 0;

        this.currentPage = 0;
        this.DrawCards(this.currentPage);
        
        yield return 0;

        this.DrawDeck(false);
        MenuManager.Instance.HideHeader();
        GameManager.screenManagerObject = this.gameObject;
    }

    /// <summary>
    /// Empties the deck and rebuilds the starting library, leaving out numbers above 20 that
    /// WarriorCard reports as disabled. It does not redraw anything, so callers follow it with
    /// DrawDeck and DrawCards; BuildLibrary also sets currentPage back to 0.
    /// </summary>
    public void ResetLibrary()
    {
        this.deck.Clear();
        
        List<int> startingLibrary = new List<int>();
        for (int i = 1; i <= 200; i++)
        {
            if (i >= 21)
            {
                if (WarriorCard.IsCardEnabled(i) == true)
                {
                    for (int k = 1; k <= 4; k++)
                        startingLibrary.Add(i);
                }
            }
            else
            {
                startingLibrary.Add(i);
            }
        }
        
        this.BuildLibrary(startingLibrary);
    }

    /// <summary>
    /// Counts the distinct library numbers that DrawCards would show and turns the count into the
    /// index of the last page. With 25 visible, 25 % 10 ≠ 0 gives 2 (pages 0–2); with 20 it gives
    /// 20 / 10 − 1 = 1; with 0 it gives −1, which is clamped to 0.
    /// </summary>
    public void MaxPage()
    {
        int cardCount = 0;
        for (int index = 0; index < library.Count; index++)
        {
            if (hideUnusable == false || CheckCard(library[index]) == true)
            {
                cardCount++;
            }
        }

        maxPage = (cardCount % MAX_CARD_PER_PAGE == 0) ? cardCount / MAX_CARD_PER_PAGE - 1 : cardCount / MAX_CARD_PER_PAGE;
        
        if (maxPage < 0)
        {
            maxPage = 0;
        }
    }

    /// <summary>
    /// Groups a flat list of card numbers into library and numCards. After sorting, each pass takes
    /// the smallest remaining number, counts its copies and removes them all, so both lists come
    /// out ascending and aligned. It ends by recomputing maxPage and resetting currentPage to 0, so
    /// callers that want to keep the page must save and restore it.
    /// </summary>
    public void BuildLibrary(List<int> cards)
    {
        List<int> tempList = new List<int>(cards);
        tempList.Sort();

        this.library.Clear();
        this.numCards.Clear();

        while (tempList.Count > 0)
        {
            int cardNumber = tempList[0];
            this.library.Add(cardNumber);
            this.numCards.Add(tempList.FindAll((obj) => { return obj == cardNumber; }).Count);
            tempList.RemoveAll((obj) => { return obj == cardNumber; });
        }

        this.MaxPage();
        this.currentPage = 0;
    }

    /// <summary>
    /// Destroys the current page objects and draws up to ten library entries into a 2×5 grid. Each
    /// slot scans forward from b to the next entry that may be shown and draws it. When the library
    /// runs out, the remaining slots stay empty.
    /// </summary>
    private void DrawCards(int indexPage)
    {
        for (int i = 0; i < cards.Count; i++)
        {
            Destroy(cards[i]);
        }

        cards.Clear();

        // Start index when nothing is hidden: page 2 begins at library entry 20.
        int indexCard = indexPage * MAX_CARD_PER_PAGE;

        int b = indexCard;

        // With hiding on, the page start is found by walking past page × 10 entries that pass
        // CheckCard. This needs indexPage to be no greater than maxPage, or the walk runs past the
        // end of library.
        if (this.hideUnusable == true)
        {
            b = 0;
            int count = 0;
            while (count < indexCard)
            {
                if (CheckCard(library[b]) == true)
                {
                    count++;
                }

                b++;
            }
        }


        // j picks the row and i the column; the inner loop shares b across slots, so each slot
        // resumes where the previous one stopped.
        for (int j = 1; j <= 2; j++)
        {
            for (int i = 0; i <= 4; i++)
            {
                for (; b < library.Count; b++)
                {
                    bool allowUse = false;

                    if (CheckCard(library[b]) == true)
                    {
                        allowUse = true;
                    }

                    if (library[b] <= 20 && deck.Count == 0)
                    {
                        allowUse = true;
                    }

                    if (allowUse == true || this.hideUnusable == false)
                    {
                        // One object for a single remaining copy, two stacked objects when more
                        // remain, with the count label drawn only on the top one.
                        int numCardToBuild = 1;

                        if (this.numCards[b] > 1)
                        {
                            numCardToBuild = 2;
                        }

                        for (int k = 0; k < numCardToBuild; k++)
                        {
                            GameObject o = (GameObject)Instantiate(Resources.Load("BasicCard"));
                            BasicCard card = o.GetComponent<BasicCard>();

                            // Columns sit at x = 80, 40, 0, −40, −80 and rows at z = 10 (j = 1)
                            // and z = 60 (j = 2). The second copy (k = 1) is shifted 2 units in x
                            // and z and placed one unit lower, so j = 2, i = 4, k = 1 lands at
                            // (−82, 0, 58).
                            o.gameObject.transform.position = new Vector3((80 - (i * 40)) - (k * 2), 1 - k, -40 + (j * 50) - (k * 2));

                            Transform cardFront = o.gameObject.transform.Find("Card Front");

                            // Cards that fail the usability test appear only when hideUnusable is
                            // off, and they are tinted so they stand apart.
                            if (cardFront && allowUse == false)
                            {
                                cardFront.GetComponent<Renderer>().material.color = new Color(0.3137255f, 0.3137255f, 0.7058824f, 1f);
                            }

                            card = o.GetComponent<BasicCard>();
                            card.SetCard(library[b]);
                            card.SetManager(this.gameObject);
                            cards.Add(o);

                            if (k == 0 && numCardToBuild > 1)
                            {
                                DrawNumberOfCard(o, this.numCards[b]);
                            }
                        }
                        // The break skips the loop's own increment, so b is advanced by hand to
                        // move past the drawn entry before the next slot.
                        b++;
                        break;
                    }
                }
            }
       }
    }

    /// <summary>
    /// Adds digit objects from the "HealNumber" resource as children of the card, hundreds at x −
    /// 6, tens at x − 10 and units at x − 14, all one unit up and 21 units back in z. Zero draws
    /// nothing and counts above 999 are shown as 999. For 37 it draws 3 and 7; for 105 the tens
    /// step is skipped because only 5 remains, so just 1 and 5 are drawn.
    /// </summary>
    public static void DrawNumberOfCard(GameObject card, int number)
    {
        if (number == 0)
        {
            return;
        }

        if (number > 999)
        {
            number = 999;
        }
        
        GameObject n = null;

        Vector3 pos = card.transform.position;

        if (number >= 100)
        {
            int hundred = number / 100;
            number -= hundred * 100;

            pos = card.transform.position;
            pos.x -= 6;
            pos.y = pos.y + 1;
            pos.z -= 21;
            n = (GameObject)Instantiate(Resources.Load("HealNumber"), pos, card.transform.rotation);

            n.transform.parent = card.transform;
            n.transform.localScale = new Vector3(0.5f, 1, 0.5f);

            WarriorCard.SetNumber(n, hundred);
        }

        if (number >= Convert.ToInt32(MAX_CARD_PER_PAGE))
        {
            int dozen = number / Convert.ToInt32(MAX_CARD_PER_PAGE);
            number -= dozen * Convert.ToInt32(MAX_CARD_PER_PAGE);

            pos = card.transform.position;
            pos.x -= 10;
            pos.y = pos.y + 1;
            pos.z -= 21;
            n = (GameObject)Instantiate(Resources.Load("HealNumber"), pos, card.transform.rotation);
            n.transform.parent = card.transform;
            n.transform.localScale = new Vector3(0.5f, 1, 0.5f);
            WarriorCard.SetNumber(n, dozen);
        }
    
        pos = card.transform.position;
        int unit = number % Convert.ToInt32(MAX_CARD_PER_PAGE);

        pos.x -= 14;
        pos.y = pos.y + 1;
        pos.z -= 21;
        n = (GameObject)Instantiate(Resources.Load("HealNumber"), pos, card.transform.rotation);
        n.transform.parent = card.transform;
        n.transform.localScale = new Vector3(0.5f, 1, 0.5f);

        WarriorCard.SetNumber(n, unit);
    }

    /// <summary>
    /// Destroys the deck objects and recreates one per card in sorted order, then lets ScrollDeck
    /// place them, or shows the empty placeholder when the deck has no cards. Passing true
    /// re-centres the selection on the middle card, so 7 cards select index 3.
    /// </summary>
    private void DrawDeck(bool isDefault)
    {
        for (int i = 0; i < deckCards.Count; i++)
        {
            Destroy(deckCards[i]);
        }

        // The placeholder exists only while the previous draw had no deck cards, so it is
        // destroyed only in that case.
        if (deckCards.Count == 0)
        {
            Destroy(this.emptyDeck);
        }

        deckCards.Clear();

        Vector3 pos = new Vector3(0, 1, -58);
        Vector3 store_pos = new Vector3(0, 1, -58);

        float x = 1;
        float z = 1;

        int middle = deck.Count / 2;

        if (isDefault)
        {
            currentDeck = middle;
        }

        float spread = 6;

        if (((deck.Count / 2) * spread) > 90)
        {
            spread = 90 / (deck.Count / 2f);
        }
        // Sorting before the objects are created keeps deckCards in the same order as deck and
        // puts the smallest number at deck[0] for CheckCard.
        deck.Sort();

        for (int i = 0; i < deck.Count; i++)
        {
            GameObject c2 = (GameObject)Instantiate(Resources.Load("BasicCard"));
            BasicCard card = c2.GetComponent<BasicCard>();

            card.SetCard(deck[i]);
            card.SetManager(this.gameObject);

            deckCards.Add(c2);
        }

        // The placeholder gets card number 0 and the 1.2 scale used for the selected deck card,
        // centred at the deck row.
        if (deck.Count == 0)
        {
            GameObject c2 = (GameObject)Instantiate(Resources.Load("BasicCard"));
            BasicCard card = c2.GetComponent<BasicCard>();

            x = z = 1.2f;

            pos = store_pos;

            c2.gameObject.transform.localScale = new Vector3(x, 1, z);
            c2.gameObject.transform.position = pos;

            card.SetCard(0);

            this.emptyDeck = c2;
        }
        else
        {
            ScrollDeck();
        }

        DrawSelectEffect();
    }

    /// <summary>
    /// Lays the deck cards in a row along x around the middle index, spaced by spread, which is 6
    /// unless half the row would pass 90 units (40 cards: 20 × 6 = 120, so 90 / 20 = 4.5). Scale
    /// and height peak at the selected card (1.2, y = 3) and fall toward 1.0 and y = 1 at both
    /// ends. With 5 cards and currentDeck = 2, index 0 sits at x = 12, scale 1.0, y = 1, and index
    /// 4 at x = −12, scale ≈1.07, y ≈1.67.
    /// </summary>
    private void ScrollDeck()
    {
        Vector3 pos = new Vector3(0, 1, -58);
        Vector3 store_pos = new Vector3(0, 1, -58);

        float x = 1;
        float z = 1;

        int middle = deckCards.Count / 2;

        float spread = 6;

        if (((deckCards.Count / 2) * spread) > 90)
        {
            spread = 90 / (deckCards.Count / 2f);
        }

        for (int i = 0; i < deckCards.Count; i++)
        {
            // This branch runs only when i < currentDeck, so currentDeck is at least 1 and its
            // divisor is never zero. The else branch divides by Count − currentDeck, which is
            // positive because i < Count.
            if (i < currentDeck)
            {
                x = z = 1f + (0.2f * i / currentDeck);
                pos = new Vector3(store_pos.x + (middle - i) * spread, 3f - ((currentDeck - i) * 2f) / currentDeck, store_pos.z);
            }
            else
                if (i >= currentDeck)
            {
                x = z = 1.2f - (0.2f) * (i - currentDeck) / (deckCards.Count - currentDeck);
                pos = new Vector3(store_pos.x + (middle - i) * spread, 3f - (2f * (i - currentDeck)) / (deckCards.Count - currentDeck), store_pos.z);
            }

            deckCards[i].transform.localScale = new Vector3(x, 1, z);
            deckCards[i].gameObject.transform.position = pos;
        }
  
        DrawSelectEffect();
    }

    /// <summary>
    /// Places the marker 0.01 above the selected deck card. When currentDeck is out of range, for
    /// example with an empty deck, it is moved far away to (300, 300, 300).
    /// </summary>
    private void DrawSelectEffect()
    {
        selectEffect.transform.localScale = new Vector3(1.2f, 1, 1.2f);

        Vector3 pos;
        if (deckCards.Count > currentDeck)
        {
            pos = deckCards[currentDeck].transform.position;
        }
        else
        {
            pos = new Vector3(300, 300, 300);
        }

        pos.y += 0.01f;

        selectEffect.transform.position = pos;
    }

    /// <summary>
    /// Immediate-mode GUI called from OnGUI every frame; draws nothing while input is blocked.
    /// Sizes double on screens 960 pixels wide or more. bR and bL are the upper edge strips that
    /// scroll the deck selection, and aR and aL are the lower edge strips that turn library pages.
    /// </summary>
    private void DrawButtons()
    {
        if (blockedInput == true)
        {
            return;
        }

        int multiple = 1;

        if (Screen.width >= 960)
        {
            multiple = 2;
        }

        Rect aR = new Rect(0, Screen.height / 2 - 50 * multiple, 25 * multiple, 360 * multiple);
        Rect aL = new Rect(Screen.width - 25 * multiple, Screen.height / 2 - 50 * multiple, 25 * multiple, 360 * multiple);

        // On 480- and 960-wide screens the page strips end at y = 320 × multiple. For a 960 × 640
        // screen that is 640 − 220 = 420 pixels tall. The next check then clips any strip that
        // would run past the bottom edge.
        if (Screen.width == 480 || Screen.width == 960)
        {
            aR.height = 320 * multiple - (Screen.height / 2 - 50 * multiple);
            aL.height = aR.height;
        }
        if (aR.y + aR.height > Screen.height)
        {
            aR.height = Screen.height - aR.y;
            aL.height = Screen.height - aL.y;
        }

        Rect bR = new Rect(0, 0, 25 * multiple, Screen.height / 2 - 50 * multiple);
        Rect bL = new Rect(Screen.width - 25 * multiple, 0, 25 * multiple, Screen.height / 2 - 50 * multiple);

        bool left = true;
        bool right = true;

        // Scrolling stops at the first and last deck card. A disabled side still draws an
        // unlabeled button, and clicking it does nothing.
        if (currentDeck == 0)
        {
            left = false;
        }

        if (currentDeck >= deckCards.Count - 1)
        {
            right = false;
        }

        if (left == true)
        {
            if (GUI.Button(bR, "<<"))
            {
                currentDeck--;
                ScrollDeck();
            }
        }
        else
        {
            GUI.Button(bR, string.Empty);
        }

        if (right == true)
        {
            if (GUI.Button(bL, ">>"))
            {
                currentDeck++;
                ScrollDeck();
            }
        }
        else
        {
            GUI.Button(bL, string.Empty);
        }

        // Exactly one of these three branches draws the page arrows. When maxPage is 0 none
        // matches, so a single page shows no page buttons. The unlabeled buttons keep the strip's
        // look on the side that cannot move.
        if (currentPage == 0 && this.maxPage >= 1)
        {
            if (GUI.Button(aR, string.Empty))
            {
            }
            if (GUI.Button(aL, ">>") && !blockedInput)
            {
                currentPage++;
                DrawCards(currentPage);
            }
        }
        else if (currentPage < this.maxPage && currentPage > 0)
        {
            if (GUI.Button(aR, "<<") && !blockedInput)
            {
                currentPage--;
                DrawCards(currentPage);
            }
            if (GUI.Button(aL, ">>") && !blockedInput)
            {
                currentPage++;
                DrawCards(currentPage);
            }
        }
        else if (currentPage == this.maxPage && this.maxPage != 0)
        {
            if (GUI.Button(aR, "<<") && !blockedInput)
            {
                currentPage--;
                DrawCards(currentPage);
            }
            if (GUI.Button(aL, string.Empty))
            {
            }
        }
    }

    /// <summary>
    /// Draws the controls tied to the deck. While a clicked card is held away from its start and
    /// its tween has ended, it shows REMOVE for a deck card, or ADD for a library card that passes
    /// CheckCard. Otherwise, unless input is blocked, a drag is under way or the held card is still
    /// moving, it draws the Hide Unusable toggle, CLEAR, PLAY and the card count.
    /// </summary>
    private void DrawDeckButtons()
    {
        int multiple = 1;

        if (Screen.width >= 960)
        {
            multiple = 2;
        }

        if (blockedInput == true && this.clickedLastCard != null)
        {
            if (sTween.IsMoving(this.clickedLastCard) == false)
            {
                if (this.clickedLastCard.transform.position != firstPosition)
                {
                    Rect rT = new Rect((Screen.width - 160 * multiple) / 2, (Screen.height - 50 * multiple), 160 * multiple, 46 * multiple);
                    // On 480- or 960-wide screens, and on 2× screens shorter than 768, the button
                    // moves from bottom centre to the right edge, centred vertically.
                    if (Screen.width == 480 || Screen.width == 960 || (multiple == 2 && Screen.height < 768))
                    {
                        rT = new Rect((Screen.width - 156 * multiple), ((Screen.height - 46 * multiple) / 2), 160 * multiple, 46 * multiple);
                    }

                    if (Screen.width >= 960)
                    {
                        GUI.skin = this.guiSkin960;
                    }
                    else
                    {
                        GUI.skin = this.guiSkin;
                    }

                    int cardNumber = clickedLastCard.gameObject.GetComponent<BasicCard>().cardNumber;

                    if (deckCards.Contains(this.clickedLastCard) == true)
                    {
                        // Each frame that the button is shown, its rectangle is added to
                        // GameManager.buttons before it is drawn.
                        GameManager.buttons.Add(rT);
                        if (GUI.Button(rT, "REMOVE"))
                        {
                            this.clickedLastCard.transform.parent = null;
                            sTween.moveTo(clickedLastCard, 0.5f, 0, firstPosition);
                            if (deckCards.Contains(this.clickedLastCard) == true)
                            {
                                sTween.scaleTo(clickedLastCard, 0.5f, 0, 1.2f, 1.2f, 1.2f);
                                this.selectEffect.transform.parent = null;
                                sTween.moveTo(this.selectEffect, 0.5f, 0, firstPosition);
                                sTween.scaleTo(this.selectEffect, 0.5f, 0, 1.2f, 1.2f, 1.2f);
                            }

                            // Each tween returns the card, and the marker for deck cards, to where
                            // the press started, and input is released before the deck is changed.
                            blockedInput = false;

                            // Removing a card numbered 20 or below discards the whole deck and
                            // restores the full library, not just one card.
                            if (cardNumber <= 20)
                            {
                                deck.Clear();
                                ResetLibrary();
                            }
                            else
                            {
                                // The library is flattened back into a list of card numbers, the
                                // removed card is added back, and the list is rebuilt on the same page.
                                List<int> newList = new List<int>();

                                for (int n = 0; n < library.Count; n++)
                                {
                                    for (int j = 0; j < numCards[n]; j++)
                                        newList.Add(library[n]);
                                }

                                newList.Add(cardNumber);

                                // BuildLibrary resets the page to 0, so the current page is saved
                                // and put back, clamped in case the page count shrank. Only one
                                // copy of the number is removed from deck.
                                int page = this.currentPage;
                                BuildLibrary(newList);
                                this.currentPage = Mathf.Min(page, this.maxPage);
                                deck.Remove(cardNumber);
                            }

                            // The redraw re-centres the deck selection and destroys and recreates
                            // every card object, including the one just tweened.
                            DrawDeck(true);
                            DrawCards(this.currentPage);
                        }

                    }
                    else if (this.CheckCard(cardNumber) == true)
                    {
                        GameManager.buttons.Add(rT);
                        if (GUI.Button(rT, "ADD"))
                        {
                            // Adding the first card, or any card numbered 20 or below, first
                            // clears the deck and restores the full library, so such a card starts
                            // a fresh deck.
                            if (deckCards.Count == 0 || cardNumber <= 20)
                            {
                                ResetLibrary();
                            }
                            this.clickedLastCard.transform.parent = null;
                            sTween.moveTo(clickedLastCard, 0.5f, 0, firstPosition);
                            if (deckCards.Contains(this.clickedLastCard) == true)
                            {
                                sTween.scaleTo(clickedLastCard, 0.5f, 0, 1.2f, 1.2f, 1.2f);
                                this.selectEffect.transform.parent = null;
                                sTween.moveTo(this.selectEffect, 0.5f, 0, firstPosition);
                                sTween.scaleTo(this.selectEffect, 0.5f, 0, 1.2f, 1.2f, 1.2f);
                            }
                            blockedInput = false;

                            // At most four copies of a number are allowed. On refusal the card is
                            // sent back and input stays blocked until the message's OnOK releases
                            // it.
                            int counter = deck.FindAll((obj) => { return obj == cardNumber; }).Count;

                            if (counter >= 4)
                            {
                                HeaderMenu.ShowMessageOK("Sorry, the deck can only contain 4 of the same card.", this.OnOK);
                                sTween.moveTo(this.clickedLastCard, 0.5f, 0, firstPosition);
                                blockedInput = true;
                            }
                            else
                            {
                                Transform cardNumberLabel = clickedLastCard.gameObject.transform.Find("Card Front");
                                if (cardNumberLabel && deck.IndexOf(cardNumber) >= 0)
                                {
                                    cardNumberLabel.GetComponent<Renderer>().material.color = new Color(200f / 255f, 200f / 255f, 0f, 100f / 255f);
                                }

                                deck.Add(cardNumber);

                                // One copy leaves the library. An entry with several copies is
                                // decremented; the last copy removes the entry from both parallel
                                // lists together, and the page is clamped if the page count
                                // shrank. For numbers 20 or below, maxPage is recomputed because
                                // CheckCard now judges cards against the new deck.
                                if (numCards[library.IndexOf(cardNumber)] > 1)
                                {
                                    numCards[library.IndexOf(cardNumber)]--;
                                    if (cardNumber <= 20)
                                    {
                                        MaxPage();
                                    }
                                }
                                else
                                {
                                    int indexToRemove = library.IndexOf(cardNumber);

                                    numCards.RemoveAt(indexToRemove);
                                    library.RemoveAt(indexToRemove);
                                    MaxPage();

                                    if (currentPage > this.maxPage)
                                    {
                                        currentPage = this.maxPage;
                                    }
                                }
                                DrawDeck(true);
                                DrawCards(currentPage);
                            }
                        }
                    }
                }
            }
        }

        if (blockedInput == true || isDragged == true || sTween.IsMoving(this.clickedLastCard) == true)
        {
            return;
        }

        if (Screen.width >= 960)
        {
            GUI.skin = this.guiSkin960;
        }
        else
        {
            GUI.skin = this.guiSkin;
        }

        // Centre offset for the button group. The row height is 230 scaled by screen height / 620,
        // so a 1240-pixel-tall screen puts it at y = 460.
        int middle = (Screen.width - 170 * multiple) / 2;
        int y = 30 + 200;

        float m = ((float)Screen.height / 620);
        y = (int)(y * m);

        // With an empty deck, the toggle, CLEAR, PLAY and the count are not drawn.
        if (deck.Count == 0)
        {
            return;
        }
        else
        {
            bool prevHideUnusable = this.hideUnusable;
            this.hideUnusable = GUI.Toggle(new Rect(30 * multiple, y, 120 * multiple, 25 * multiple), this.hideUnusable, "Hide Unusable");
            // A change of the toggle alters which cards count as visible, so the deck is
            // re-centred, the view returns to page 0 and maxPage is recomputed before redrawing.
            if (prevHideUnusable != this.hideUnusable)
            {
                DrawDeck(true);
                this.currentPage = 0;
                this.MaxPage();
                DrawCards(this.currentPage);
            }

            if (GUI.Button(new Rect(middle + 60 * multiple, y, 50 * multiple, 25 * multiple), "CLEAR", "button_box") && !blockedInput)
            {
                // ResetLibrary empties the deck and sets currentPage to 0, so the redraw shows the
                // first page of the full library.
                ResetLibrary();
                DrawDeck(true);
                DrawCards(this.currentPage);
            }
            if (GUI.Button(new Rect(middle + 120 * multiple, y, 50 * multiple, 25 * multiple), "PLAY", "button_box") && !blockedInput)
            {
                // Fewer than 30 cards blocks input behind a message until OnOK releases it.
                if (deck.Count < 30)
                {
                    blockedInput = true;
                    HeaderMenu.ShowMessageOK("The deck must contain a minimum of 30 cards.", this.OnOK);
                }
                else
                {
                    // Joins the sorted deck with commas, so {21, 21, 35} becomes "21,21,35". The
                    // string is logged and passed to GameManager as both the inserted AI deck and
                    // the enemy deck.
                    deckAI = string.Empty;

                    for (int i = 0; i < deck.Count; i++)
                    {
                        if (i == 0)
                        {
                            deckAI = deckAI + deck[0];
                        }
                        else
                        {
                            deckAI = deckAI + "," + deck[i];
                        }
                    }

                    Debug.Log("DeckAI" + deckAI);
                    
                    GameManager.InsertAIDeck(deckAI);
            
                    // Match state in GameManager is cleared and input stays blocked while the
                    // gameplay scene loads.
                    blockedInput = true;
                    GameManager.qid = 999;//qid AI
                    GameManager.mid = 0;
                    GameManager.selectedBoss = null;
                    GameManager.mp.History = string.Empty;
                    GameManager.mp.TurnIndex = 0;
                    GameManager.mp.IsObserving = false;
                    GameManager.SetEnemyDeck(deckAI);
                    GameManager.LoadScene("Gameplay");
                }
            }

            // Adds the plural "s" for any count except 1, as in "1 card" and "31 cards".
            string cardCounterLabel = this.deck.Count.ToString() + " card";
            
            if (this.deck.Count != 1)
            {
                cardCounterLabel += "s";
            }
            
            GUI.Label(new Rect(middle + 180 * multiple, y + 3 * multiple, 80 * multiple, 23 * multiple), cardCounterLabel);
        }
    }

    /// <summary>
    /// Callback for message boxes and for GameManager.SetPlayerDeck; it releases the input block
    /// those set or leave in place.
    /// </summary>
    public void OnOK()
    {
        this.blockedInput = false;
    }

    /// <summary>
    /// Draws the saved-deck overlay while isShowingLoad is set, and the normal screen buttons
    /// otherwise.
    /// </summary>
    public void OnGUI()
    {
        if (isShowingLoad)
        {
            int multiple = 1;
            
            if (Screen.width >= 960)
            {
                GUI.skin = guiSkin960;
                multiple = 2;
            }
            else
            {
                GUI.skin = guiSkin;
            }

            GUIStyle emptyPortrait = new GUIStyle();
            emptyPortrait.hover.background = this.classOn;
            emptyPortrait.onHover.background = this.classOn;

            Rect r = new Rect(0, 0, Screen.width, Screen.height);
            GUI.Box(r, string.Empty);

            GUI.skin.label.alignment = TextAnchor.MiddleCenter;
            // Title row centred over the portrait grid, which starts 8 × multiple below it.
            r.x = (Screen.width - 150 * multiple) / 2;
            r.y = (Screen.height - 227 * multiple) / 2 + (8 * multiple) - (20 * multiple);
            r.width = 150 * multiple;
            r.height = 20 * multiple;
            GUI.Label(r, "Load a Saved Deck");

            GUI.skin.label.alignment = TextAnchor.MiddleLeft;
            // The grid is five 55-wide portraits with 5-pixel gaps (5 × 55 + 4 × 5 = 295), centred
            // horizontally; each row is 58 × multiple apart.
            r.x = (Screen.width - 295 * multiple) / 2;
            r.y = (Screen.height - 227 * multiple) / 2 + (8 * multiple);
            r.width = 55 * multiple;
            r.height = 53 * multiple;

            for (int i = 1; i <= 20; i++)
            {
                int index = 0;
                
                bool hasDeck = false;

                for (int j = 0; j < GameManager.savedDecks.Count; j++)
                {
                    // A saved deck belongs to slot i when it starts with i and a comma, so slot 1
                    // matches "1,21,…" but not "12,…". If several match, the last one found wins.
                    if (GameManager.savedDecks[j].StartsWith("" + i + ","))
                    {
                        hasDeck = true;
                        index = j;
                    }
                }

                if (hasDeck == true)
                {
                    GUI.DrawTexture(r, heroIcons[i]);

                    if (GUI.Button(r, string.Empty, emptyPortrait))
                    {
                        // Loading replaces the deck. Each saved number is moved out of the library
                        // the same way an added card is, and numbers the library does not hold are
                        // skipped and reported. int.Parse throws on a token that is not a number,
                        // which stops this handler.
                        ResetLibrary();
                        this.deck.Clear();

                        string[] cards = GameManager.savedDecks[index].Split(',');

                        bool someProblem = false;

                        for (int j = 0; j < cards.Length; j++)
                        {
                            int cardId = int.Parse(cards[j]);

                            if (this.library.Contains(cardId) == false)
                            {
                                someProblem = true;
                            }
                            else
                            {
                                this.deck.Add(cardId);
                                if (numCards[library.IndexOf(cardId)] > 1)
                                {
                                    numCards[library.IndexOf(cardId)]--;
                                }
                                else
                                {
                                    int indexToRemove = library.IndexOf(cardId);
                                    numCards.RemoveAt(indexToRemove);
                                    library.RemoveAt(indexToRemove);
                                    MaxPage();
                                    if (currentPage > this.maxPage)
                                    {
                                        currentPage = this.maxPage;
                                    }
                                }
                            }
                        }

                        DrawDeck(true);
                        DrawCards(currentPage);

                        this.isShowingLoad = false;

                        // A deck with skipped cards is not sent to GameManager; otherwise
                        // SetPlayerDeck gets it and calls OnOK when done.
                        if (someProblem == true)
                        {
                            string str = "One or more cards were missing from your library. Please verify your deck and save it again to make it active.";
                            HeaderMenu.ShowMessageOK(str, this.OnOK);
                        }
                        else
                        {
                            GameManager.SetPlayerDeck(deck, this.OnOK);
                        }
                    }
                }
                else
                {
                    // Slots without a saved deck are drawn dimmed and are not clickable. GUI.color
                    // is reset so later controls are not tinted.
                    GUI.color = new Color(0.5f, 0.5f, 0.5f, 0.75f);
                    GUI.DrawTexture(r, heroIcons[i]);
                    GUI.color = Color.white;
                }

                r.x = r.x + 60 * multiple;
                if (i % 5 == 0)
                {
                    r.x = (Screen.width - 295 * multiple) / 2;
                    r.y = r.y + 58 * multiple;
                }
            }

            r.width = 160 * multiple;
            r.height = 46 * multiple;
            r.x = (Screen.width - 160 * multiple) / 2;
            // After the loop, r.y has moved below the fourth row; the CANCEL button sits just
            // above that point and also releases blocked input.
            r.y = r.y - (4 * multiple);

            GameManager.buttons.Add(r);

            if (GUI.Button(r, "CANCEL"))
            {
                this.isShowingLoad = false;
                this.blockedInput = false;
            }
        }
        else
        {
            this.DrawButtons();
            this.DrawDeckButtons();
        }
    }

    /// <summary>
    /// Hovering a deck card makes it the selected one and re-lays the row. This is skipped on
    /// iPhone and Android, and while input is blocked or a drag is under way.
    /// </summary>
    public void OnMouseEnter(GameObject card)
    {
        if (Application.platform == RuntimePlatform.IPhonePlayer || Application.platform == RuntimePlatform.Android)
        {
            return;
        }

        if (this.blockedInput == false && isDragged == false && deckCards.IndexOf(card) >= 0)
        {
            currentDeck = deckCards.IndexOf(card);
            ScrollDeck();
        }
    }

    public void OnMouseOver(GameObject card)
    {
    }

    /// <summary>
    /// Records the press. The pointer ray is cast onto a horizontal plane through this object's
    /// position, and the card-to-pointer offset and start position are kept for the drag. isDragged
    /// is cleared so that a press without movement counts as a click.
    /// </summary>
    public void OnMouseDown(GameObject card)
    {
        if (this.blockedInput == false)
        {
            Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
            Plane dragPlane = new Plane(Vector3.up, transform.position);
            float distance;
            dragPlane.Raycast(ray, out distance);

            Vector3 dragPointOld = ray.GetPoint(distance);

            this.clickOffset = card.transform.position - dragPointOld;
            this.firstPosition = card.transform.position;
        }

        this.isDragged = false;
    }

    /// <summary>
    /// Moves the card, and the marker for deck cards, with the pointer at height 4, keeping the
    /// offset from the press. isDragged stays false while either x or z still equals its start
    /// value. While input is blocked the card is not moved, but isDragged is still set.
    /// </summary>
    public void OnMouseDrag(GameObject card)
    {
        Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
        Debug.DrawRay(ray.origin, ray.direction * 150, Color.yellow);
        Plane dragPlane = new Plane(Vector3.up, transform.position);
        float distance;
        dragPlane.Raycast(ray, out distance);
        Vector3 dragPoint = ray.GetPoint(distance);

        if (this.blockedInput == false)
        {
            this.lastPosition = new Vector3(dragPoint.x + clickOffset.x, 4.0f, dragPoint.z + clickOffset.z);
            card.transform.position = this.lastPosition;
            if (deckCards.Contains(card) == true)
            {
                selectEffect.transform.position = this.lastPosition;
            }

            if (this.lastPosition.x == this.firstPosition.x || this.lastPosition.z == this.firstPosition.z)
            {
                this.isDragged = false;
                return;
            }
        }

        this.isDragged = true;
    }

    /// <summary>
    /// Handles the release in three cases: a click with input free, a second click on the held
    /// card, or the end of a drag. isDragged is always cleared at the end.
    /// </summary>
    public void OnMouseUp(GameObject card)
    {
        int cardNumber = card.gameObject.GetComponent<BasicCard>().cardNumber;

        if (this.blockedInput == false && this.isDragged == false)
        {
            if (sTween.IsMoving(card) == false)
            {
                int index = deckCards.IndexOf(card);
                if (index >= 0)
                {
                    // The first click on an unselected deck card only selects it; the next click
                    // on the selected card lifts it.
                    if (currentDeck != index)
                    {
                        currentDeck = index;
                        ScrollDeck();
                        return;
                    }
                }


                // Lifting parents the card to the camera and tweens it to the show position, deck
                // cards at scale 1.0 with the marker. Input is then blocked and the card is
                // recorded so DrawDeckButtons can offer ADD or REMOVE.
                this.firstPosition = card.transform.position;
                card.transform.parent = Camera.main.transform;
                sTween.moveTo(card, 0.5f, 0, CameraControl.GetShowCardPos(null));
                if (deckCards.Contains(card) == true)
                {
                    sTween.scaleTo(card, 0.5f, 0, 1.0f, 1.0f, 1.0f);
                    this.selectEffect.transform.parent = Camera.main.transform;
                    sTween.moveTo(this.selectEffect, 0.5f, 0, CameraControl.GetShowCardPos(null));
                    sTween.scaleTo(this.selectEffect, 0.5f, 0, 1.0f, 1.0f, 1.0f);
                }

                blockedInput = true;
                this.clickedLastCard = card;
            }
        }
        else if (blockedInput == true && this.clickedLastCard == card)
        {
            // A second click on the held card, once its tween is done, sends it back to its start,
            // restores the 1.2 scale for deck cards and releases input.
            if (sTween.IsMoving(card) == false)
            {
                card.transform.parent = null;

                sTween.moveTo(card, 0.5f, 0, firstPosition);
                if (deckCards.Contains(card) == true)
                {
                    sTween.scaleTo(card, 0.5f, 0, 1.2f, 1.2f, 1.2f);
                    this.selectEffect.transform.parent = null;
                    sTween.moveTo(this.selectEffect, 0.5f, 0, firstPosition);
                    sTween.scaleTo(this.selectEffect, 0.5f, 0, 1.2f, 1.2f, 1.2f);
                }
                blockedInput = false;
            }
        }
        else if (this.blockedInput == false && this.isDragged == true)
        {
            // A drop inside the deck band counts only for a deck card or a library card that
            // passes CheckCard; anything else falls through to the outside-the-band branch.
            if (this.lastPosition.z > -90f && this.lastPosition.z < -20f && (deckCards.Contains(card) == true || this.CheckCard(cardNumber) == true))
            {
                // As with ADD, the first card or a card numbered 20 or below clears the deck and
                // library first.
                if ((deckCards.Count == 0 || cardNumber <= 20) && deckCards.Contains(card) == false)
                {
                    ResetLibrary();
                }

                // A deck card dropped back into the band is only tweened home and the deck is
                // unchanged.
                if (deckCards.Contains(card) == true)
                {
                    sTween.moveTo(card, 0.5f, 0, firstPosition);
                    sTween.moveTo(this.selectEffect, 0.5f, 0, firstPosition);
                }
                else
                {
                    int counter = deck.FindAll((obj) => { return obj == cardNumber; }).Count;

                    if (counter >= 4)
                    {
                        HeaderMenu.ShowMessageOK("Sorry, your deck can only contain 4 of the same card.", this.OnOK);
                        sTween.moveTo(card, 0.5f, 0, firstPosition);
                        blockedInput = true;
                    }
                    else
                    {
                        Transform cardNumberLabel = card.gameObject.transform.Find("Card Front");
                        if (cardNumberLabel && deck.IndexOf(cardNumber) >= 0)
                        {
                            cardNumberLabel.GetComponent<Renderer>().material.color = new Color(200f / 255f, 200f / 255f, 0f, 100f / 255f);
                        }

                        deck.Add(cardNumber);

                        // Unlike the ADD button path, the library is updated only if it still
                        // lists the number.
                        if (library.IndexOf(cardNumber) >= 0)
                        {
                            if (numCards[library.IndexOf(cardNumber)] > 1)
                            {
                                numCards[library.IndexOf(cardNumber)]--;
                                if (cardNumber <= 20)
                                {
                                    MaxPage();
                                }
                            }
                            else
                            {
                                int indexToRemove = library.IndexOf(cardNumber);

                                numCards.RemoveAt(indexToRemove);
                                library.RemoveAt(indexToRemove);
                                MaxPage();

                                if (currentPage > this.maxPage)
                                {
                                    currentPage = this.maxPage;
                                }
                            }
                        }

                        DrawDeck(true);
                        DrawCards(currentPage);
                    }
                }
            }
            else
            {
                // Dragging a deck card out of the band removes it, and for a number 20 or below it
                // clears the whole deck, the same as REMOVE. A library card dropped outside just
                // returns.
                if (deckCards.Contains(card) == true)
                {
                    if (cardNumber <= 20)
                    {
                        deck.Clear();
                        ResetLibrary();
                    }
                    else
                    {
                        // For library {21, 30} with numCards {2, 4}, returning 35 builds {21, 21,
                        // 30, 30, 30, 30, 35} for BuildLibrary.
                        List<int> newList = new List<int>();

                        for (int n = 0; n < library.Count; n++)
                        {
                            for (int j = 0; j < numCards[n]; j++)
                                newList.Add(library[n]);
                        }

                        newList.Add(cardNumber);

                        int page = this.currentPage;
                        BuildLibrary(newList);
                        this.currentPage = Mathf.Min(page, this.maxPage);
                        deck.Remove(cardNumber);
                    }
                    DrawDeck(true);
                    DrawCards(this.currentPage);
                }
                else
                {
                    sTween.moveTo(card, 0.5f, 0, firstPosition);
                    if (deckCards.Contains(card) == true)
                    {
                        sTween.moveTo(this.selectEffect, 0.5f, 0, firstPosition);
                    }
                }
            }
        }

        this.isDragged = false;
    }

    /// <summary>
    /// Turns to the next library page when the swipe's y is above half the screen height. Swipes
    /// are ignored while the load overlay is open or a card is held.
    /// </summary>
    public void OnSwipeLeft(float y)
    {
        Debug.Log("OnSwipeLeft, y=" + y);
        if (this.isShowingLoad)
        {
            return;
        }

        if (blockedInput == true && this.clickedLastCard != null)
        {
            return;
        }

        if (y > Screen.height / 2 && currentPage < this.maxPage)
        {
            currentPage++;
            DrawCards(currentPage);
        }
    }

    /// <summary>
    /// Mirror of OnSwipeLeft: turns back one page under the same conditions.
    /// </summary>
    public void OnSwipeRight(float y)
    {
        Debug.Log("OnSwipeRight, y=" + y);
        if (this.isShowingLoad)
        {
            return;
        }

        if (blockedInput == true && this.clickedLastCard != null)
        {
            return;
        }

        if (y > Screen.height / 2 && currentPage > 0)
        {
            currentPage--;
            DrawCards(currentPage);
        }
    }

    /// <summary>
    /// Decides whether a card may be added. With an empty deck only numbers 20 or below qualify.
    /// Once the deck has cards, those numbers qualify only while hideUnusable is off, disabled
    /// cards never qualify, and every other card is judged by WarriorCard.CheckCard against
    /// deck[0], the smallest number in the sorted deck.
    /// </summary>
    private bool CheckCard(int cardNumber)
    {
        if (deck.Count == 0)
        {
            if (cardNumber <= 20)
            {
                return true;
            }
            else
            {
                return false;
            }
        }
        else
        {
            if (cardNumber <= 20)
            {
                if (hideUnusable == true)
                {
                    return false;
                }
                else
                {
                    return true;
                }
            }

            //Disabled Card
            if (WarriorCard.IsCardEnabled(cardNumber) == false)
            {
                return false;
            }

            return WarriorCard.CheckCard(deck[0], cardNumber);
        }
    }
}
