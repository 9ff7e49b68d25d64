/*
 * Shows the cards of an opened pack as a paged grid of 3D card objects and lets the player lift
 * one card at a time to look at it. Card numbers and viewed flags come from Merchant's static
 * lists, indexed by page times 21 plus slot. DrawCards rebuilds the current page and sets the
 * arrow buttons. OnMouseUp lifts or returns a card, marks it viewed and starts a rarity
 * notification; Update counts that notification down and OnGUI draws it with a fade. Play(true)
 * opens page 0 and Play(false) destroys the card objects.
 */
using UnityEngine;

public class OpenPackManager : ShopManager {
	/// <summary>
	/// Seconds the rarity notification stays up; zero means no notification.
	/// </summary>
	float notificationCountdown = 0;
	const float NOTIFY_TIME = 2.0f;
	string notificationMsg = string.Empty;
	const int cardPerPage = 21;
	
	public OpenPackManager( GameObject _gameObject, GUIButton prev, GUIButton next ) : base( _gameObject )
	{
		btPrev = prev;
		btNext = next;
		btPrev.onClick = OnFlickPrev;
		btNext.onClick = OnFlickNext;
	}
	
	/// <summary>
	/// Destroys the previous page's objects and resets the drag, block and last-clicked state
	/// before laying out the new page, so no lifted card survives a page change.
	/// </summary>
	public override void DrawCards( int indexPage )
	{
		for( int i=0; i<cards.Count; i++ )
		{
			Object.Destroy( cards[i] );
		}
		isDragged = false;
		blockedInput = false;
		clickedLastCard = null;	
		cards.Clear();
		buttonIndex.Clear();
		
		this.currentPage = indexPage;
		// pIndex is the global index into the Merchant lists; page 1 starts at 21.
		int pIndex = this.currentPage * cardPerPage;
		int totalCard = Merchant.openPackCards.Count;
		
		// Fills three rows of seven slots, row by row, and stops placing once the cards run out.
		for( int y=1;y<=3;y++ )
		{ 
			for( int x=0;x<=6;x++ )
			{	
				if( pIndex < totalCard )
				{
					int cardpos = 0;
					
					WarriorCard card = new WarriorCard();
					GameObject	objctCard = ( GameObject ) Object.Instantiate( Resources.Load( "card" ) );
					CardObject card_obj = objctCard.GetComponent< CardObject >();
					// cardpos is always 0, so a slot lands at x = 120 - 40x and z = -130 + 60y;
					// slot (0,1) is at (120, 1, -70) and slot (6,3) at (-120, 1, 50).
					objctCard.gameObject.transform.position = new Vector3( 120f - x * 40 - cardpos*2, (1.0f) - cardpos*1.0f, -130 + y * 60 -cardpos*2 );
					// Cards not yet viewed are turned 180 degrees about Z with zero duration.
					if( !Merchant.openPackViewed[pIndex] )
					{
						sTween.rotateTo( objctCard.gameObject, 0, 0, new Vector3( 0, 0, 180 ) );
					}
					
					card_obj.SetManager( this.gameObject );
					card.SetCard( Merchant.openPackCards[pIndex], 0 );
					card.SetObject( card_obj );
					
					cards.Add( objctCard );
					pIndex++;
				}
			}
		}
		
		maxPage = 0;
		if( Merchant.openPackCards.Count > 0 )
		{
			// With the 30 seeded cards this gives 30/21+1 = 2 pages: 21 cards on page 0 and 9 on
			// page 1.
			maxPage = Merchant.openPackCards.Count / cardPerPage + 1;
		}
		// Prev shows on any page after the first and next on any page before maxPage-1, so on page
		// 0 of 2 only next is shown.
		btPrev.gameObject.SetActive( currentPage > 0 );
		btNext.gameObject.SetActive( currentPage < maxPage-1 );
	}
	
	/// <summary>
	/// Sizes double at screen widths of 960 or more. A click is ignored while a lifted card blocks
	/// input; that check comes after GUI.Button, so the button is still drawn.
	/// </summary>
	void DrawButtons()
	{
		int SCALE = 1;
		if( Screen.width >= 960 ) {
			SCALE = 2;	
		}
		
		Rect left_btn = new Rect( 45 * SCALE, Screen.height/2, 64 * SCALE, 128 * SCALE );
		Rect right_btn = new Rect( Screen.width-45*SCALE - 25*SCALE, Screen.height/2, 64 * SCALE, 128 * SCALE );
		if( Screen.width == 480 || Screen.width == 960 )
		{
			left_btn.height = 128 * SCALE;
			left_btn.y = (Screen.height - left_btn.height) /2;
			right_btn.height = left_btn.height;
			right_btn.y = left_btn.y;
		}
		
		// Page 0 shows only next, pages between 0 and maxPage show both arrows, and page maxPage
		// shows only prev.
		if( currentPage == 0 && maxPage >= 1 )
		{
			if( GUI.Button( right_btn, "", "arrowNext" ) && blockedInput == false  )
			{
				currentPage += 1;
				DrawCards( currentPage );
			}
		}
		else if( currentPage < maxPage && currentPage > 0 ) 
		{
			if( GUI.Button( left_btn, "", "arrowPrev" ) && blockedInput == false  )
			{
				currentPage -= 1;
				DrawCards( currentPage );
			}
			if( GUI.Button( right_btn, "", "arrowNext" ) && blockedInput == false  )
			{
				currentPage += 1;
				DrawCards( currentPage );
			}
		}
		else if( currentPage == maxPage && currentPage > 0 )
		{
			if( GUI.Button( left_btn, "", "arrowPrev" ) && blockedInput == false  )
			{
				currentPage -= 1;
				DrawCards( currentPage );
			}
		}
	}
	
	public override void Update()
	{
		if( notificationCountdown > 0 )
		{
			// Counts down by frame time and clears the message once it reaches zero.
			notificationCountdown -= Time.deltaTime;
			if( notificationCountdown <= 0 )
			{
				notificationMsg = string.Empty;
				notificationCountdown = 0;
			}
		}
	}
	
	public override void OnGUI()
	{	
		GUI.skin = guiSkin;
		int SCALE = 1;
		if( Screen.width >= 960 ) {
			SCALE = 2;	
		}
		
		if( notificationCountdown > 0 )
		{
			Rect rect = new Rect();
			rect.width = 480 * SCALE;
			rect.height = 48 * SCALE;
			rect.x = (Screen.width - rect.width)/2;
			rect.y = 50 * SCALE;
			
			if( Screen.width == 1024 ) { rect.y += 50; }
			
			float alpha = 1.0f;
			
			// Fades in over the first half second and out over the last. At 1.8 s left alpha is
			// (2.0-1.8)/0.5 = 0.4, and at 0.2 s left it is Lerp(1,0,0.6) = 0.4.
			if( notificationCountdown > NOTIFY_TIME-0.5f )
			{
				alpha = Mathf.Lerp( 0.0f, 1.0f, (NOTIFY_TIME-notificationCountdown) / 0.5f );
			}
			else if( notificationCountdown < 0.5f )
			{
				alpha = Mathf.Lerp( 1.0f, 0.0f,  (0.5f-notificationCountdown) / 0.5f );
			}
			
			// The tint follows the rarity name; any other message keeps the current GUI colour.
			if( notificationMsg == "Uncommon" || notificationMsg == "Hero" )
			{
				GUI.color = new Color( 30.0f/255.0f, 1f, 0, alpha );
			}
			else if( notificationMsg == "Rare" )
			{
				GUI.color = new Color( 0f, 0.5f, 1f, alpha );
			}
			else if( notificationMsg == "Epic" )
			{
				GUI.color = new Color( 176.0f/255.0f, 72f/255.0f, 248.0f/255.0f, alpha );
			}
			
			GUI.DrawTexture( rect, HeaderMenu.Instance.notificationBG );
			GUI.skin.label.alignment = TextAnchor.MiddleCenter;
			GUI.Label( rect, notificationMsg );
			GUI.skin.label.alignment = TextAnchor.MiddleLeft;
			// Reset so later GUI drawing isn't tinted or faded.
			GUI.color = new Color( 1, 1, 1, 1 );
		}
	}
	

	/// <summary>
	/// Handles three cases. A plain click lifts the card, clicking the lifted card again returns
	/// it, and releasing a drag sends the card back to firstPosition.
	/// </summary>
	public override void OnMouseUp( GameObject card )
	{
		if(  blockedInput == false && isDragged == false )
		{
			// Clicks during a tween are ignored so a card can't be lifted mid-move.
			if( sTween.IsMoving( card ) == false )
			{				
				firstPosition = card.transform.position;
				
				card.transform.parent = Camera.main.transform;
                
				Vector3 pos = CameraControl.GetShowCardPos( null );
                sTween.moveTo( card, 0.5f, 0, pos );
                sTween.rotateTo( card, 0.5f, 0, new Vector3( 90, 180, 0 ) );
				// Blocks other cards and the arrows until this card is clicked again.
				blockedInput = true;
				clickedLastCard = card;
				int index = cards.IndexOf( card );
				if( index >= 0 ) 
				{	
					CardObject cardObj = (CardObject)card.GetComponent< CardObject >();
					string displayMsg = GetRarityName( cardObj.cardScript.cardNumber );
					if( displayMsg != string.Empty )
					{
						notificationMsg = displayMsg;
						notificationCountdown = NOTIFY_TIME;
					}
					// Converts the slot on this page to the global index, so slot 3 on page 1
					// marks entry 24.
					Merchant.openPackViewed[index+currentPage*21] = true;
				}
			}
		}
		else if( blockedInput == true && clickedLastCard == card )
		{
			if( sTween.IsMoving( card ) == false )
			{
				// Unparented before moving back, since firstPosition was read as a world position.
				card.transform.parent = null;
				sTween.moveTo( card, 0.5f, 0, firstPosition );
				blockedInput = false;
			}
		}
		else if( blockedInput == false && isDragged == true )
		{
			sTween.moveTo( card, 0.5f, 0, firstPosition );
		}
		// Cleared on every release so the next click starts undragged.
		isDragged = false;
	}
	
	public override void Play( bool isPlay )
	{
		if( isPlay == true )
		{
			currentPage = 0;
			this.DrawCards( currentPage );
		}
		else if( isPlay == false )
		{
			for( int i=0; i<cards.Count; i++ )
			{
				Object.Destroy( cards[i] );
			}
			cards.Clear();
			// Lets input through again; the arrows stay as they are until Merchant hides them on
			// its next switch.
			blockedInput = false;
		}
	}
	
	/// <summary>
	/// Cards numbered 20 or below are Hero; others use the explicit lists below. Unlisted numbers
	/// give an empty string, which OnMouseUp treats as no notification.
	/// </summary>
	public string GetRarityName( int cardno )
	{
		if( cardno <= 20 )
		{
			return "Hero";
		} 
		else
		{
			switch( cardno )
			{
				case 49:
				case 50:
				case 53:
				case 54:
				case 55:
				case 56:
				case 57:
				case 62:
				case 68:
				case 29:
				case 31:
				case 32:
				case 36:
				case 37:
				case 46:
				case 117:
				case 118:
				case 121:
				case 21:
				case 24:
				case 77:
				case 78:
				case 84:
				case 85:
				case 105:
				case 107:
				case 93:
				case 98:
				case 126:
				case 130:
				case 141:
					return "Uncommon";
				case 161:
				case 162:
				case 163:
				case 166:
				case 167:
				case 168:
				case 169:
				case 170:
				case 181:
				case 183:
				case 184:
				case 186:
				case 187:
				case 189:
				case 190:
				case 193:
				case 58:
				case 38:
				case 39:
				case 157:
					return "Rare";
				case 164:
				case 165:
				case 182:
				case 185:
				case 40:
					return "Epic";
				default:
					return string.Empty;
			}
		}
	}
}
