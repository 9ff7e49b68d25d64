/*
 * Base behaviour object for one card, linked to its WarriorCard through parent. The virtual hooks
 * default to doing nothing or to neutral values, so subclasses override only what they need. Scene
 * helpers forward to GameModel.game and do nothing when it is null; the callback variant still
 * runs its callback in that case. The target helpers build candidate lists relative to GameModel's
 * current side. The targets list collects choices through StartTargeting, SetTarget and
 * ClearTargets, and the AI helpers turn card stats into scores and picks.
 */
using UnityEngine;
using System.Collections.Generic;
using static Gameplay;

public class SpecificCard
{
	public GameObject cardObj;
	public WarriorCard parent;
	
	/// <summary>
	/// Chosen targets: cleared by StartTargeting and ClearTargets, and filled by SetTarget.
	/// Subclasses read entries such as targets[0] when the effect resolves.
	/// </summary>
	protected List<WarriorCard> targets = new List<WarriorCard>();
	
	public SpecificCard () {}
	
	public virtual void Init() {}
	public virtual void OnTurnStart() {}
	public virtual void OnTurnEnd() {}
	
	public void DoEffect(string sfxName, WarriorCard effectTarget, float effectTime)
	{
		if (GameModel.game != null) {
			GameModel.game.DoEffect(sfxName, effectTarget, effectTime);		
		}
	}
	
	/// <summary>
	/// With no game present, the callback runs at once, so any chain waiting on the effect still
	/// continues.
	/// </summary>
	public void DoEffect(string sfxName, WarriorCard effectTarget, float effectTime, CallbackFunction callback, bool isRotated = false)
	{
		if (GameModel.game != null) {
			GameModel.game.DoEffect(sfxName, effectTarget, effectTime, callback, isRotated);
		}
		else 
		{
			if (callback != null) {
				callback();	
			}
		}
	}
	
	public void UpdateHand()
	{
		if (GameModel.game != null) {
			GameModel.game.UpdateHand();		
		}
	}
	
	public void BlockInput(float blockTime)
	{
		if (GameModel.game != null) {
			GameModel.game.BlockInput(blockTime);
		}
	}
	
	public void HideCard()
	{
		if (GameModel.game != null) {
			GameModel.game.HideCard();
		}
	}
	
	/// <summary>
	/// Default placement on cast: allies join the allies; armor and weapons first deal 99 damage to
	/// every equipped item of the same type and then join the items; every other type goes straight
	/// to the graveyard.
	/// </summary>
	public virtual void OnCast() 
	{
		if (parent.cardType == CardTypeEnum.Ally)
		{
			GameModel.AddAlly(parent);	
		}
		else if (parent.cardType == CardTypeEnum.Armor)
		{	
			for (int i=0;i<GameModel.ItemsCount();i++)
			{
				if (GameModel.GetItems(i).cardType == CardTypeEnum.Armor) {
					GameModel.GetItems(i).Damage(99, 0.5f);
				}
			}
			
			GameModel.AddItem(parent);
		}
		else if (parent.cardType == CardTypeEnum.Weapon)
		{
			for (int i=0;i<GameModel.ItemsCount();i++)
			{
				if (GameModel.GetItems(i).cardType == CardTypeEnum.Weapon) {
					GameModel.GetItems(i).Damage(99, 0.5f);
				}
			}
			
			GameModel.AddItem(parent);
		}
		else
		{
			GameModel.AddGraveyard(parent);
		}
	}
	
	public virtual void OnKilled(WarriorCard killer) {}
	
	/// <summary>
	/// Returns false only when the card needs targets and none are currently available.
	/// </summary>
	public virtual bool CanCast () {
		if (NumberOfTargets() > 0 && GetTargets().Count == 0) {
			return false;	
		}
		
		return true;
	}
	
	protected void MoveCardOutOfTheWay()
	{
		
		if (this.parent.gameObject != null)
		{	
			sTween.moveTo(this.parent.gameObject, 0.5f, 0.5f, -300f, null, null);
		}
	}
	
	public virtual void StartTargeting() 
	{
		targets.Clear();
		
		MoveCardOutOfTheWay();
		MoveCameraToEnemy();
	}
	
	/// <summary>
	/// Camera positions are named from side 0's view, so the enemy view for side 1 is the Player
	/// position.
	/// </summary>
	protected void MoveCameraToEnemy()
	{
		if (GameModel.CurSide() == 0) {
			CameraControl.MoveCamera(CameraControl.CameraPosition.Enemy);
		}
		else {
			CameraControl.MoveCamera(CameraControl.CameraPosition.Player);
		}
	}
	
	protected void MoveCameraToPlayer()
	{
		if (GameModel.CurSide() == 0) {
			CameraControl.MoveCamera(CameraControl.CameraPosition.Player);
		}
		else {
			CameraControl.MoveCamera(CameraControl.CameraPosition.Enemy);
		}			
	}
	
	/// <summary>
	/// Calls all three removals, so the card leaves whichever of the items or allies lists holds
	/// it.
	/// </summary>
	protected void MoveCastCardToGraveyard()
	{
		if (GameModel.game) {
			GameModel.game.HideCard();
		}
		
		GameModel.AddGraveyard(parent);
		GameModel.RemoveItem(parent);
		GameModel.RemoveAlly(parent);
	}
	
	public virtual List<WarriorCard> GetTargets()
	{
		// Allies and heroes default to attacking any targetable enemy; all other card types have
		// no targets by default.
		if (parent.cardType == CardTypeEnum.Ally ||
			parent.cardType == CardTypeEnum.Hero)
		{
			return GetTargets_AllEnemies();
		}
		
		List<WarriorCard> ret = new List<WarriorCard>();
		
		return ret;
	}
	
	protected List<WarriorCard> GetTargets_AllEnemies()
	{
		// The hero is added first, then the allies; every entry must pass CanBeTargeted.
		List<WarriorCard> ret = new List<WarriorCard>();
		
		if (GameModel.GetEnemyHero() != null &&
			GameModel.GetEnemyHero().CanBeTargeted())
		{
			ret.Add(GameModel.GetEnemyHero());
		}
		
		for (int i=0;i<GameModel.EnemyAlliesCount();i++)
		{
			if (GameModel.GetEnemyAlly(i).CanBeTargeted())
			{
				ret.Add(GameModel.GetEnemyAlly(i));
			}
		}
		
		return ret;
	}
	
	/// <summary>
	/// Unlike the ally lists, enemy items are not filtered with CanBeTargeted.
	/// </summary>
	protected List<WarriorCard> GetTargets_AllEnemyItems()
	{
		List<WarriorCard> ret = new List<WarriorCard>();
		
		for (int i=0;i<GameModel.EnemyItemsCount();i++)
		{
			ret.Add(GameModel.GetEnemyItem(i));
		}
		
		return ret;
	}
	
	protected List<WarriorCard> GetTargets_EnemyAllies()
	{
		List<WarriorCard> ret = new List<WarriorCard>();
		
		for (int i=0;i<GameModel.EnemyAlliesCount();i++)
		{
			if (GameModel.GetEnemyAlly(i).CanBeTargeted())
			{
				ret.Add(GameModel.GetEnemyAlly(i));
			}
		}
		
		return ret;
	}
	
	protected List<WarriorCard> GetTargets_AllFriendly()
	{
		List<WarriorCard> ret = new List<WarriorCard>();
		
		ret.Add(GameModel.GetHero());
		
		for (int i=0;i<GameModel.AlliesCount();i++)
		{
			ret.Add(GameModel.GetAlly(i));
		}
		
		return ret;
	}
	
	protected List<WarriorCard> GetTargets_FriendlyAllies()
	{
		List<WarriorCard> ret = new List<WarriorCard>();

		for (int i=0;i<GameModel.AlliesCount();i++)
		{
			ret.Add(GameModel.GetAlly(i));
		}
		
		return ret;
	}
	
	/// <summary>
	/// Skips any friendly ally that already holds an attached card with this card's cardNumber, so
	/// the same attachment cannot go on one ally twice.
	/// </summary>
	protected List<WarriorCard> GetTargets_FriendlyAllies_ForAttachment()
	{
		List<WarriorCard> ret = new List<WarriorCard>();
		
		for (int i=0;i<GameModel.AlliesCount();i++)
		{
			bool add = true;
			
			WarriorCard ally = GameModel.GetAlly(i);
			for (int j=0;j<ally.attachedCards.Count;j++)
			{
				if (ally.attachedCards[j].cardNumber == parent.cardNumber) {
					add = false;
				}
			}
			
			if (add) {
				ret.Add(ally);
			}
		}
		
		return ret;
	}
	protected List<WarriorCard> GetTargets_EnemyAllies_ForAttachment()
	{
		List<WarriorCard> ret = new List<WarriorCard>();
		
		for (int i=0;i<GameModel.EnemyAlliesCount();i++)
		{
			bool add = true;
			
			WarriorCard ally = GameModel.GetEnemyAlly(i);
			for (int j=0;j<ally.attachedCards.Count;j++)
			{
				if (ally.attachedCards[j].cardNumber == parent.cardNumber) {
					add = false;
				}
			}
			
			if (add && ally.CanBeTargeted()) {
				ret.Add(ally);
			}
		}
		
		return ret;
	}
	
	/// <summary>
	/// Keeps only enemy allies that can attack and can be targeted.
	/// </summary>
	protected List<WarriorCard> GetTargets_EnemyAllies_ForDisable()
	{
		List<WarriorCard> ret = new List<WarriorCard>();
		
		for (int i=0;i<GameModel.EnemyAlliesCount();i++)
		{
			WarriorCard ally = GameModel.GetEnemyAlly(i);
			
			if (ally.CanAttack() && ally.CanBeTargeted()) {
				ret.Add(ally);
			}
		}

		return ret;
	}
	
	/// <summary>
	/// Applies the same duplicate-attachment rule and the CanBeTargeted check to the enemy hero and
	/// to each enemy ally.
	/// </summary>
	protected List<WarriorCard> GetTargets_AllEnemies_ForAttachment()
	{
		List<WarriorCard> ret = new List<WarriorCard>();
		
		bool add = true;
		WarriorCard ally = GameModel.GetEnemyHero();
		for (int j=0;j<ally.attachedCards.Count;j++)
		{
			if (ally.attachedCards[j].cardNumber == parent.cardNumber) {
				add = false;
			}
		}
		
		if (add && ally.CanBeTargeted()) {
			ret.Add(ally);
		}
		
		for (int i=0;i<GameModel.EnemyAlliesCount();i++)
		{
			add = true;
			
			ally = GameModel.GetEnemyAlly(i);
			for (int j=0;j<ally.attachedCards.Count;j++)
			{
				if (ally.attachedCards[j].cardNumber == parent.cardNumber) {
					add = false;
				}
			}
			
			if (add && ally.CanBeTargeted()) {
				ret.Add(ally);
			}
		}
		
		return ret;
	}
	
	protected List<WarriorCard> GetTargets_AllFriendly_ForAttachment()
	{
		List<WarriorCard> ret = new List<WarriorCard>();
		
		bool add = true;
		WarriorCard ally = GameModel.GetHero();
		for (int j=0;j<ally.attachedCards.Count;j++)
		{
			if (ally.attachedCards[j].cardNumber == parent.cardNumber) {
				add = false;
			}
		}
		
		if (add) {
			ret.Add(ally);
		}
		
		for (int i=0;i<GameModel.AlliesCount();i++)
		{
			add = true;
			
			ally = GameModel.GetAlly(i);
			for (int j=0;j<ally.attachedCards.Count;j++)
			{
				if (ally.attachedCards[j].cardNumber == parent.cardNumber) {
					add = false;
				}
			}
			
			if (add) {
				ret.Add(ally);
			}
		}
		
		return ret;
	}
	
	protected List<WarriorCard> GetTargets_AllAllies()
	{
		List<WarriorCard> ret = new List<WarriorCard>();
		
		for (int i=0;i<GameModel.AlliesCount();i++)
		{
			ret.Add(GameModel.GetAlly(i));
		}
		
		for (int i=0;i<GameModel.EnemyAlliesCount();i++)
		{
			if (GameModel.GetEnemyAlly(i).CanBeTargeted())
			{
				ret.Add(GameModel.GetEnemyAlly(i));
			}
		}
		
		return ret;
	}
	
	/// <summary>
	/// Leaves out enemies already in targets, so a multi-target pick never takes the same card
	/// twice.
	/// </summary>
	protected List<WarriorCard> GetTargets_DifferentEnemies()
	{
		List<WarriorCard> ret = new List<WarriorCard>();
		
		if (GameModel.GetEnemyHero().CanBeTargeted() && !targets.Contains(GameModel.GetEnemyHero())) {
			ret.Add(GameModel.GetEnemyHero());
		}
		
		for (int i=0;i<GameModel.EnemyAlliesCount();i++)
		{
			if (GameModel.GetEnemyAlly(i).CanBeTargeted() && !targets.Contains(GameModel.GetEnemyAlly(i)))
			{
				ret.Add(GameModel.GetEnemyAlly(i));
			}
		}
		
		return ret;
	}
	
	public virtual int NumberOfTargets()
	{
		return 0;
	}
	
	/// <summary>
	/// For a single-target cast, or a single-target ability while GameModel.isAbility is set, each
	/// pick replaces the previous one. Otherwise picks are appended.
	/// </summary>
	public virtual void SetTarget(WarriorCard obj)
	{
		if (NumberOfTargets() == 1) {
			targets.Clear();
		}
		if (GameModel.isAbility && NumberOfAbilityTargets() == 1) {
			targets.Clear();
		}
		
		targets.Add(obj);
	}
	
	public void ClearTargets()
	{
		targets.Clear();
	}
	
	public virtual int AbilityCost()
	{
		// 999 is the default cost, which subclasses lower to offer an ability.
		return 999;
	}
	
	public virtual bool CanUseAbility()
	{
		return true;
	}
	
	public virtual int NumberOfAbilityTargets()
	{
		return 0;
	}
	
	public virtual List<WarriorCard> GetAbilityTargets()
	{
		return new List<WarriorCard>();
	}
	
	public virtual void OnUseAbility(WarriorCard card) {}
	public virtual void OnSummoned(WarriorCard card) {}
	public virtual void OnDestroyed(WarriorCard card) {}
	public virtual void OnAttackDamage(WarriorCard attacker, WarriorCard target) {}
	
	public virtual bool CanAttack(WarriorCard check) { return true; }
	public virtual bool CanDefend() { return true; }
	
	public virtual bool CanBeTargeted(WarriorCard check) { return true; }
	
	public virtual bool CanOpponentDefend(WarriorCard check) { return true; }
	public virtual void Detatch() {}
	
	// AI
	
	public virtual WarriorCard AI_PickBestTarget()
	{
		// The local list hides the field of the same name. It uses the ability targets or the cast
		// targets according to GameModel.isAbility, and returns the first entry or null.
		List<WarriorCard> targets = GameModel.isAbility ? GetAbilityTargets() : GetTargets();
		
		if (targets.Count == 0) { return null; }
		
		return targets[0];
	}
	
	/// <summary>
	/// The list must not be empty. Each target's value is its castCost, with a hero counted as 5,
	/// and the value is doubled when the damage would bring curHealth to 0 or below. A 3-cost ally
	/// with 1 health under 1 damage scores 6, beating a healthy hero at 5. On a tie the earlier
	/// target wins, and when every value is 0 the first target is returned.
	/// </summary>
	protected WarriorCard BestTargetForDamage(List<WarriorCard> targets, int damage)
	{
		int bestValue = 0;
		int bestIndex = 0;
		
		for (int i=0;i<targets.Count;i++)
		{	
			int targetValue = 0;
			
			WarriorCard target = targets[i];
			int targetCost = target.castCost;
			
			if (target.cardType == CardTypeEnum.Hero) { targetCost = 5; }
			
			targetValue += targetCost;
			
			if (target.curHealth <= damage) {
				targetValue += targetCost;	
			}
			
			if (targetValue > bestValue)
			{
				bestIndex = i;
				bestValue = targetValue;
			}
		}
		
		return targets[bestIndex];
	}
	
	/// <summary>
	/// Picks the target with the highest castCost + attack among those that can attack. When none
	/// qualifies it falls back to index 0, and the list must not be empty.
	/// </summary>
	protected WarriorCard BestTargetToDisable(List<WarriorCard> targets)
	{
		int bestAttackValue = 0;
		int bestIndex = 0;
		
		for (int i=0;i<targets.Count;i++)
		{
			WarriorCard target = targets[i];
			
			if ((target.castCost + target.attack) > bestAttackValue && target.CanAttack()) {
				bestAttackValue = target.castCost + target.attack;
				bestIndex = i;
			}
		}
		
		return targets[bestIndex];
	}
	
	/// <summary>
	/// Only allies without a usable ability get a nonzero score. In hand, the score is (attack +
	/// maxHealth) / castCost, with attack counted as 0 if any enemy ally's attack reaches this
	/// card's curHealth. An ally with attack 2, maxHealth 3, curHealth 3 and cost 2 scores 2.5, or
	/// 1.5 if an enemy ally has attack 3. Out of hand, the score is attack / castCost.
	/// </summary>
	public virtual float AI_ActionScore()
	{
		if (parent.cardType == CardTypeEnum.Ally)
		{
			if (CanUseAbility() == false) 
			{
				if (GameModel.HandContains(parent)) {
					
					int attackScore = parent.attack;
					
					for (int i=0;i<GameModel.EnemyAlliesCount();i++)
					{
						if (GameModel.GetEnemyAlly(i).attack >= parent.curHealth) { attackScore = 0; break; }
					}
					
					return (float)(attackScore + parent.maxHealth) / (float)parent.castCost;
				}
				else {
					return (float)parent.attack / (float)parent.castCost;
				}
			}
		}
		
		return 0f;
	}
	
	/// <summary>
	/// Scores -100 when an equipped item already has the same card type, otherwise 100.
	/// </summary>
	public float AI_ActionScoreHeroItem()
	{
		for (int i=0;i<GameModel.ItemsCount();i++)
		{
			if (GameModel.GetItems(i).cardType == parent.cardType) {
				return -100f;	
			}
		}
		
		return 100f;
	}
	
	/// <summary>
	/// Returns false when an item with this card number is already equipped, so that item is kept
	/// unique.
	/// </summary>
	public bool CanCastOnlyOneItem(int itemNumber)
	{
		for (int i=0;i<GameModel.ItemsCount();i++)
		{
			if (GameModel.GetItems(i).cardNumber == itemNumber)
			{
				return false;
			}
		}
		
		return true;
	}
	
	/// <summary>
	/// Returns false when an ally with this card number is already in play.
	/// </summary>
	public bool CanCastOnlyOneAlly(int cardNumber)
	{
		for (int i=0;i<GameModel.AlliesCount();i++)
		{
			if (GameModel.GetAlly(i).cardNumber == cardNumber)
			{
				return false;
			}
		}
		
		return true;
	}
	
	/// <summary>
	/// Damage modifier hooks default to 0, and subclasses return extra points for the card being
	/// checked.
	/// </summary>
	public virtual int GetAttackDamageIncrease(WarriorCard check, int dmg) { return 0; }
	public virtual int GetAttackDamageReduction(WarriorCard check, int dmg) { return 0; }
	
	public virtual int GetDefendDamageIncrease(WarriorCard check, int dmg) { return 0; }
	public virtual int GetDefendDamageReduction(WarriorCard check, int dmg) { return 0; }
	
	public virtual void OnSpecialCase() {}
	
	public virtual void ChangeControl(WarriorCard card) {}
	
	public virtual int GetAttackValueChange(WarriorCard card) { return 0; }
}
