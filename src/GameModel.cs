/*
 * Holds the full state of a two-sided card match and the rules that move it forward. The state
 * includes per-side hero, allies, items, resources, hand, deck, graveyard and protector lists
 * indexed by side 0 or 1, plus the current side, the game state and combat scratch fields. Nearly
 * every member is static and forwards to one shared instance, GameModel.model, so swapping that
 * reference swaps the whole board; CreateCopy and CleanupTesting push and pop a deep copy this
 * way. Update drives a state machine whose transitions all pass through _GameStateActivate, while
 * EndTurn, Draw, Cast and Attack change the board and then request the next state.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class GameModel
{   
    // --------
    // Fields
    // --------
    #region Fields

    private int curSide;
    /// <summary>
    /// True on copies made by the copy constructor. Attack reads it through isSimulating to resolve
    /// combat at once, without tweening GameObjects or starting coroutines.
    /// </summary>
    private bool _isSimulating;

    /// <summary>
    /// Slot 0 and slot 1 are the two sides, and a card's ownerSide picks its slot. Every per-side
    /// array below is indexed the same way. Most accessors read slot curSide for "own" and 1 -
    /// curSide for "enemy".
    /// </summary>
    private WarriorCard[] hero = new WarriorCard[2];
    private List<WarriorCard>[] allies = new List<WarriorCard>[2];
    private List<WarriorCard>[] items = new List<WarriorCard>[2];

    /// <summary>
    /// Resource cards double as mana. UpdateAvailableMana counts the ones whose cardNumber is 0,
    /// Cast sets spent ones to -1, and EndTurn and Refund set them back to 0.
    /// </summary>
    private List<WarriorCard>[] resources = new List<WarriorCard>[2];

    private List<WarriorCard>[] hand = new List<WarriorCard>[2];
    /// <summary>
    /// Draw takes from index Count - 1, so the last element is the top of the deck and AddDeck
    /// places a card on top.
    /// </summary>
    public List<WarriorCard>[] deck = new List<WarriorCard>[2];
    /// <summary>
    /// AddGraveyard and GraveyardContains index this by card.originalOwner rather than ownerSide. A
    /// card that changed sides therefore lands in its first owner's pile.
    /// </summary>
    private List<WarriorCard>[] graveyard = new List<WarriorCard>[2];

    /// <summary>
    /// Draw refuses to add a card once the hand holds exactly this many. The default constructor
    /// sets it to 7 for both sides.
    /// </summary>
    private int[] maxHandSize = new int[2];
    /// <summary>
    /// Entries are references to cards in hero or allies of the same side. While the enemy side has
    /// any, GetAttackTargets lets the current side attack only the enemy allies found in this list.
    /// </summary>
    private List<WarriorCard>[] protectors = new List<WarriorCard>[2];

    private bool[] canViewTopCard = new bool[2];
    private bool[] canViewEnemyHand = new bool[2];

    /// <summary>
    /// These are parallel lists: entry i of queuedAttackers pairs with entry i of queuedTargets.
    /// QueueAttack appends to both, and the draw state in Update removes index 0 from both
    /// together.
    /// </summary>
    private List<WarriorCard> queuedAttackers = new List<WarriorCard>();
    private List<WarriorCard> queuedTargets = new List<WarriorCard>();

    /// <summary>
    /// Weapon and armor of the current attacker and target, captured once by _Attack_Setup. Both
    /// damage passes and the cleanup then use the same items, even if the board changes during the
    /// combat.
    /// </summary>
    private WarriorCard attackerWeapon;
    private WarriorCard attackerArmor;
    private WarriorCard targetWeapon;
    private WarriorCard targetArmor;

    /// <summary>
    /// Backing store for _availableMana, read and written by integer key. Update passes it the
    /// frame time each tick.
    /// </summary>
    private EncryptedData data = new EncryptedData();

    /// <summary>
    /// A stack of saved models. CreateCopy pushes the live model before replacing it, and
    /// CleanupTesting pops the last entry back into place.
    /// </summary>
    public static List<GameModel> oldModels = new List<GameModel>();
    private static List<WarriorCard> cardsLosingAtk_or_Def = new List<WarriorCard>();
    
    #endregion

    // -------------
    // Constructors
    // -------------
    #region Constructors

    public GameModel()
    {
        // The first model constructed becomes the shared instance, so static accessors work before
        // model is ever assigned. Later instances leave it alone.
        if (_model == null)
            _model = this;
        // Both sides start with empty zones, a hand limit of 7, and both view permissions off.
        for (int i = 0; i < 2; i++)
        {
            allies[i] = new List<WarriorCard>();
            items[i] = new List<WarriorCard>();
            resources[i] = new List<WarriorCard>();
            hand[i] = new List<WarriorCard>();
            deck[i] = new List<WarriorCard>();
            graveyard[i] = new List<WarriorCard>();
            protectors[i] = new List<WarriorCard>();
            maxHandSize[i] = 7;
            canViewTopCard[i] = false;
            canViewEnemyHand[i] = false;
        }
    }
    
    /// <summary>
    /// Builds an independent board for lookahead. Every card is cloned with the WarriorCard copy
    /// constructor, so changes made during simulation land on the clones rather than on the live
    /// card objects. The result is flagged as simulating.
    /// </summary>
    public GameModel(GameModel copy)
    {
        data.enabled = false;

        // Instantiate lists with starting capacity
        for (int i = 0; i < 2; i++)
        {
            // Each capacity matches the source list, so the Add loops below fill the lists without
            // regrowing them.
            allies[i] = new List<WarriorCard>(copy.allies[i].Count);
            items[i] = new List<WarriorCard>(copy.items[i].Count);
            resources[i] = new List<WarriorCard>(copy.resources[i].Count);
            hand[i] = new List<WarriorCard>(copy.hand[i].Count);
            deck[i] = new List<WarriorCard>(copy.deck[i].Count);
            graveyard[i] = new List<WarriorCard>(copy.graveyard[i].Count);
            protectors[i] = new List<WarriorCard>(copy.protectors[i].Count);
        }

        for (int i = 0; i < 2; i++)
        {
            maxHandSize[i] = copy.maxHandSize[i];

            // Make card copies
            if (copy.hero[i] != null)
            {
                hero[i] = new WarriorCard(copy.hero[i]);
            }

            for (int j = 0; j < copy.allies[i].Count; j++)
            {
                allies[i].Add(new WarriorCard(copy.allies[i][j]));
            }

            for (int j = 0; j < copy.items[i].Count; j++)
            {
                items[i].Add(new WarriorCard(copy.items[i][j]));
            }

            for (int j = 0; j < copy.resources[i].Count; j++)
            {
                resources[i].Add(new WarriorCard(copy.resources[i][j]));
            }

            for (int j = 0; j < copy.hand[i].Count; j++)
            {
                hand[i].Add(new WarriorCard(copy.hand[i][j]));
            }

            for (int j = 0; j < copy.deck[i].Count; j++)
            {
                deck[i].Add(new WarriorCard(copy.deck[i][j]));
            }

            for (int j = 0; j < copy.graveyard[i].Count; j++)
            {
                graveyard[i].Add(new WarriorCard(copy.graveyard[i][j]));
            }

            // Protector cards, add copies
            for (int j = 0; j < copy.protectors[i].Count; j++)
            {
                // Protectors hold references rather than cards of their own, so each one is mapped
                // to its clone. The source hero maps to the new hero, and an ally at source index
                // k maps to allies[i][k]. That mapping lines up because the ally loop above copied
                // the allies in the same order. A protector that matches neither is not carried
                // over.
                if (copy.protectors[i][j] == copy.hero[i])
                {
                    protectors[i].Add(hero[i]);
                }
                else
                {
                    for (int k = 0; k < copy.allies[i].Count; k++)
                    {
                        if (copy.protectors[i][j] == copy.allies[i][k])
                        {
                            protectors[i].Add(allies[i][k]);
                        }
                    }
                }
            }            

            maxHandSize[i] = copy.maxHandSize[i];
        }

        // _game is cleared, so while this copy is the shared model the static game getter returns
        // null. Camera, highlight and coroutine work is then skipped, and Attack takes the instant
        // path.
        curSide = copy.curSide;
        _game = null;
        // Written through the property, so the value goes into this copy's own EncryptedData
        // store.
        _availableMana = copy._availableMana;
        // Highlights are per model. The copy starts with an empty list, so highlighting during a
        // simulation fills the copy's list rather than the live one.
        _highlightedCards = new List<WarriorCard>();

        gameState = copy.gameState;
        _stateTime = copy._stateTime;

        _isSimulating = true;
    }
    #endregion

    // -----------
    // Properties
    // -----------
    #region Properties

    private List<WarriorCard> _highlightedCards = new List<WarriorCard>();
    /// <summary>
    /// Every static property here forwards to the instance held in model. Reads and writes
    /// therefore follow whichever model CreateCopy or CleanupTesting has made current.
    /// </summary>
    public static List<WarriorCard> highlightedCards
    {
        get { return model._highlightedCards; }
        set { model._highlightedCards = value; }
    }

    public static bool isSimulating
    {
        get { return model._isSimulating; }
        set { model._isSimulating = value; }
    }

    private static GameModel _model;
    /// <summary>
    /// Creates a default model on first use if none exists. That instance's constructor also
    /// assigns _model itself.
    /// </summary>
    public static GameModel model
    {
        get
        {
            if (_model == null)
                _model = new GameModel();
            return _model;
        }
        set
        {
            _model = value;
        }
    }

    private Gameplay _game;
    /// <summary>
    /// Null when no scene is attached, as on simulation copies. Many methods test it to skip camera
    /// moves, highlighting, help popups and animations.
    /// </summary>
    public static Gameplay game
    {
        get { return model._game; }
        set { model._game = value; }
    }

    /// <summary>
    /// Update moves initializing to dealing, dealing to sacrifice, draw to sacrifice and discard
    /// through EndTurn to draw. Cast moves into target and back to action. Victory, defeat and tie
    /// are final, and waiting pings the lobby until a second player name is known.
    /// </summary>
    public enum GameStateType
    {
        initializing,
        dealing,
        draw,
        sacrifice,
        action,
        target,
        discard,
        victory,
        defeat,
        tie,
        waiting
    }
    private GameStateType gameState;

    public static List<WarriorCard> CardsLosingAtk_or_Def {
        get { return cardsLosingAtk_or_Def; }
    }

    public static GameStateType CurGameState()
    {
        return model.gameState;
    }

    /// <summary>
    /// While true, _GameStateActivate ignores every request except victory, defeat or tie. EndTurn
    /// holds it for its whole body, so turn triggers cannot switch state midway.
    /// </summary>
    private bool _lockGameState;
    public static bool lockGameState
    {
        get { return model._lockGameState; }
        set { model._lockGameState = value; }
    }

    /// <summary>
    /// The value lives in data under an integer key instead of a plain field, so every read and
    /// write goes through EncryptedData.
    /// </summary>
    private int _availableMana{
        set { data.SetInt(8372, value); }
        get { return data.GetInt(8372); }
    }
    public static int availableMana {
        get { return model._availableMana; }
        set { model._availableMana = value; }
    }

    /// <summary>
    /// Zeroed when entering initializing and incremented by EndTurn. The draw state grants shadow
    /// energy and draws a card only when this is above 0, so the first draw state of a match skips
    /// both.
    /// </summary>
    private int _turnCounter;
    public static int turnCounter
    {
        get { return model._turnCounter; }
        set { model._turnCounter = value; }
    }

    /// <summary>
    /// Seconds spent in the current state. _GameStateActivate resets it to 0 on every applied
    /// change, and Update advances it except while an attack is running.
    /// </summary>
    private float _stateTime;
    public static float stateTime
    {
        get { return model._stateTime; }
        set { model._stateTime = value; }
    }

    /// <summary>
    /// The acting card: the attacker during combat, or the card whose cast or ability is choosing
    /// targets after Cast.
    /// </summary>
    WarriorCard __attacker;
    public static WarriorCard attacker
    {
        get { return model.__attacker; }
        set { model.__attacker = value; }
    }

    WarriorCard __target;
    public static WarriorCard target
    {
        get { return model.__target; }
        set { model.__target = value; }
    }

    bool __isMultipleTargets;
    public static bool isMultipleTargets
    {
        get { return model.__isMultipleTargets; }
        set { model.__isMultipleTargets = value; }
    }

    /// <summary>
    /// Cast sets this from NumberOfTargets, or from NumberOfAbilityTargets for an ability use. A
    /// value above 1 also sets isMultipleTargets.
    /// </summary>
    int __targetsNeeded;
    public static int targetsNeeded
    {
        get { return model.__targetsNeeded; }
        set { model.__targetsNeeded = value; }
    }

    /// <summary>
    /// Cast resets this to 0 each time targeting starts.
    /// </summary>
    int __targetsPicked;
    public static int targetsPicked
    {
        get { return model.__targetsPicked; }
        set { model.__targetsPicked = value; }
    }

    /// <summary>
    /// Stays true from _Attack_Setup until _Attack_Cleanup, on both the instant and the animated
    /// path. While it is set, non-final state changes are dropped and stateTime stops advancing.
    /// </summary>
    bool __doingAttackAnimation;
    public static bool doingAttackAnimation
    {
        get { return model.__doingAttackAnimation; }
        set { model.__doingAttackAnimation = value; }
    }

    /// <summary>
    /// When true, both damage passes deal no damage. _Attack_Setup and _Attack_Cleanup both reset
    /// it to false.
    /// </summary>
    bool __abortCombat;
    public static bool abortCombat
    {
        get { return model.__abortCombat; }
        set { model.__abortCombat = value; }
    }

    /// <summary>
    /// Holds 1 or 2 while the matching damage pass runs, so other code can read which pass is under
    /// way.
    /// </summary>
    int _attackPart;
    public static int attackPart
    {
        set { model._attackPart = value; }
        get { return model._attackPart; }
    }

    /// <summary>
    /// Cast sets this to false for a card taken from its owner's hand, and to true for any other
    /// card, which is then charged and resolved as an ability use.
    /// </summary>
    bool __isAbility;
    public static bool isAbility
    {
        set { model.__isAbility = value; }
        get { return model.__isAbility; }
    }
    #endregion

    // ---------
    // Testing
    // ---------
    #region Testing

    public static void CreateCopy()
    {
        // Deep-copies the live model, saves the original on oldModels and makes the copy current.
        // Later static calls act on the copy until CleanupTesting restores the original. Calls
        // must be paired, because each CreateCopy pushes exactly one entry that one CleanupTesting
        // pops.
        GameModel newModel = new GameModel(GameModel.model);
        GameModel oldModel = GameModel.model;
        GameModel.oldModels.Add(oldModel);
        GameModel.model = newModel;

        // The copy starts with an empty highlight list, so its action-ready cards are rebuilt
        // here.
        GetActionReadyCards();

        // Past 100 stacked models it logs an error and requests discard on the copy. Update's
        // discard handling then ends the turn after a second.
        if (GameModel.oldModels.Count > 100)
        {
            Debug.LogError("****** Too many GameModel copies detected. Aborting...");
            GameModel.GameStateActivate(GameModel.GameStateType.discard);
        }
    }

    public static void CleanupTesting()
    {
        // Restores the most recent saved model. With an empty oldModels the index is -1, and the
        // list indexer throws.
        GameModel.model = GameModel.oldModels[GameModel.oldModels.Count - 1];
        GameModel.oldModels.RemoveAt(GameModel.oldModels.Count - 1);

        // Rebuilds the restored model's highlight list from its current board.
        GetActionReadyCards();
    }
    #endregion

    // ---------------------------------------------
    // Side, Hero, Allies, Items, Attack, Defend...
    // ---------------------------------------------
    #region Hero, Allies, Items

    public static int CurSide()
    {
        return model.curSide;
    }

    public static void SetCurSide(int side)
    {
        model.curSide = side;
    }

    /// <summary>
    /// A null card clears the current side's hero slot. Otherwise the card goes into its own
    /// ownerSide slot, whatever curSide is.
    /// </summary>
    public static void SetHero(WarriorCard card)
    {
        if (card == null)
            model.hero[model.curSide] = null;
        else
            model.hero[card.ownerSide] = card;
    }

    public static WarriorCard GetHero()
    {
        return model.hero[model.curSide];
    }

    /// <summary>
    /// Sides are only 0 and 1, so 1 - curSide always names the other side. Every "Enemy" accessor
    /// below relies on this.
    /// </summary>
    public static WarriorCard GetEnemyHero()
    {
        return model.hero[1 - model.curSide];
    }

    public static WarriorCard GetFirstHero()
    {
        return model.hero[0];
    }

    public static WarriorCard GetSecondHero()
    {
        return model.hero[1];
    }

    /// <summary>
    /// Returns the hero of the card's owner. Cast and Refund use it to charge or refund shadow
    /// energy for items and ally 37.
    /// </summary>
    public static WarriorCard GetHero(WarriorCard card)
    {
        return model.hero[card.ownerSide];
    }

    /// <summary>
    /// Puts the card on its owner's board already exhausted; EndTurn clears that flag later. It
    /// then calls OnSummoned on every item and then every ally of both sides, including the new
    /// card itself, since it was added first.
    /// </summary>
    public static void AddAlly(WarriorCard card)
    {
        model.allies[card.ownerSide].Add(card);
        card.SetExhausted(true);
        for (int i = 0; i < 2; i++)
        {
            for (int j = 0; j < model.items[i].Count; j++)
            {
                model.items[i][j].OnSummoned(card);
            }
        }
        for (int i = 0; i < 2; i++)
        {
            for (int j = 0; j < model.allies[i].Count; j++)
            {
                model.allies[i][j].OnSummoned(card);
            }
        }

        // Protector Cards
        if (card.cardNumber == 40)
            AddProtector(card);
        if (card.cardNumber == 27)
            AddProtector(card);
        if (card.cardNumber == 56)
            AddProtector(card);
    }

    /// <summary>
    /// Removes a protector entry first, using the same card numbers as AddAlly. For a card that is
    /// not an ally the Remove call changes nothing, which lets AddHand and AddGraveyard call this
    /// for any card.
    /// </summary>
    public static void RemoveAlly(WarriorCard card)
    {
        // Protector Cards
        if (card.cardNumber == 40)
            RemoveProtector(card);
        if (card.cardNumber == 27)
            RemoveProtector(card);
        if (card.cardNumber == 56)
            RemoveProtector(card);

        model.allies[card.ownerSide].Remove(card);
    }

    public static int EnemyAlliesCount()
    {
        return model.allies[1 - model.curSide].Count;
    }

    public static WarriorCard GetEnemyAlly(int index)
    {
        return model.allies[1 - model.curSide][index];
    }

    public static int AlliesCount(int side)
    {
        return model.allies[side].Count;
    }

    public static int AlliesCount()
    {
        return model.allies[model.curSide].Count;
    }

    public static WarriorCard GetAlly(int side, int index)
    {
        return model.allies[side][index];
    }

    public static WarriorCard GetAlly(int index)
    {
        return model.allies[model.curSide][index];
    }

    public static bool AlliesContains(WarriorCard card)
    {
        return model.allies[card.ownerSide].Contains(card);
    }

    /// <summary>
    /// Only a Hero card carries items, so null or any other card type yields null. The first
    /// non-exhausted Weapon in the owner's items wins, unless the armor found by GetArmor is number
    /// 164. Example: items [Weapon (exhausted), Armor, Weapon] returns the third entry.
    /// </summary>
    public static WarriorCard GetWeapon(WarriorCard card)
    {
        if (card == null)
            return null;
        if (card.cardType != CardTypeEnum.Hero)
            return null;

        WarriorCard armor = GetArmor(card);
        if (armor != null)
            if (armor.cardNumber == 164) // Mithril Armor ignores weapons
                return null;

        for (int i = 0; i < model.items[card.ownerSide].Count; i++)
        {
            WarriorCard temp = model.items[card.ownerSide][i];
            if (temp.cardType == CardTypeEnum.Weapon && !temp.isExhausted)
                return temp;
        }
        return null;
    }

    /// <summary>
    /// Returns the first non-exhausted Armor in the hero owner's items, or null for a null or
    /// non-Hero card.
    /// </summary>
    public static WarriorCard GetArmor(WarriorCard card)
    {
        if (card == null)
            return null;
        if (card.cardType != CardTypeEnum.Hero)
            return null;

        for (int i = 0; i < model.items[card.ownerSide].Count; i++)
        {
            WarriorCard temp = model.items[card.ownerSide][i];
            if (temp.cardType == CardTypeEnum.Armor && !temp.isExhausted)
                return temp;
        }
        return null;
    }

    /// <summary>
    /// A side keeps one weapon and one armor. Adding a Weapon deals 999 damage to each Weapon
    /// already in the owner's items, and an Armor does the same to each Armor, before the new card
    /// joins the list. Other card types are added with no replacement.
    /// </summary>
    public static void AddItem(WarriorCard card)
    {
        if (card.cardType == CardTypeEnum.Weapon)
        {
            for (int j = 0; j < model.items[card.ownerSide].Count; j++)
            {
                if (model.items[card.ownerSide][j].cardType == CardTypeEnum.Weapon)
                {
                    model.items[card.ownerSide][j].Damage(999);
                }
            }
        }
        else if (card.cardType == CardTypeEnum.Armor)
        {
            for (int j = 0; j < model.items[card.ownerSide].Count; j++)
            {
                if (model.items[card.ownerSide][j].cardType == CardTypeEnum.Armor)
                {
                    model.items[card.ownerSide][j].Damage(999);
                }
            }
        }
        model.items[card.ownerSide].Add(card);
    }

    public static void RemoveItem(WarriorCard card)
    {
        model.items[card.ownerSide].Remove(card);
    }

    public static int EnemyItemsCount()
    {
        return model.items[1 - model.curSide].Count;
    }

    public static WarriorCard GetEnemyItem(int index)
    {
        return model.items[1 - model.curSide][index];
    }

    public static int ItemsCount(int side)
    {
        return model.items[side].Count;
    }

    public static int ItemsCount()
    {
        return model.items[model.curSide].Count;
    }

    public static WarriorCard GetItems(int side, int index)
    {
        return model.items[side][index];
    }

    public static WarriorCard GetItems(int index)
    {
        return model.items[model.curSide][index];
    }

    public static bool ItemsContains(WarriorCard card)
    {
        return model.items[card.ownerSide].Contains(card);
    }
    #endregion

    // ------------
    // Ally & Item
    // ------------
    #region Ally & Item

    public static void AddResource(WarriorCard card)
    {
        // Moves the card from hand to the resource row. SetCard(0, side) then makes it a ready
        // resource, which UpdateAvailableMana counts as one mana.
        RemoveHand(card);
        model.resources[card.ownerSide].Add(card);
        card.SetCard(0, card.ownerSide);

        card.HighlightCard(false);
    }

    public static void RemoveResource(WarriorCard card)
    {
        model.resources[card.ownerSide].Remove(card);
    }

    public static int ResourcesCount()
    {
        return model.resources[model.curSide].Count;
    }

    public static int EnemyResourcesCount()
    {
        return model.resources[1 - model.curSide].Count;
    }

    public static WarriorCard GetResource(int i)
    {
        return model.resources[model.curSide][i];
    }

    public static WarriorCard GetEnemyResource(int i)
    {
        return model.resources[1 - model.curSide][i];
    }

    /// <summary>
    /// Checks the current side's row, not the card owner's row as AlliesContains does.
    /// </summary>
    public static bool ResourcesContains(WarriorCard card)
    {
        return model.resources[model.curSide].Contains(card);
    }

    public static bool EnemyResourcesContains(WarriorCard card)
    {
        return model.resources[1 - model.curSide].Contains(card);
    }
    #endregion

    // ----------------
    // Hand, Deck, ...
    // ----------------
    #region Hand, Deck, ...

    public static void AddHand(WarriorCard card)
    {
        // Adds the card to its owner's hand, then removes it from deck, allies and items. Each
        // Remove does nothing where the card is absent, so this works as a move from any of those
        // zones. Resources and graveyard are left as they are.
        model.hand[card.ownerSide].Add(card);
        RemoveDeck(card);
        RemoveAlly(card);
        RemoveItem(card);
    }

    public static void RemoveHand(WarriorCard card)
    {
        model.hand[card.ownerSide].Remove(card);
    }

    public static int HandCount()
    {
        return model.hand[model.curSide].Count;
    }

    public static int EnemyHandCount()
    {
        return model.hand[1 - model.curSide].Count;
    }

    public static bool HandContains(WarriorCard card)
    {
        return model.hand[card.ownerSide].Contains(card);
    }

    public static bool EnemyHandContains(WarriorCard card)
    {
        return model.hand[1 - model.curSide].Contains(card);
    }

    public static WarriorCard GetHand(int i)
    {
        return model.hand[model.curSide][i];
    }

    public static WarriorCard GetEnemyHand(int i)
    {
        return model.hand[1 - model.curSide][i];
    }

    /// <summary>
    /// Sorts the current side's hand by cardNumber. The key is cardNumber * 10 plus the card's
    /// present index. Example: card 5 at index 2 scores 52 and card 6 at index 0 scores 60, so card
    /// 5 comes first. Equal numbers fall back to list position.
    /// </summary>
    public static void SortHand()
    {
        model.hand[model.curSide].Sort(delegate(WarriorCard o1, WarriorCard o2)
        {
            int v1 = o1.cardNumber * 10 + model.hand[model.curSide].IndexOf(o1);
            int v2 = o2.cardNumber * 10 + model.hand[model.curSide].IndexOf(o2);
            return v1 - v2;
        });
    }

    /// <summary>
    /// Seeds Unity's global generator so a given seed gives a repeatable order. The previous seed
    /// is restored afterwards, so later random calls are not pinned to it.
    /// </summary>
    public static void ShuffleDeck(int seed)
    {
        int s = UnityEngine.Random.seed;
        UnityEngine.Random.seed = seed;
        ShuffleDeck();
        UnityEngine.Random.seed = s;
    }

    /// <summary>
    /// Moves a random remaining card into a new list until the deck is empty, giving a uniform
    /// permutation. The deck slot is then replaced by the new list, so any outside reference to the
    /// old list object is left holding an empty list.
    /// </summary>
    public static void ShuffleDeck()
    {
        List<WarriorCard> copyCards = new List<WarriorCard>();

        while (model.deck[model.curSide].Count > 0)
        {
            int number = UnityEngine.Random.Range(0, model.deck[model.curSide].Count);
            copyCards.Add(model.deck[model.curSide][number]);
            model.deck[model.curSide].RemoveAt(number);
        }

        model.deck[model.curSide] = copyCards;
    }

    public static void AddDeck(WarriorCard card)
    {
        model.deck[card.ownerSide].Add(card);
    }

    public static int DeckCount()
    {
        return model.deck[model.curSide].Count;
    }

    public static int EnemyDeckCount()
    {
        return model.deck[1 - model.curSide].Count;
    }

    public static void RemoveDeck(WarriorCard card)
    {
        model.deck[card.ownerSide].Remove(card);
    }

    public static WarriorCard GetDeck(int i)
    {
        return model.deck[model.curSide][i];
    }

    public static WarriorCard GetEnemyDeck(int i)
    {
        return model.deck[1 - model.curSide][i];
    }

    public static bool DeckContains(WarriorCard card)
    {
        return model.deck[model.curSide].Contains(card);
    }

    public static bool EnemyDeckContains(WarriorCard card)
    {
        return model.deck[1 - model.curSide].Contains(card);
    }

    /// <summary>
    /// Pulls the card out of allies (including protectors), items, resources and hand on its
    /// current owner's side, then files it under originalOwner. Removing before adding keeps a card
    /// already in that graveyard from appearing twice. SetCard then restores its own number and
    /// original owner.
    /// </summary>
    public static void AddGraveyard(WarriorCard card)
    {
        RemoveAlly(card);
        model.items[card.ownerSide].Remove(card);
        model.resources[card.ownerSide].Remove(card);
        model.hand[card.ownerSide].Remove(card);
        model.graveyard[card.originalOwner].Remove(card);
        model.graveyard[card.originalOwner].Add(card);
        card.SetCard(card.cardNumber, card.originalOwner);

        // Detaches the visual from any parent, such as the camera during combat, and resets its
        // scale to 1.
        if (card.gameObject != null)
        {
            card.gameObject.transform.parent = null;
            card.gameObject.transform.localScale = new Vector3(1f, 1f, 1f);
        }
    }

    public static void RemoveGraveyard(WarriorCard card)
    {
        model.graveyard[card.ownerSide].Remove(card);
    }

    public static int GraveyardCount()
    {
        return model.graveyard[model.curSide].Count;
    }

    public static int EnemyGraveyardCount()
    {
        return model.graveyard[1 - model.curSide].Count;
    }

    public static bool GraveyardContains(WarriorCard card)
    {
        return model.graveyard[card.originalOwner].Contains(card);
    }

    public static WarriorCard GetGraveyard(int i)
    {
        return model.graveyard[model.curSide][i];
    }

    public static WarriorCard GetEnemyGraveyard(int i)
    {
        return model.graveyard[1 - model.curSide][i];
    }

    public static int MaxHandSize()
    {
        return model.maxHandSize[model.curSide];
    }

    public static bool CanViewTopCard()
    {
        return model.canViewTopCard[model.curSide];
    }

    public static void SetCanViewTopCard(bool setting)
    {
        model.canViewTopCard[model.curSide] = setting;
    }

    public static bool CanViewEnemyHand()
    {
        return model.canViewEnemyHand[model.curSide];
    }

    /// <summary>
    /// Reads the other side's flag, which says whether the opponent may see the current side's
    /// hand.
    /// </summary>
    public static bool CanEnemyViewEnemyHand()
    {
        return model.canViewEnemyHand[1 - model.curSide];
    }

    public static void SetCanViewEnemyHand(bool setting)
    {
        model.canViewEnemyHand[model.curSide] = setting;
    }
    #endregion

    // -------------
    // Game Logic
    // -------------
    #region Game Logic

    public static void EndTurn()
    {
        GameModel.lockGameState = true;

        // Stamps the multiplayer move time and gives the next turn a 60-unit timer, which Cast
        // extends by 15 for each untargeted cast.
        GameManager.lastMpMove = System.DateTime.Now;
        GameManager.mpTurnTime = 60;

        // End Turn Trigger
        WarriorCard c = GetHero();
        if (c != null)
        {
            c.OnTurnEnd();
            c.SetAbilityExhausted(false);
            c.SetExhausted(false);
        }

        // A trigger may remove cards from the list being walked. When the count changes, i steps
        // back one and the new count is saved, so the card that slid into the current slot is not
        // skipped. Example: with 3 allies, if the one at index 0 dies during OnTurnEnd, the count
        // becomes 2 and i returns to 0, so the former index 1 runs next.
        int l = AlliesCount();
        for (int i = 0; i < AlliesCount(); i++)
        {
            c = GetAlly(i);
            c.OnTurnEnd();
            c.SetAbilityExhausted(false);
            c.SetExhausted(false);
            
            if (l != AlliesCount())
            {
                i--;
                l = AlliesCount();
            }
        }

        l = ItemsCount();
        for (int i = 0; i < ItemsCount(); i++)
        {
            c = GetItems(i);
            c.OnTurnEnd();
            c.SetAbilityExhausted(false);
            c.SetExhausted(false);

            if (l != ItemsCount())
            {
                i--;
                l = ItemsCount();
            }
        }

        // Every resource of the ending side is set back to 0, the ready value, so spent resources
        // at -1 count as mana again.
        for (int i = 0; i < ResourcesCount(); i++)
        {
            GetResource(i).SetCard(0, GetResource(i).ownerSide);
        }

        // Switch Player
        SetCurSide(1 - model.curSide);

        // Turn Start Trigger
        if (GetHero() != null)
            GetHero().OnTurnStart();

        // Same shrink-tolerant walk as above, now over the new current side's allies.
        l = AlliesCount();
        for (int i = 0; i < AlliesCount(); i++)
        {
            GetAlly(i).OnTurnStart();

            if (l != AlliesCount())
            {
                i--;
                l = AlliesCount();
            }
        }

        l = ItemsCount();
        for (int i = 0; i < ItemsCount(); i++)
        {
            GetItems(i).OnTurnStart();

            if (l != ItemsCount())
            {
                i--;
                l = ItemsCount();
            }
        }

        // lockGameState is released before the draw request, because _GameStateActivate would
        // otherwise drop it.
        turnCounter++;
        GameModel.lockGameState = false; 

        // Input is unblocked for the same reason: any positive blockedInputCountdown would make
        // the draw request below be ignored.
        if(game != null)
        {
            game.blockedInput = false;
            game.blockedInputCountdown = 0;
        }

        GameStateActivate(GameStateType.draw);
    }
    #endregion

    // -----------
    // Protector
    // -----------
    #region Protector

    public static void AddProtector(WarriorCard card)
    {
        // Duplicates are not checked, so adding a card twice stores it twice. RemoveProtector then
        // removes only one of the two entries.
        model.protectors[card.ownerSide].Add(card);
    }

    public static bool ProtectorContains(WarriorCard card)
    {
        return model.protectors[card.ownerSide].Contains(card);
    }

    public static void RemoveProtector(WarriorCard card)
    {
        model.protectors[card.ownerSide].Remove(card);
    }

    public static int EnemyProtectorCount()
    {
        return model.protectors[1 - model.curSide].Count;
    }

    #endregion

    // ----------------------
    // GameModel AI methods
    // ----------------------
    #region GameModel AI methods

    /// <summary>
    /// Score game from heroes, resources, hand, allies and items.
    /// </summary>
    /// <returns>Relative score from the Current Side view.</returns>
    public static float GetRelativeScore()
    {
        float score = 0;
        
        // Score each hero
        if (model.hero[0] != null)
            score += (model.hero[0].curHealth) * 5;
        if (model.hero[1] != null)
            score -= (model.hero[1].curHealth) * 5;

        // Score resources
        score += model.resources[0].Count * 2;
        score -= model.resources[1].Count * 2;

        // Score hand
        score += model.hand[0].Count;
        score -= model.hand[1].Count;

        // The current side is saved because each ally's CanAttack is checked with the side
        // switched to that ally's owner. The saved side is restored after both loops.
        int curSide = GameModel.CurSide();

        // Score each ally's health
        GameModel.SetCurSide(0);
        for (int i = 0; i < model.allies[0].Count; i++)
        {
            WarriorCard c = model.allies[0][i];
            if (c.curHealth > 0)
            {
                score += c.curHealth;
                score += c.castCost;

                // Exhaustion is cleared only for the CanAttack check and put back at once, so an
                // ally that already attacked still scores its attack.
                bool e = c.isExhausted;

                c.isExhausted = false;
                if (c.CanAttack())
                    score += c.attack;

                c.isExhausted = e;
            }
        }
        GameModel.SetCurSide(1);
        for (int i = 0; i < model.allies[1].Count; i++)
        {
            WarriorCard c = model.allies[1][i];
            if (c.curHealth > 0)
            {
                score -= c.curHealth;
                score -= c.castCost;

                bool e = c.isExhausted;

                c.isExhausted = false;
                if (c.CanAttack())
                    score -= c.attack;

                c.isExhausted = e;
            }
        }


        GameModel.SetCurSide(curSide);

        // Score each item's castcost
        for (int i = 0; i < model.items[0].Count; i++)
        {
            WarriorCard card = model.items[0][i];
            if (card.cardType == CardTypeEnum.Armor)
                score += card.castCost;

            if (card.cardType == CardTypeEnum.Weapon)
                score += card.castCost;
        }
        for (int i = 0; i < model.items[1].Count; i++)
        {
            WarriorCard card = model.items[1][i];
            if (card.cardType == CardTypeEnum.Armor)
                score -= card.castCost;

            if (card.cardType == CardTypeEnum.Weapon)
                score -= card.castCost;
        }

        // Side 0's loss is checked first, so when both heroes are at 0 or below the score falls by
        // 999.
        if (model.hero[0] != null && model.hero[0].curHealth <= 0)
            score -= 999;
        else if (model.hero[1] != null && model.hero[1].curHealth <= 0)
            score += 999;

        // Modify relative score
        if (CurSide() != 0)
            score *= -1;

        return score;
    }
    #endregion

    // ---------------------
    // GameStateActivate...
    // ---------------------
    #region GameStateActivate...

    /// <summary>
    /// Changes the current gamestate to newState
    /// </summary>
    /// <param name="newState">GameStateType</param>
    public static void GameStateActivate(GameStateType newState)
    {
        model._GameStateActivate(newState, false);
    }

    /// <summary>
    /// A non-forced change of game state, only used for active turn changes such as UpdateTargets()
    /// </summary>
    /// <param name="newState">GameStateType</param>
    /// <param name="softChange">Soft change</param>
    public static void GameStateActivate(GameStateType newState, bool softChange)
    {
        model._GameStateActivate(newState, softChange);
    }

    /// <summary>
    /// Every state change passes through here. Non-final requests are dropped while input is
    /// counting down, an attack is running or lockGameState is set; victory, defeat and tie pass
    /// those gates. It then clears highlights, refreshes the hand, applies the winner rules and
    /// switches state. It finally resets stateTime and runs the entry work of the resulting state.
    /// </summary>
    private void _GameStateActivate(GameStateType newState, bool softChange)
    {
        if (game != null)
        {
            // The controllers are paused for half a second even when the request is then rejected
            // below.
            game.PauseControllers(0.5f);
        }
        if (game != null)
        {
            if (game.blockedInputCountdown > 0 &&
                newState != GameStateType.victory &&
                newState != GameStateType.defeat &&
                newState != GameStateType.tie)
            {
                return;
            }
        }
        if (doingAttackAnimation &&
            newState != GameStateType.victory &&
            newState != GameStateType.defeat &&
            newState != GameStateType.tie)
        {
            return;
        }
        if (lockGameState &&
            newState != GameStateType.victory &&
            newState != GameStateType.defeat &&
            newState != GameStateType.tie)
        {
            return;
        }

        // From here on, a request that ends early still leaves highlights cleared and the hand
        // refreshed.
        UnhighlightCards();
        
        if (game != null)
        {
            game.HideCard();
            game.UpdateHand();
        }
        int curSide = CurSide();

        #region Determine winner

        // Once a side has won or lost, only the opposite result is accepted, and it becomes a tie.
        // For example, defeat followed by a victory request gives tie, and any other request is
        // ignored. A tie accepts nothing further.
        if (gameState == GameStateType.defeat)
            if (newState == GameStateType.victory)
                newState = GameStateType.tie;
            else
                return;
        if (gameState == GameStateType.victory)
            if (newState == GameStateType.defeat)
                newState = GameStateType.tie;
            else
                return;
        if (gameState == GameStateType.tie)
            return;
        #endregion

        // Change GameState
        #region Change GameState

        if (softChange)
        {
            // A soft change takes effect only from action or target. In sacrifice it refills
            // highlights with the whole hand, which were just cleared above, and stops. In any
            // other state it just stops, so stateTime is not reset.
            if (gameState == GameStateType.action || gameState == GameStateType.target)
            {
                gameState = newState;
            }
            else
            {
                if (gameState == GameStateType.sacrifice)
                {
                    if (curSide == 0)
                    {
                        for (int i = 0; i < HandCount(); i++)
                            highlightedCards.Add(GetHand(i));
                        if (game != null)
                            game.HighlightCards();
                    }
                    else
                    {
                        for (int i = 0; i < HandCount(); i++)
                            highlightedCards.Add(GetHand(i));
                    }
                }
                return;
            }
        }
        else
        {
            gameState = newState;
        }
        #endregion

        // Reset for every applied change; Update measures the delay of each state from this.
        stateTime = 0;
        switch (gameState)
        {
            // ----------
            // waiting
            // ----------
            #region waiting
            case GameStateType.waiting:
                {
                    if (game != null)
                        CameraControl.MoveCamera(CameraControl.CameraPosition.All);
                    break;
                }
            #endregion

            // --------------
            // initializing
            // --------------
            #region initializing
            case GameStateType.initializing:
                {
                    turnCounter = 0;
                    if (game != null)
                        CameraControl.MoveCamera(CameraControl.CameraPosition.All);

                    // Offline, or with a match id of 0, the starting side is random. Otherwise it
                    // is mid % 2, flipped for the client whose player name equals Name2. Example:
                    // mid 7 gives 1, and the Name2 client uses 0.
                    if (game == null || GameManager.mid == 0)
                        SetCurSide(UnityEngine.Random.Range(0, 2));
                    else
                    {
                        int cs = GameManager.mid % 2;

                        if (GameManager.mp.Name2 == GameManager.Instance.player.name)
                        {
                            cs = 1 - cs;
                        }

                        SetCurSide(cs);
                    }

                    break;
                }
            #endregion

            // ---------
            // dealing
            // ---------
            #region dealing
            case GameStateType.dealing:
                {
                    if (game != null)
                        CameraControl.MoveCamera(CameraControl.CameraPosition.All);
                    break;
                }
            #endregion

            // ------
            // draw
            // ------
            #region draw
            case GameStateType.draw:
                {
                    if (game != null)
                    {
                        if (curSide == 0)
                            CameraControl.MoveCamera(CameraControl.CameraPosition.Player);
                        else
                            CameraControl.MoveCamera(CameraControl.CameraPosition.Enemy);

                        UpdateAvailableMana();
                    }
                    // Skipped while turnCounter is still 0. On later turns the hero gains one
                    // shadow energy and the current side draws a card.
                    if (turnCounter > 0)
                    {
                        if (GetHero() != null)
                            GetHero().SetShadowEnergy(GetHero().shadowEnergy + 1);

                        Draw(curSide);
                    }
                    break;
                }
            #endregion

            // ------------
            // sacrifice
            // ------------
            #region sacrifice
            case GameStateType.sacrifice:
                {
                    if (game != null)
                    {
                        if (curSide == 0)
                            CameraControl.MoveCamera(CameraControl.CameraPosition.Hand);
                        else
                            CameraControl.MoveCamera(CameraControl.CameraPosition.Enemy);
                    }

                    // Every hand card becomes a sacrifice candidate. Only side 0 gets visible
                    // highlighting and help; side 1's list is filled without display.
                    if (curSide == 0)
                    {
                        for (int i = 0; i < HandCount(); i++)
                            highlightedCards.Add(GetHand(i));
                        if (game != null)
                        {
                            game.HighlightCards();

                            // The help shown depends on the row. An empty row gets sacrifice help,
                            // exactly one resource gets sacrificeMore, and more than 5 resources
                            // or fewer than 3 hand cards gets sacrificeSkip.
                            if (ResourcesCount() == 0)
                                game.ShowHelp(HeaderMenu.HelpID.sacrifice);

                            if (ResourcesCount() == 1)
                                game.ShowHelp(HeaderMenu.HelpID.sacrificeMore);

                            if (ResourcesCount() > 5 || HandCount() < 3)
                                game.ShowHelp(HeaderMenu.HelpID.sacrificeSkip);
                        }
                    }
                    else
                    {
                        for (int i = 0; i < HandCount(); i++)
                            highlightedCards.Add(GetHand(i));
                    }

                    break;
                }
            #endregion

            // ----------
            // action
            // ----------
            #region action
            case GameStateType.action:
                {
                    // Rebuilds highlights by the same rules as GetActionReadyCards, except for
                    // allies. Here card 37 passes the cost check outright, while
                    // GetActionReadyCards compares its cost with the hero's shadow energy.
                    CameraControl.MoveCamera(CameraControl.CameraPosition.All);
                    UpdateAvailableMana();

                    for (int i = 0; i < HandCount(); i++)
                    {
                        if (GetHand(i).castCost <= availableMana && GetHand(i).CanCast())
                            highlightedCards.Add(GetHand(i));
                    }

                    // Attackers are offered only when at least one legal target exists.
                    if (GetAttackTargets(false).Count > 0)
                    {
                        for (int i = 0; i < AlliesCount(); i++)
                            if (GetAlly(i).CanAttack())
                                highlightedCards.Add(GetAlly(i));
                        if (GetHero() != null)
                            if (GetHero().CanAttack())
                                highlightedCards.Add(GetHero());
                    }
                    if (GetHero() != null)
                        if (GetHero().AbilityCost() <= GetHero().shadowEnergy && GetHero().CanUseAbility())
                            highlightedCards.Add(GetHero());
                    // Weapons and armor pay for abilities from the hero's shadow energy, and any
                    // other item pays from available mana. This matches how Cast charges them.
                    for (int i = 0; i < ItemsCount(); i++)
                    {
                        if (GetItems(i).cardType == CardTypeEnum.Armor ||
                            GetItems(i).cardType == CardTypeEnum.Weapon)
                        {
                            if
                                (
                                GetItems(i).AbilityCost() <= GetHero().shadowEnergy &&
                                GetItems(i).CanUseAbility()
                                )
                            {
                                highlightedCards.Add(GetItems(i));
                            }
                        }
                        else if
                        (
                        GetItems(i).AbilityCost() <= availableMana &&
                        GetItems(i).CanUseAbility()
                        )
                        {
                            highlightedCards.Add(GetItems(i));
                        }
                    }
                    for (int i = 0; i < AlliesCount(); i++)
                    {
                        if
                        (
                        (GetAlly(i).cardNumber == 37 || GetAlly(i).AbilityCost() <= availableMana) &&
                        GetAlly(i).CanUseAbility()
                        )
                        {
                            highlightedCards.Add(GetAlly(i));
                        }
                    }

                    if (curSide == 0)
                    {
                        if (game != null)
                        {
                            game.HighlightCards();
                            if (highlightedCards.Count == 0)
                                game.ShowHelp(HeaderMenu.HelpID.action0);
                            else
                                game.ShowHelp(HeaderMenu.HelpID.action1);
                        }
                    }

                    break;
                }
            #endregion
            // --------
            // target
            // --------
            #region target
            case GameStateType.target:
                {
                    if (game != null)
                        if (curSide == 0)
                            game.ShowHelp(HeaderMenu.HelpID.target);
                    break;
                }
            #endregion

            // ---------
            // discard
            // ---------
            #region discard
            case GameStateType.discard:
                {
                    // At discard the camera moves to the opposite side, the one about to take its
                    // turn.
                    if (game != null)
                    {
                        if (curSide == 0)
                            CameraControl.MoveCamera(CameraControl.CameraPosition.Enemy);
                        else
                            CameraControl.MoveCamera(CameraControl.CameraPosition.Player);
                    }
                    break;
                }
            #endregion
        }
    }
    #endregion

    // ---------------
    // Draw, Shuffle
    // ---------------
    #region Shuffle, Draw

    public static void ShuffleList(List<int> cards)
    {
        List<int> cList = new List<int>();
        int number = 0;
        while (cards.Count > 0)
        {
            number = UnityEngine.Random.Range(0, cards.Count);
            cList.Add(cards[number]);
            cards.RemoveAt(number);
        }
        for (int i = 0; i < cList.Count; i++)
        {
            cards.Add(cList[i]);
        }
    }

    /// <summary>
    /// Draws the top (last) card of a side's deck into that side's hand. It temporarily switches
    /// curSide so the current-side helpers read that side, and restores it on every exit. A hand at
    /// the limit draws nothing; an empty deck deals 1 damage to the hero instead.
    /// </summary>
    public static void Draw(int side)
    {
        int curSide = CurSide();
        SetCurSide(side);
        #region Sanity checks
        // Only a hand exactly at the limit stops the draw.
        if (HandCount() == MaxHandSize())
        {
            SetCurSide(curSide);
            return;
        }

        // Drawing from an empty deck burns the hero.
        if (DeckCount() == 0)
        {
            if (GetHero() != null)
                GetHero().Damage(1, 0.1f);
            SetCurSide(curSide);
            return;
        }
        #endregion

        // Set Card properties
        int index = DeckCount() - 1;
        WarriorCard card = GetDeck(index);
        // AddHand also removes the card from the deck, so the next draw takes the new last
        // element.
        AddHand(card);
        if (card.gameObject != null)
        {
            // Only side 0's drawn card is rotated, and only when not observing. Every drawn card
            // that has a visual is raised by 2 units.
            if (CurSide() == 0 && !GameManager.mp.IsObserving)
                sTween.rotateBy(card.gameObject, 0.5f, 0, 0, 0, -0.5f);
            Vector3 temp = card.gameObject.transform.position;
            temp.y += 2;
            card.gameObject.transform.position = temp;
        }


        if (game != null)
            game.UpdateHand();

        SetCurSide(curSide);
    }

    /// <summary>
    /// Recounts mana from scratch, one per current-side resource whose cardNumber is 0. Example:
    /// resources numbered 0, -1, 0 give 2.
    /// </summary>
    public static void UpdateAvailableMana()
    {
        availableMana = 0;
        for (int i = 0; i < ResourcesCount(); i++)
        {
            if (GetResource(i).cardNumber == 0)
                availableMana++;
        }
    }
    #endregion

    // -------------
    // Attack
    // -------------
    #region Attack

    public static List<WarriorCard> GetAttackTargets(bool doHighlight)
    {
        List<WarriorCard> tempCards = new List<WarriorCard>();

        bool cont = true;
        if (GetEnemyHero() == null)
            cont = false;
        else if (GetEnemyHero().isCanBeAttacked == false || !GetEnemyHero().CanBeTargeted())
            cont = false;
        else if (GetEnemyHero().stealthCountdown > 0)
            cont = false;
        if (cont)
            tempCards.Add(GetEnemyHero());

        for (int i = 0; i < EnemyAlliesCount(); i++)
        {
            WarriorCard t = GetEnemyAlly(i);
            cont = true;
            if (EnemyProtectorCount() > 0)
                if (!ProtectorContains(t))
                    cont = false;

            if (cont)
                if (t.CanBeTargeted() && t.isCanBeAttacked && t.stealthCountdown == 0)
                    tempCards.Add(t);
        }

        if (doHighlight)
        {
            highlightedCards = new List<WarriorCard>(tempCards);
            if (game != null)
                game.HighlightCards();
        }

        return tempCards;
    }
    #endregion
    
    // ----------
    // Unhighlight, Update
    // ----------
    #region

    public static void UnhighlightCards()
    {
        for (int i = 0; i < highlightedCards.Count; i++)
        {
            highlightedCards[i].HighlightCard(false);
        }
        highlightedCards.Clear();
    }

    /// <summary>
    /// Per-frame driver. It advances the encrypted store and stateTime, then runs the timed work of
    /// the current state. Each delay compares stateTime to a threshold and calls GameStateActivate,
    /// which resets stateTime for the next state.
    /// </summary>
    public static void Update(float deltaTime)
    {
        model.data.Update(deltaTime);

        // Freezing the timer during an attack keeps timed transitions from firing mid-combat.
        if (!doingAttackAnimation)
            stateTime += deltaTime;

        switch (CurGameState())
        {
            // ----------
            // waiting
            // ----------
            #region waiting

            case GameStateType.waiting:
                {
                    // Start MP game if possible
                    if (GameManager.mp.Name2 != string.Empty)
                        game.StartMPGame();
                    else
                    {
                        // Pings the lobby on the first frame flagged firstPing, then every 5
                        // seconds, by zeroing stateTime after each ping.
                        if (game.firstPing || stateTime > 5)
                        {
                            game.firstPing = false;
                            GameManager.LobbyPing();
                            stateTime = 0;
                        }
                    }

                    break;
                }
            #endregion

            // --------------
            // initializing
            // --------------
            #region initializing

            case GameStateType.initializing:
                {
                    if (stateTime > 2f)
                        GameStateActivate(GameStateType.dealing);

                    break;
                }
            #endregion

            // ----------
            // dealing
            // ----------
            #region dealing

            case GameStateType.dealing:
                {
                    // Deals one card to each side per 0.5 seconds of stateTime until the current
                    // side holds 6, catching up if one frame spans several steps. Subtracting 0.5
                    // keeps the remainder; for example, 1.2 deals two rounds and leaves 0.2. After
                    // dealing ends, stateTime passing 1 starts sacrifice.
                    if (HandCount() < 6)
                    {
                        while (stateTime >= 0.5f && HandCount() < 6)
                        {
                            Draw(0);
                            Draw(1);
                            stateTime -= 0.5f;
                        }
                    }

                    if (stateTime > 1f)
                        GameStateActivate(GameStateType.sacrifice);


                    break;
                }
            #endregion

            // ------------
            // Draw
            // ------------
            #region Draw

            case GameStateType.draw:
                {
                    // After a 1-second pause, and never during an attack, queued attacks resolve
                    // one per pause. When the queue is empty, the turn moves on to sacrifice.
                    if (stateTime > 1)
                        if (!doingAttackAnimation)
                        {
                            if (model.queuedAttackers.Count > 0)
                            {
                                // A queued attack runs only if the attacker is still an ally. If
                                // its target is not, a replacement is taken from the current
                                // side's allies other than the attacker. The index is mid, or qid
                                // when mid is 0, modulo the candidate count; for example, mid 7
                                // with 3 candidates picks index 1.
                                if (AlliesContains(model.queuedAttackers[0]))
                                {
                                    if (AlliesContains(model.queuedTargets[0]))
                                    {
                                        Attack(model.queuedAttackers[0], model.queuedTargets[0]);
                                    }
                                    else
                                    {
                                        List<WarriorCard> aa = new List<WarriorCard>();
                                        for (int i = 0; i < AlliesCount(); i++)
                                        {
                                            if (GetAlly(i) != model.queuedAttackers[0])
                                            {
                                                aa.Add(GetAlly(i));
                                            }
                                        }

                                        if (aa.Count > 0 && model.queuedAttackers[0].CanAttack())
                                        {
                                            int randAa = 0;
                                            if (GameManager.mid != 0)
                                                randAa = GameManager.mid % aa.Count;
                                            else
                                                randAa = GameManager.qid % aa.Count;
                                            Attack(model.queuedAttackers[0], aa[randAa]);
                                        }
                                    }
                                }
                                // The head entry is dropped whether or not it led to an attack,
                                // and the timer restarts for the next one.
                                stateTime = 0;
                                model.queuedAttackers.RemoveAt(0);
                                model.queuedTargets.RemoveAt(0);
                            }
                            else
                            {
                                GameStateActivate(GameStateType.sacrifice);
                            }
                        }

                    break;
                }
            #endregion

            // -------------------
            // discard
            // -------------------
            #region discard

            case GameStateType.discard:
                {
                    // After 1 second of discard the turn ends, and EndTurn requests draw for the
                    // other side.
                    if (stateTime > 1)
                        EndTurn();

                    break;
                }
            #endregion

            // -------------------
            // victory
            // -------------------
            #region victory

            case GameStateType.victory:
                {
                    // Returns instead of breaking. After 1 second with a scene attached, the
                    // result scene loads and exiting is set.
                    if (stateTime > 1 && game != null)
                    {
                        GameManager.LoadScene("Victory");
                        game.exiting = true;
                    }

                    return;
                }
            #endregion

            // -------------------
            // defeat
            // -------------------
            #region defeat

            case GameStateType.defeat:
                {
                    if (stateTime > 1 && game != null)
                    {
                        GameManager.LoadScene("Defeat");
                        game.exiting = true;
                    }

                    return;
                }
            #endregion

            // -------------------
            // tie
            // -------------------
            #region tie

            case GameStateType.tie:
                {
                    if (stateTime > 1 && game != null)
                    {
                        GameManager.LoadScene("Draw");
                        game.exiting = true;
                    }

                    return;
                }
            #endregion
        }
    }
    #endregion

    // -----------------
    // Cast, Attacking
    // -----------------
    #region Cast, Attacking
    /// <summary>Pays back what Cast took for a cancelled cast (the card goes back to hand) or ability: shadow energy or the spent resources.</summary>
    public static void Refund(WarriorCard card)
    {
        // A card counts as an ability use if it is an ally, the current hero, or an item; anything
        // else goes back to hand and has its cast cost refunded. Shadow-energy costs return to the
        // owner's hero. Other costs turn spent resources (-1) back to 0, one per cost point,
        // stopping when the cost or the row runs out.
        bool ability = AlliesContains(card) || GetHero() == card || ItemsContains(card);
        if (!ability)
            AddHand(card);
        int cost = ability ? card.AbilityCost() : card.castCost;
        if (ability && (card.cardNumber <= 20 || card.cardType == CardTypeEnum.Weapon || card.cardType == CardTypeEnum.Armor || card.cardNumber == 37))
            GetHero(card).SetShadowEnergy(GetHero(card).shadowEnergy + cost);
        else
        {
            for (int i = 0; i < ResourcesCount() && cost > 0; i++)
                if (GetResource(i).cardNumber == -1) { GetResource(i).SetCard(0, CurSide()); cost--; }
            UpdateAvailableMana();
        }
    }

    /// <summary>
    /// Pays for a card and starts its effect. A card in its owner's hand is cast for castCost; any
    /// other card is an ability use costing AbilityCost. With no targets needed the effect fires
    /// now and action is re-entered. Otherwise the card becomes attacker and target state begins
    /// with its valid targets highlighted.
    /// </summary>
    public static void Cast(WarriorCard card)
    {
        int curSide = CurSide();

        if (game != null)
        {
            game.clickedCard = null;
        }

        isAbility = false;

        int cost;
        if (HandContains(card))
        {
            RemoveHand(card);
            isAbility = false;
            cost = card.castCost;
        }
        else
        {
            isAbility = true;
            cost = card.AbilityCost();
        }

        int counter = 0;
        // Payment source: a card numbered 20 or lower pays from its own shadow energy, and
        // weapons, armor and card 37 pay from their owner's hero. Everything else with a positive
        // cost spends resources.
        if (isAbility && card.cardNumber <= 20)
        {
            card.SetShadowEnergy(card.shadowEnergy - cost);
        }
        else if (isAbility && (card.cardType == CardTypeEnum.Weapon ||
            card.cardType == CardTypeEnum.Armor))
        {
            GetHero(card).SetShadowEnergy(GetHero(card).shadowEnergy - cost);
        }
        else if (isAbility && card.cardNumber == 37)
        {
            GetHero(card).SetShadowEnergy(GetHero(card).shadowEnergy - cost);
        }
        else if (cost > 0)
        {
            // Marks up to cost ready resources as spent (-1), from first to last. If fewer are
            // ready, all ready ones are spent and the rest of the cost is not charged. Example:
            // cost 2 with resources [0, -1, 0, 0] marks indices 0 and 2.
            for (int i = 0; i < ResourcesCount(); i++)
            {
                if (GetResource(i).cardNumber == 0)
                {
                    GetResource(i).SetCard(-1, curSide);
                    counter++;
                    if (counter == cost)
                        break;
                }
            }

            UpdateAvailableMana();
        }

        if (card.gameObject != null)
        {
            Vector3 temp = card.gameObject.transform.position;
            temp.y += 0.1f;
            // Spawns the Activated prefab just above the card and parents it to the card.
            GameObject go = (GameObject)GameObject.Instantiate(Resources.Load("Activated"), temp, card.gameObject.transform.rotation);
            go.transform.parent = card.gameObject.transform;
        }


        float pauseTime = 1f;
        if (game != null)
            game.UpdateHand(curSide, pauseTime, false);

        highlightedCards.Remove(card);
        card.HighlightCard(false);

        // Choose Targeted Cards
        targetsNeeded = card.NumberOfTargets();
        // An ability use replaces the cast target count with the ability's own.
        if (isAbility)
        {
            targetsNeeded = card.NumberOfAbilityTargets();
        }

        if (targetsNeeded > 1)
            isMultipleTargets = true;
        else
            isMultipleTargets = false;

        // With no targets, 15 units are added to the multiplayer turn timer and the effect runs at
        // once. Re-entering action then recomputes highlights for the changed board.
        if (targetsNeeded == 0)
        {
            GameManager.mpTurnTime += 15;

            if (isAbility)
                card.OnUseAbility(card);
            else
                card.OnCast();

            GameStateActivate(GameStateType.action);
        }
        else
        {
            if (isAbility)
            {
                attacker = card;
                targetsPicked = 0;
                card.StartTargeting();

                // Target state is entered before highlightedCards is assigned, because the state
                // change clears highlights; assigning first would lose them.
                GameStateActivate(GameStateType.target);
                highlightedCards = card.GetAbilityTargets();
            }
            else
            {
                attacker = card;
                targetsPicked = 0;
                card.StartTargeting();

                GameStateActivate(GameStateType.target);
                highlightedCards = card.GetTargets();
            }

            if (game != null)
                game.HighlightCards();
        }
    }

    public static void QueueAttack(WarriorCard _attacker, WarriorCard _target)
    {
        model.queuedAttackers.Add(_attacker);
        model.queuedTargets.Add(_target);
    }

    /// <summary>
    /// Runs one combat. Without a scene, or on a simulation copy, both passes run at once: the
    /// attacker's strike (Part1), then the target's reply (Part2). A target with isDefender strikes
    /// first instead. In a live scene input is blocked and a coroutine plays the same sequence with
    /// animations, ending in cleanup.
    /// </summary>
    public static void Attack(WarriorCard _attacker, WarriorCard _target)
    {
        attacker = _attacker;
        target = _target;

        // Setup runs on both paths. It sets doingAttackAnimation, which only _Attack_Cleanup
        // clears.
        model._Attack_Setup();

        if (game == null || isSimulating)
        {
            if (_target.isDefender)
            {
                model._Attack_Part2();
                model._Attack_Part1();
            }
            else
            {
                model._Attack_Part1();
                model._Attack_Part2();
            }

            model._Attack_Cleanup();

            return;
        }

        game.BlockInput(true);

        game.StartCoroutine(model._DoAttackAnimation());
    }

    /// <summary>
    /// Captures the four items. GetWeapon already returns no weapon behind armor 164, and the
    /// checks here repeat that for the captured pair. In a live, non-simulated scene it tweens both
    /// cards to camera-parented attack spots over 0.5 s and lays out each side's weapon and armor
    /// beside their card.
    /// </summary>
    private void _Attack_Setup()
    {
        if (game != null)
        {
            game.HideCard();
        }

        doingAttackAnimation = true;
        abortCombat = false;

        UnhighlightCards();

        attackerArmor = GetArmor(attacker);
        attackerWeapon = GetWeapon(attacker);
        targetArmor = GetArmor(target);
        targetWeapon = GetWeapon(target);

        if(attackerArmor != null)
        {
            // Mithril Armor
            if (attackerArmor.cardNumber == 164)
                attackerWeapon = null;
        }
        if (targetArmor != null)
        {
            // Mithril Armor
            if (targetArmor.cardNumber == 164)
                targetWeapon = null;
        }

        if (game != null && !isSimulating)
        {
            sTween.stop(attacker.gameObject);
            sTween.stop(target.gameObject);

            attacker.gameObject.transform.parent = Camera.main.transform;
            target.gameObject.transform.parent = Camera.main.transform;

            sTween.moveTo(attacker.gameObject, 0.5f, 0, CameraControl.GetAttackPos(attacker, true));
            sTween.rotateTo(attacker.gameObject, 0.5f, 0, 90f, 180f, 0);
            sTween.scaleTo(attacker.gameObject, 0.5f, 0, Vector3.one);

            sTween.moveTo(target.gameObject, 0.5f, 0, CameraControl.GetAttackPos(target, false));
            sTween.rotateTo(target.gameObject, 0.5f, 0, 90f, 180f, 0);
            sTween.scaleTo(target.gameObject, 0.5f, 0, Vector3.one);

            if (attackerWeapon != null)
            {
                attackerWeapon.gameObject.transform.parent = attacker.gameObject.transform;
                sTween.moveTo(attackerWeapon.gameObject, 0.5f, 0, 4, -0.5f, 0);
                sTween.rotateTo(attackerWeapon.gameObject, 0.5f, 0, 0, 0, 0);
                sTween.scaleTo(attackerWeapon.gameObject, 0.5f, 0, Vector3.one);
            }
            if (attackerArmor != null)
            {
                attackerArmor.gameObject.transform.parent = attacker.gameObject.transform;
                sTween.moveTo(attackerArmor.gameObject, 0.5f, 0, -5, -0.5f, 0);
                sTween.rotateTo(attackerArmor.gameObject, 0.5f, 0, 0, 0, 0);
                sTween.scaleTo(attackerArmor.gameObject, 0.5f, 0, Vector3.one);
            }

            if (targetWeapon != null)
            {
                targetWeapon.gameObject.transform.parent = target.gameObject.transform;
                sTween.moveTo(targetWeapon.gameObject, 0.5f, 0, 4, -0.5f, 0);
                sTween.rotateTo(targetWeapon.gameObject, 0.5f, 0, 0, 0, 0);
                sTween.scaleTo(targetWeapon.gameObject, 0.5f, 0, Vector3.one);
            }
            if (targetArmor != null)
            {
                targetArmor.gameObject.transform.parent = target.gameObject.transform;
                sTween.moveTo(targetArmor.gameObject, 0.5f, 0, -5, -0.5f, 0);
                sTween.rotateTo(targetArmor.gameObject, 0.5f, 0, 0, 0, 0);
                sTween.scaleTo(targetArmor.gameObject, 0.5f, 0, Vector3.one);
            }
        }
    }

    /// <summary>
    /// The attacker's damage pass. Damage is attacker.attack plus weapon attack and bonuses, minus
    /// target armor defense and reductions, floored at 0. Example: attack 3, weapon 2 and armor
    /// defense 1 with no bonuses or reductions deal 4.
    /// </summary>
    private void _Attack_Part1()
    {
        attackPart = 1;
        if (abortCombat)
            return;
        // A dead attacker deals nothing. This matters when a defender struck first and killed it.
        if (attacker.curHealth <= 0 || GraveyardContains(attacker))
            return;

        // Set Variables
        int tempTargetHealth = target.curHealth;
        int atk = attacker.attack;
        if (attackerWeapon != null)
        {
            atk += attackerWeapon.attack;

            if (attackerWeapon.cardNumber == 184)
            {
                attackerWeapon.OnSpecialCase();
            }

            // The weapon's bonus is asked with the running total, then the attacker's bonus, so
            // each sees what came before.
            atk += GetAttackDamageIncrease(attackerWeapon, atk);
            // Each attack costs the weapon one durability. At 0 or below its visual is unparented
            // and moved below the attacker.
            attackerWeapon.DecreaseDurability();
            if (attackerWeapon.durability <= 0)
            {
                if (attackerWeapon.gameObject != null)
                {
                    attackerWeapon.gameObject.transform.parent = null;
                    Vector3 temp = attacker.gameObject.transform.position;
                    temp.y -= 0.5f;
                    sTween.moveTo(attackerWeapon.gameObject, 0.5f, 1f, temp);
                }
            }
        }
        atk += GetAttackDamageIncrease(attacker, atk);

        // Armor defense comes off before reductions. Armor 162 freezes the attacker for 2, and
        // armor 163 deals 1 damage back to it. Armor reductions are skipped only when the
        // attacker's weapon is number 197.
        if (targetArmor != null)
        {
            atk -= targetArmor.defense;

            if (targetArmor.cardNumber == 162)
            {
                attacker.Freeze(2);
            }
            else if (targetArmor.cardNumber == 163)
            {
                attacker.Damage(1, 0.1f, target);
            }
            if (attackerWeapon != null)
            {
                // Uprooted Tree Exception
                if (attackerWeapon.cardNumber == 197)
                {
                    Debug.Log("Do not reduce damage done by Uprooted Tree.");
                }
                else
                {
                    atk -= GetAttackDamageReduction(targetArmor, atk);
                }
            }
            else
            {
                atk -= GetAttackDamageReduction(targetArmor, atk);
            }

            targetArmor.DecreaseDurability();
            if (targetArmor.durability <= 0)
            {
                if (targetArmor.gameObject != null)
                {
                    targetArmor.gameObject.transform.parent = null;
                    Vector3 temp = target.gameObject.transform.position;
                    temp.y -= 0.5f;
                    sTween.moveTo(targetArmor.gameObject, 0.5f, 1f, temp);
                }
            }
        }
        atk -= GetAttackDamageReduction(target, atk);

        if (atk < 0)
            atk = 0;
        target.Damage(atk, 0, attacker);

        // Card Effects

        atk = tempTargetHealth - target.curHealth;
        // atk now holds the health actually lost. The on-hit effects below need real damage, so a
        // fully blocked hit triggers none of them.
        if (atk > 0)
        {
            if (attacker.cardNumber == 10 && target.cardNumber <= 20)
            {
                attacker.OnSpecialCase();
            }
            if (attacker.cardNumber == 14 && target.cardNumber <= 20 && GetEnemyHero().cardNumber == 10)
            {
                attacker.OnSpecialCase();
            }
            if (attackerWeapon != null)
            {
                for (int i = 0; i < attackerWeapon.attachedCards.Count; i++)
                {
                    if (attackerWeapon.attachedCards[i].cardNumber == 104)
                    {
                        target.Poison();
                    }
                }
            }
            // Signet Ring Effect (Attacker)
            if (attackerArmor != null)
            {
                // Needs a target numbered 20 or lower and room in the current hand. The taken card
                // is the enemy hand card at mid (or qid) modulo enemy hand size; for example, mid
                // 10 with 4 cards takes index 2. Its ownerSide is switched to the current side and
                // it is added to that hand.
                if
                (
                attackerArmor.cardNumber == 166 &&
                target.cardNumber <= 20 &&
                HandCount() < MaxHandSize() &&
                EnemyHandCount() > 0
                )
                {
                    int r = 0;
                    if (GameManager.mid != 0)
                        r = GameManager.mid % EnemyHandCount();
                    else
                        r = GameManager.qid % EnemyHandCount();
                    WarriorCard c = GetEnemyHand(r);
                    RemoveHand(c);
                    c.ownerSide = CurSide();
                    AddHand(c);

                }
            }
            if (attackerWeapon != null)
            {
                if (target.cardType == CardTypeEnum.Hero && attackerWeapon.cardNumber == 195)
                {
                    attackerWeapon.OnSpecialCase();
                }
            }
            if (targetArmor != null)
            {
                if (targetArmor.cardNumber == 177)
                {
                    targetArmor.OnSpecialCase();
                }
                // Armor 172 lowers an Ally attacker's base attack by 1, never below 0, and
                // recomputes its attack.
                if (targetArmor.cardNumber == 172 && attacker.cardType == CardTypeEnum.Ally)
                {
                    if (attacker.baseAttack > 0)
                        attacker.baseAttack--;
                    attacker.UpdateAttack();
                }
            }
        }

        // Kill effects: weapon 185 fires its special case. Weapon 199 gains 1 base attack when a
        // wielder numbered 20 or lower kills an Ally.
        if (target.curHealth <= 0 || GraveyardContains(target))
        {
            if (attackerWeapon != null && attackerWeapon.cardNumber == 185)
            {
                attackerWeapon.OnSpecialCase();
            }
            if (attackerWeapon != null && attacker.cardNumber <= 20 &&
                target.cardType == CardTypeEnum.Ally && attackerWeapon.cardNumber == 199)
            {
                attackerWeapon.baseAttack++;
                attackerWeapon.UpdateAttack();
            }
        }
    }

    /// <summary>
    /// The target's reply. A Hero target strikes back only with a weapon. It must be alive, outside
    /// the graveyard and able to defend, and both the attacker and its weapon must allow it. Damage
    /// mirrors Part1 with the roles swapped, using defend bonuses and reductions, floored at 0 and
    /// applied to the attacker.
    /// </summary>
    private void _Attack_Part2()
    {
        attackPart = 2;
        int tempAttackerHealth = attacker.curHealth;
        int atk = 0;
        if (target.cardType != CardTypeEnum.Hero || targetWeapon != null)
        {
            if (!abortCombat && target.curHealth > 0 && !GraveyardContains(target) && target.CanDefend() && attacker.CanOpponentDefend(target))
            {

                if (attackerWeapon == null || attackerWeapon.CanOpponentDefend(target))
                {
                    atk = target.attack;

                    if (targetWeapon != null)
                    {
                        atk += targetWeapon.attack;
                        atk += GetDefendDamageIncrease(targetWeapon, atk);

                        // Weapon 194 keeps its durability when used to defend.
                        if (targetWeapon.cardNumber != 194)
                            targetWeapon.DecreaseDurability();

                        if (targetWeapon.durability <= 0)
                        {
                            if (targetWeapon.gameObject != null)
                            {
                                targetWeapon.gameObject.transform.parent = null;
                                Vector3 temp = target.gameObject.transform.position;
                                temp.y -= 0.5f;
                                sTween.moveTo(targetWeapon.gameObject, 0.5f, 1f, temp);
                            }
                        }
                    }
                    atk += GetDefendDamageIncrease(target, atk);

                    // Card damage pass
                    if (attackerArmor != null)
                    {
                        atk -= attackerArmor.defense;

                        atk -= GetDefendDamageReduction(attackerArmor, atk);

                        attackerArmor.DecreaseDurability();

                        if (attackerArmor.durability <= 0)
                        {
                            if (attackerArmor.gameObject != null)
                            {
                                attackerArmor.gameObject.transform.parent = null;
                                Vector3 temp = attacker.gameObject.transform.position;
                                temp.y -= 0.5f;
                                sTween.moveTo(attackerArmor.gameObject, 0.5f, 1f, temp);
                            }
                        }

                    }
                    atk -= GetDefendDamageReduction(attacker, atk);

                    if (atk < 0)
                        atk = 0;
                    attacker.Damage(atk, 0, target);

                    // Card Effects
                    atk = tempAttackerHealth - attacker.curHealth;
                    if (atk > 0)
                    {
                        if (target.cardNumber == 10 && attacker.cardNumber <= 20)
                        {
                            target.OnSpecialCase();
                        }
                        if (target.cardNumber == 14 && attacker.cardNumber <= 20 && GetHero().cardNumber == 10)
                        {
                            target.OnSpecialCase();
                        }
                        if (targetWeapon != null)
                        {
                            for (int i = 0; i < targetWeapon.attachedCards.Count; i++)
                            {
                                if (targetWeapon.attachedCards[i].cardNumber == 104)
                                {
                                    attacker.Poison();
                                }
                            }
                        }
                        // Signet Ring Effect (Target)
                        if (targetArmor != null)
                        {
                            // Needs the armor still in the items list, an attacker numbered 20 or
                            // lower and room in the enemy hand. The card at mid (or qid) modulo
                            // current hand size has its ownerSide flipped and goes to the other
                            // hand.
                            if
                            (
                            targetArmor.cardNumber == 166 &&
                            ItemsContains(targetArmor) &&
                            attacker.cardNumber <= 20 &&
                            EnemyHandCount() < MaxHandSize() &&
                            HandCount() > 0
                            )
                            {
                                int r = 0;
                                if (GameManager.mid != 0)
                                    r = GameManager.mid % HandCount();
                                else
                                    r = GameManager.qid % HandCount();
                                WarriorCard c = GetHand(r);
                                RemoveHand(c);
                                c.ownerSide = 1 - c.ownerSide;
                                AddHand(c);

                            }
                        }
                    }
                    if (attacker.curHealth <= 0 || GraveyardContains(attacker))
                    {
                        if (targetWeapon != null && targetWeapon.cardNumber == 185)
                        {
                            targetWeapon.OnSpecialCase();
                        }
                    }
                }
            }
        }
    }

    /// <summary>
    /// Counts the attack and exhausts a surviving attacker, unless an attached card numbered 114 or
    /// 84 leaves it ready for a second attack while attackCount is under 2. Weapon 200 then returns
    /// an Ally target to hand. The flags are cleared and a soft change to action is requested.
    /// </summary>
    private void _Attack_Cleanup()
    {
        if (!GraveyardContains(attacker))
        {
            bool normalSet = true;
            attacker.attackCount++;

            //***********************************************//
            //** Cards That Allow Characters To Attack More **//
            //***********************************************//
            for (int i = 0; i < attacker.attachedCards.Count; i++)
            {
                if (attacker.attachedCards[i].cardNumber == 114 && attacker.attackCount < 2)
                {
                    normalSet = false;
                }
                if (attacker.attachedCards[i].cardNumber == 84 && attacker.attackCount < 2)
                {
                    normalSet = false;
                }
            }
            if (normalSet)
            {
                attacker.SetExhausted(true);
            }
        }

        // Use Impaler on target?
        if(target != null && attackerWeapon != null &&
            target.cardType == CardTypeEnum.Ally && attackerWeapon.cardNumber == 200)
        {
            // AddHand puts the target in its owner's hand and removes it from allies.
            AddHand(target);
        }
        
        // Cleared before the soft change, because _GameStateActivate drops non-final requests
        // while an attack is running.
        doingAttackAnimation = false;
        abortCombat = false;
        GameStateActivate(GameStateType.action, true);
    }
    
    #region Attack Animation
    /// <summary>
    /// Uses the same survival checks as _Attack_Part1. It picks an effect prefab from the
    /// attacker's attack type, overridden by its weapon's type, and spawns it on the target. It
    /// waits 2 s, applies the damage pass and waits 2 s more.
    /// </summary>
    private System.Collections.IEnumerator _Attack_Anim_Part1()
    {
        if (!abortCombat)
        {
            if (attacker.curHealth > 0 && !GraveyardContains(attacker))
            {
                // Attack Animation
                string attackName = "attacks/AttackClaw";
                switch (attacker.attackType)
                {
                    case AttackTypeEnum.Claw:
                        attackName = "attacks/AttackClaw";
                        break;

                    case AttackTypeEnum.Sword:
                    case AttackTypeEnum.Fangs:
                    case AttackTypeEnum.Magic:
                    default:
                        attackName = "attacks/AttackSword";
                        break;

                    case AttackTypeEnum.Bow:
                        attackName = "attacks/AttackBow";
                        break;
                }
                if (attackerWeapon != null)
                {
                    switch (attackerWeapon.attackType)
                    {
                        case AttackTypeEnum.Claw:
                            attackName = "attacks/AttackClaw";
                            break;

                        case AttackTypeEnum.Sword:
                        case AttackTypeEnum.Fangs:
                        case AttackTypeEnum.Magic:
                        default:
                            attackName = "attacks/AttackSword";
                            break;

                        case AttackTypeEnum.Bow:
                            attackName = "attacks/AttackBow";
                            break;
                    }
                }
                GameObject go = (GameObject)GameObject.Instantiate(Resources.Load(attackName), target.gameObject.transform.position, target.gameObject.transform.rotation);
                go.transform.parent = target.gameObject.transform;

                yield return new WaitForSeconds(2f);

                this._Attack_Part1();

                yield return new WaitForSeconds(2f);
            }
        }
    }

    /// <summary>
    /// Repeats _Attack_Part2's eligibility checks before playing anything, so a reply that cannot
    /// happen plays no effect. The prefab comes from the target's attack type, where Bow gives the
    /// retaliate variant, overridden by its weapon's type.
    /// </summary>
    private System.Collections.IEnumerator _Attack_Anim_Part2()
    {
        if (target.cardType != CardTypeEnum.Hero || targetWeapon != null)
        {
            if (!abortCombat && target.curHealth > 0 && !GraveyardContains(target) && target.CanDefend() && attacker.CanOpponentDefend(target))
            {                
                if (attackerWeapon == null || attackerWeapon.CanOpponentDefend(target))
                {
                    // Attack Animation
                    string attackName = "attacks/AttackClaw";
                    switch (target.attackType)
                    {
                        case AttackTypeEnum.Claw:
                            attackName = "attacks/AttackClaw";
                            break;

                        case AttackTypeEnum.Sword: case AttackTypeEnum.Fangs: case AttackTypeEnum.Magic:
                            attackName = "attacks/AttackSword";
                            break;

                        case AttackTypeEnum.Bow:
                            attackName = "attacks/RetaliateBow";
                            break;

                        default:
                            attackName = "attacks/AttackClaw";
                            break;
                    }
                    if (targetWeapon != null)
                    {
                        switch (targetWeapon.attackType)
                        {
                            case AttackTypeEnum.Claw:
                                attackName = "attacks/AttackClaw";
                                break;

                            case AttackTypeEnum.Sword:
                            case AttackTypeEnum.Fangs:
                            case AttackTypeEnum.Magic:
                            default:
                                attackName = "attacks/AttackClaw";
                                break;

                            case AttackTypeEnum.Bow:
                                attackName = "attacks/RetaliateBow";
                                break;
                        }

                    }
                    GameObject.Instantiate(Resources.Load(attackName), attacker.gameObject.transform.position, attacker.gameObject.transform.rotation);

                    yield return new WaitForSeconds(2f);

                    this._Attack_Part2();

                    yield return new WaitForSeconds(2f);
                }
            }
        }
    }

    /// <summary>
    /// Waits one frame and then a second for the setup tweens. It runs the two animated passes in
    /// the same order as the instant path, at double game speed, then restores speed.
    /// WaitForSeconds follows Time.timeScale, so the 2-second waits inside the passes take half as
    /// long in real time.
    /// </summary>
    private System.Collections.IEnumerator _DoAttackAnimation()
    {
        yield return 0;

        yield return new WaitForSeconds(1f);

        Time.timeScale = GameManager.Instance.gameSpeed*2;

        if (target.isDefender)
        {
            yield return game.StartCoroutine(_Attack_Anim_Part2());
            yield return game.StartCoroutine(_Attack_Anim_Part1());
        }
        else
        {
            yield return game.StartCoroutine(_Attack_Anim_Part1());
            yield return game.StartCoroutine(_Attack_Anim_Part2());
        }
        
        Time.timeScale = GameManager.Instance.gameSpeed;

        // Cleanup runs before the visuals are unparented. The staged weapon and armor are then
        // freed from their card parents and the cards from the camera.
        _Attack_Cleanup();

        attacker.gameObject.transform.parent = null;
        target.gameObject.transform.parent = null;

        if (attackerArmor != null)
            attackerArmor.gameObject.transform.parent = null;
        if (attackerWeapon != null)
            attackerWeapon.gameObject.transform.parent = null;
        if (targetArmor != null)
            targetArmor.gameObject.transform.parent = null;
        if (targetWeapon != null)
            targetWeapon.gameObject.transform.parent = null;

        game.BlockInput(false);
    }
    #endregion
    #endregion

    // -------------------
    // Abilities, Actions
    // -------------------
    #region Abilities, Actions

    public static void GetActionReadyCards()
    {
        UnhighlightCards();
        UpdateAvailableMana();

        for (int i = 0; i < HandCount(); i++)
        {
            if (GetHand(i).castCost <= availableMana && GetHand(i).CanCast())
                highlightedCards.Add(GetHand(i));
        }

        if (GetAttackTargets(false).Count > 0)
        {
            for (int i = 0; i < AlliesCount(); i++)
                if (GetAlly(i).CanAttack())
                    highlightedCards.Add(GetAlly(i));
            if (GetHero() != null)
                if (GetHero().CanAttack())
                    highlightedCards.Add(GetHero());
        }

        if (GetHero() != null)
        {
            if (GetHero().AbilityCost() <= GetHero().shadowEnergy && GetHero().CanUseAbility())
                highlightedCards.Add(GetHero());
        }
        for (int i = 0; i < ItemsCount(); i++)
        {
            if (GetItems(i).cardType == CardTypeEnum.Armor ||
                GetItems(i).cardType == CardTypeEnum.Weapon)
            {
                if (GetItems(i).AbilityCost() <= GetHero().shadowEnergy &&
                    GetItems(i).CanUseAbility())
                {
                    highlightedCards.Add(GetItems(i));
                }
            }
            else if (GetItems(i).AbilityCost() <= availableMana &&
                GetItems(i).CanUseAbility())
            {
                highlightedCards.Add(GetItems(i));
            }
        }
        for (int i = 0; i < AlliesCount(); i++)
        {
            if (GetAlly(i).cardNumber == 37)
            {
                if (GetAlly(i).AbilityCost() <= GetHero().shadowEnergy &&
                GetAlly(i).CanUseAbility())
                {
                    highlightedCards.Add(GetAlly(i));
                }
            }
            else if (GetAlly(i).AbilityCost() <= availableMana &&
            GetAlly(i).CanUseAbility())
            {
                highlightedCards.Add(GetAlly(i));
            }
        }
    }

    /// <summary>
    /// Sums attack bonuses for check from both heroes, then from each ally and item on check's
    /// side. Heroes see the base dmg, while each later card sees dmg plus the bonus so far.
    /// Example: with dmg 4, heroes adding 1 and the first ally adding 2 when asked with 5, the
    /// total is 3.
    /// </summary>
    public static int GetAttackDamageIncrease(WarriorCard check, int dmg)
    {

        // Increase bonuses for owner player of Hero
        int bonus = 0;
        if (GetHero() != null)
            bonus += GetHero().GetAttackDamageIncrease(check, dmg);
        if (GetEnemyHero() != null)
            bonus += GetEnemyHero().GetAttackDamageIncrease(check, dmg);
        for (int i = 0; i < AlliesCount(check.ownerSide); i++)
        {
            WarriorCard card = GetAlly(check.ownerSide, i);
            bonus += card.GetAttackDamageIncrease(check, dmg + bonus);
        }
        for (int i = 0; i < ItemsCount(check.ownerSide); i++)
        {
            WarriorCard card = GetItems(check.ownerSide, i);
            bonus += card.GetAttackDamageIncrease(check, dmg + bonus);
        }

        return bonus;
    }

    /// <summary>
    /// Same pattern as the attack version, but cards attached to check are asked between the heroes
    /// and check's board.
    /// </summary>
    public static int GetDefendDamageIncrease(WarriorCard check, int dmg)
    {

        // Increase bonuses for owner player of Hero
        int bonus = 0;
        if (GetHero() != null)
            bonus += GetHero().GetDefendDamageIncrease(check, dmg);
        if (GetEnemyHero() != null)
            bonus += GetEnemyHero().GetDefendDamageIncrease(check, dmg);
        for (int i = 0; i < check.attachedCards.Count; i++)
        {
            bonus += check.attachedCards[i].GetDefendDamageIncrease(check, dmg + bonus);
        }
        for (int i = 0; i < AlliesCount(check.ownerSide); i++)
        {
            WarriorCard card = GetAlly(check.ownerSide, i);
            bonus += card.GetDefendDamageIncrease(check, dmg + bonus);
        }
        for (int i = 0; i < ItemsCount(check.ownerSide); i++)
        {
            WarriorCard card = GetItems(check.ownerSide, i);
            bonus += card.GetDefendDamageIncrease(check, dmg + bonus);
        }

        return bonus;
    }

    /// <summary>
    /// Returns a total that callers subtract from damage. Attached cards, then allies, then items
    /// each see dmg plus the reduction gathered so far.
    /// </summary>
    public static int GetAttackDamageReduction(WarriorCard check, int dmg)
    {

        // Increase bonuses for owner player of Hero
        int bonus = 0;
        if (GetHero() != null)
            bonus += GetHero().GetAttackDamageReduction(check, dmg);
        if (GetEnemyHero() != null)
            bonus += GetEnemyHero().GetAttackDamageReduction(check, dmg);
        for (int i = 0; i < check.attachedCards.Count; i++)
        {
            bonus += check.attachedCards[i].GetAttackDamageReduction(check, dmg + bonus);
        }
        for (int i = 0; i < AlliesCount(check.ownerSide); i++)
        {
            WarriorCard card = GetAlly(check.ownerSide, i);
            bonus += card.GetAttackDamageReduction(check, dmg + bonus);
        }
        for (int i = 0; i < ItemsCount(check.ownerSide); i++)
        {
            WarriorCard card = GetItems(check.ownerSide, i);
            bonus += card.GetAttackDamageReduction(check, dmg + bonus);
        }

        return bonus;
    }

    public static int GetDefendDamageReduction(WarriorCard check, int dmg)
    {

        // Increase bonuses for owner player of Hero
        int bonus = 0;
        if (GetHero() != null)
            bonus += GetHero().GetDefendDamageReduction(check, dmg);
        if (GetEnemyHero() != null)
            bonus += GetEnemyHero().GetDefendDamageReduction(check, dmg);
        for (int i = 0; i < check.attachedCards.Count; i++)
        {
            bonus += check.attachedCards[i].GetDefendDamageReduction(check, dmg + bonus);
        }
        for (int i = 0; i < AlliesCount(check.ownerSide); i++)
        {
            WarriorCard card = GetAlly(check.ownerSide, i);
            bonus += card.GetDefendDamageReduction(check, dmg + bonus);
        }
        for (int i = 0; i < ItemsCount(check.ownerSide); i++)
        {
            WarriorCard card = GetItems(check.ownerSide, i);
            bonus += card.GetDefendDamageReduction(check, dmg + bonus);
        }

        return bonus;
    }

    /// <summary>
    /// Notifies both heroes, then the attacker's side's allies and items, then the other side's
    /// allies and items.
    /// </summary>
    public static void OnAttackDamage(WarriorCard attacker, WarriorCard target)
    {
        if (GetHero() != null)
            GetHero().OnAttackDamage(attacker, target);
        if (GetEnemyHero() != null)
            GetEnemyHero().OnAttackDamage(attacker, target);

        for (int i = 0; i < AlliesCount(attacker.ownerSide); i++)
        {
            WarriorCard c = GetAlly(attacker.ownerSide, i);
            c.OnAttackDamage(attacker, target);
        }
        for (int i = 0; i < ItemsCount(attacker.ownerSide); i++)
        {
            WarriorCard c = GetItems(attacker.ownerSide, i);
            c.OnAttackDamage(attacker, target);
        }

        for (int i = 0; i < AlliesCount(1 - attacker.ownerSide); i++)
        {
            WarriorCard c = GetAlly(1 - attacker.ownerSide, i);
            c.OnAttackDamage(attacker, target);
        }
        for (int i = 0; i < ItemsCount(1 - attacker.ownerSide); i++)
        {
            WarriorCard c = GetItems(1 - attacker.ownerSide, i);
            c.OnAttackDamage(attacker, target);
        }
    }
    #endregion

    /// <summary>
    /// Advances every hero, ally and item of both sides by the given seconds through their own
    /// Update, side 0's board before side 1's.
    /// </summary>
    public static void Simulate(float seconds)
    {
        if (GetHero() != null)
            GetHero().Update(seconds);
        if (GetEnemyHero() != null)
            GetEnemyHero().Update(seconds);

        for (int i = 0; i < AlliesCount(0); i++)
        {
            WarriorCard c = GetAlly(0, i);
            c.Update(seconds);
        }
        for (int i = 0; i < ItemsCount(0); i++)
        {
            WarriorCard c = GetItems(0, i);
            c.Update(seconds);
        }

        for (int i = 0; i < AlliesCount(1); i++)
        {
            WarriorCard c = GetAlly(1, i);
            c.Update(seconds);
        }
        for (int i = 0; i < ItemsCount(1); i++)
        {
            WarriorCard c = GetItems(1, i);
            c.Update(seconds);
        }
    }
}
