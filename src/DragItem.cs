using UnityEngine;

/// <summary>
/// A card slot of the deck builder lists: shows card CardId and how many copies the list holds.
/// Dragging it scrolls its list while scrollView is set; a draft is a loose copy to drag around.
/// </summary>
public class DragItem : UIDragScrollView
{
	public int CardId;

	[SerializeField]
	private UILabel lblNumber;
	[SerializeField]
	private int number;

	public static DragItem NewInstance
	{
		get
		{
			GameObject go = (GameObject)Instantiate(Resources.Load("Prefabs/DragItem"));
			return go.GetComponent<DragItem>();
		}
	}

	/// <summary>
	/// The art goes on the "Card Front" child, Cards/woc007 for card 7.
	/// </summary>
	public void SetCard(int cardNo)
	{
		CardId = cardNo;
		Transform front = transform.Find("Card Front");
		Renderer r = front != null ? front.GetComponent<Renderer>() : GetComponentInChildren<Renderer>();
		if (r != null && cardNo > 0)
			r.material.mainTexture = ResourceManager.Load<Texture>(string.Format("Cards/woc{0:000}", cardNo));
	}

	public void SetNumber(int count)
	{
		number = count;
		if (lblNumber != null)
			lblNumber.text = count.ToString();
	}

	public int GetNumber()
	{
		return number;
	}

	public DragItem MakeDraft()
	{
		GameObject go = (GameObject)Instantiate(gameObject);
		go.name = gameObject.name + " draft";
		DragItem draft = go.GetComponent<DragItem>();
		draft.CardId = CardId;
		draft.SetNumber(number);
		draft.scrollView = null;
		return draft;
	}
}
