/*
 * A card object passes its mouse events to a manager object, and SetCard chooses its front face
 * from the card number: 0 or -1 shows the back, numbers below 1000 load a card texture, and 1000
 * and above show a pack material with an optional deck texture.
 */
using UnityEngine;

public class BasicCard : MonoBehaviour {
	
	public int cardNumber;
	public GameObject manager;

	public void Start()
	{
		SetCard(cardNumber);
	}
	
	private void OnMouseDown()
	{
		if(manager)
		{
			// SendMessage requires a receiver by default, so a manager without a matching method
			// logs an error.
			manager.SendMessage("OnMouseDown", gameObject);
		}
	}
	
	private void OnMouseDrag()
	{
		if(manager)
		{
			manager.SendMessage("OnMouseDrag", gameObject);
		}
	}
	
	private void OnMouseUp()
	{
		if(manager)
		{
			manager.SendMessage("OnMouseUp", gameObject);
		}
	}
	
	private void OnMouseOver()
	{
		if(manager)
		{
			manager.SendMessage("OnMouseOver", gameObject);
		}
	}
	
	private void OnMouseEnter()
	{
		if(manager)
		{
			manager.SendMessage("OnMouseEnter", gameObject);
		}
	}

	public void SetManager(GameObject mgr)
	{
		manager = mgr;
	}
	
	public void SetCard(int cardNo)
	{
		cardNumber = cardNo;

		transform.name = "Card " + cardNo;;
        Transform frontObj = transform.Find("Card Front");
		Transform backObj = transform.Find("Card Back");
		Texture tex = null;
		
		if(frontObj)
		{
			// The format pads to three digits, so card 7 loads "Cards/woc007" and card 123 loads
			// "Cards/woc123".
			string cardkey = string.Format("Cards/woc{0:000}", cardNo);
			if (cardNo == -1 || cardNo == 0) // back side
			{
				// Shares the back's material; this needs a "Card Back" child.
				frontObj.GetComponent<Renderer>().sharedMaterial = backObj.GetComponent<Renderer>().sharedMaterial;
			} 
			else if (cardNo < 1000)
			{
				// 如果卡牌既不是背面，也不是卡包
				tex = ResourceManager.Load<Texture>(cardkey);
				// Reading material gives this renderer its own copy, so other cards keep their
				// textures.
				frontObj.GetComponent<Renderer>().material.mainTexture = tex;
			}
            else if (cardNo>=1000)
            {
                frontObj.GetComponent<Renderer>().material =
                    (Material)Resources.Load("cards/sepack_mat", typeof(Material));
                if (cardNo == 1000)
                {
                    return;
                }
                // Card 1005 loads "cards/sedeck05"; card 1000 keeps the plain pack material.
                cardkey = string.Format("cards/sedeck{0:00}",cardNo-1000);
                tex = (Texture)Resources.Load(cardkey);
                frontObj.GetComponent<Renderer>().material.mainTexture = tex;
            }
			
		}
	}
}
