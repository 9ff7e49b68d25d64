using UnityEngine;

/// <summary>
/// Submits a new buy or sell order through Orderer.Send.
/// </summary>
class OrderCommand : ICommand {

	private Orderer player;		
	
	public OrderCommand(Orderer  player)
	{
		this.player = player;
	}
	
	public void Execute()
	{
		player.Send();
	}
}
