using System;
using System.Collections;
using UnityEngine;

/// <summary>
/// One player's buy or sell order for one card, plus its server requests. Coroutines run on
/// behaviour, or on Bid.Instance when behaviour is null.
/// </summary>
public class Orderer  {
	
	public int transactionID;
	public int qty;
	public int price; //price
	/// <summary>
	/// Hours, as entered in the form's hour field.
	/// </summary>
	public decimal expire;
	public bool isBuy;
	public bool isDone;
	public DateTime timeEnd;
	
	private String player = string.Empty;
	private String playerID = string.Empty;
	private String card = string.Empty;
	private GameManager.CallbackFunction callback;
	
	public bool Busy; //xác định xem có đang thực hiện giao dịch với user khác hay không
	public MonoBehaviour behaviour;
	
	public Orderer (String playerID, String player, String card)
	{
		this.playerID = playerID;
		this.player = player;
		this.card = card;
	}
	
	public String ID
	{
		get{return playerID;}
	}
	
	public String Name
	{
		get{return player;}
	}
	
	public String Card
	{
		get{return card;}
	}
	
	public GameManager.CallbackFunction CallBack
	{
		get{return callback;}
		set{callback = value;}
	}
	
	/// <summary>
	/// Perform the specified buyer, idBuy, qtySell and priceSell.
	/// </summary>
	/// <param name='buyerID'>
	/// Buyer.
	/// </param>
	/// <param name='idBuy'>
	/// Identifier buy.
	/// </param>
	/// <param name='qtySell'>
	/// Qty sell.
	/// </param>
	/// <param name='priceSell'>
	/// Price sell.
	/// </param>
	public void Perform(string buyerID, int idBuy, int qtySell, int priceSell)
	{
		if(behaviour == null)
			Bid.Instance.StartCoroutine(Request(buyerID, idBuy, qtySell, priceSell));
		else
			behaviour.StartCoroutine(Request(buyerID, idBuy, qtySell, priceSell));
	}
	
	public virtual void Send()
	{
		if(behaviour == null)
			Bid.Instance.StartCoroutine(Request());
		else
			behaviour.StartCoroutine(Request());
	}
	
	public virtual void Edit()
	{
		if(behaviour == null)
			Bid.Instance.StartCoroutine(Request(transactionID));
		else
			behaviour.StartCoroutine(Request(transactionID));
	}
	
	public virtual void SetExpire()
	{
		if(behaviour == null)
			Bid.Instance.StartCoroutine(ExpireCommand(transactionID));
		else
			behaviour.StartCoroutine(ExpireCommand(transactionID));
	}
	
	#region Ajax
	/// <summary>
	/// Every request appends key=value lines to GetFormData, then encrypts, URL-escapes and sends
	/// them as the edata query. A reply counts as success only when it starts with "OK"; any other
	/// reply text is shown to the user. On a network error nothing is shown and the callback is
	/// skipped.
	/// </summary>
	private IEnumerator Request() 
	{
		
		string formData = GameManager.GetFormData();
		formData += "name=" + player + "\n"; 
		formData += "card=" + card.ToString() + "\n"; 
		formData += "qty=" + qty.ToString() + "\n";
		formData += "price=" + price.ToString() + "\n"; 
		formData += "expire=" + expire.ToString() + "\n"; 
		formData += "isBuy=" + ((isBuy)? "1" : "0") + "\n"; 
		
		formData += "action=Order\n";

		Debug.Log(formData);
		string postUrl = GameManager.url + "/auction.php?edata="+WWW.EscapeURL(GameManager.aes_encrypt(formData));

		HeaderMenu.DisplayServerMessage(true);
		WWW www = new WWW(postUrl);
		yield return www;
		HeaderMenu.DisplayServerMessage(false);
		
		if (www.error == null)
		{
			string returnVal = GameManager.aes_decrypt(www.text);
			Debug.Log(returnVal);
			
			if(returnVal.StartsWith("OK"))
			{
				HeaderMenu.ShowMessageOK("Your Command has been submit.", null);
				if(callback != null)
					callback();
			}
			else
				HeaderMenu.ShowMessageOK(returnVal, null);
		}
	}
	
	/// <summary>
	/// An edit sends no card or isBuy; the server finds the order by id.
	/// </summary>
	private IEnumerator Request(int transaction_id) 
	{
		
		string formData = GameManager.GetFormData();
		formData += "name=" + player + "\n";  
		formData += "qty=" + qty.ToString() + "\n"; 
		formData += "price=" + price.ToString() + "\n";
		formData += "expire=" + expire.ToString() + "\n";
		formData += "id=" + transaction_id.ToString() + "\n";
		formData += "action=Edit\n";
		
		Debug.Log(formData);
		string postUrl = GameManager.url + "/auction.php?edata="+WWW.EscapeURL(GameManager.aes_encrypt(formData));

		HeaderMenu.DisplayServerMessage(true);
		WWW www = new WWW(postUrl);
		yield return www;
		HeaderMenu.DisplayServerMessage(false);
		
		if (www.error == null)
		{
			string returnVal = GameManager.aes_decrypt(www.text);
			Debug.Log(returnVal);
			
			if(returnVal.StartsWith("OK"))
			{
				HeaderMenu.ShowMessageOK("Your Command has been edited.", null);
				if(callback != null)
					callback();
			}
			else
				HeaderMenu.ShowMessageOK(returnVal, null);
		}
	}
	
	/// <summary>
	/// Sent from the seller's side: sellerID and idSell belong to this order, and buyerID and idBuy
	/// to the matched buy order. Busy is cleared only on OK.
	/// </summary>
	private IEnumerator Request(string buyerID, int idBuy, int qtySell, int priceSell) 
	{
		
		string formData = GameManager.GetFormData();
		formData += "sellerID=" + playerID.ToString() + "\n"; 
		formData += "buyerID=" + buyerID + "\n"; 
		formData += "idSell=" + transactionID.ToString() + "\n";
		formData += "idBuy=" + idBuy.ToString() + "\n"; 
		formData += "qty=" + qtySell.ToString() + "\n"; 
		formData += "price=" + priceSell.ToString() + "\n"; 
		formData += "card=" + card + "\n"; 
		
		formData += "action=ExecTransaction\n";

		Debug.Log(formData);
		string postUrl = GameManager.url + "/auction.php?edata="+WWW.EscapeURL(GameManager.aes_encrypt(formData));

		HeaderMenu.DisplayServerMessage(false);
		WWW www = new WWW(postUrl);
		yield return www;
		HeaderMenu.DisplayServerMessage(false);
		
		if (www.error == null)
		{
			string returnVal = GameManager.aes_decrypt(www.text);
			Debug.Log(returnVal);
			
			if(returnVal.StartsWith("OK"))
			{
				if(callback != null)
					callback();
				Busy = false;
			}
			else
				HeaderMenu.ShowMessageOK(returnVal, null);
		}
	}
	
	/// <summary>
	/// isDone is set only after the server answers OK, and after the callback has run.
	/// </summary>
	private IEnumerator ExpireCommand(int transaction_id) 
	{
		
		string formData = GameManager.GetFormData();
		formData += "id=" + transaction_id.ToString() + "\n";
		formData += "action=SetExpire\n";
		
		Debug.Log(formData);
		string postUrl = GameManager.url + "/auction.php?edata="+WWW.EscapeURL(GameManager.aes_encrypt(formData));

		HeaderMenu.DisplayServerMessage(true);
		WWW www = new WWW(postUrl);
		yield return www;
		HeaderMenu.DisplayServerMessage(false);
		
		if (www.error == null)
		{
			string returnVal = GameManager.aes_decrypt(www.text);
			Debug.Log(returnVal);
			
			if(returnVal.StartsWith("OK"))
			{
				if(callback != null)
					callback();
				isDone = true;
			}
			else
				HeaderMenu.ShowMessageOK(returnVal, null);
		}
	}
	
	
	#endregion
}
