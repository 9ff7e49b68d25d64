/*
 * Runs the computer opponent's turn by reacting each frame to the shared game state. In the
 * sacrifice state it gives up a hand card or skips. In the action state it picks a card, shows it
 * and then casts it, uses an ability or starts an attack. In the target state it picks targets for
 * castCard. Choosing a card is a search: each candidate is played on a board made by
 * GameModel.CreateCopy, scored with GetRelativeScore and undone with CleanupTesting, so every copy
 * must be paired with a cleanup.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Linq;
using SimpleJSON;
using System;

public class AIController : GameController 
{
	/// <summary>
	/// Card on display that waits for game.waitForInput to turn false before it is cast; while it
	/// is set, DoAction is not called again.
	/// </summary>
	WarriorCard showingCard;
	/// <summary>
	/// Card whose targets ChooseTarget resolves; UseCard overwrites it during simulated moves.
	/// </summary>
	WarriorCard castCard;
	static bool debugAI = false;

	public AIController ()
	{
		game = Gameplay.Instance;
	}
	
	/// <summary>
	/// Adds one second of padding and only lengthens a pending pause: with pauseDelay 2.5, Pause(1)
	/// asks for 2.0, so 2.5 stays.
	/// </summary>
	public override void Pause(float delay)
	{
		delay += 1.0f;

		if (pauseDelay < delay)
		{
			pauseDelay = delay;
		}
	}
	
	public override void Update(float deltaTime)
	{

		if (game == null)
		{
			game = Gameplay.Instance;
		}

		// If the delay runs out during this frame, the same frame goes on to handle the state.
		if (pauseDelay>0) 
		{
			pauseDelay-=deltaTime;
			
			if (pauseDelay>0) 
			{
				return;
			}
		}
		
		switch(GameModel.CurGameState()) 
		{
		case GameModel.GameStateType.sacrifice:
			DoSacrifice();
			break;
			
		case GameModel.GameStateType.action:
			if (showingCard == null && pauseDelay <=0f)
			{
				DoAction();
			}
			else if (showingCard != null && game.waitForInput == false)
			{
				// Once the show has ended, the move is recorded and cast, then a one-second pause
				// follows; a frame of one second or more uses up the whole pause, so the next
				// frame can act at once.
				GameManager.RecordMove(GameManager.MoveTypeEnum.cast,showingCard);
				castCard = showingCard;
				Cast(showingCard);
				showingCard = null;
				pauseDelay = 1.0f;
				
				if (deltaTime < pauseDelay) {
					return;
				}

				deltaTime -= pauseDelay;
				pauseDelay = 0;
			}
			break;
		
		case GameModel.GameStateType.target:
			// Reaching the target state with no chosen card falls back to the action state, unless
			// the game is exiting.
			if (castCard == null && game.exiting == false) 
			{
				Debug.Log ("WARNING: castCard is null!");
				GameModel.GameStateActivate(GameModel.GameStateType.action);
				return;
				}
			
			ChooseTarget();
			break;
		}
	}

	/// <summary>
	/// Sacrifices when resources are under 8 with at least 3 cards in hand, or when the hand holds
	/// 7 cards with resources under 10. The card with the lowest adjusted score goes. A card
	/// costing more than availableMana+1 loses 10 per point over mana: action score 5, cost 6 and
	/// mana 3 gives 5-30=-25. Allies gain 10 so they are kept, and uncastable cards lose 10.
	/// </summary>
	public void DoSacrifice()
	{
		Debug.Log ("AI: Sacrifice stage");

		bool sac = false;
		if (GameModel.ResourcesCount() < 8 && GameModel.HandCount() >= 3) 
		{
			sac = true;
		}

		if (GameModel.HandCount() == 7 && GameModel.ResourcesCount() < 10) 
		{
			sac = true;
		}

		if (sac == true) 
		{
			float sacScore = 999;
			int best = 0;
			for(int x=0;x<GameModel.HandCount();x++)
			{
				WarriorCard card = GameModel.GetHand(x);
				
				float score = card.AI_ActionScore();
				if (GameModel.availableMana+1 < card.castCost) 
				{
					score -= (10 * (card.castCost - GameModel.availableMana));
				}

				if (card.cardType == CardTypeEnum.Ally) 
				{
					score +=10;
				}

				if (!card.CanCast()) 
				{
					score -=10;
				}
				
				if (score < sacScore) 
				{
					sacScore = score;
					best = x;
				}
			}
			

			if (GameManager.Instance.player.level <= 3) // easy opponent against a new player so its like a tutorial
			{
				best = UnityEngine.Random.Range(0,GameModel.HandCount());
			}

			WarriorCard sacCard = GameModel.GetHand(best);
			if(sacCard.gameObject){
				sTween.rotateBy(sacCard.gameObject ,0f,0f,0f,0f,-0.5f);
			}
			GameManager.RecordMove(GameManager.MoveTypeEnum.sacrifice,sacCard);
			SacrificeCard(sacCard);
			}
		else 
		{
			// A null sacrifice records that this stage was skipped.
			GameManager.RecordMove(GameManager.MoveTypeEnum.sacrifice,null);
			GameModel.GameStateActivate(GameModel.GameStateType.action);
		}
	}
	
	public void DoAction()
	{
		// Fills highlightedCards with the cards that can act now; an empty list ends the turn
		// through the discard state.
		GameModel.GetActionReadyCards();
		
		if (GameModel.highlightedCards.Count == 0) 
		{
			GameModel.GameStateActivate(GameModel.GameStateType.discard);
			if (debugAI) 
			{
				UnityEngine.Debug.Log("AI: No playable cards");
			}
			return;
		}
		
		DateTime t1 = DateTime.Now;

		int best = GetBestCard();

		DateTime t2 = DateTime.Now;

		TimeSpan ts = t2 - t1;
		if (debugAI) 
		{
			Debug.Log("AI finished in " + ts.TotalSeconds + "s");
		}
		
		if (best == -1) 
		{
			GameModel.GameStateActivate(GameModel.GameStateType.discard);
			if (debugAI) 
			{
				UnityEngine.Debug.Log("AI: no best cards");
			}
			return;
		}
		
		// Rebuilds the list on the real board, because the search filled it from board copies;
		// best is an index into this list.
		GameModel.GetActionReadyCards();
		WarriorCard card = GameModel.highlightedCards[best];
		castCard = card;
		
		isAttacking = false;
		isAbility = false;
		// Cards in hand, and cards with an ability, are only shown here; Update casts them after
		// the show ends.
		if (GameModel.HandContains(card)) 
		{
			if (GameManager.Instance.player.level <= 3 && card.cardType == CardTypeEnum.Ally && GameModel.AlliesCount() > GameModel.EnemyAlliesCount()) // this is so we can go easy on a noob
			{
				if (debugAI) 
				{
					Debug.Log("** AI is going easy on a new player...");
				}

				GameManager.RecordMove(GameManager.MoveTypeEnum.endTurn,null); 	
				GameModel.GameStateActivate(GameModel.GameStateType.discard);
				return;
			}

			game.ShowCard(card);
			showingCard = card;
			game.waitForInput = true;
			isAttacking = false;
			if (debugAI) 
			{
				UnityEngine.Debug.Log("** AI playing card " + card.cardNumber + " from hand");
			}
			}
		else if (card.cardType == CardTypeEnum.Ability || card.cardType == CardTypeEnum.Armor || card.cardType == CardTypeEnum.Weapon )
		{ // activate a card with another card's ability
			game.ShowCard(card);
			showingCard = card;
			castCard = card;
			game.waitForInput = true;
			isAttacking = false;
			isAbility = true;
			if (debugAI) 
			{
				UnityEngine.Debug.Log("** AI using ability of card " + card.cardNumber);
			}
			}
		else if (card.CanUseAbility())
		{
			if (debugAI) 
			{
				UnityEngine.Debug.Log("** AI using ability of hero/ally card " + card.cardNumber);
			}
			
			game.ShowCard(card);
			showingCard = card;
			castCard = card;
			game.waitForInput = true;
			isAttacking = false;
			isAbility = true;
		}
		else 
		{
			if (debugAI) 
			{
				UnityEngine.Debug.Log("** AI attacking with card " + card.cardNumber);
			}

			isAttacking = true;
			castCard = card;
			// Attacks skip the show; isAttacking sends the later target choice to
			// _ChooseAttackTarget.
			StartAttack(card);
			}
		}
		
	public void ChooseTarget()
	{
		WarriorCard castScript = castCard;
		if (isAttacking) 
		{
			_ChooseAttackTarget(castScript);
		}
		else 
		{
			_ChooseAbilityTarget(castScript);
		}
	}

	/// <summary>
	/// When no target raises the score, the turn ends through the discard state.
	/// </summary>
	private void _ChooseAttackTarget(WarriorCard script)
	{
		WarriorCard attackTarget = GetBestAttackTarget(castCard);
		if (attackTarget == null) 
		{
			Debug.Log("***** Null target for attack");
			GameModel.GameStateActivate(GameModel.GameStateType.discard);
			}
		else 
		{
			SetTarget(attackTarget);
			}
		}
		
	/// <summary>
	/// Picks targets one at a time with the card's own AI until targetsNeeded reaches zero or no
	/// valid targets remain. The card is activated only if at least one target was picked, and
	/// control always returns to the action state.
	/// </summary>
	private void _ChooseAbilityTarget(WarriorCard script)
	{
		while (GameModel.targetsNeeded > 0) 
		{
			WarriorCard target = script.AI_PickBestTarget();
			
			script.SetTarget(target);
			GameModel.targetsNeeded--;
			GameModel.targetsPicked++;
			
			List<WarriorCard> targets;
			if (isAbility) 
			{
				targets = script.GetAbilityTargets();
				}
			else 
			{
				targets = script.GetTargets();
				}
			
			if (targets.Count == 0) break;
			}
		
		if (GameModel.targetsPicked >=1) 
		{
			if (isAbility) 
			{
				castCard.OnUseAbility(castCard);
				}
			else 
			{
				castCard.OnCast();
				}
			}
		
		GameModel.GameStateActivate(GameModel.GameStateType.action);
		}
		
	// Below here is the Relative AI

	public int GetBestCard()
	{
		return GetBestCard(1);
		}
		
	/// <summary>
	/// Returns the index in highlightedCards of the move whose resulting board scores highest, or
	/// -1 when doing nothing scores at least as well. At depth above 0, each move is followed by
	/// the chain of best moves at depth-1 and a simulated reply; at depth 0 only the single move is
	/// scored.
	/// </summary>
	public int GetBestCard(int depth)
	{
		float score = -900;
		int bestCard = -1;

		bool backupBlockedInput = false;
		float backUpblockedInputCountdown = 0;
		if (Gameplay.Instance != null) 
		{
			backupBlockedInput = Gameplay.Instance.blockedInput; // creating a copy board can cause blockinput to be true
			backUpblockedInputCountdown = Gameplay.Instance.blockedInputCountdown;
		}

		if (depth > 0) 
		{
			GameModel.CreateCopy();
			if (depth > 0) 
			{
				SimulateResponse(depth-1);
			}
				
			score = GameModel.GetRelativeScore();
			GameModel.CleanupTesting();

			// With 8 or more resources and 6 or more cards in hand, passing scores -700, so almost
			// any move beats it.
			if (GameModel.ResourcesCount() >= 8 && GameModel.HandCount() >=6) 
			{
				score = -700;
			}
		}
		else 
		{
			score = GameModel.GetRelativeScore();
		}

		if (depth > 0 && debugAI) 
		{
			Debug.Log("   Do nothing score is " + score);
		}
		GameModel.GetActionReadyCards();
		
		int cardCount = GameModel.highlightedCards.Count;

		// Kept only to log card numbers, since simulated moves rebuild highlightedCards.
		List<WarriorCard> copyHighlightCards = new List<WarriorCard>(GameModel.highlightedCards);

		for(int x=0;x<cardCount;x++)
		{
			GameModel.CreateCopy();
			UseCard(GameModel.highlightedCards[x]);
			
			if (depth > 0) 
			{
				int newCard = GetBestCard(depth-1);
				// Keeps applying the best follow-up move until none beats stopping.
				while (newCard != -1) 
				{
					UseCard(GameModel.highlightedCards[newCard]);
					newCard = GetBestCard(depth-1);
					}
				}
			
			if (depth > 0) 
			{
				SimulateResponse(depth-1);
			}
			
			float newScore = GameModel.GetRelativeScore();
			if (depth > 0 && debugAI) 
			{
				Debug.Log("   Card " + copyHighlightCards[x].cardNumber + " score is " + newScore);
				}
			
			if (newScore > score) 
			{
				score =newScore;
				bestCard = x;
			}
			
			GameModel.CleanupTesting();
		}

		if (Gameplay.Instance != null) 
		{
			Gameplay.Instance.blockedInput = backupBlockedInput; // creating a copy board can cause blockinput to be true
			Gameplay.Instance.blockedInputCountdown = backUpblockedInputCountdown;
		}

		return bestCard;
	}
	
	/// <summary>
	/// Ends the turn, plays the chain of best moves for the side whose turn it then is, and ends
	/// the turn again so the board comes back to this side.
	/// </summary>
	void SimulateResponse(int depth)
	{
		GameModel.EndTurn();
		
		int newCard = GetBestCard(depth);
		while (newCard != -1) 
		{
			UseCard(GameModel.highlightedCards[newCard]);
			newCard = GetBestCard(depth);
			}

		GameModel.EndTurn();
		}
		
	/// <summary>
	/// Applies a move straight to the model, without showing or pausing. Hand cards and Ability
	/// cards are cast with their targets picked at once; other cards use their ability if they can,
	/// or else attack.
	/// </summary>
	void UseCard(WarriorCard card)
	{
		if (card == null)
		{
			Debug.Log("** AI: UseCard is null");
		}
		castCard = card;
		if (GameModel.HandContains(card)) 
		{
			GameModel.targetsNeeded = card.NumberOfTargets();
			isAttacking = false;
			isAbility = false;
			GameModel.Cast(card);
			
			if (GameModel.targetsNeeded > 0) 
			{
				ChooseTarget();
				}
			}
		else if (card.cardType == CardTypeEnum.Ability)
		{
			GameModel.targetsNeeded = card.NumberOfAbilityTargets();
			isAttacking = false;
			isAbility = true;
			GameModel.Cast(card);
			
			if (GameModel.targetsNeeded > 0) 
			{
				ChooseTarget();
				}
			}
		else if (card.CanUseAbility()) 
		{
			GameModel.targetsNeeded = card.NumberOfAbilityTargets();
			isAttacking = false;
			isAbility = true;
			GameModel.Cast(card);
			
			if (GameModel.targetsNeeded > 0) 
			{
				ChooseTarget();
				}
			}
		else if (card.CanAttack()) 
		{
			WarriorCard attackTarget = GetBestAttackTarget(card);
			if (attackTarget == null) 
			{
				if (GameModel.GetHero() != null) 
				{
					GameModel.GetHero().curHealth = 0;
					}

				card.SetExhausted(true);
				}
			
			if (attackTarget != null) 
			{
				GameModel.Attack(card,attackTarget);
				}
			}

		// Advances the model by 2.0 before the ready list is rebuilt for the next choice.
		GameModel.Simulate(2.0f);
		GameModel.GetActionReadyCards();
		}
		
	/// <summary>
	/// What is the best attack target for a particular card
	/// </summary>	
	public WarriorCard GetBestAttackTarget(WarriorCard card)
	{
		int bestTarget = -1;
		// Starting from the current score means a target is returned only if attacking it scores
		// strictly higher.
		float bestScore = GameModel.GetRelativeScore();

		List<WarriorCard> targets = new List<WarriorCard>(GameModel.GetAttackTargets(false));
		
		int cardIndex  = -1;
		// Finds the attacker among the allies; -1 makes the hero the attacker.
		for(int x=0;x<GameModel.AlliesCount();x++)
		{
			if (card == GameModel.GetAlly(x)) 
			{
				cardIndex = x;
				break;
				}
			}

		for(int x=0;x<targets.Count;x++)
		{
			GameModel.CreateCopy();
			if (cardIndex == -1) 
			{
				// The target is fetched again from the copied board, while targets[x] from the
				// real board is what gets returned.
				GameModel.Attack(GameModel.GetHero(),GameModel.GetAttackTargets(false)[x]);	
			}
			else 
			{
				GameModel.Attack(GameModel.GetAlly(cardIndex),GameModel.GetAttackTargets(false)[x]);			
				}
			
			float score = GameModel.GetRelativeScore();
			if (score > bestScore) 
			{
				bestScore = score;
				bestTarget = x;
			}

			GameModel.CleanupTesting();
		}
		
		if (bestTarget == -1) 
		{
			return null;
		}
		return targets[bestTarget];
	}
			
}
