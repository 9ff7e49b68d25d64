/*
 * Runs a merchant screen as one scene component that owns one active shop manager at a time and
 * forwards Unity GUI, update, mouse and swipe events to it. SwitchScene picks the manager for a
 * state. It stops the old manager with Play(false) and starts the new one with Play(true). The tab
 * buttons in DrawButtons and the submenu buttons wired in Start both go through SwitchScene. The
 * static openPackCards and openPackViewed lists hold the shuffled card numbers of an opened pack
 * and a viewed flag per card, which OpenPackManager reads by index. Init must run before those
 * lists are used, and Start must run before any forwarded event because shopManager is null until
 * then.
 */
using UnityEngine;
using System.Collections.Generic;

public class Merchant : MonoBehaviour {
	/// <summary>
	/// Filled lazily by the Instance getter on first access and reused afterwards.
	/// </summary>
	static Merchant _instance;
	
	/// <summary>
	/// Guards Init so both Awake and the Instance getter can call it without reseeding the pack
	/// lists.
	/// </summary>
	bool initialized = false;
	ShopManager shopManager;
	/// <summary>
	/// Starts as BOOST, but the first SwitchScene call still builds a manager because its early
	/// return also needs a non-null shopManager.
	/// </summary>
	MERCHANT_STATE state = MERCHANT_STATE.BOOST;
	
    [SerializeField]
	Texture2D goldTexture;
    [SerializeField]
	public Texture2D shadowCrystalTexture;
    [SerializeField]
	public Texture2D buyCrystalsTexture;
	
	[SerializeField]
	SubmenuMerchant menuMerchant;

	[SerializeField]
	GUIButton btPrev;

	[SerializeField]
	GUIButton btNext;
	
	/// <summary>
	/// Card numbers shown by OpenPackManager; index i here pairs with index i in openPackViewed.
	/// </summary>
	public static List<int> openPackCards = new List<int>();
	public static List<bool> openPackViewed = new List<bool>();
	
	public static Merchant Instance
    {
		// Looks up the scene object named Merchant and runs Init on it the first time; later calls
		// return the cached component.
		get {
			if( _instance == null ) {
				GameObject mer = GameObject.Find("Merchant");
				if( mer == null ) {
					Debug.LogError("Merchant object not found!");
				}
			    _instance = mer.GetComponent<Merchant>();
				_instance.Init();
			}
			return _instance;
		}
	}

	public void Awake()
	{
		Instance.Init();
	}
	
	/// <summary>
	/// Consumes inputList, so the caller's list ends empty. Each pass removes one uniformly chosen
	/// element and appends it; the int Random.Range excludes its upper bound. For [a,b,c], picking
	/// index 1, then 0, then 0 gives [b,a,c].
	/// </summary>
	public static List<E> RandomizeList<E>(List<E> inputList)
	{
		List<E>	randomizedList = new List<E>();
		int randomIndex = 0;
		while( inputList.Count > 0 )
		{
			randomIndex = Random.Range( 0, inputList.Count );
			randomizedList.Add( inputList[randomIndex] );
			inputList.RemoveAt( randomIndex );
		}
		return randomizedList;
	}

	public static void SetOpenPackCards( string cards )
	{
		// Both lists are cleared together so their counts stay equal.
		openPackCards.Clear();
		openPackViewed.Clear();
		string [] cdList = cards.Split( ',' );
		for( int i=0; i<cdList.Length; i++ )
		{
			int cdNo = 0;
			// Entries that don't parse are dropped, so "1,,x,3" yields two cards and two flags.
			if( int.TryParse( cdList[i], out cdNo  ) )
			{
				openPackCards.Add( cdNo );
				openPackViewed.Add( false );
			}
		}	
		// Only the card list is shuffled; the flags need no reordering because every one is still
		// false here.
		openPackCards = RandomizeList<int>( openPackCards );
	}

	void Init()
	{
		if( initialized == true ) {
			return;
		}
		initialized = true;
		Debug.Log("Merchant Init()");
		// Seeds 30 card numbers, which OpenPackManager spreads over two pages of 21.
		SetOpenPackCards("45,64,66,71,73,82,83,90,99,113,21,49,78,40,1,5,6,7,8,100,101,102,103,104,105,106,107,108,109,110");
	}
	
	// Use this for initialization
	void Start () {
		Debug.Log ("Start");
		AudioManager am = AudioManager.Instance;
		am.ClearPlayList();
        am.AddSongToPlayList("Menu2");
		am.AddSongToPlayList("MenuTheme");
		am.Play();
		
		// Must run before the first Update or OnGUI, which use shopManager without a null check.
		SwitchScene(MERCHANT_STATE.BOOST);
		
		GameManager.screenManagerObject = gameObject;
		
		// Reopening the merchant menu returns to the pack tab.
		menuMerchant.openButton.onClick = delegate {
			SwitchScene(MERCHANT_STATE.BOOST );
		};
		
		menuMerchant.ButtonPack.OnClick = SelectShop;
		menuMerchant.ButtonBuy.OnClick = SelectShop;
		menuMerchant.ButtonSell.OnClick = SelectShop;
		menuMerchant.ButtonAuction.OnClick = SelectShop;
		menuMerchant.ButtonFrame.OnClick = SelectShop;
	}
	
	/// <summary>
	/// Maps the pressed submenu button to a state by comparing GameObjects; a sender that matches
	/// none of them only shows the menu.
	/// </summary>
	void SelectShop( SwitchControl sender, System.EventArgs e )
	{
		menuMerchant.Show();
		if( sender.gameObject.Equals( menuMerchant.ButtonPack.gameObject ) )
		{
			SwitchScene( MERCHANT_STATE.BOOST );
		}
		else if( sender.gameObject.Equals( menuMerchant.ButtonBuy.gameObject ) )
		{
			SwitchScene( MERCHANT_STATE.BUY );
		}
		else if( sender.gameObject.Equals( menuMerchant.ButtonSell.gameObject ) )
		{
			SwitchScene( MERCHANT_STATE.SELL );
		}
		else if( sender.gameObject.Equals( menuMerchant.ButtonFrame.gameObject ) )
		{
			SwitchScene( MERCHANT_STATE.FRAME );
		}
		else if( sender.gameObject.Equals( menuMerchant.ButtonAuction.gameObject ) )
		{
			SwitchScene( MERCHANT_STATE.BID );
		}
	}
	
	/// <summary>
	/// Each forwarded event below goes to whichever manager SwitchScene last installed.
	/// </summary>
	public void OnGUI()
	{
		shopManager.OnGUI();
	}
	
	public void OnMouseDown( GameObject obj )
	{
		shopManager.OnMouseDown( obj );
	}
	
	public void OnMouseEnter( GameObject obj )
	{
		shopManager.OnMouseEnter( obj );
	}

	public void OnMouseOver( GameObject obj )
	{
		shopManager.OnMouseOver( obj );
	}
	
	public void OnMouseDrag( GameObject obj )
	{		
		shopManager.OnMouseDrag( obj );
	}

	public void OnMouseUp( GameObject obj )
	{
		shopManager.OnMouseUp( obj );
	}
	
	public void OnSwipeLeft( float y )
	{
		shopManager.OnSwipeLeft( y );
	}
	
	public void OnSwipeRight( float y )
	{
		shopManager.OnSwipeRight( y );
	}

	public void Update()
	{
		shopManager.Update();
	}
	public void OnOK()
	{
	}
	
	/// <summary>
	/// Greys out the tab of the current state by turning GUI.enabled off just for that button and
	/// back on right after it.
	/// </summary>
	public void DrawButtons()
	{
		GUIStyle styleStretch = new GUIStyle();
		styleStretch.stretchHeight = true;
		styleStretch.stretchWidth = true;
		
		GUI.skin = GuiSkin.Instance.Skin;
		int SCALE = GuiSkin.Instance.Scale;
		
		if( state == MERCHANT_STATE.OPEN )
		{
			// The open-pack view shows only a centred DONE button, which returns to the pack tab;
			// the offset of 57 is about half its width of 115.
			if( GUI.Button( new Rect( Screen.width/2-57*SCALE, Screen.height - 35*SCALE, 115*SCALE, 35*SCALE), "DONE","bottom" ) )
			{
				SwitchScene( MERCHANT_STATE.BOOST );
			}			
		}
		else
		{
			if( state == MERCHANT_STATE.BOOST ) {     GUI.enabled = false; }
			
			if( GUI.Button( new Rect( 50 * SCALE + 20 * SCALE, Screen.height - 35 * SCALE, 115 * SCALE, 35*SCALE), "PACKS", "bottom" ) )
			{
				SwitchScene( MERCHANT_STATE.BOOST );
			}

			if( state == MERCHANT_STATE.BOOST ) {     GUI.enabled = true; }

			if( state == MERCHANT_STATE.BUY ) {     GUI.enabled = false; }
			
			// Each tab's x is 70*SCALE plus k quarters of (width - 100*SCALE). At width 960 and
			// SCALE 2 a quarter is 190, so the four tabs sit at x 140, 330, 520 and 710.
			if( GUI.Button( new Rect( 50 * SCALE + (Screen.width-100*SCALE)/4 + 20 * SCALE, Screen.height - 35 * SCALE, 115 * SCALE, 35*SCALE), "BUY","bottom" ) )
			{
				SwitchScene( MERCHANT_STATE.BUY );
			}	
			if( state == MERCHANT_STATE.BUY ) {     GUI.enabled = true; }
			
			if( state == MERCHANT_STATE.SELL ) {     GUI.enabled = false; }
			
			if( GUI.Button( new Rect( 50 * SCALE + 2*(Screen.width-100*SCALE)/4 + 20 * SCALE, Screen.height - 35 * SCALE, 115 * SCALE, 35*SCALE), "SELL", "bottom"))
			{
				SwitchScene( MERCHANT_STATE.SELL );
			}	
			if( state == MERCHANT_STATE.SELL ) {     GUI.enabled = true; }
			
			if( state == MERCHANT_STATE.BID ) { GUI.enabled = false; }
			
			if( GUI.Button( new Rect( 50 * SCALE + 3*(Screen.width-100*SCALE)/4 + 20 * SCALE, Screen.height - 35 * SCALE, 115 * SCALE, 35*SCALE), "BID", "bottom"))
			{
				SwitchScene( MERCHANT_STATE.BID );
			}	
			if( state == MERCHANT_STATE.BID ) { GUI.enabled = true; }
		}
		
		#region Draw money/shadow
		GUI.DrawTexture( new Rect( 0, Screen.height - 16 * SCALE, 16  * SCALE, 16 * SCALE), shadowCrystalTexture);
				
		GUI.DrawTexture( new Rect( Screen.width - 16 * SCALE, Screen.height-16*SCALE, 16 * SCALE, 16 * SCALE), goldTexture);
		
		// Alignment is changed on the shared skin, so it is set before each label and left at
		// MiddleLeft.
		GUI.skin.label.alignment = TextAnchor.UpperRight;
		GUI.Label( new Rect( Screen.width - 98 * SCALE, Screen.height - 17*SCALE, 80 * SCALE, 17 * SCALE ), "" + GameManager.GetPlayerMoney());
		
		GUI.skin.label.alignment = TextAnchor.MiddleLeft;
		GUI.Label( new Rect( 18 * SCALE, Screen.height - 17*SCALE, 80 * SCALE, 17 * SCALE ), "" + GameManager.GetPlayerShadowCrystals());
		
		// An invisible button over the bottom-left crystal counter opens the purchase view through
		// StoreKitManager.
		if( GUI.Button( new Rect( 0, Screen.height - 20*SCALE, 80 * SCALE, 20 * SCALE ), "", "blank" ) )
		{
			StoreKitManager.Show();
		}
		
		#endregion Draw money/shadow
		// Cleared so later OnGUI code does not inherit this skin.
		GUI.skin = null;
	}
	
	/// <summary>
	/// Returns early for the current state once its manager is built, so re-selecting a tab never rebuilds it.
	/// Otherwise the old manager is stopped before a new one replaces it.
	/// </summary>
	public void SwitchScene( MERCHANT_STATE _state )
	{
		if( state == _state && shopManager != null )
			return;
		state = _state;
		if( shopManager != null )
		{
			shopManager.Play( false );
		}
		
		// Both arrows are hidden on every switch; only OpenPackManager shows them again, from its
		// DrawCards.
		btPrev.gameObject.SetActive( false );
		btNext.gameObject.SetActive( false );
		
        switch (state)
        {
            case MERCHANT_STATE.BUY:
                shopManager = new BuyManager(this.gameObject);
                break;
            case MERCHANT_STATE.SELL:
                shopManager = new SellManager(this.gameObject);
                break;
            case MERCHANT_STATE.BOOST:
                shopManager = new PackManager(this.gameObject);
                // Returning to packs marks every opened card unviewed again.
                for (int i = 0; i < openPackViewed.Count; i++ )
                {
                    openPackViewed[i] = false;
                }
                break;
			case MERCHANT_STATE.OPEN:
				shopManager = new OpenPackManager( this.gameObject, btPrev, btNext );
				break;
			case MERCHANT_STATE.BID:
				shopManager = new BidManager( this.gameObject );
				break;
			case MERCHANT_STATE.FRAME:
				shopManager = new FrameManager( this.gameObject );
				break;
			default:
				shopManager = new PackManager( this.gameObject );
				break;
        }
		// Set before Play(true) so the manager's first OnGUI already draws with this skin.
		shopManager.guiSkin = GuiSkin.Instance.Skin;
		shopManager.Play( true );
	}	
}
