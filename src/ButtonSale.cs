using UnityEngine;

/// <summary>
/// One gem package button of the store. The object is named after the product id, which is what
/// a click hands on, and its labels show the gems, the price and the description.
/// </summary>
public class ButtonSale : GUIButton
{
	[SerializeField]
	private UILabel lblNumber;
	[SerializeField]
	private UILabel lblPrice;
	[SerializeField]
	private UILabel lblDescription;
	[SerializeField]
	private UISprite icon;

	private StoreKitProduct data;

	public void SetData(StoreKitProduct product)
	{
		data = product;
		gameObject.name = product.productIdentifier;
		if (lblNumber != null)
			lblNumber.text = product.number.ToString();
		if (lblPrice != null)
			lblPrice.text = product.currencySymbol + product.price;
		if (lblDescription != null)
			lblDescription.text = product.description;
		if (icon != null)
			icon.spriteName = product.icon;
	}

	public StoreKitProduct GetData()
	{
		return data;
	}
}
