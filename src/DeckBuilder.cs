/*
 * Runs a card deck-building screen in which cards move between a library table and a deck table by
 * finger taps, vertical drags and on-screen ADD/REMOVE buttons. Both tables are rebuilt from two
 * grouped lists (card number plus copy count), and every move edits those lists before the tables
 * or count labels are redrawn. Gestures share the card under the finger, a floating clone and a
 * drag state, so a drag must start, move and end in that order before a drop is resolved. The deck
 * may hold at most one hero, which decides which other cards are usable. Decks are saved to
 * PlayerPrefs and to the game manager, and can be reloaded from a per-hero list drawn with
 * immediate-mode GUI.
 */
using Prime31;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Text;
using UnityEngine;

public class DeckBuilder : MonoBehaviour
{
    /// <summary>
    /// Finger that owns the current drag; -1 means no drag is in progress, and the drag-end handler
    /// ignores every other finger.
    /// </summary>
    private int dragFingerIndex = -1;
    /// <summary>
    /// Only reset at each drag start.
    /// </summary>
    int keepLongPress = 0;
    private Transform spaceTarget;
    [SerializeField]
    private Camera cam;
    /// <summary>
    /// World position a card animates back to, set when a card is zoomed or when a drag begins.
    /// </summary>
    private Vector3 firstPosition = new Vector3(0, 0, 0);
    /// <summary>
    /// Floating clone that follows the finger or sits zoomed in the centre; it is destroyed once
    /// its animation finishes.
    /// </summary>
    private DragItem dragCard;
    /// <summary>
    /// Original table item picked by the last tap or drag; its table decides whether a drop adds or
    /// removes.
    /// </summary>
    private DragItem selectedCard;
    /// <summary>
    /// Card currently zoomed in the centre; it is set only when the zoom-in animation completes and
    /// cleared when a zoom-out completes.
    /// </summary>
    private DragItem lastClickedCard;

    private static DeckBuilder _instance = null;
    /// <summary>
    /// Drag decision for the current gesture: 0 means undecided, 1 means a vertical drag with a
    /// clone, -1 means not a card drag.
    /// </summary>
    private int canDrag = 0;

    public GUISkin skin;
    public GUISkin skin960;

    [SerializeField]
    public TableCard tableDeck;
    [SerializeField]
    public TableCard tableLib;

    [SerializeField]
    private GUIButton btSave;
    [SerializeField]
    private GUIButton btClear;
    [SerializeField]
    private GUIButton btLoad;
    [SerializeField]
    private UILabel lblDeck;
    [SerializeField]
    private UILabel lblLib;
    [SerializeField]
    private UIToggle chkUnusable;

    /// <summary>
    /// Static, so every instance and the GUI code see the same flag; while it is set, taps and
    /// picks are ignored.
    /// </summary>
    public static bool isShowingLoadSavedDecks = false;
    /// <summary>
    /// Indexed by hero number, from 1 to Define.MAX_HERO, in the saved-deck panel.
    /// </summary>
    private Texture2D[] heroIcons;
    private Texture2D classOn;

    private bool hideUnusable = true;
    /// <summary>
    /// Library and deck kept grouped: one entry per card number with its copy count.
    /// </summary>
    private List<ItemCard> libCards = new List<ItemCard>();
    private List<ItemCard> deckCards = new List<ItemCard>();

    /// <summary>
    /// Upper limit on how many library slots _DrawLib fills.
    /// </summary>
    private int MAX_SIZE = 10;
    /// <summary>
    /// World point at the screen centre where a tapped card is shown enlarged.
    /// </summary>
    private Vector3 zoomPos;
    /// <summary>
    /// Makes the first toggle change event only record its value, so the tables are not rebuilt by
    /// it.
    /// </summary>
    private bool isFirstTime = true;


    #region FingerGeture
    /// <summary>
    /// Handlers are added here and removed in OnDisable in matching pairs, so a disabled screen
    /// gets no gestures and nothing is subscribed twice.
    /// </summary>
    private void OnEnable()
    {
        Debug.Log("Registering finger gesture events from C# script");

        FingerGestures.OnFingerTap += FingerGestures_OnFingerTap;
        FingerGestures.OnFingerSwipe += FingerGestures_OnFingerSwipe;
        FingerGestures.OnFingerLongPress += FingerGestures_OnFingerLongPress;
        FingerGestures.OnFingerDragBegin += FingerGestures_OnFingerDragBegin;
        FingerGestures.OnFingerDragMove += FingerGestures_OnFingerDragMove;
        FingerGestures.OnFingerDragEnd += FingerGestures_OnFingerDragEnd;
    }

    private void OnDisable()
    {

        FingerGestures.OnFingerTap -= FingerGestures_OnFingerTap;
        FingerGestures.OnFingerSwipe -= FingerGestures_OnFingerSwipe;
        FingerGestures.OnFingerLongPress -= FingerGestures_OnFingerLongPress;
        FingerGestures.OnFingerDragBegin -= FingerGestures_OnFingerDragBegin;
        FingerGestures.OnFingerDragMove -= FingerGestures_OnFingerDragMove;
        FingerGestures.OnFingerDragEnd -= FingerGestures_OnFingerDragEnd;
    }


    /// <summary>
    /// Ignored while a menu or the saved-deck panel is open, or while the floating clone is still
    /// animating.
    /// </summary>
    void FingerGestures_OnFingerTap(int fingerIndex, Vector2 fingerPos)
    {
        if (MenuManager.Instance.IsShowing || DeckBuilder.isShowingLoadSavedDecks)
            return;
        if (dragCard != null && iTween.IsMoving(dragCard.gameObject))
            return;

        // Hits without visible children, such as empty table slots, are ignored.
        DragItem temp = PickObject(fingerPos);
        if (temp == null || !Utils.HasChildVisibale(temp.transform))
        {
            return;
        }
        selectedCard = temp;

        //iff position not same, drag and zoom
        if (!CompareVector(selectedCard.gameObject.transform.position, zoomPos))
            dragCard = CloneCard(selectedCard);
        Zoom(dragCard);
    }

    /// <summary>
    /// Only a fast horizontal swipe (velocity above 100) with a zoomed card steps through the table
    /// holding that card.
    /// </summary>
    void FingerGestures_OnFingerSwipe(
    int fingerIndex,
    Vector2 startPos,
    FingerGestures.SwipeDirection direction,
    float velocity)
    {

        if (direction == FingerGestures.SwipeDirection.Left || direction == FingerGestures.SwipeDirection.Right)
        {
            if (velocity > 100.0f && lastClickedCard != null)
            {
                if (tableLib.Exists<DragItem>(lastClickedCard))
                {
                    AutoSlideShow(tableLib, direction);
                }
                else
                {
                    if (tableDeck.Exists<DragItem>(lastClickedCard))
                    {
                        AutoSlideShow(tableDeck, direction);
                    }
                }
            }
        }
    }

    /// <summary>
    /// A right swipe shows the previous sibling and a left swipe the next; at either end the
    /// sibling is null and nothing changes.
    /// </summary>
    void AutoSlideShow(TableCard scroll, FingerGestures.SwipeDirection direction)
    {
        if (direction == FingerGestures.SwipeDirection.Right)
        {
            dragCard = scroll.FindPreSibling(lastClickedCard);
        }
        else
        {
            if (direction == FingerGestures.SwipeDirection.Left)
            {
                dragCard = scroll.FindNextSibling(lastClickedCard);
            }
        }
        if (dragCard != null)
        {
            Zoom(dragCard);
        }
    }

    void FingerGestures_OnFingerLongPress(int fingerIndex, Vector2 fingerPos)
    {
    }

    /// <summary>
    /// Only the first finger can drag. If a clone still exists, such as a zoomed card, the drag is
    /// refused.
    /// </summary>
    void FingerGestures_OnFingerDragBegin(
    int fingerIndex,
    Vector2 fingerPos,
    Vector2 startPos)
    {
        if (fingerIndex != 0)
            return;
        if (dragCard != null)
        {

            Debug.Log("AAAAAAAAAAAAAA it can not be");
            return;
        }

        // Cards that CheckCard calls unusable for the current deck cannot be dragged, so the later
        // move events do nothing.
        selectedCard = PickObject(startPos);
        if (selectedCard != null)
        {
            if (selectedCard.GetComponent<DragItem>() == null || !CheckCard(selectedCard.GetComponent<DragItem>().CardId))
                selectedCard = null;
        }
        dragFingerIndex = fingerIndex;
        canDrag = 0;
        keepLongPress = 0;
        spaceTarget = null;
    }

    /// <summary>
    /// The first move decides the gesture. A delta within 45 degrees of straight up or straight
    /// down starts a card drag; anything else is left to the table's own scrolling for the rest of
    /// this gesture.
    /// </summary>
    void FingerGestures_OnFingerDragMove(
    int fingerIndex,
    Vector2 fingerPos,
    Vector2 delta)
    {

        if (selectedCard == null || fingerIndex != dragFingerIndex)
            return;

        if (canDrag == 0)
        {
            // Angle is measured against up; 180 minus it gives the angle against down. A delta of
            // (10, -40) is about 166 degrees from up, so 14 degrees from down, and starts a drag.
            if (Vector3.Angle(delta, new Vector3(0, 1, 0)) <= 45 || (180 - Vector3.Angle(delta, new Vector3(0, 1, 0))) <= 45)
            {
                canDrag = 1;
                dragCard = CloneCard(selectedCard);
                // The original item's scrollView reference is cleared for the drag; each drop path
                // assigns it again.
                selectedCard.scrollView = null;
                // With one copy left, the original is hidden so the clone seems to be the card
                // itself; with several copies it stays and shows one fewer.
                if (selectedCard.GetNumber() <= 1)
                {
                    selectedCard.gameObject.SetActive(false);
                }

                firstPosition = dragCard.transform.position;
                // The depth is zeroed so the return position lies on the z = 0 plane.
                firstPosition -= new Vector3(0, 0, firstPosition.z);
            }
            else
            {
                canDrag = -1;
            }
        }

        if (canDrag == 1)
        {
            // The clone follows the finger at the same depth used for the zoom point.
            dragCard.transform.position = GetWorldPos(fingerPos);
        }


    }

    void FingerGestures_OnFingerDragEnd(
    int fingerIndex,
    Vector2 fingerPos)
    {
        if (fingerIndex != dragFingerIndex)
            return;

        dragFingerIndex = -1;
        if (selectedCard != null && dragCard != null)
        {
            DoAction(selectedCard, dragCard);
        }
    }

    /// <summary>
    /// Resolves a drop. A deck card released near the library's row is removed from the deck, a
    /// library card released near the deck's row is added, and any other drop tweens the clone back
    /// over 0.25 s and then restores the original.
    /// </summary>
    void DoAction(DragItem item, DragItem drag)
    {
        if (tableDeck.Exists<DragItem>(item))
        {
            if (checkPosition(tableLib.transform.parent, drag.transform, cam.transform))
                RemoDeck(item);
            else if (canDrag == 1)
            {
                iTween.MoveTo(dragCard.gameObject, iTween.Hash("position", item.transform.position, "time", 0.25f, "oncomplete", new Action(() =>
                {
                    DragEnded();
                    selectedCard.scrollView = tableDeck.ScrollView;
                    selectedCard.gameObject.SetActive(true);
                })));
                item.scrollView = tableDeck.ScrollView;
            }
        }
        else if (tableLib.Exists<DragItem>(item))
        {
            if (checkPosition(tableDeck.transform.parent, drag.transform, cam.transform))
                AddDeck(item);
            else if (canDrag == 1)
            {
                iTween.MoveTo(dragCard.gameObject, iTween.Hash("position", item.transform.position, "time", 0.25f, "oncomplete", new Action(() =>
                {
                    DragEnded();
                    // A library card that returns from a failed drag gets tableLib.ScrollView
                    // back here.
                    selectedCard.scrollView = tableLib.ScrollView;
                    selectedCard.gameObject.SetActive(true);
                })));

            }
        }
    }

    /// <summary>
    /// Compares only the height of the two positions in the camera's local space. Points at local y
    /// 120 and 60 differ by 60, below 80, so the drop counts as over the target row.
    /// </summary>
    private bool checkPosition(Transform obj1, Transform obj2, Transform objReference)
    {
        return Mathf.Abs(objReference.InverseTransformPoint(obj1.position).y - objReference.InverseTransformPoint(obj2.position).y) < 80;
    }

    /// <summary>
    /// Screen point turned into world space at depth -5.
    /// </summary>
    private Vector3 GetWorldPos(Vector2 screenPos)
    {
        var fingerWorldPos = cam.ScreenToWorldPoint(new Vector3(screenPos.x, screenPos.y, -5f));
        return fingerWorldPos;
    }

    /// <summary>
    /// Casts up to 100 units against the "Drag" layer only, and returns nothing while the
    /// saved-deck panel is open.
    /// </summary>
    private DragItem PickObject(Vector2 screenPos)
    {
        if (isShowingLoadSavedDecks)
            return null;
        var cameraRay = cam.ScreenPointToRay(screenPos);
        RaycastHit rayHit;
        if (Physics.Raycast(cameraRay, out rayHit, 100f, 1 << LayerMask.NameToLayer("Drag")))
        {
            return rayHit.collider.GetComponent<DragItem>();
        }

        return null;
    }

    /// <summary>
    /// Lazy singleton. It looks the object up by its scene name and runs Init on first access, in
    /// addition to the Init call from Awake.
    /// </summary>
    public static DeckBuilder Instance
    {
        get
        {
            if (_instance == null)
            {
                var go = GameObject.Find("DeckBuilder");

                if (go == null)
                    Debug.LogError("DeckBuilder object not found!");

                _instance = go.GetComponent<DeckBuilder>();

                _instance.Init();
            }

            return _instance;
        }
    }

    public void Awake()
    {
        Init();
    }

    #endregion

    /// <summary>
    /// Reads hero icons from HeroIcons, fixes the zoom point at the screen centre, wires the Save,
    /// Load and Clear buttons, and gives both tables their per-item fill callbacks.
    /// </summary>
    private void Init()
    {
        Debug.Log("DeckBuilder Init()");
        heroIcons = HeroIcons.Instance.heroIcons;
        classOn = HeroIcons.Instance.classOn;
        zoomPos = cam.ScreenToWorldPoint(new Vector3(Screen.width / 2, Screen.height / 2, -5f));

        btSave.onClick = () =>
         {
             // An empty deck cannot be saved. A valid deck is written under "deck" and again under
             // "deck" plus its hero number, which is the key the Load button reads back.
             if (deckCards.Count == 0)
                 MessageBox.Show(MessageBox.MessageType.OK, string.Empty, "Your deck must contain at least 1 card.", null, null,null);
             else
             {
                 SaveDeck();
                 PlayerPrefs.SetString("deck" + GetHero(deckCards), GenString(deckCards));
                 OnOK();
             }
         };

        btLoad.onClick = () =>
         {
             // Collects every stored per-hero deck from "deck1" to "deck" plus MAX_HERO into
             // GameManager.savedDecks; OnGUI then shows them.
             GameManager.savedDecks.Clear();
             for (int i = 1; i <= Define.MAX_HERO; i++)
             {
                 if (PlayerPrefs.HasKey("deck" + i))
                     GameManager.savedDecks.Add(PlayerPrefs.GetString("deck" + i));
             }
             isShowingLoadSavedDecks = true;
         };
        btClear.onClick = () =>
         {
             // Clear empties the deck, rebuilds the library from the whole collection, and redraws
             // both tables.
             ResetLibrary();
             DrawLib(0);
             DrawDeck(true);
         };

        tableDeck.onInitializeItem = OnInitDeckItem;
        tableLib.onInitializeItem = OnInitLibItem;
    }

    /// <summary>
    /// Keeps the current deck under the plain "deck" key, then either loads it offline or sends the
    /// expanded card list to the game manager.
    /// </summary>
    private void SaveDeck()
    {
        PlayerPrefs.SetString("deck", GenString(deckCards));
        if (GameManager.isOffline)
            GameManager.Instance.LoadDeckOffline();
        else
            GameManager.SetPlayerDeck(GenList(deckCards), null);
    }

    /// <summary>
    /// Returns the first card number of 20 or below, or 0 when there is none; it gives the number
    /// part of the per-hero save key.
    /// </summary>
    private int GetHero(List<ItemCard> lst)
    {
        foreach (ItemCard item in lst)
        {
            if (item.cardNo <= 20) return item.cardNo;
        }
        return 0;
    }

    /// <summary>
    /// Expands the grouped list into comma-separated card numbers. {1 x1, 5 x2} builds ",1,5,5",
    /// and dropping the first character gives "1,5,5".
    /// </summary>
    private string GenString(List<ItemCard> lst)
    {
        StringBuilder sb = new StringBuilder();
        for (int i = 0; i < lst.Count; i++)
        {
            for (int j = 0; j < lst[i].count; j++)
            {
                sb.Append(",");
                sb.Append(lst[i].cardNo);
            }
        }
        return sb.ToString().Remove(0, 1);
    }
    /// <summary>
    /// Builds the grouped deck from the player's deck, removes its cards from the library, then
    /// sets table sizes and count labels.
    /// </summary>
    void Start()
    {
        deckCards = BuildListCards(GameManager.GetPlayerDeck());
        BuildLibrary();

        // maxIndex is the last valid item index, so an empty list gives -1.
        tableDeck.maxIndex = deckCards.Count - 1;
        lblDeck.text = GenList(deckCards).Count.ToString();

        tableLib.maxIndex = libCards.Count - 1;
        lblLib.text = GenList(libCards).Count.ToString();

        // Toggling hides or shows unusable library cards; after the first event each change
        // rebuilds the library and redraws both tables.
        EventDelegate.Add(chkUnusable.onChange, () =>
        {
            hideUnusable = chkUnusable.value;
            if (!isFirstTime)
            {
                BuildLibrary();
                DrawDeck(true);
                DrawLib(0);
            }
            else
                isFirstTime = false;
        });
        MenuManager.Instance.HideHeader();
        GameManager.screenManagerObject = gameObject;
    }

    /// <summary>
    /// Fills a recycled deck slot from the list by its real index; indexes outside the list leave
    /// the slot as it is.
    /// </summary>
    private void OnInitDeckItem(GameObject go, int wrapIndex, int realIndex)
    {
        if (realIndex >= 0 && realIndex < deckCards.Count)
        {
            tableDeck.SetData(go.GetComponent<DragItem>(), deckCards[realIndex]);
        }
    }

    /// <summary>
    /// Same as the deck callback, but it also tints the slot for usability.
    /// </summary>
    private void OnInitLibItem(GameObject go, int wrapIndex, int realIndex)
    {
        Debug.Log("Init Lib " + go.name + " -> " + wrapIndex + " -> " + realIndex + " " + go.GetComponent<DragItem>().CardId + " and " + (realIndex >= 0 && realIndex < libCards.Count));
        if (realIndex >= 0 && realIndex < libCards.Count)
        {
            tableLib.SetData(go.GetComponent<DragItem>(), libCards[realIndex]);
            SetColorCard(tableLib, go.GetComponent<DragItem>());
        }
    }

    private void SetColorCard(TableCard scroll, DragItem item)
    {
        // Heroes and usable cards are drawn untinted; any other card gets a dim blue tint, (80,
        // 80, 180) out of 255.
        if (Utils.IsHero(item.CardId) || CheckCard(item.CardId))
        {
            scroll.SetColor(item.transform, new Color(1f, 1f, 1f, 1f));
        }
        else
        {
            scroll.SetColor(item.transform, new Color(80f / 255f, 80f / 255f, 180f / 255f));
        }
    }
    private void SetCard(DragItem drag, ItemCard item)
    {
        drag.SetCard(item.cardNo);
        drag.SetNumber(item.count);
    }

    /// <summary>
    /// Puts one copy of a library card into the deck. There are three outcomes: refusal at four
    /// copies, a normal one-copy move, or a hero that starts or replaces the deck.
    /// </summary>
    private void AddDeck(DragItem obj)
    {
        int item1 = obj.CardId;
        ItemCard temp = deckCards.Find(o => o.cardNo == item1);
        // A fifth copy is refused; the original is shown again and a dragged clone goes back to
        // where the drag began.
        if (temp != null && temp.count >= 4)
        {
            HeaderMenu.ShowNotification("Sorry, your deck can only contain 4 of the same card.");
            obj.scrollView = tableLib.ScrollView;
            obj.gameObject.SetActive(true);
            if (canDrag == 1)
            {
                MoveTo(dragCard, firstPosition, 0.25f, () =>
                {
                    DragEnded();

                    BlockInput.Hide();
                });
            }
            return;
        }
        else if (!CheckDuplicateHero(item1))
        {
            AddToList(obj, tableLib, libCards, tableDeck, deckCards);
            if (libCards.Count == 0)
            {
                tableLib.Clear();
            }

        }
        else
        {
            // A hero chosen for an empty deck, or one whose deck already has a hero, goes first.
            // Every other hero and every card WarriorCard.CheckCard rejects for the new hero is
            // dropped, then both tables are rebuilt.
            deckCards.Insert(0, new ItemCard { cardNo = item1, count = 1 });
            deckCards.RemoveAll(o => o.cardNo != item1 && (Utils.IsHero(o.cardNo) || !WarriorCard.CheckCard(item1, o.cardNo)));
            BuildLibrary();
            DrawDeck(true);
            DrawLib(0);
            DragEnded();
            BlockInput.Hide();
        }
        lblDeck.text = GenList(deckCards).Count.ToString();
        lblLib.text = GenList(libCards).Count.ToString();
    }

    /// <summary>
    /// Moves one copy of a deck card back to the library; an empty deck also clears its table.
    /// </summary>
    private void RemoDeck(DragItem obj)
    {
        AddToList(obj, tableDeck, deckCards, tableLib, libCards);
        if (deckCards.Count == 0)
        {
            tableDeck.Clear();
        }
        lblDeck.text = GenList(deckCards).Count.ToString();
        lblLib.text = GenList(libCards).Count.ToString();

    }

    /// <summary>
    /// Moves one copy of a card between two grouped lists and their tables. The source count drops,
    /// or the entry and its slot go when it was the last copy. The destination count rises, or a
    /// new entry is placed next to the slot nearest the dropped clone.
    /// </summary>
    private void AddToList(DragItem obj, TableCard scrollFrom, List<ItemCard> dataFrom, TableCard scrollTo, List<ItemCard> dataTo)
    {
        int item1 = obj.CardId;
        ItemCard item = dataFrom.Find(o => o.cardNo == item1);

        if (item != null)
        {
            if (item.count > 1)
            {
                item.count--;
                obj.SetNumber(item.count);
            }
            else
            {
                dataFrom.Remove(item);
                scrollFrom.Remove(obj, false);
            }
        }

        // The destination changes only while a clone exists, because the clone is what flies into
        // the target slot.
        if (dragCard != null)
        {

            item = dataTo.Find(o => o.cardNo == item1);
            if (item != null)
            {
                item.count++;
            }
            else
            {
                item = new ItemCard { cardNo = item1, count = 1 };
            }

            // When the destination already shows this card, the clone just flies to that slot and
            // its number is updated.
            DragItem target = scrollTo.GetItem(item.cardNo);

            if (target == null)
            {
                DragItem closest = scrollTo.GetClosest(dragCard.transform);
                // The hero stays first: a card dropped left of it goes after it.
                if (closest != null && dataTo == deckCards && Utils.IsHero(closest.CardId) && dataTo.Count > 1)
                    closest = scrollTo.GetItem(dataTo[1].cardNo);

                // A new slot is opened after the nearest item and the clone will land there.
                target = scrollTo.SpaceNextItem(closest).GetComponent<DragItem>();

                // Removing first keeps an entry that was already in the list, but had no visible
                // slot, from appearing twice.
                dataTo.Remove(item);
                int index = -1;

                if (closest != null)
                    index = dataTo.FindIndex(o => o.cardNo == closest.CardId);
                Debug.Log(index + " id " + target.CardId);
                // The entry goes in at the index the nearest item held, or at the end when there
                // is no nearest item or it is not in the list.
                if (index < 0)
                    dataTo.Add(item);
                else
                    dataTo.Insert(index, item);

                MoveTo(target, item, () =>
                {
                    scrollTo.SetData(target, item);
                    SetColorCard(scrollTo, target);
                });

                scrollTo.maxIndex = dataTo.Count - 1;
            }
            else
            {
                MoveTo(target, item);
            }

        }

    }

    /// <summary>
    /// Makes the floating copy and puts it under the scene root, with the original's scale and
    /// position, so it can move freely over both tables.
    /// </summary>
    private DragItem CloneCard(DragItem item)
    {
        DragItem cl = item.MakeDraft();
        cl.transform.parent = item.transform.root;
        cl.transform.localScale = item.transform.localScale;
        cl.transform.position = item.transform.position;
        return cl;
    }

    private void DragEnded()
    {
        if (dragCard != null)
        {
            Debug.Log("destroy " + dragCard.gameObject);
            UnityEngine.Object.Destroy(dragCard.gameObject);
            dragCard = null;
        }
    }

    /// <summary>
    /// Flies the current clone to the target slot over 0.5 s and scales it to match. At the end it
    /// destroys the clone, shows the new count, hides the input blocker and runs the callback.
    /// </summary>
    private void MoveTo(DragItem target, ItemCard item, Action callBack = null)
    {
        if (target != null)
        {
            iTween.MoveTo(dragCard.gameObject, iTween.Hash("position", target.transform.position, "time", 0.5f, "oncomplete", new Action(() =>
            {
                DragEnded();
                target.SetNumber(item.count);
                BlockInput.Hide();
                if (callBack != null)
                    callBack();
            })));
            if (dragCard.transform.localScale != target.transform.localScale)
                iTween.ScaleTo(dragCard.gameObject, iTween.Hash("scale", target.transform.localScale, "time", 0.5f));
        }
    }


    /// <summary>
    /// Tweens the given item to pos over a quarter second, then runs onComplete.
    /// </summary>
    private void MoveTo(DragItem target, Vector3 pos, float time, Action onComplete = null)
    {
        iTween.MoveTo(target.gameObject, iTween.Hash("position", pos, "time", 0.25f, "oncomplete", new Action(() =>
        {
            if (onComplete != null)
                onComplete();
        })));
    }

    /// <summary>
    /// True when the card is a hero and either the deck already holds a hero or the deck is empty.
    /// AddDeck then takes the hero path, which puts the hero first and drops incompatible cards.
    /// </summary>
    private bool CheckDuplicateHero(int cardNo)
    {
        if (!Utils.IsHero(cardNo)) return false;
        for (int i = 0; i < deckCards.Count; i++)
        {
            if (Utils.IsHero(deckCards[i].cardNo))
            {
                return true;
            }
        }

        if (deckCards.Count == 0)
        {
            return true;
        }
        return false;
    }


    /// <summary>
    /// With the deck empty, the rebuilt library holds the whole collection, filtered by CheckCard
    /// when unusable cards are hidden.
    /// </summary>
    public void ResetLibrary()
    {
        deckCards.Clear();
        BuildLibrary();
    }

    /// <summary>
    /// Groups a flat card list by sorting a copy and counting each value. [5, 3, 5, 1] becomes {1
    /// x1}, {3 x1}, {5 x2}; the input list is not changed.
    /// </summary>
    public List<ItemCard> BuildListCards(List<int> cards)
    {
        List<int> tempList = new List<int>(cards);

        tempList.Sort();
        string str = string.Empty;
        List<ItemCard> lst = new List<ItemCard>();
        while (tempList.Count > 0)
        {
            int value = tempList[0];
            lst.Add(new ItemCard { cardNo = value, count = tempList.FindAll(obj => obj == value).Count });
            tempList.RemoveAll(obj => obj == value);
        }
        return lst;
    }

    /// <summary>
    /// Inverse of BuildListCards: each entry adds its card number count times.
    /// </summary>
    public List<int> GenList(List<ItemCard> cards)
    {
        List<int> lst = new List<int>();
        foreach (ItemCard item in cards)
        {
            for (int i = 0; i < item.count; i++)
            {
                lst.Add(item.cardNo);
            }
        }
        return lst;
    }

    /// <summary>
    /// Library equals the player's collection minus the cards in the deck. List.Remove takes one
    /// matching copy per deck card, so a collection of [4, 4, 4] with 4 x2 in the deck leaves 4 x1.
    /// </summary>
    private void BuildLibrary()
    {
        List<int> temp = new List<int>(GameManager.GetPlayerLibrary());

        if (hideUnusable)
            temp = temp.FindAll(o => CheckCard(o));

        List<int> lstDeck = GenList(deckCards);

        string str = "";
        for (int i = 0; i < temp.Count; i++)
        {
            str = str + temp[i].ToString() + ",";
        }
        Debug.Log("Before Card library " + str);
        str = "";
        for (int i = 0; i < lstDeck.Count; i++)
        {
            str = str + lstDeck[i] + ",";
            temp.Remove(lstDeck[i]);
        }
        Debug.Log("Card Deck " + str);
        str = "";
        for (int i = 0; i < temp.Count; i++)
        {
            str = str + temp[i].ToString() + ",";
        }
        Debug.Log("After Card library " + str);

        libCards = BuildListCards(temp);
    }

    /// <summary>
    /// Clears the library table and refills it over several frames; the page index is not used.
    /// </summary>
    private void DrawLib(int indexPage)
    {
        tableLib.Clear();
        StartCoroutine(_DrawLib());

        lblLib.text = GenList(libCards).Count.ToString();

    }

    /// <summary>
    /// Fills at most MAX_SIZE slots, one per frame. Unusable cards are skipped while they are
    /// hidden, and tinted when they are shown, so realIndex counts only filled slots.
    /// </summary>
    private IEnumerator _DrawLib()
    {
        Debug.Log(" Turn off");
        tableLib.maxIndex = libCards.Count - 1;
        int realIndex = 0;
        for (int i = 0; i < libCards.Count; i++)
        {
            if (realIndex < MAX_SIZE)
            {
                bool usable = CheckCard(libCards[i].cardNo);

                if (usable || !hideUnusable)
                {
                    if (!usable)
                    {
                        tableLib.SetColor(realIndex, new Color(80f / 255f, 80f / 255f, 180f / 255f));
                    }
                    else
                    {
                        tableLib.SetColor(realIndex, new Color(1f, 1f, 1f, 1f));
                    }
                    Debug.Log("lib " + i + "card id " + libCards[i].cardNo + " --> " + i + " usable " + usable + " check " + hideUnusable);
                    tableLib.SetData(realIndex, libCards[i]);
                    realIndex++;
                    yield return 0;
                }
            }
        }

        Debug.Log(" Turn on");
    }

    /// <summary>
    /// Clears the deck table and refills it over several frames; the count label is set at once
    /// from the list.
    /// </summary>
    private void DrawDeck(bool isDefault)
    {
        tableDeck.Clear();
        Vector3 deckStart = new Vector3(0f, 1f, -58f);
        Vector3 libStart = new Vector3(0f, 1f, -58f);


        StartCoroutine(_DrawDeck());

        lblDeck.text = GenList(deckCards).Count.ToString();
    }

    /// <summary>
    /// Fills only as many slots as the table has children, one per frame.
    /// </summary>
    private IEnumerator _DrawDeck()
    {
        tableDeck.maxIndex = deckCards.Count - 1;
        int len = tableDeck.transform.childCount;
        for (int i = 0; i < len; i++)
        {
            if (i < deckCards.Count)
            {
                tableDeck.SetData(i, deckCards[i]);
                yield return 0;
            }
        }
    }

    /// <summary>
    /// Adds up to three digit objects as children of the card for a count from 1 to 999; 0 draws
    /// nothing. For 245, the hundreds digit 2 goes at x 38, the tens digit 4 at x 53 and the units
    /// digit 5 at x 68.
    /// </summary>
    public static void DrawNumberOfCard(GameObject card, int number)
    {
        if (number == 0)
            return;

        if (number > 999) number = 999;
        GameObject GO;
        Vector3 delta = new Vector3(68, 90, 0);
        if (number >= 100)
        {
            // Taking out the hundreds leaves the rest for the tens and units steps.
            int tmp = number / 100;
            number -= tmp * 100;

            GO =
                UnityEngine.Object.Instantiate((GameObject)Resources.Load("HealNumber"), delta, card.transform.rotation) as GameObject;
            GO.transform.parent = card.transform;
            GO.transform.localPosition = delta - new Vector3(30, 0, 0);
            GO.transform.localScale = new Vector3(3, 6, 3);
            GO.transform.localEulerAngles = new Vector3(0, 90, 90);
            NGUITools.SetLayer(GO, card.layer);

            WarriorCard.SetNumber(GO, tmp);

        }
        if (number >= 10)
        {
            int tmp = number / 10;
            number -= tmp * 10;

            GO =
                UnityEngine.Object.Instantiate((GameObject)Resources.Load("HealNumber"), delta, card.transform.rotation) as GameObject;
            GO.transform.parent = card.transform;
            GO.transform.localPosition = delta - new Vector3(15, 0, 0);
            GO.transform.localScale = new Vector3(3, 6, 3);
            GO.transform.localEulerAngles = new Vector3(0, 90, 90);
            NGUITools.SetLayer(GO, card.layer);

            WarriorCard.SetNumber(GO, tmp);

        }
        int number1 = number % 10;

        GO =
            UnityEngine.Object.Instantiate((GameObject)Resources.Load("HealNumber"), delta, card.transform.rotation) as GameObject;
        GO.transform.parent = card.transform;
        GO.transform.localPosition = delta;
        GO.transform.localScale = new Vector3(3, 6, 3);
        GO.transform.localEulerAngles = new Vector3(0, 90, 90);
        WarriorCard.SetNumber(GO, number1);
        NGUITools.SetLayer(GO, card.layer);
    }

    public void OnOK()
    {
        MessageBox.Show(MessageBox.MessageType.OK, string.Empty, "Your deck has been saved for offline play.", null, null, null);
    }

    /// <summary>
    /// Draws the saved-deck panel while it is open, and the ADD or REMOVE button while a card is
    /// zoomed.
    /// </summary>
    public void OnGUI()
    {
        GUI.skin = GuiSkin.Instance.Skin;
        if (isShowingLoadSavedDecks)
        {
            DrawSavedDecks();
        }

        if (lastClickedCard != null)
        {
            DrawAddButtons();
        }
    }

    /// <summary>
    /// Draws a grid of hero icons, five per row with a 60-unit step at scale 1 or 120 at scale 2.
    /// Heroes with a saved deck are drawn as buttons; the others are greyed out.
    /// </summary>
    private void DrawSavedDecks()
    {
        int scale = 1;
        if (Screen.width >= 960)
            scale = 2;

        GUIStyle iconStyle = new GUIStyle();
        iconStyle.hover.background = classOn;
        iconStyle.onHover.background = classOn;

        Rect rect = new Rect(Screen.width / 2 - (55 * scale * 5 + 50) / 2, Screen.height / 2 - (53 * scale * 5 + 50) / 2, 55 * scale * 5 + 50, 53 * scale * 5 + 50);
        GUI.Box(rect, string.Empty);
        GUI.skin.label.alignment = TextAnchor.MiddleCenter;
        rect.x = (Screen.width - 150 * scale) / 2;
        rect.y = (Screen.height - 227 * scale) / 2 + 8 * scale - 20 * scale;
        rect.width = 150 * scale;
        rect.height = 20 * scale;
        GUI.Label(rect, "Load a Saved Deck");

        GUI.skin.label.alignment = TextAnchor.MiddleLeft;
        rect.x = (Screen.width - 295 * scale) / 2;
        rect.y = (Screen.height - 227 * scale) / 2 + 8 * scale;
        rect.width = 55 * scale;
        rect.height = 53 * scale;
        for (int i = 1; i <= Define.MAX_HERO; i++)
        {
            bool flag = false;
            int idx = 0;
            for (int j = 0; j < GameManager.savedDecks.Count; j++)
                if (GameManager.savedDecks[j].StartsWith("" + i + ","))
                {
                    flag = true;
                    idx = j;
                }
            if (flag)
            {
                GUI.DrawTexture(rect, heroIcons[i]);
                if (GUI.Button(rect, string.Empty, "blank"))
                {
                    Debug.Log("Click " + i + "---> " + rect);
                    // Every saved card must be in the player's library. The first missing one
                    // stops the load and shows a message instead.
                    string[] arr = GameManager.savedDecks[idx].Split(new char[] { ',' });
                    bool validCards = true;
                    List<int> lst = new List<int>();
                    for (int j = 0; j < arr.Length; j++)
                    {
                        int cardNumber = int.Parse(arr[j]);
                        if (GameManager.GetPlayerLibrary().Contains(cardNumber))
                        {
                            lst.Add(cardNumber);
                        }
                        else
                        {
                            validCards = false;
                            break;
                        }
                    }

                    isShowingLoadSavedDecks = false;

                    if (!validCards)
                    {
                        string text = "One or more cards were missing from your library. Please verify your deck and save it again to make it active.";
                        MessageBox.Show(MessageBox.MessageType.OK, string.Empty, text, null, null, null);
                    }
                    else
                    {
                        // A valid saved deck replaces the current one, both tables are redrawn,
                        // and it is saved again as the active deck.
                        deckCards = BuildListCards(lst);
                        BuildLibrary();
                        DrawDeck(true);
                        DrawLib(0);
                        SaveDeck();
                    }

                }
            }
            else
            {
                GUI.color = new Color(0.5f, 0.5f, 0.5f, 0.75f);
                GUI.DrawTexture(rect, heroIcons[i]);
                GUI.color = Color.white;
            }

            rect.x += 60 * scale;

            if (i % 5 == 0)
            {
                rect.x = (Screen.width - 295 * scale) / 2;
                rect.y += 58 * scale;
            }
        }

        // The Cancel button is placed under the last icon row, and its rect is added to
        // GameManager.buttons like the other overlay buttons.
        rect.width = 160 * scale;
        rect.height = 46 * scale;
        rect.x = (Screen.width - 160 * scale) / 2;
        rect.y -= 4 * scale;
        GameManager.buttons.Add(rect);
        if (GUI.Button(rect, "CANCEL", "button_box"))
        {
            isShowingLoadSavedDecks = false;
        }
    }

    /// <summary>
    /// Usability for the current deck. With an empty deck only heroes can be used. Otherwise heroes
    /// count as usable only while unusable cards are shown, and any other card must be enabled and,
    /// when the deck has a hero, accepted by WarriorCard.CheckCard for that hero.
    /// </summary>
    private bool CheckCard(int cardNumber)
    {
        //if no card
        if (deckCards.Count == 0)
        {
            return Utils.IsHero(cardNumber); // only hero is able
        }
        //have card
        else
        {
            if (Utils.IsHero(cardNumber)) // Card is a Hero
            {
                if (hideUnusable)
                    return false;
                return true;
            }
            else // Hero in deck is existed
            {
                if (!WarriorCard.IsCardEnabled(cardNumber))
                    return false;
                ItemCard card = deckCards.Find(o => Utils.IsHero(o.cardNo));
                if (card != null)
                {
                    return WarriorCard.CheckCard(card.cardNo, cardNumber);
                }
                return true;
            }
        }
    }

    /// <summary>
    /// Shows one button once the zoomed card has stopped moving. It is centred at the bottom, or at
    /// the right edge at scale 3 or at scale 2 on screens under 800 pixels tall.
    /// </summary>
    private void DrawAddButtons()
    {
        int scale = GuiSkin.Instance.Scale;

        if (!sTween.IsMoving(lastClickedCard.gameObject))
        {
            Rect rect = new Rect((Screen.width - 160 * scale) / 2, Screen.height - 50 * scale, 160 * scale, 46 * scale);
            if (scale == 3 || (scale == 2 && Screen.height < 800))
                rect = new Rect(Screen.width - 156 * scale, (Screen.height - 46 * scale) / 2, 160 * scale, 46 * scale);
            int cardNumber = lastClickedCard.CardId;

            // REMOVE applies to a card picked from the deck. Removing the hero empties the whole
            // deck; any other card returns one copy to the library.
            if (tableDeck.Exists<DragItem>(selectedCard))
            {
                GameManager.buttons.Add(rect);
                if (!iTween.IsMoving(lastClickedCard.gameObject))
                    if (GUI.Button(rect, "REMOVE", "button_box"))
                    {
                        ZoomOut(lastClickedCard);
                        if (Utils.IsHero(cardNumber))
                        {
                            ResetLibrary();
                            DrawLib(0);
                            DrawDeck(true);
                        }
                        else
                        {
                            RemoDeck(selectedCard);

                        }
                    }
            }
            else
            {

                // ADD appears only for a usable library card; the original is hidden first when
                // its last copy is added.
                if (CheckCard(cardNumber))
                {
                    GameManager.buttons.Add(rect);
                    if (!iTween.IsMoving(lastClickedCard.gameObject))
                        if (GUI.Button(rect, "ADD", "button_box"))
                        {
                            if (selectedCard != null)
                            {
                                if (selectedCard.GetNumber() == 1)
                                {
                                    selectedCard.gameObject.SetActive(false);
                                }
                                AddDeck(selectedCard);
                            }
                        }
                }
            }
        }

    }

    /// <summary>
    /// Sends back any zoomed card that has stopped moving, then toggles the given card: it zooms in
    /// and records its return position when it is away from the zoom point, and zooms out when it
    /// is already there.
    /// </summary>
    private void Zoom(DragItem selectedObj)
    {
        if (lastClickedCard != null && !iTween.IsMoving(lastClickedCard.gameObject))
        {
            ZoomOut(lastClickedCard);
        }
        if (!iTween.IsMoving(selectedObj.gameObject))
        {
            if (!CompareVector(selectedObj.transform.position, zoomPos))
            {
                firstPosition = selectedObj.transform.position;
                ZoomIn(selectedObj);
                BlockInput.Show();
            }
            else
                ZoomOut(selectedObj);
        }
    }





    /// <summary>
    /// Triples the scale while moving to the screen centre over 0.5 s; the card becomes the zoomed
    /// card only when the move ends.
    /// </summary>
    private void ZoomIn(DragItem obj)
    {
        Vector3 toScale = obj.transform.localScale * 3f;
        iTween.MoveTo(obj.gameObject, iTween.Hash("position", zoomPos, "time", 0.5f, "onComplete", new Action(() =>
        {
            lastClickedCard = obj;

            BlockInput.Show();
        })));
        iTween.ScaleTo(obj.gameObject, iTween.Hash("scale", toScale, "time", 0.5f));
    }

    /// <summary>
    /// Returns to the position saved at zoom-in with a third of the scale, then destroys the object
    /// and clears the zoomed card.
    /// </summary>
    private void ZoomOut(DragItem obj)
    {
        Vector3 toScale = obj.transform.localScale / 3f;
        iTween.MoveTo(obj.gameObject, iTween.Hash("position", firstPosition, "time", 0.45f, "onComplete", new Action(() =>
        {
            lastClickedCard = null;
            UnityEngine.Object.Destroy(obj.gameObject);

            BlockInput.Hide();
        })));
        iTween.ScaleTo(obj.gameObject, iTween.Hash("scale", toScale, "time", 0.45f));
    }

    /// <summary>
    /// Positions match when every component rounds to the same integer, so (2.4, 3.6, -5) equals
    /// (2, 4, -5).
    /// </summary>
    private bool CompareVector(Vector3 a, Vector3 b)
    {
        return Mathf.RoundToInt(a.x) == Mathf.RoundToInt(b.x) && Mathf.RoundToInt(a.y) == Mathf.RoundToInt(b.y) && Mathf.RoundToInt(a.z) == Mathf.RoundToInt(b.z);
    }
}
