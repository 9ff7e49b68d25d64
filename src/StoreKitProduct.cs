/// <summary>
/// A gem package on sale: StoreKitManager lists them and ButtonSale shows one.
/// </summary>
public class StoreKitProduct
{
	public string productIdentifier;
	public string description;
	public string price;
	public string currencySymbol;
	public string icon;
	public int number;

	/// <summary>
	/// Reads "productIdentifier|||description|||price|||currencySymbol|||number|||icon"; missing
	/// fields stay empty.
	/// </summary>
	public static StoreKitProduct productFromString(string productString)
	{
		StoreKitProduct product = new StoreKitProduct();
		string[] parts = productString.Split(new string[] { "|||" }, System.StringSplitOptions.None);
		if (parts.Length > 0) product.productIdentifier = parts[0];
		if (parts.Length > 1) product.description = parts[1];
		if (parts.Length > 2) product.price = parts[2];
		if (parts.Length > 3) product.currencySymbol = parts[3];
		if (parts.Length > 4) int.TryParse(parts[4], out product.number);
		if (parts.Length > 5) product.icon = parts[5];
		return product;
	}
}
