/// <summary>
/// How a card attacks; Bow also picks the bow card frame.
/// </summary>
public enum AttackTypeEnum
{
	Sword,
	Bow,
	Claw,
	Fangs,
	Magic
}
