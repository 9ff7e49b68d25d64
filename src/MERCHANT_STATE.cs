/// <summary>
/// The merchant screen's tabs; Merchant.SwitchScene builds one ShopManager for each.
/// </summary>
public enum MERCHANT_STATE
{
	BOOST,
	BUY,
	SELL,
	BID,
	FRAME,
	OPEN
}
