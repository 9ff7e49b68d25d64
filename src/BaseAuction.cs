using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Drives the card auction screen. It shows a paged 3x5 grid of card objects, the open buy and sell
/// orders for a clicked card, and an order form. _OnGUI must be called from a MonoBehaviour's
/// OnGUI, and coroutines run on behaviour.
/// </summary>
class BaseAuction
{
	/// <summary>
	/// After a submit, Buy and Sell lead back to ViewBestPrices and every other state leads back to
	/// ViewCard.
	/// </summary>
	private enum State
	{
		ViewBestPrices,   //trạng thái view Price
		Buy,           //muốn mua bài hay gửi order buy
		Sell,          //bán bài
		ViewCard,      //view các bài cần đưa ra order
		BuyWithCard,   //order buy ứng với bài đó
		SellWithCard,  //order sell ứng với bài đó
		EditCommand,   //change mode
	}

    //--tooltip app
	private const int MAX_CARD_PER_PAGE = 15; //số card/ trang
	private int guiScale = 1;
	private State stt;
	public GUISkin guiSkin;
	//-- list các từ khóa tìm kiếm--
	private List<string[]> listCard = new List<string[]>();
	
	private GameObject gameObject;

	private string strCard = string.Empty;
	private string strQty = string.Empty;
	private string strPrice = string.Empty;
	private string strExpTime = string.Empty;
	private Vector2 scrollPosition;
	private bool isBuy;
	//-- hiển thị card--
	private List<GameObject> cards = new List<GameObject>();
	private Vector3 firstPosition = new Vector3(0, 0, 0); //--vị trí card trước khi jump lên xem
	
	//còn input
	private bool blockedInput;
	//-- TOOLTIP
	private Vector2 m_Position;
	/// <summary>
	/// Mouse offset from the form's top-left corner, so the form keeps the same offset under the
	/// cursor while it is dragged.
	/// </summary>
	private Vector2 m_DragStart;
	private bool m_Dragging;
	
	//clicked
	private bool isShowCard;
	public GameObject clickedLastCard;
	
	//phan trang
	private int currentPage;
	private int maxPage;
	/// <summary>
	/// Card numbers shown in the grid. The first draw fills it with 1..200. Later draws add any
	/// card that has a buy or sell order, skipping numbers already present.
	/// </summary>
	public List<int> store;

	private Orderer currentPlayer;
	public MonoBehaviour behaviour;
	
	public BaseAuction(GameObject _gameObject, MonoBehaviour behav)
	{
		gameObject = _gameObject;
		behaviour = behav;
		m_Position = new Vector2(100*guiScale, 200*guiScale);
		stt = State.ViewBestPrices;
	}
	
	/// <summary>
	/// The order form states draw the order lists only when a card is selected, then draw the form
	/// itself. ViewCard shows the lists for a shown card, otherwise the paging buttons.
	/// ViewBestPrices, Buy and Sell draw nothing here.
	/// </summary>
	public void _OnGUI()
	{
		if(stt == State.BuyWithCard || stt == State.SellWithCard || stt == State.EditCommand)
		{
			if(clickedLastCard != null)
				DrawOrderCommand();
			ViewOrder();
		}
		else if(stt == State.ViewCard)
		{
			if(clickedLastCard != null && isShowCard)
				DrawOrderCommand();
			else
				DrawButtons();
		}
	}
	
	private void Drag(Rect draggingRect)
	{
		if (Event.current.type == EventType.MouseUp)
		{
			m_Dragging = false;
		}
		
		if (Event.current.type == EventType.MouseDown && draggingRect.Contains(Event.current.mousePosition))
		{
			m_Dragging = true;
			m_DragStart = Event.current.mousePosition - m_Position;
			Event.current.Use(); //update the mouse event
		}
		
		//Make sure that we are dragging
		if (m_Dragging)
		{
			m_Position = Event.current.mousePosition - m_DragStart;
		}
	}
	
	/// <summary>
	/// View tooltip all Order of this card
	/// </summary>
	private void ViewOrder()
	{
		
		Rect orderRect = new Rect(0,0,  Screen.width, Screen.height); 
		// Captured before orderRect is narrowed for the fields, so the drag area spans the whole
		// form box.
		Rect draggingRect = new Rect(m_Position.x, m_Position.y, Screen.width - 200*guiScale, Screen.height - 470*guiScale);
		
		orderRect = new Rect(m_Position.x, m_Position.y, Screen.width - 200*guiScale, Screen.height - 470*guiScale);
		
		//tooltip
		GUI.Box(orderRect, string.Empty);
		GUI.Box(new Rect(orderRect.x + orderRect.width/2-200, orderRect.y - 4, 400, 80), ((isBuy) ? "BUY" : "SELL"), "headerOrder");
		
		orderRect.height = 30*guiScale;
		orderRect.x += 20;
		orderRect.y += 30;
		GUI.Label(orderRect, "Qty");
		
		orderRect.x += 40;
		orderRect.width = 70;
		strQty = GUI.TextField(orderRect, strQty);
		
		
		orderRect.x += 90;
		GUI.Label(orderRect, "Price");
		
		orderRect.x += 50;
		orderRect.width = 120;
		strPrice = GUI.TextField(orderRect, strPrice);
		
		orderRect.x += 130;
		GUI.Label(orderRect, "Exp Time");

		orderRect.x += 70;
		orderRect.width = 70;
		strExpTime = GUI.TextField(orderRect, strExpTime);
		
		orderRect.x += 80;
		GUI.Label(orderRect, "(hour)");
		
		orderRect.y += 50*guiScale;
		orderRect.width = 150;
		// Centres a 150-wide button at one third of the form width. With Screen.width 1024 and
		// guiScale 1: (1024-200)/3 = 274, minus 75 = 199, plus m_Position.x.
		orderRect.x = (Screen.width - 200*guiScale)/3 - 75 + m_Position.x;
		//Submit
		if(GUI.Button(orderRect, new GUIContent("Submit")))
		{
			// tmp is reused: first the parsed qty, then the qty not covered by owned copies, then
			// the parsed price.
			int tmp = 0;
			int cardNumber = clickedLastCard.GetComponent<BasicCard>().cardNumber;
			//-- check
			if(strQty.Trim() == string.Empty)
			{
				HeaderMenu.ShowMessageOK("Qty field can not be empty",null);
				return;
			}
			if(!int.TryParse(strQty, out tmp))
			{
				HeaderMenu.ShowMessageOK("The qty's value is not correct format",null);
				return;
			}
			//sell thì check số lượng bài
			if(!isBuy)
			{
				//check in deck
				List<int> list = GameManager.GetPlayerDeck().FindAll(delegate( int o) { return o == cardNumber; });
				// Deck copies are counted first, and the library only if the deck is short. With
				// qty 5, 2 in the deck and 2 in the library, 1 is left over and the order is
				// rejected.
				tmp -= list.Count;
				if(tmp > 0)
				{
					//check in library
					list = GameManager.GetPlayerLibrary().FindAll(delegate( int o) { return o == cardNumber; });
					tmp -= list.Count;
				}
				if(tmp > 0)
				{
					HeaderMenu.ShowMessageOK("The qty which you just put is greater than number of card which you have", null);
					return;
				}
			}
			if(strPrice.Trim() == string.Empty)
			{
				HeaderMenu.ShowMessageOK("Price field can not be empty",null);
				return;
			}
			if(!int.TryParse(strPrice, out tmp))
			{
				HeaderMenu.ShowMessageOK("The price's value is not correct format",null);
				return;
			}
			//-- buy thi check balance
			if(isBuy && int.Parse(strPrice)*int.Parse(strQty) > GameManager.Instance.player.gold)
			{
				HeaderMenu.ShowMessageOK("You do not enough gold to buy them", null);
				return;
			}
			if(strExpTime.Trim() == string.Empty)
			{
				HeaderMenu.ShowMessageOK("Expire time field can not be empty",null);
				return;
			}
			// Expiry is read as a decimal number of hours, so fractions are accepted.
			decimal decimalValue;
			if(!decimal.TryParse(strExpTime, out decimalValue))
			{
				HeaderMenu.ShowMessageOK("The expire time's value is not correct format",null);
				return;
			}
			
			Orderer player = new Orderer(GameManager.Instance.player.id.ToString(), GameManager.Instance.player.name, cardNumber.ToString());
			player.qty = int.Parse(strQty);
			player.price = int.Parse(strPrice);
			player.expire = decimal.Parse(strExpTime);
			player.isBuy = isBuy;
			player.CallBack = AfterOrder;
			
			// A new order by default. It becomes an edit only in EditCommand state with a selected
			// order, and then keeps that order's transactionID.
			ICommand command = new OrderCommand(player);
			
			//edit
            if (stt == State.EditCommand && currentPlayer != null)
            {
                player.transactionID = currentPlayer.transactionID;
                command = new EditCommand(player);
            }
			
			Invoker invoke = new Invoker();
			invoke.SetCommand(command);
			invoke.Execute();
			
			// The form stays open here; AfterOrder changes the state once the server answers OK.
			blockedInput = false;
		}
        
		//Cancel 
		orderRect.x = (Screen.width - 200*guiScale)*2f/3f - 75f + m_Position.x;
		if(GUI.Button(orderRect, new GUIContent("Cancel")))
		{
			// Cancel returns to the card view without clearing the typed fields.
			stt = State.ViewCard;
			blockedInput = false;
		}
		
		// Called after the form's controls. They use up a MouseDown on themselves, so only a press
		// on empty form area starts a drag.
		Drag(draggingRect);
		
	}
	
	/// <summary>
	/// ------ Send command xong thì gọi
	///--Gọi update lại_ update Bid
	/// </summary>
	private void AfterOrder()
    {
		// Reloads the orders from the server, then clears the form for the next order.
		behaviour.StartCoroutine(Bid.Instance.GetOrderCommand());
		//-- reset tooltip
		strCard = string.Empty;
		strQty = string.Empty;
		strPrice = string.Empty;
		strExpTime = string.Empty;
		if(stt == State.Buy || stt == State.Sell)
			stt = State.ViewBestPrices;
		else
			stt = State.ViewCard;
	}
	
	//-- xem tooltip order người chơi cụ thể
	public void DrawOrderCommand()
	{
		// Only open (not isDone) orders for the clicked card are listed, matched by the card
		// number as a string. Buy orders go on the left, sell orders on the right.
		List<Orderer> listBuyer = Bid.Instance.listBuyer.FindAll( delegate(Orderer o){
			return o.Card == clickedLastCard.GetComponent<BasicCard>().cardNumber.ToString() && !o.isDone;
		});
		//-- ====== BUY ORDER ================================
		GUILayout.BeginArea(new Rect(10*guiScale, 100*guiScale, Screen.width/3, Screen.height -100*guiScale));
		GUILayout.BeginVertical();
		scrollPosition = GUILayout.BeginScrollView(scrollPosition);
		GUILayout.BeginHorizontal();
		GUILayout.FlexibleSpace();
		GUILayout.BeginVertical();
		GUILayout.Label("Qty");
		for(int i = 0; i < listBuyer.Count; i++)
		{
			GUILayout.Label(listBuyer[i].qty.ToString(), GUILayout.Height(22*guiScale));
		}
		GUILayout.EndVertical();
		GUILayout.FlexibleSpace();
		GUILayout.BeginVertical();
		GUILayout.Label("Price");
		for(int i = 0; i < listBuyer.Count; i++)
		{
			GUILayout.Label(listBuyer[i].price.ToString(), GUILayout.Height(22*guiScale));
		}
		GUILayout.EndVertical();
		GUILayout.FlexibleSpace();
		GUILayout.FlexibleSpace();
		GUILayout.EndHorizontal();
		GUILayout.EndScrollView();
		GUILayout.EndVertical();
		
		GUILayout.FlexibleSpace();
		GUILayout.FlexibleSpace();
		GUILayout.EndArea();
		//-- ====== END BUY ORDER ================================
		
		//-- ====== SELL ORDER ================================
		listBuyer = Bid.Instance.listSeller.FindAll( delegate(Orderer o){
			return o.Card == clickedLastCard.GetComponent<BasicCard>().cardNumber.ToString() && !o.isDone;
		});
		GUILayout.BeginArea(new Rect(2*Screen.width/3 + 30*guiScale, 100*guiScale, Screen.width/3, Screen.height - 100*guiScale));
		GUILayout.BeginVertical();
		
		scrollPosition = GUILayout.BeginScrollView(scrollPosition);
		GUILayout.BeginHorizontal();
		GUILayout.FlexibleSpace();
		GUILayout.BeginVertical();
		GUILayout.Label("Qty");
		for(int i = 0; i < listBuyer.Count; i++)
		{
			GUILayout.Label(listBuyer[i].qty.ToString(), GUILayout.Height(22*guiScale));
		}
		GUILayout.EndVertical();
		GUILayout.FlexibleSpace();
		GUILayout.BeginVertical();
		GUILayout.Label("Price");
		for(int i = 0; i < listBuyer.Count; i++)
		{
			GUILayout.Label(listBuyer[i].price.ToString(), GUILayout.Height(22*guiScale));
		}
		GUILayout.EndVertical();
		GUILayout.FlexibleSpace();
		GUILayout.FlexibleSpace();
		GUILayout.EndHorizontal();
		GUILayout.EndScrollView();
		GUILayout.EndVertical();
		
		GUILayout.FlexibleSpace();
		GUILayout.FlexibleSpace();
		GUILayout.EndArea();
		//-- ====== END SELL ORDER ================================
		if(blockedInput)
			return;
		
		//---Order with card
		//buy
		if(GUI.Button(new Rect(30*guiScale, Screen.height - 109*guiScale, 100, 50), new GUIContent("Order")))
		{	
			// Buying is always allowed. This only picks up the player's own open sell order for
			// this card, if there is one.
			if(clickedLastCard!= null)
				currentPlayer = Bid.Instance.listSeller.Find(delegate(Orderer o)
				{
					return o.qty > 0 && o.Name == GameManager.Instance.player.name && 
						o.Card == clickedLastCard.GetComponent<BasicCard>().cardNumber.ToString() && !o.isDone;
				});
			stt = State.BuyWithCard;
			isBuy = true;
			blockedInput = true;
		}
		//sell
		if(GUI.Button(new Rect(Screen.width - 190*guiScale, Screen.height - 109*guiScale, 100, 50), new GUIContent("Sell Order")))
		{	
			if(clickedLastCard!= null)
			{
				// Selling is refused when the player has an open buy order on this card. It is
				// silently skipped when the player already has an open sell order on it.
				currentPlayer = Bid.Instance.listBuyer.Find(delegate(Orderer o)
				{
					return o.qty > 0 && o.Name == GameManager.Instance.player.name && 
						o.Card == clickedLastCard.GetComponent<BasicCard>().cardNumber.ToString() && !o.isDone;
				});
				if(currentPlayer != null)
				{
					HeaderMenu.ShowMessageOK("You are buying this card. You can not sell it now?", null);
					return;
				}
				currentPlayer = Bid.Instance.listSeller.Find(delegate(Orderer o)
				{
					return o.qty > 0 && o.Name == GameManager.Instance.player.name && 
						o.Card == clickedLastCard.GetComponent<BasicCard>().cardNumber.ToString() && !o.isDone;
				});
				if(currentPlayer != null)
				{
					return;
				}
			}
			stt = State.SellWithCard;
			isBuy = false;
			blockedInput = true;
		}
	}
		
	/// <summary>
	/// Edits the command.
	/// </summary>
	private void EditCommand()
	{
		// Prefills the form from the selected order. Nothing changes when no order is selected.
		if(currentPlayer != null)
		{
			strQty = currentPlayer.qty.ToString();
			strPrice = currentPlayer.price.ToString();
			strExpTime = currentPlayer.expire.ToString();
			
			stt = State.EditCommand;
		}
	}
	
	/// <summary>
	/// Draws the cards.
	/// </summary>
	public void DrawCards()
	{
		// Redraws the current page and reopens card browsing with input unblocked.
		DrawCards(this.currentPage);
		stt = State.ViewCard;
		blockedInput = false;
	}
	
	public void DestroyCards()
	{
		for(int i = 0; i < cards.Count; i++)
			UnityEngine.Object.Destroy(cards[i]);
		cards.Clear();
		blockedInput = false;
	}
	
	private void DrawCards(int indexPage)
	{
		for(int i = 0; i < cards.Count; i++)
			UnityEngine.Object.Destroy(cards[i]);
		cards.Clear();
		currentPage = indexPage;
		// Only the first call seeds the full range; later calls only add to it.
		if(store == null)
		{
			store = new List<int>();
			for(int i = 1; i<= 200; i++)
				store.Add(i);
		}
		else
		{
			foreach(var i in Bid.Instance.listBuyer)
			{
				int j = 0;
				if(int.TryParse(i.Card, out j))
				{
					if(!store.Contains(j))
						store.Add(j);
				}
			}
			foreach(var i in Bid.Instance.listSeller)
			{
				int j = 0;
				if(int.TryParse(i.Card, out j))
				{
					if(!store.Contains(j))
						store.Add(j);
				}
			}
		}
		// Zero-based index of the last page. 200 cards: 200 % 15 = 5, so maxPage = 13, and page 13
		// holds 5 cards. 210 cards: 210 % 15 = 0, so maxPage = 210/15 - 1 = 13.
		maxPage = (store.Count%MAX_CARD_PER_PAGE == 0) ? (store.Count/MAX_CARD_PER_PAGE -1 ) : (store.Count/MAX_CARD_PER_PAGE);
		
		int beginIndex = indexPage* MAX_CARD_PER_PAGE;
		int maxIndex = (beginIndex + MAX_CARD_PER_PAGE <= store.Count) ? (beginIndex + MAX_CARD_PER_PAGE + 1) : store.Count;
		
		// 3 rows of 5 columns match MAX_CARD_PER_PAGE. Each column steps x by -40 and each row
		// steps z by +60.
		for(int i = 1; i <= 3; i++)
		{
			for(int j = 0; j <= 4; j++)
			{
				if(beginIndex < maxIndex)
				{
					// When the merchant holds more than one copy, a second object is drawn shifted
					// by 2 in x and z and 1 lower, so the card looks stacked.
					int num = (GameManager.MerchantInventory(store[beginIndex]) > 1)? 2 : 1;
					for(int k = 0; k < num; k++)
					{
						GameObject tmpCard = (GameObject)Resources.Load("BasicCard");
						tmpCard = (GameObject)UnityEngine.Object.Instantiate(tmpCard);
						BasicCard basicCard = tmpCard.GetComponent<BasicCard>();
						tmpCard.gameObject.transform.position = new Vector3(80 - j*40 - k*2, 1 - k*1f , -130 + i*60 - k*2);
						
						basicCard = tmpCard.GetComponent<BasicCard>();
						basicCard.SetCard(store[beginIndex]);
						basicCard.SetManager(gameObject);
						
						cards.Add(tmpCard);
					}
					
					beginIndex++;
				}
			}
		}
	}
	
	/// <summary>
	/// Draws the buttons.
	/// </summary>
	private void DrawButtons()
	{
		Rect rectButtons = new Rect(45*guiScale, Screen.height/2 -125*guiScale,25*guiScale, 250*guiScale);
		Rect rectButtons2 = new Rect(Screen.width - 45*guiScale - 25*guiScale, Screen.height/2 -125*guiScale,25*guiScale, 250*guiScale);
		
		// These screen sizes get shorter paging buttons, re-centred vertically.
		if(Screen.width == 480 || Screen.width == 960 || (guiScale == 2 && Screen.height < 768))
		{
			rectButtons.height = 480*guiScale - Screen.height/2 - 150*guiScale;
			rectButtons.y = (Screen.height - rectButtons.height)/2;
			rectButtons2.height = rectButtons.height;
			rectButtons2.y = rectButtons.y;
		}
		
		GUIStyle noBG = new GUIStyle();
		noBG.stretchHeight = true;
		noBG.stretchWidth = true;
		
		// Resets to the default skin for the rest of this GUI pass.
		GUI.skin = null;
		// "<<" appears only past page 0 and ">>" only before maxPage. Clicks are ignored while
		// input is blocked.
		if(currentPage == 0 && maxPage >= 1)
		{
			if(GUI.Button(rectButtons2, ">>") && !blockedInput)
			{
				currentPage++;
				DrawCards(currentPage);
			}
		}
		else if(currentPage < maxPage && currentPage > 0)
		{
			if(GUI.Button(rectButtons, "<<") && !blockedInput)
			{
				currentPage--;
				DrawCards(currentPage);
			}
			if(GUI.Button(rectButtons2, ">>")&& !blockedInput)
			{
				currentPage++;
				DrawCards(currentPage);
			}
		}
		else if(currentPage == maxPage && currentPage > 0)
		{
			if(GUI.Button(rectButtons, "<<") && !blockedInput)
			{
				currentPage--;
				DrawCards(currentPage);
			}
		}
	}
	
	/// <summary>
	/// Raises the mouse up event.
	/// </summary>
	/// <param name='card'>
	/// Card.
	/// </param>
	public void OnMouseUp(GameObject card)
	{
		// Card clicks are ignored while the order form is open.
		if(blockedInput)
				return;
		
		behaviour.StartCoroutine(MoveCard(card));
		
	}
		
	/// <summary>
	/// First click: flies the card to the show position, parents it to the camera and destroys the
	/// other grid cards. A second click on the same card moves it back and redraws the page after
	/// 0.3s. Clicks during a move are ignored.
	/// </summary>
	private IEnumerator MoveCard(GameObject card)
	{
		if(!isShowCard)
		{
			if(!sTween.IsMoving(card))
			{
				// Saved so the return move lands in the card's grid slot.
				firstPosition = card.transform.position;
				card.transform.parent = Camera.main.transform;
				sTween.moveTo(card, 0.5f, 0, CameraControl.GetShowCardPos(null));
				for(int i = cards.Count - 1; i >= 0; i--)
				{
					if(card != cards[i])
					{
						UnityEngine.Object.Destroy(cards[i]);
						cards.RemoveAt(i);
					}
				}
				if(clickedLastCard != null)
				{
					UnityEngine.Object.Destroy(clickedLastCard);
				}
				clickedLastCard = card;
				Debug.Log(clickedLastCard.GetComponent<BasicCard>().cardNumber);
				isShowCard = true;
			}
		}
		else
		{
			if(clickedLastCard == card)
			{
				if(!sTween.IsMoving(card))
				{
					isShowCard = false;
					card.transform.parent = null;
					sTween.moveTo(card, 0.5f, 0, firstPosition);
					yield return new WaitForSeconds(0.3f);
					DrawCards(currentPage);
				}
			}
		}
		yield return new WaitForSeconds(0.0f);
		
	}
}
