using UnityEngine;

/// <summary>
/// Matches a seller with a buyer. The seller sends the trade for the smaller quantity at the
/// buyer's price.
/// </summary>
class TransactionCommand : ICommand
{
	
	//-- thuc hien khop lenh
	private Orderer seller;
	private Orderer buyer;
	
	public TransactionCommand(Orderer seller, Orderer buyer)
	{
		this.seller = seller;
		this.buyer = buyer;
	}
	
	public void Execute()
	{
		seller.Busy = true;
		//-- action
		int q = (seller.qty > buyer.qty)? buyer.qty : seller.qty;
		seller.CallBack = AfterExec;
		seller.Perform(buyer.ID, buyer.transactionID, q, buyer.price);
	}
	
	private void AfterExec()
	{
		// Runs only after the server confirms, and then closes both orders.
		if(seller.qty > buyer.qty)
		{
			seller.qty -= buyer.qty;
			buyer.qty = 0;
		}
		else
		{
			buyer.qty -= seller.qty;
			seller.qty = 0;
		}
		buyer.isDone = true;
		seller.isDone = true;
	}
}
