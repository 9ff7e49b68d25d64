using UnityEngine;

class SetExpireCommand : ICommand {

	private Orderer player;		
	
	public SetExpireCommand(Orderer  player)
	{
		this.player = player;
	}
	
	public void Execute()
	{
		player.SetExpire();
	}
}
