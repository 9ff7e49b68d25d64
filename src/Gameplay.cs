/*
 * Runs a two-sided card battle scene in Unity. On first access the instance sets up a shared
 * GameModel, loads and shuffles decks and assigns a controller to each side: side 0 is the player,
 * side 1 is AI or replay. Start then builds card objects over several frames. Each frame, Update
 * runs the model and the current side's controller, while a countdown in blockedInput holds input
 * back during effects and help popups. UpdateHand tweens every zone's cards to their Playmat
 * slots. CardClick routes clicks to ShowCard and HideCard, and OnGUI draws heroes, health, turn
 * state and the multiplayer turn and ping timers.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System;

/// <summary>
/// Receives clicks from card objects; CreateObjects passes this component to each CardObject
/// through SetAction.
/// </summary>
public interface ICardEvent {
	void CardClick( CardBase card );
}

/// <summary>
/// Singleton scene controller that connects GameModel state, the per-side controllers and the card
/// GameObjects.
/// </summary>
public class Gameplay : MonoBehaviour, ICardEvent {
	public new GameModel gameModel;

	private bool initialized;

	/// <summary>
	/// Filled lazily by Instance, so code that runs before Awake still gets an initialized object.
	/// </summary>
	private static Gameplay _instance;
	/// <summary>
	/// Finds the scene object named "Gameplay", runs Init once and links GameModel.game back to it;
	/// returns null when no such object exists.
	/// </summary>
	public static Gameplay Instance {
		get {
			if( _instance == null ) {
				GameObject obj = GameObject.Find( "Gameplay" );
				if( obj == null ) {
					return null;
				}

				_instance = obj.GetComponent<Gameplay>();

				_instance.Init();
				GameModel.game = _instance;
			}

			return _instance;
		}
	}
	
	public Texture2D tooltipCastcost;
	public Texture2D tooltipAttack;
	public Texture2D tooltipHealth;
	public Texture2D tooltipShadowEnergy;
	public Texture2D tooltipClassRestriction;
	public Texture2D tooltipHeroClass;

	private Texture2D[] heroIcon = new Texture2D[2];
	private Texture2D healthBar;
	private Texture2D healthBarRed;
	private Texture2D noWirelessImg;
	private Texture2D sleepingImg;

	/// <summary>
	/// Card numbers per side, indexed 0 for the player and 1 for the opponent; values of 20 or less
	/// become heroes in CreateObjects and the rest go to the deck.
	/// </summary>
	public List<int>[] cards = new List<int>[2];
	/// <summary>
	/// Indexed by side like cards; Update and OnGUI call the entry for GameModel.CurSide().
	/// </summary>
	public GameController[] controllers = new GameController[2];
	public GameObject environment;
	public GameObject soundWait;
	public GUISkin guiSkin;
	public GUISkin guiSkin960;

	public WarriorCard clickedCard;
	/// <summary>
	/// Set by HideCard so CardClick can ignore clicks while the card just hidden is still tweening
	/// back into place.
	/// </summary>
	private WarriorCard clickedLastCard;
	public bool firstPing;

	public bool blockedInput;
	/// <summary>
	/// Counts down in Update; when it reaches zero, input is unblocked and the action state is
	/// reactivated.
	/// </summary>
	public float blockedInputCountdown;
	public bool waitForInput;
	public bool showingHelp;
	public bool exiting;

	public int turnCounter;

	/// <summary>
	/// Coroutine that sets audio, environment and multiplayer clocks, then either builds the board
	/// (single player) or waits in the waiting state until StartMPGame runs.
	/// </summary>
	IEnumerator Start() {
		// set game time scale
		if( GameManager.Instance.gameSpeed != 1 )
			Time.timeScale = GameManager.Instance.gameSpeed;

		ChatManager.Enable( GameManager.mid != 0 && GameManager.Instance.chatEnabled == 1 );

		//play battle music
		AudioManager am = AudioManager.Instance;
		am.Stop();
		am.ClearPlayList();
		am.AddSongToPlayList( "Battle1" );
		am.AddSongToPlayList( "Battle2" );
		am.AddSongToPlayList( "Battle3" );
		am.Play();

		//set random environment
		int env = UnityEngine.Random.Range( 0, 4 );
		// A multiplayer match picks its environment from its id instead of at random, e.g. mid 10
		// gives 10 % 4 = 2.
		if( GameManager.mid != 0 )
			env = GameManager.mid % 4;
		environment.GetComponent<Environment>().SetEnvironment( env );

		GameManager.lastMpPing = DateTime.Now;
		GameManager.lastMpMove = DateTime.Now;
		GameManager.mpTurnTime = 60;

		// Waits one frame so other components finish their own setup before cards are created.
		yield return 0;

		if( GameManager.mid == 0 ) {
			yield return StartCoroutine( CreateObjects() );
			yield return 0;

			Debug.Log("Done creating cards.");

			GameModel.GameStateActivate( GameModel.GameStateType.initializing );

			yield return new WaitForSeconds( 1.0f );
		}
		else {
			GameModel.GameStateActivate( GameModel.GameStateType.waiting );
			firstPing = true;
		}

		GameManager.screenManagerObject = gameObject;
	}

	/// <summary>
	/// Multiplayer entry point: loads both MP decks, rebuilds the card objects and moves the model
	/// out of waiting.
	/// </summary>
	public void StartMPGame() {
		StartCoroutine( _StartMPGame() );
	}

	public IEnumerator _StartMPGame() {
		cards[0] = GameManager.GetMPPlayerDeck();
		cards[1] = GameManager.GetMPEnemyDeck();

		GameModel.GameStateActivate( GameModel.GameStateType.initializing );
		GameModel.stateTime = 0;

		GameManager.lastMpPing = DateTime.Now;
		GameManager.lastMpMove = DateTime.Now;
		GameManager.mpTurnTime = 60;

		// Observers watch both sides through replays, so side 0 gets a ReplayController in place
		// of the PlayerController that Init set.
		if( GameManager.mp.IsObserving ) {
			controllers[0] = new ReplayController();
		}

		yield return StartCoroutine( CreateObjects() );
		yield return 0;

		Debug.Log("Done creating cards.");

		yield return new WaitForSeconds( 1.0f );

		GameModel.GameStateActivate( GameModel.GameStateType.initializing );
	}

	/// <summary>
	/// Awake goes through Instance so the scene object and the static reference share one
	/// initialization; the initialized flag makes repeat calls no-ops.
	/// </summary>
	public void Awake() {
		Instance.Init();
	}

	void Init() {
		if( initialized )
			return;

		Time.timeScale = 1;

		initialized = true;

		Debug.Log( "Gameplay Init()" );

		gameModel = new GameModel();
		// Clears the stored models and publishes the fresh one as the static GameModel.model that
		// the rest of the class reads through GameModel's static calls.
		GameModel.oldModels = new List<GameModel>();
		GameModel.model = gameModel;

		cards[0] = GameManager.GetPlayerDeck();
		cards[1] = GameManager.GetEnemyDeck();

		blockedInput = false;
		clickedCard = null;
		clickedLastCard = null;
		exiting = false;

		if( GameManager.mid == 0 ) {
			GameModel.GameStateActivate( GameModel.GameStateType.initializing );
		}
		else {
			GameModel.GameStateActivate( GameModel.GameStateType.waiting );
		}

		waitForInput = false;

		// Decks are shuffled locally only in single player; multiplayer decks are left in the
		// order they arrive.
		if( GameManager.mid == 0 ) {
			GameModel.ShuffleList( cards[0] );
			GameModel.ShuffleList( cards[1] );
		}

		controllers[0] = new PlayerController();
		
		if( GameManager.mid == 0 )
			controllers[1] = new AIController();
		else
			controllers[1] = new ReplayController();
	}

	/// <summary>
	/// Builds card objects in two passes: first every hero card for both sides, then deck cards
	/// interleaved by side, one row per iteration.
	/// </summary>
	IEnumerator CreateObjects() {
		for( int side = 0; side < 2; side++ ) {
			// GameModel calls such as SetHero and AddDeck act on the current side, so the side
			// must be switched before each card is added.
			GameModel.SetCurSide( side );
			for( int i = 0; i < cards[side].Count; i++ ) {
				if( cards[side][i] > 20 )
					continue;

				Vector3 pos = Playmat.HeroLocation( side );
				GameObject obj = ( GameObject )Instantiate( Resources.Load("card"), pos, Quaternion.identity );
				CardObject cd = obj.GetComponent<CardObject>();
				cd.SetAction( this );
				WarriorCard script = new WarriorCard();
				script.SetCard( cards[side][i], side );
				script.SetObject( cd );
				script.originalOwner = side;

				obj.transform.localScale = new Vector3( 1.7f, 1.7f, 1.7f );
				GameModel.SetHero( script );
			}
		}
		GameModel.SetCurSide( 0 );

		yield return 0;

		// Yields every second row to spread instantiation across frames, e.g. decks of 30 and 25
		// give 30 rows and 15 yields.
		int yieldCount = 0;
		int maxCount = Mathf.Max( cards[0].Count, cards[1].Count );
		for( int i = 0; i < maxCount; i++ ) {
			for( int side = 0; side < 2; side++ ) {
				GameModel.SetCurSide( side );
				if( i >= cards[side].Count )
					continue;

				if( cards[side][i] <= 20 )
					continue;

				// DeckCount grows as each card is added, so each new card is placed at the next
				// stacking slot.
				Vector3 pos = Playmat.DeckLocation( side, GameModel.DeckCount() );
				GameObject obj = ( GameObject )Instantiate( Resources.Load("card"), pos, Quaternion.identity );
				CardObject cd = obj.GetComponent<CardObject>();
				cd.SetAction( this );
				WarriorCard script = new WarriorCard();
				script.SetCard( cards[side][i], side );
				script.SetObject( cd );
				script.originalOwner = side;

				// Deck cards are flipped 180 degrees so they lie face down.
				obj.transform.Rotate( Vector3.forward * 180 );
				GameModel.AddDeck( script );
			}

			// Keeps the state timer at zero while cards are still being created.
			GameModel.stateTime = 0;
			yieldCount++;
			if( yieldCount % 2 == 0 )
				yield return 0;
		}

		GameModel.SetCurSide( 0 );
	}

	public void Update() {
		Update( Time.deltaTime );
	}

	/// <summary>
	/// Split from the Unity Update so the same logic can run with an explicit time step.
	/// </summary>
	public void Update( float deltaTime ) {
		if( exiting )
			return;

		if( blockedInputCountdown > 0 ) {
			blockedInputCountdown -= deltaTime;
			if( blockedInputCountdown <= 0 ) {
				blockedInput = false;
				GameModel.GameStateActivate( GameModel.GameStateType.action, true );
			}
		}

		GameModel.Update( deltaTime );

		showTooltip = 0;

		// Requests the allies help on every frame in which the player's side has exactly one ally.
		if( GameModel.CurSide() == 0 ) {
			if( GameModel.AlliesCount() == 1 ) {
				ShowHelp( HeaderMenu.HelpID.allies );
			}
		}

		// The current side's controller runs only when nothing blocks input, no input is awaited
		// and no attack animation plays.
		if( !blockedInput && !waitForInput && blockedInputCountdown <= 0 && !GameModel.doingAttackAnimation )
			controllers[GameModel.CurSide()].Update( deltaTime );

		if( waitForInput ) {
			// In multiplayer, while the opponent plays or the user only observes, waiting ends
			// once the shown card stops tweening rather than on a click.
			if( GameManager.mid != 0 && ( GameModel.CurSide() == 1 || GameManager.mp.IsObserving ) ) {
				if( clickedCard != null && !sTween.IsMoving( clickedCard.gameObject ) )
					waitForInput = false;
			}
		}
	}

	public void HighlightCards() {
		// Observers get no highlights.
		if( GameManager.mp.IsObserving )
			return;

		for( int i = 0; i < GameModel.highlightedCards.Count; i++ ) {
			GameModel.highlightedCards[i].HighlightCard( true );
		}
	}

	/// <summary>
	/// Pauses both controllers only when timeDelay is longer than the input block already running,
	/// e.g. a countdown of 1.5 and a delay of 1.0 give -0.5, so nothing is paused.
	/// </summary>
	public void PauseControllers( float timeDelay ) {
		if( GameModel.isSimulating )
			return;

		float neededDelay = timeDelay - blockedInputCountdown;
		if( neededDelay <= 0 )
			return;

		for( int s = 0; s < 2; s++ )
			controllers[s].Pause( timeDelay );
	}

	public void UpdateHand() {
		UpdateHand( false );
	}

	/// <summary>
	/// Lays out both sides with no start delay.
	/// </summary>
	public void UpdateHand( bool forceUpdate ) {
		UpdateHand( 0, 0, forceUpdate );
		UpdateHand( 1, 0, forceUpdate );
	}

	/// <summary>
	/// Tweens each zone of one side (hero, hand, items, resources, allies, graveyard, deck) to its
	/// Playmat slot after curDelay and returns curDelay + 0.5 so calls can be chained. It returns 0
	/// when skipped because of a block, the waiting state, simulation or awaited input.
	/// </summary>
	public float UpdateHand( int side, float curDelay, bool forceUpdate ) {
		if( blockedInputCountdown > 0 && !forceUpdate )
			return 0;

		if( GameModel.CurGameState() == GameModel.GameStateType.waiting )
			return 0;

		if( GameModel.isSimulating )
			return 0;

		if( waitForInput )
			return 0;

		// The GameModel getters read the current side, so the side is swapped here and restored
		// before returning.
		int playingSide = GameModel.CurSide();
		GameModel.SetCurSide( side );

		GameObject obj = null;

		// hero
		if( GameModel.GetHero() != null )
			obj = GameModel.GetHero().gameObject;

		// Each object has its tweens stopped and its parent cleared first, so a card lifted for
		// viewing or attached to another card is laid out in world space.
		if( obj != null ) {
			sTween.stop( obj );
			obj.transform.parent = null;
			sTween.scaleTo( obj, 0.5f, curDelay, 1.7f, 1.7f, 1.7f );
			sTween.moveTo( obj, 0.5f, curDelay, Playmat.HeroLocation( side ) );
			sTween.rotateTo( obj, 0.5f, curDelay, new Vector3( 0, 0, 0 ) );
		}

		// hand
		GameModel.SortHand();
		for( int i = 0; i < GameModel.HandCount(); i++ ) {
			obj = GameModel.GetHand( i ).gameObject;
			if( obj == null )
				continue;

			sTween.stop( obj );
			obj.transform.parent = null;
			sTween.moveTo( obj, 0.5f, curDelay, Playmat.HandLocation( side, i ) );
			Vector3 rot = Playmat.HandRotation( side, i );
			sTween.rotateTo( obj, 0.5f, curDelay, rot );
		}

		// items
		for( int i = 0; i < GameModel.ItemsCount(); i++ ) {
			obj = GameModel.GetItems( i ).gameObject;
			if( obj == null )
				continue;

			sTween.stop( obj );
			obj.transform.parent = null;
			sTween.moveTo( obj, 0.5f, curDelay, Playmat.ItemsLocation( side, i ) );
			sTween.rotateTo( obj, 0.5f, curDelay, Playmat.ItemsRotation( side, i ) );
		}

		// resources
		for( int i = 0; i < GameModel.ResourcesCount(); i++ ) {
			obj = GameModel.GetResource( i ).gameObject;
			if( obj == null )
				continue;

			sTween.stop( obj );
			obj.transform.parent = null;
			sTween.moveTo( obj, 0.5f, curDelay, Playmat.ResourcesLocation( side, i ) );
			sTween.rotateTo( obj, 0.5f, curDelay, new Vector3( 0, 0, 0 ) );
		}

		// allies
		for( int i = 0; i < GameModel.AlliesCount(); i++ ) {
			obj = GameModel.GetAlly( i ).gameObject;
			if( obj == null )
				continue;

			sTween.stop( obj );
			obj.transform.parent = null;
			sTween.moveTo( obj, 0.5f, curDelay, Playmat.AlliesLocation( side, i ) );
			sTween.rotateTo( obj, 0.5f, curDelay, new Vector3( 0, 0, 0 ) );
		}

		// graveyard
		for( int i = 0; i < GameModel.GraveyardCount(); i++ ) {
			obj = GameModel.GetGraveyard( i ).gameObject;
			if( obj == null )
				continue;

			sTween.stop( obj );
			obj.transform.parent = null;
			sTween.moveTo( obj, 0.5f, curDelay, Playmat.GraveyardLocation( side, i ) );
			// Graveyard rotation uses a duration of 0, so it snaps while the position still
			// tweens.
			sTween.rotateTo( obj, 0f, curDelay, Playmat.GraveyardRotation( side, i ) );
		}

		// deck
		for( int i = 0; i < GameModel.DeckCount(); i++ ) {
			obj = GameModel.GetDeck( i ).gameObject;
			if( obj == null )
				continue;

			sTween.stop( obj );
			obj.transform.parent = null;
			sTween.moveTo( obj, 0.5f, curDelay, Playmat.DeckLocation( side, i ) );
			sTween.rotateTo( obj, 0.5f, curDelay, Playmat.DeckRotation( side, i ) );
		}

		// graveyard
		if( GraveyardListDisplay.isShowingGraveYard ) {
			for( int i = 0; i < GraveyardListDisplay.displayCard.Count; i++ ) {
				obj = GraveyardListDisplay.displayCard[i].gameObject;
				if( obj == null )
					continue;

				sTween.stop( obj );
				obj.transform.parent = Camera.main.transform;
				sTween.moveTo( obj, 0.5f, curDelay, - 57 + 38 * i, 0, 110 );
				sTween.rotateTo( obj, 0, 0, 90, 180, 0 );
			}
		}

		curDelay += 0.5f;

		GameModel.SetCurSide( playingSide );

		return curDelay;
	}

	/// <summary>
	/// A card counts as moving when any of its sTween components has a nonzero curTime or is in
	/// progress; a card with no GameObject never counts.
	/// </summary>
	public bool IsMoving( WarriorCard card ) {
		if( card.gameObject == null )
			return false;

		sTween[] tweens = card.gameObject.GetComponents<sTween>();
		for( int i = 0; i < tweens.Length; i++ ) {
			if( tweens[i].curTime != 0 || tweens[i].inProgress )
				return true;
		}

		return false;
	}

	/// <summary>
	/// Hides any shown card, reveals the new one, then queues the help topics that apply: the card
	/// view, ally attack or ability when affordable, and hero view the first time or else hero
	/// ability when shadowEnergy covers the cost.
	/// </summary>
	public void ShowCard( WarriorCard card ) {
		if( GameModel.isSimulating )
			return;

		HideCard();
		clickedCard = card;
		if( card != null && card.gameObject != null ) {
			card.Reveal();
		}

		if( GameModel.CurSide() == 0 ) {
			ShowHelp( HeaderMenu.HelpID.cardView );
			if( GameModel.AlliesContains( clickedCard ) && clickedCard.ownerSide == GameModel.CurSide() && clickedCard.CanAttack() ) {
				ShowHelp( HeaderMenu.HelpID.allyAttack );
			}
			if( GameModel.AlliesContains( clickedCard ) && clickedCard.ownerSide == GameModel.CurSide() && clickedCard.CanUseAbility() && GameModel.availableMana >= clickedCard.AbilityCost() ) {
				ShowHelp( HeaderMenu.HelpID.allyAbility );
			}
			if( GameModel.GetHero() == clickedCard && !HeaderMenu.Instance.helpViewed.Contains( HeaderMenu.HelpID.heroView ) ) {
				ShowHelp( HeaderMenu.HelpID.heroView );
			}
			else if( GameModel.GetHero() == clickedCard && clickedCard.CanUseAbility() && clickedCard.shadowEnergy >= clickedCard.AbilityCost() ) {
				ShowHelp( HeaderMenu.HelpID.heroAbility );
			}
		}
		else {
			ShowHelp( HeaderMenu.HelpID.enemyCard );
		}
	}

	/// <summary>
	/// Restacks the cards attached to the shown card, detaches it from any parent and relays out
	/// both hands; clickedCard moves to clickedLastCard.
	/// </summary>
	public void HideCard() {
		if( GameModel.isSimulating )
			return;

		if( clickedCard != null && clickedCard.gameObject != null ) {
			List<WarriorCard> attached = clickedCard.attachedCards;

			int i = 0;
			foreach( WarriorCard card in attached ) {
				i++;

				// A card at local x of 0 is skipped; the others return to stacked offsets, e.g.
				// the second attached card goes to (0, -1, -7).
				if( card.gameObject.transform.localPosition.x == 0 )
					continue;
				sTween.moveTo( card.gameObject, 0.25f, 0, 0, - 0.5f * i, - 3.5f * i );
				sTween.rotateTo( card.gameObject, 0, 0, 0, 0, 0 );
			}

			clickedCard.gameObject.transform.parent = null;
		}

		clickedLastCard = clickedCard;
		clickedCard = null;
		UpdateHand();
	}

	/// <summary>
	/// Filters clicks in a fixed order: any card still moving, a pending wait, the graveyard
	/// filter, blocked input, an empty click with nothing shown, and the opponent's turn. Then it
	/// handles attached cards, toggles the shown card, and refuses cards from the decks, resources,
	/// the enemy hand or, for observers, the own hand.
	/// </summary>
	public void CardClick( CardBase card ) {
		if( clickedCard != null && IsMoving( clickedCard ) )
			return;

		if( clickedLastCard != null && IsMoving( clickedLastCard ) )
			return;

		if( card != null && IsMoving( ( WarriorCard )card ) )
			return;

		if( waitForInput ) {
			Debug.Log("Ignored click to end waiting for input");
			// A click while input is awaited only ends the wait and does nothing else.
			waitForInput = false;
			return;
		}

		if( !GraveyardListDisplay.CanClick( ( WarriorCard )card ) )
			return;

		if( blockedInput )
			return;

		if( clickedCard == null && card == null ) {
			return;
		}

		if( GameModel.CurSide() == 1 ) {
			return;
		}

		// A card with a parent other than the camera is attached to another card, and clicking it
		// only rearranges that stack before returning.
		if( card != null && card.gameObject != null && card.gameObject.transform.parent != null && 
			card.gameObject.transform.parent != Camera.main.transform ) {
			WarriorCard parent = card.gameObject.transform.parent.GetComponent<CardObject>().cardScript as WarriorCard;
			Debug.Log("Parent card number: " + parent.cardNumber );
			if( parent.gameObject.transform.parent != null ) {// hero
				// needs to be lifted
				List<WarriorCard> attached = parent.attachedCards ;
				int i = 0;
				// A clicked card at local x of 0 is lifted to (-50, -45, -5) after the others are
				// restacked; any other clicked card is moved back to its own stacked slot.
				if( card.gameObject.transform.localPosition.x == 0 ) {
					foreach( WarriorCard c in attached ) {
						i++;

						if( c.gameObject.transform.localPosition.x == 0 )
							continue;

						sTween.moveTo( c.gameObject, 0.25f, 0, 0, - 0.5f * i, - 3.5f * i );
						sTween.rotateTo( c.gameObject, 0, 0, 0, 0, 0 );
					}

					sTween.moveTo( card.gameObject, 0.5f, 0, -50, -45, -5 );
				}
				else {
					foreach( WarriorCard c in attached ) {
						i++;

						if( c == (WarriorCard)card ) {
							sTween.moveTo( card.gameObject, 0.25f, 0, 0, - 0.5f * i, - 3.5f * i );
						}
					}
				}
			}

			return;
		}

		// Clicking the shown card again, or clicking empty space while a card is shown, hides it.
		if( clickedCard == card || ( clickedCard != null && card == null ) ) {
			HideCard();
		}
		else {
			if( GameModel.DeckContains( ( WarriorCard )card ) || GameModel.EnemyDeckContains( ( WarriorCard )card ) )
				return;

			if( GameModel.ResourcesContains( ( WarriorCard )card ) || GameModel.EnemyResourcesContains( ( WarriorCard )card ) )
				return;

			if( GameModel.EnemyHandContains( ( WarriorCard )card ) )
				return;

			if( GameManager.mp.IsObserving && GameModel.HandContains( ( WarriorCard )card ) )
				return;

			ShowCard( ( WarriorCard )card );
		}
	}

	/// <summary>
	/// Advances the card's tweens by the given seconds without waiting for frames.
	/// </summary>
	public void Update( WarriorCard card, float seconds ) {
		if( card.gameObject == null )
			return;

		sTween.Simulate( card.gameObject, seconds );
	}

	public delegate void CallbackFunction();
	/// <summary>
	/// Draws the tooltip, both hero icons and health bars, the turn-state label and the player's
	/// mana. In multiplayer it also draws the turn clock and the ping warning, then the current
	/// controller's GUI and, while waiting, a cancel box.
	/// </summary>
	public void OnGUI() {
		// Sizes are doubled on screens 960 pixels wide or more.
		int multi = 1;
		if( Screen.width >= 960 )
			multi = 2;

		// showTooltip picks a texture: 1 cast cost, 2 attack, 3 shadow energy, 4 health, 5 hero
		// class, 6 class restriction; Update resets it to 0 each frame.
		if( showTooltip != 0 ) {
			if( showTooltip == 1 )
				GUI.DrawTexture( new Rect( 196, 126, tooltipCastcost.width * multi, tooltipCastcost.height * multi ), tooltipCastcost );
			if( showTooltip == 2 )
				GUI.DrawTexture( new Rect( 186, 465, tooltipAttack.width * multi, tooltipAttack.height * multi ), tooltipAttack );
			if( showTooltip == 3 )
				GUI.DrawTexture( new Rect( 186, 465, tooltipShadowEnergy.width * multi, tooltipShadowEnergy.height * multi ), tooltipShadowEnergy );
			if( showTooltip == 4 )
				GUI.DrawTexture( new Rect( 451, 459, tooltipHealth.width * multi, tooltipHealth.height * multi ), tooltipHealth );
			if( showTooltip == 5 )
				GUI.DrawTexture( new Rect( 451, 126, tooltipHeroClass.width * multi, tooltipHeroClass.height * multi ), tooltipHeroClass );
			if( showTooltip == 6 )
				GUI.DrawTexture( new Rect( 451, 126, tooltipClassRestriction.width * multi, tooltipClassRestriction.height * multi ), tooltipClassRestriction );
		}

		if( Screen.width >= 960 )
			GUI.skin = guiSkin960;
		else
			GUI.skin = guiSkin;

		Rect rect;
		rect = new Rect();
		if( GameModel.GetHero() != null ) {
			// Hero icons and health bar textures are loaded once, on the first frame that has a
			// hero, by each hero's card number.
			if( heroIcon[0] == null ) { 
				heroIcon[0] = ( Texture2D )Resources.Load("GUI/hero" + GameModel.GetFirstHero().cardNumber );
				heroIcon[1] = ( Texture2D )Resources.Load("GUI/hero" + GameModel.GetSecondHero().cardNumber );
				healthBar = ( Texture2D )Resources.Load("GUI/healthbar" );
				healthBarRed = ( Texture2D )Resources.Load("GUI/healthbar_red" );
			}

			rect.x = 0;
			rect.width = 55 * multi;
			rect.height = 53 * multi;
			GUI.DrawTexture( rect, heroIcon[0] );

			rect.x = Screen.width - rect.width;
			if( !ChatManager.IsShowing() )
				GUI.DrawTexture( rect, heroIcon[1] );

			rect.x = 0;
			rect.y = 50 * multi;
			rect.width = 55 * multi;
			rect.height = 20 * multi;

			GUI.DrawTexture( rect, healthBar );

			// The red part shows lost health growing left from x = 50*multi, e.g. 15 of 20 health
			// gives 0.25, a width of 11.25 and x = 38.75 at multi 1.
			float ratio = 1.0f - ( float )GameModel.GetFirstHero().curHealth / ( float )GameModel.GetFirstHero().maxHealth;
			if( ratio > 0.01f ) {
				rect.width = 45 * multi * ratio;
				rect.x = 50 * multi - rect.width;
				rect.y += 3 * multi;
				rect.height = 4 * multi;

				GUI.DrawTexture( rect, healthBarRed );
			}

			if( !ChatManager.IsShowing() ) {
				rect.x = Screen.width - 55 * multi;
				rect.y = 50 * multi;
				rect.width = 55 * multi;
				rect.height = 20 * multi;

				GUI.DrawTexture( rect, healthBar );

				ratio = 1.0f - ( float )GameModel.GetSecondHero().curHealth / ( float )GameModel.GetSecondHero().maxHealth;
				if( ratio > 0.01f ) {
					rect.width = 45 * multi * ratio;
					rect.x = Screen.width - 5 * multi - rect.width;
					rect.y += 3 * multi;
					rect.height = 4 * multi;

					GUI.DrawTexture( rect, healthBarRed );
				}
			}

			String turnState = String.Empty;
			if( GameModel.CurGameState() == GameModel.GameStateType.draw )
				turnState = "- Draw";
			else if( GameModel.CurGameState() == GameModel.GameStateType.sacrifice )
				turnState = "- Sacrifice";
			else if( GameModel.CurGameState() == GameModel.GameStateType.action )
				turnState = "- Action";
			else if( GameModel.CurGameState() == GameModel.GameStateType.target )
				turnState = "- Target";
			else if( GameModel.CurGameState() == GameModel.GameStateType.discard )
				turnState = "- Finished";

			if( turnState != String.Empty ) {
				rect.width = 55 * multi;
				rect.height = 16 * multi;
				rect.y = 67 * multi;

				if( GameModel.CurSide() == 0 )
					rect.x = 0;
				else
					rect.x = Screen.width - rect.width;

				// Text is drawn black, then again in white shifted up-left by multi, which gives a
				// drop shadow.
				GUI.contentColor = Color.black;
				GUI.Label( rect, turnState, "labelSmall" );
				rect.x -= multi;
				rect.y -= multi;
				GUI.contentColor = Color.white;
				GUI.Label( rect, turnState, "labelSmall" );
			}

			if( GameModel.CurSide() == 0 ) {
				// Shows available mana over the number of resources, e.g. "3/5".
				String text = string.Empty + GameModel.availableMana + "/" + GameModel.ResourcesCount();
				rect.y = 57 * multi;
				rect.x = 28 * multi;
				rect.width = 27 * multi;
				rect.height = 16 * multi;

				if( multi == 1 )
					rect.x += 2;

				GUI.contentColor = Color.black;
				GUI.Label( rect, text, "labelSmall" );
				GUI.contentColor = Color.white;
				rect.x -= multi;
				rect.y -= multi;
				GUI.Label( rect, text, "labelSmall" );
			}
		}

		if( GameManager.mid != 0 && !GameManager.mp.IsObserving ) {
			double secs = ( DateTime.Now - GameManager.lastMpMove ).TotalSeconds;
			double pingSecs = ( DateTime.Now - GameManager.lastMpPing ).TotalSeconds;

			if( GameModel.CurSide() == 0 && GameModel.CurGameState() != GameModel.GameStateType.initializing && 
				GameModel.CurGameState() != GameModel.GameStateType.dealing && GameModel.CurGameState() != GameModel.GameStateType.waiting &&
				GameModel.CurGameState() != GameModel.GameStateType.draw ) {
				// Formats the remaining turn time as minutes and seconds, e.g. 75 gives "1:15" and
				// 7 gives "0:07"; the clock turns red below 10 seconds.
				int secsLeft = GameManager.mpTurnTime - ( int )secs;
				if( secsLeft <= 0 )
					secsLeft = 0;

				String str = String.Empty;
				int tmpTime = secsLeft;
				if( tmpTime >= 60 ) {
					str = string.Empty + tmpTime / 60 + ":";
					tmpTime -= tmpTime / 60 * 60;
				}
				else {
					str = "0:";
				}
				if( tmpTime >= 10 ) {
					str += tmpTime;
				}
				else {
					str += "0" + tmpTime;
				}

				rect = new Rect( 0, Screen.height - 20 * multi, Screen.width, 20 * multi );
				GUILayout.BeginArea( rect );
				GUILayout.FlexibleSpace();

				GUILayout.BeginHorizontal();
				GUILayout.FlexibleSpace();
				if( secsLeft >= 10 ) {
					GUILayout.Label( str );
				}
				else {
					GUI.color = Color.red;
					GUILayout.Label( str );
					GUI.color = Color.white;
				}
				GUILayout.FlexibleSpace();
				GUILayout.EndHorizontal();

				GUILayout.FlexibleSpace();
				GUILayout.EndArea();

				// When time runs out, the clock restarts, any shown card is hidden, targeting is
				// cancelled, an end-turn move is recorded and the discard state begins.
				if( secsLeft <= 0 ) {
					GameManager.lastMpMove = DateTime.Now;
					GameManager.mpTurnTime = 60;

					HideCard();
					if( GameModel.CurGameState() == GameModel.GameStateType.target ) {
						controllers[0].CancelTargeting();
					}

					GameManager.RecordMove( GameManager.MoveTypeEnum.endTurn, null );
					GameModel.GameStateActivate( GameModel.GameStateType.discard );
				}
			}

			// After 30 seconds without a ping, a warning and a quit button counting to 60 are
			// shown, e.g. 45 seconds shows "Quit 15"; at 60 the Defeat scene loads once, guarded
			// by exiting.
			if( pingSecs > 30 ) {
				int secsLeft = 60 - ( int )pingSecs;
				if( noWirelessImg == null ) {
					noWirelessImg = ( Texture2D )Resources.Load("GUI/nowireless" );
				}
				rect.x = ( Screen.width - 64 * multi ) / 2;
				rect.y = ( Screen.height - 64 * multi ) / 2;
				rect.width = 64 * multi;
				rect.height = 64 * multi;
				GUI.DrawTexture( rect, noWirelessImg );

				rect.width = 160 * multi;
				rect.height = 46 * multi;
				rect.y += 75 * multi;
				rect.x = (Screen.width - rect.width) / 2;

				if( secsLeft <= 0 ) {
					if( !exiting ) {
						exiting = true;
						GameManager.LoadScene("Defeat" );
					}
				}
				else {
					if( GUI.Button( rect, "Quit " + secsLeft ) && !exiting ) {
						exiting = true;
						GameManager.LoadScene("Defeat" );
					}
				}
			}
		}


		// On the opponent's turn only a multiplayer controller draws its GUI; on the player's turn
		// nothing more is drawn while input is blocked.
		if( GameModel.CurSide() != 0 ) {
			if( GameManager.mid != 0 )
				controllers[GameModel.CurSide()].OnGUI();
			return;
		}
		if( blockedInput )
			return;
		controllers[GameModel.CurSide()].OnGUI();

		if( GameModel.CurGameState() == GameModel.GameStateType.waiting ) {
			rect.x = ( Screen.width - 400 * multi ) / 2;
			rect.y = ( Screen.height - 400 * multi ) / 2;
			rect.width = 400 * multi;
			rect.height = 400 * multi;
			GUILayout.BeginArea( rect );
			GUILayout.FlexibleSpace();
			GUILayout.BeginVertical();

			// The skin's alignment is changed for this box only and restored right after.
			TextAnchor anchor = guiSkin.box.alignment;
			guiSkin.box.alignment = TextAnchor.MiddleCenter;
			GUILayout.Box( "Waiting for players...");
			guiSkin.box.alignment = anchor;

			GUILayout.Space( -25 );

			GUILayout.BeginHorizontal();
			GUILayout.FlexibleSpace();

			anchor = guiSkin.button.alignment;
			guiSkin.button.alignment = TextAnchor.MiddleCenter;
			if( GUILayout.Button("CANCEL")) {
				GameManager.LobbyLeaveGame();
				GameManager.LoadScene("WorldMap");
			}
			guiSkin.button.alignment = anchor;
			GUILayout.FlexibleSpace();
			GUILayout.EndHorizontal();
			GUILayout.EndVertical();
			GUILayout.FlexibleSpace();
			GUILayout.EndArea();
		}
	}

	/// <summary>
	/// Makes card the attacker needing one target, lays out the side, turns the camera to the other
	/// side and enters the target state before asking GameModel for valid targets.
	/// </summary>
	public void StartAttack( WarriorCard card ) {
		int side = GameModel.CurSide();
		GameModel.attacker = card;
		clickedCard = null;

		GameModel.targetsNeeded = 1;
		GameModel.targetsPicked = 0;
		UpdateHand( side, 0, false );
		if( side == 0 )
			CameraControl.MoveCamera( CameraControl.CameraPosition.Enemy );
		else
			CameraControl.MoveCamera( CameraControl.CameraPosition.Player );
		GameModel.GameStateActivate( GameModel.GameStateType.target );
		GameModel.GetAttackTargets( true );
	}

	public void BlockInput( bool block ) {
		blockedInput = block;
	}

	/// <summary>
	/// Never shortens a running block: a request shorter than the current countdown is ignored.
	/// </summary>
	public void BlockInput( float timeToBlock ) {
		if( blockedInput && blockedInputCountdown >= timeToBlock )
			return;

		blockedInput = true;
		blockedInputCountdown = timeToBlock;
	}

	public void DoEffect( String sfxName, WarriorCard target, float time ) {
		DoEffect( sfxName, target, time, null, false );
	}

	/// <summary>
	/// During simulation, no effect is shown: the layout updates, the callback runs and the action
	/// state is reactivated at once. Otherwise input is blocked for the 0.5 second lead-in plus the
	/// effect time.
	/// </summary>
	public void DoEffect( String sfxName, WarriorCard target, float time, CallbackFunction callback, bool isRotated ) {
		if( GameModel.isSimulating ) {
			UpdateHand();
			if( callback != null )
				callback();

			GameModel.GameStateActivate( GameModel.GameStateType.action );
			return;
		}
		UpdateHand( true );

		BlockInput( time + 0.5f );
		StartCoroutine( _DoEffect( sfxName, target, time, callback, isRotated ));

		Debug.Log( "effect " + sfxName );
	}

	private IEnumerator _DoEffect( String sfxName, WarriorCard target, float time, CallbackFunction callback, bool isRotated ) {
		yield return new WaitForSeconds( 0.5f );

		// Doubles time scale during the effect; the following WaitForSeconds uses scaled time, so
		// the wait finishes faster in real time.
		Time.timeScale = 2.0f * GameManager.Instance.gameSpeed;

		GameObject obj;
		if( target != null ) {
			// The effect is raised slightly above the target card and parented to it so it follows
			// the card.
			Vector3 pos = target.gameObject.transform.position;
			pos.y += 0.05f;
			obj = ( GameObject )Instantiate( Resources.Load( sfxName ), pos, target.gameObject.transform.rotation );
			obj.transform.parent = target.gameObject.transform;
			obj.transform.localScale = new Vector3( 1, 1, 1 );
		}
		else {
			obj = ( GameObject )Instantiate( Resources.Load(sfxName ) );
		}
		if( isRotated ) {
			Debug.Log("DoEffect: rotating...");
			obj.transform.Rotate( Vector3.up, 180.0f );
		}

		// Destroyed one second after the wait ends, in scaled time.
		Destroy( obj, time + 1.0f );

		yield return new WaitForSeconds( time );

		Time.timeScale = GameManager.Instance.gameSpeed;

		if( callback != null )
			callback();

		GameModel.GameStateActivate( GameModel.GameStateType.action );
	}

	/// <summary>
	/// Blocks input until OnHelpOK runs as the HeaderMenu callback; skipped during simulation.
	/// </summary>
	public void ShowHelp( HeaderMenu.HelpID helpID ) {
		if( GameModel.isSimulating )
			return;

		blockedInput = true;
		showingHelp = true;
		HeaderMenu.ShowHelp( helpID, new HeaderMenu.CallbackFunction( OnHelpOK ));
	}

	public void OnHelpOK() {
		blockedInput = false;
		showingHelp = false;
	}

	/// <summary>
	/// Shows the next card in the hand and wraps to the first, e.g. with four cards and index 3
	/// shown, index becomes 4 and wraps to 0.
	/// </summary>
	public void OnSwipeLeft( float y ) {
		if( blockedInput ) 
			return;

		if( GameModel.CurSide() != 0 || clickedCard == null || !GameModel.HandContains( clickedCard ) || GameModel.HandCount() <= 1 )
			return;

		int index = 1;
		for( int i = 0; i < GameModel.HandCount(); i++ ) {
			if( clickedCard == GameModel.GetHand( i ))
				break;

			index++;
		}

		if( index == GameModel.HandCount() )
			index = 0;

		ShowCard( GameModel.GetHand( index ));
	}

	/// <summary>
	/// Shows the previous card in the hand and wraps to the last, e.g. with four cards and index 0
	/// shown, index becomes -1 and wraps to 3.
	/// </summary>
	public void OnSwipeRight( float y ) {
		if( blockedInput ) 
			return;

		if( GameModel.CurSide() != 0 || clickedCard == null || !GameModel.HandContains( clickedCard ) || GameModel.HandCount() <= 1 )
			return;

		int index = GameModel.HandCount() - 2;
		for( int i = GameModel.HandCount() - 1; i >= 0; i-- ) {
			if( clickedCard == GameModel.GetHand( i ))
				break;

			index--;
		}

		if( index == -1 )
			index = GameModel.HandCount() - 1;

		ShowCard( GameModel.GetHand( index ));
	}

	/// <summary>
	/// Reset to 0 at the start of each Update; OnGUI draws a tooltip only for values 1 to 6.
	/// </summary>
	private int showTooltip;
}
