/// <summary>
/// Card kinds; CardBase.InitParam gives them by card number range.
/// </summary>
public enum CardTypeEnum
{
	Resource,
	Hero,
	Ally,
	Ability,
	Armor,
	Weapon,
	Trap
}
