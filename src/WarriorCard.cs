using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using TMPro;

public class WarriorCard : CardBase
{
	public WarriorCard attachedTo; // when attached to another card (like a C2-4 attached to a Mage), the master
	public List<WarriorCard> attachedCards = new List<WarriorCard>();

	private Gameplay game;
	public int pendingDamage;
	private float damageDelay;
	public WarriorCard lastAttacker;
	
	/// <summary>
	/// Cards on this list are rejected by IsCardEnabled; SetCard swaps them for card 0 while a
	/// Gameplay instance exists.
	/// </summary>
	static int[] badCardsArray = {28,33,34,35,56,57,59,60,150,152,153,156,158,159,160,171,172,173,174,175,176,177,178,179,180,
		188,191,192,194,195,196,197,198,199,200};
	static List<int> badCards = new List<int>(badCardsArray);

	/// <summary>
	/// The parameterless constructor uses whatever cardNumber already holds, so it sets up from
	/// that value rather than from a caller's choice.
	/// </summary>
	public WarriorCard()
	{
		game = GameModel.game;
		SetCard(cardNumber);
		HighlightCard(false);
		
		// Running in the editor, the parameterless constructor clears the static list, so every
		// card counts as enabled for the rest of the session, not only for this instance.
		if (Application.isEditor && badCards.Count > 0)
			badCards = new List<int>();
	}

	public WarriorCard(int aCardNumber, int aSide = 0)
	{
		game = GameModel.game;
		SetCard(aCardNumber,aSide);
		HighlightCard(false);
	}

	/// <summary>
	/// Deep copy: every attached card is copied again recursively and pointed at this copy, so the
	/// two trees share no attached cards. A null source leaves this object unset.
	/// </summary>
	public WarriorCard(WarriorCard copy)
	{
		if (copy == null)
			return;

		// Visual data stays off for the copy, so the copy only carries game state.
		data.enabled = false;
		// SetCard runs first and resets stats to base values; the field copies after it overwrite
		// those bases with the source's current state.
		SetCard(copy.cardNumber);
		originalOwner = copy.originalOwner;
		ownerSide = copy.ownerSide;
		cardNumber = copy.cardNumber;
		cardType = copy.cardType;
		castCost = copy.castCost;
		maxHealth = copy.maxHealth;
		curHealth = copy.curHealth;
		durability = copy.durability;
		defense = copy.defense;
		isHighlighted = copy.isHighlighted;
		isExhausted = copy.isExhausted;
		isAbilityExhausted = copy.isAbilityExhausted;
		isCanAttack = copy.isCanAttack;
		isCanDefend = copy.isCanDefend;
		isCanHarmed = copy.isCanHarmed;
		isCanBeAttacked = copy.isCanBeAttacked;
		isCanBeTargeted = copy.isCanBeTargeted;
		attack = copy.attack;
		attackType = copy.attackType;
		isDying = copy.isDying;
		deathDelay = copy.deathDelay;
		game = copy.game;
		pendingDamage = copy.pendingDamage;
		damageDelay = copy.damageDelay;
		lastAttacker = copy.lastAttacker;
		shadowEnergy = copy.shadowEnergy;
		isPlayedFaceDown = copy.isPlayedFaceDown;
		attackCount = copy.attackCount;
		frozenCountdown = copy.frozenCountdown;
		stonedCountdown = copy.stonedCountdown;
		distractedCountdown = copy.distractedCountdown;
		isOnFire = copy.isOnFire;
		isPoisoned = copy.isPoisoned;
		ambushCountdown = copy.ambushCountdown;
		stealthCountdown = copy.stealthCountdown;
		summonedAlready = copy.summonedAlready;
		isDefender = copy.isDefender;
		isItemCard = copy.isItemCard;
		isCrippled = copy.isCrippled;
		baseAttack = copy.baseAttack;
		originalAttack = copy.originalAttack;
		
		for (int i=0; i<copy.attachedCards.Count; i++)
		{
			WarriorCard newCard = new WarriorCard(copy.attachedCards[i]);
			newCard.attachedTo = this;
			attachedCards.Add(newCard);
		}
	}

	/// <summary>
	/// Resets the card to its base stats for cardNo. Without an InitParam override, the fallbacks
	/// make it an uncastable Resource with no health or attack.
	/// </summary>
	protected override void SetCard(int cardNo)
	{
		// The enabled check runs only while a Gameplay instance exists, so disabled numbers still
		// load outside gameplay.
		if (Gameplay.Instance!=null && !IsCardEnabled(cardNo))
		{
			Debug.Log("WARNING: card "+cardNo+" is on the BadCards list and not enabled in this version");
			cardNo = 0;
		}
		
		cardScript = CardFactory.Create(cardNo);
		cardNumber = cardNo;
		castCost = 999; // cannot cast!
		maxHealth = 0;
		curHealth = 0;
		attack = 0;
		cardType = CardTypeEnum.Resource;
		attackType = AttackTypeEnum.Sword;

		// Zero or negative numbers are table cards with no data, and their front takes the card
		// back's material so they show face down.
		if (cardNo <= 0)
		{
			if (cardFront != null)
				cardFront.GetComponent<Renderer>().sharedMaterial = cardBack.GetComponent<Renderer>().sharedMaterial;
		}
		else 
		{
			InitParam(cardNo);
			isItemCard |= (cardType == CardTypeEnum.Armor) || (cardType == CardTypeEnum.Weapon);
		}

		// SetHealth and SetAttack run last so the visible values match the parameters InitParam
		// set.
		SetHealth(maxHealth);
		SetAttack(attack);
	}

	/// <summary>
	/// Numbers above 200 are always disabled, whatever the list holds.
	/// </summary>
	public static bool IsCardEnabled(int cardNumber) 
	{
		if (cardNumber > 200) 
		{
			return false;
		}
		
		if (badCards.Contains(cardNumber)) 
		{
			return false;
		}
		
		return true;
	}

	public bool IsCardEnabled() 
	{
		return IsCardEnabled(cardNumber);
	}
	
	/// <summary>
	/// Check if a card can be used by the hero
	/// </summary>
	/// <param name="heroCard">a hero salot number 1-20</param>
	/// <param name="cardNumber">card number</param>
	/// <returns>true if the hero can use the card</returns>
	public static bool CheckCard(int heroCard,int cardNumber)
	{
		// no need to block the resource cars as all cars can be used as resource cards
		if (!WarriorCard.IsCardEnabled(cardNumber)) {
			// A disabled card is refused for every hero, before any range check.
			return false;
		}
		
		// Each class owns two hero numbers, and the checks read them in pairs. Example: a hero of
		// 3 or 4 accepts card 85 through the 81-90 range. A hero outside 1-20 is refused
		// everything.
		if (heroCard==1 || heroCard==2)
		{	// Priest
			if (cardNumber>=21 && cardNumber<=40)
				return true;
			if (cardNumber>=61 && cardNumber<=70)
				return true;
			if (cardNumber>=131 && cardNumber<=140)
				return true;
			if (cardNumber>=151 && cardNumber<=160)
				return true;
			if (cardNumber==161 || cardNumber==162 || cardNumber==163 || cardNumber==164 || cardNumber==165)
				return true;
			if (cardNumber==181 || cardNumber==182 || cardNumber==183 || cardNumber==184)
				return true;
		}
		
		if (heroCard==3 || heroCard==4)
		{	// Mage
			if (cardNumber>=21 && cardNumber<=40)
				return true;
			if (cardNumber>=81 && cardNumber<=90)
				return true;
			if (cardNumber>=131 && cardNumber<=140)
				return true;
			if (cardNumber>=151 && cardNumber<=160)
				return true;
			if (cardNumber==166 || cardNumber==167 || cardNumber==168 || cardNumber==169 || cardNumber==170)
				return true;
			if (cardNumber==185 || cardNumber==186 || cardNumber==187)
				return true;
		}
		
		if (heroCard==5 || heroCard==6)
		{	// Paladin
			if (cardNumber>=21 && cardNumber<=40)
				return true;
			if (cardNumber>=71 && cardNumber<=80)
				return true;
			if (cardNumber>=131 && cardNumber<=140)
				return true;
			if (cardNumber>=151 && cardNumber<=160)
				return true;
			if (cardNumber==162 || cardNumber==163)
				return true;
			if (cardNumber==189 || cardNumber==190)
				return true;
		}
		
		if (heroCard==7 || heroCard==8)
		{	// Assassin / Thief
			if (cardNumber>=21 && cardNumber<=40)
				return true;
			if (cardNumber>=91 && cardNumber<=100)
				return true;
			if (cardNumber>=131 && cardNumber<=140)
				return true;
			if (cardNumber>=151 && cardNumber<=160)
				return true;
			if (cardNumber==165 || cardNumber==170)
				return true;
			if (cardNumber==181 || cardNumber==189 || cardNumber==190 || cardNumber==193)
				return true;
		}
		
		if (heroCard==9 || heroCard==10)
		{	// Druid
			if (cardNumber>=21 && cardNumber<=40)
				return true;
			if (cardNumber>=101 && cardNumber<=110)
				return true;
			if (cardNumber>=131 && cardNumber<=140)
				return true;
			if (cardNumber>=151 && cardNumber<=160)
				return true;
			if (cardNumber==166 || cardNumber==168 || cardNumber==169)
				return true;
		}
		
		if (heroCard==11 || heroCard==12)
		{	// Berserker
			// Heroes 11-20 take the 41-60 and 141-150 blocks where heroes 1-10 take 21-40 and
			// 131-140. The 151-160 block is open to all, minus the disabled numbers inside it.
			if (cardNumber>=41 && cardNumber<=60)
				return true;
			if (cardNumber>=61 && cardNumber<=70)
				return true;
			if (cardNumber>=141 && cardNumber<=150)
				return true;
			if (cardNumber>=151 && cardNumber<=160)
				return true;
			if (cardNumber==161 || cardNumber==162 || cardNumber==163 || cardNumber==164 || cardNumber==165)
				return true;
			if (cardNumber==181 || cardNumber==182 || cardNumber==183 || cardNumber==184)
				return true;
		}
		
		if (heroCard==13 || heroCard==14)
		{	// Alchemist
			if (cardNumber>=41 && cardNumber<=60)
				return true;
			if (cardNumber>=81 && cardNumber<=90)
				return true;
			if (cardNumber>=141 && cardNumber<=150)
				return true;
			if (cardNumber>=151 && cardNumber<=160)
				return true;
			if (cardNumber==166 || cardNumber==167 || cardNumber==168 || cardNumber==169 || cardNumber==170)
				return true;
			if (cardNumber==185 || cardNumber==186 || cardNumber==187)
				return true;
		}
		
		if (heroCard==15 || heroCard==16)
		{	// Knight
			if (cardNumber>=41 && cardNumber<=60)
				return true;
			if (cardNumber>=71 && cardNumber<=80)
				return true;
			if (cardNumber>=141 && cardNumber<=150)
				return true;
			if (cardNumber>=151 && cardNumber<=160)
				return true;
			if (cardNumber==162 || cardNumber==163)
				return true;
			if (cardNumber==189 || cardNumber==190)
				return true;
		}
		
		if (heroCard==17 || heroCard==18)
		{	// Ranger
			if (cardNumber>=41 && cardNumber<=60)
				return true;
			if (cardNumber>=111 && cardNumber<=120)
				return true;
			if (cardNumber>=141 && cardNumber<=150)
				return true;
			if (cardNumber>=151 && cardNumber<=160)
				return true;
			if (cardNumber==167)
				return true;
			if (cardNumber==184)
				return true;
		}
		
		if (heroCard==19 || heroCard==20)
		{	// Monk
			if (cardNumber>=41 && cardNumber<=60)
				return true;
			if (cardNumber>=121 && cardNumber<=130)
				return true;
			if (cardNumber>=141 && cardNumber<=150)
				return true;
			if (cardNumber>=151 && cardNumber<=160)
				return true;
			if (cardNumber==161 || cardNumber==164)
				return true;
			if (cardNumber==182)
				return true;
		}
		
		return false;
	}

	/// <summary>
	/// Once per frame, this picks which card faces to show, runs the death countdown, and applies
	/// damage that was held back.
	/// </summary>
	public override void Update(float deltaTime)
	{
		data.Update(deltaTime);

		if (gameObject && cardFront==null)
			cardFront = gameObject.transform.Find("Card Front");

		if (gameObject && cardBack==null)
			cardBack = gameObject.transform.Find("Card Back");

		// A parented card sits stacked under another card, so both faces are shown whatever its
		// rotation.
		if (gameObject && gameObject.transform.parent!=null)
		{	// when another card is attached to us, the parent is set
			cardFront.gameObject.SetActive(true);
			cardBack.gameObject.SetActive(true);
		}
		else if (gameObject && Mathf.Abs(gameObject.transform.localEulerAngles.z)<0.1f)
		{
			cardFront.gameObject.SetActive(true);
			cardBack.gameObject.SetActive(false);
		}
		else if (gameObject && Mathf.Abs(gameObject.transform.localEulerAngles.z-180)<0.1f)
		{
			cardFront.gameObject.SetActive(false);
			cardBack.gameObject.SetActive(true);
		}
		else if (gameObject)
		{
			cardFront.gameObject.SetActive(true);
			cardBack.gameObject.SetActive(true);
		}

		// Only allies and heroes at zero health go into the dying state. Other card types are
		// removed through _DoDamage instead.
		if (curHealth==0 && !isDying)
		{ // allies and heroes have time to play a death animation before dissappearing
			if (cardType==CardTypeEnum.Ally || cardType==CardTypeEnum.Hero)
			{
				isDying = true;
				deathDelay = 2.0f;
				if (game!=null)
					game.PauseControllers(deathDelay);
			}
		}

		if (isDying && deathDelay>0)
		{
			deathDelay -= deltaTime;
			if (deathDelay<=0)
			{
				// Whichever side's hero dies decides the result. Side 0 losing its hero is a
				// defeat.
				if (cardType == CardTypeEnum.Hero)
				{
					if (ownerSide == 0)
						GameModel.GameStateActivate(GameModel.GameStateType.defeat);
					else
						GameModel.GameStateActivate(GameModel.GameStateType.victory);
				}
				else
					DestroyCard();
			}
		}

		// damageDelay counts down only while damage is pending. Damage added during the wait joins
		// the same hit.
		if (pendingDamage!=0)
		{
			damageDelay -= deltaTime;
			if (damageDelay<=0)
			{
				_DoDamage();
				damageDelay = 0;
			}
		}
	}

	/// <summary>
	/// The stacking offset grows with the list length, so a card must be added before its tween
	/// starts, or it lands on the slot of the card before it.
	/// </summary>
	public void AttachCard(WarriorCard card)
	{	// attach a card under the hero
		attachedCards.Add(card);
		if (card.gameObject!=null)
		{
			GameObject go = card.gameObject;
			go.transform.parent = gameObject.transform;
			go.transform.localScale = new Vector3(1,1,1);
			
			sTween.moveTo(go,0.5f,0,0,-0.5f*attachedCards.Count,-3.5f*attachedCards.Count);
			sTween.rotateTo(go,0.5f,0,0,0,0,0);
		}
		card.attachedTo = this;
	}

	public void StartEffect(string effectName)
	{
		if (gameObject!=null)
		{
			Vector3 startPos = gameObject.transform.position;
			startPos.y += 0.1f; // prevent the particle being under the table
			// Resources.Load takes a path under a Resources folder. The effect is parented so it
			// follows the card.
			GameObject newObject = (GameObject)(GameObject.Instantiate(Resources.Load(effectName),startPos,gameObject.transform.localRotation));
			newObject.transform.parent = gameObject.transform;
			newObject.name = effectName;
			if (cardType == CardTypeEnum.Hero)
			{ // make up for the longer hero card model
				newObject.transform.localScale = new Vector3(3.2f,1,4.8f);
			}
			// A path with a slash cannot be found again with Find, so this one effect is renamed,
			// and StopEffect maps the name the same way.
			if (newObject.name=="sfx/CursePriest")
				newObject.name = "CursePriest";
			
			newObject.transform.localRotation = Quaternion.identity;
		}
	}

	public void StopEffect(string effectName)
	{
		if (gameObject!=null)
		{
			if (effectName=="sfx/CursePriest")
				effectName="CursePriest";
			
			Transform child = gameObject.transform.Find(effectName);
			if (child)
				GameObject.Destroy(child.gameObject);
		}
	}

	/// <summary>
	/// Sends the kill callback first, then clears effects, attachments and status back to the
	/// card's base state.
	/// </summary>
	public void ResetCard()
	{
		OnKilled();
		
		// stop any particles & sounds
		if (gameObject!=null)
		{
			StopEffect("Ice");
			StopEffect("Flames");
			StopEffect("Webs");
			StopEffect("Poison");
			StopEffect("sfx/CursePriest");
			StopEffect("Stoned");
			StopEffect("Distracted");
		}
		
		// reset temporary attributes
		RemoveAttachCards();
		SetCard(cardNumber); // set all base data according to card number
		isCanAttack = true;
		isCanBeAttacked = true;
		isCanBeTargeted = true;
		isCanDefend = true;
		frozenCountdown = 0;
		stonedCountdown = 0;
		stealthCountdown = 0;
		ambushCountdown = 0;
		distractedCountdown = 0;
		isOnFire = false;
		isPoisoned = false;
		summonedAlready = false;
		attachedTo = null;
	}

	/// <summary>
	/// Health and base attack are saved before ResetCard, so a Die Hard revival can build on the
	/// values the card had when it died.
	/// </summary>
	public void DestroyCard()
	{
		int hp = maxHealth;
		int attack1 = baseAttack;
		
		ResetCard(); // reset attributes that should go back to base values
		
		if (cardType==CardTypeEnum.Ally)
		{
			// The current side is switched to the dying card's owner, so the hero, enemy hero,
			// armor and weapon lookups resolve from its point of view. The earlier side is put
			// back afterwards.
			int activeSide = GameModel.CurSide();
			GameModel.SetCurSide(ownerSide);
			
			// card 68 attached to the enemy hero gives -2hp for each ally destroyed
			WarriorCard fallenHero = GameModel.GetEnemyHero();
			if (fallenHero!=null)
			{
				for (int i=0; i<fallenHero.attachedCards.Count; i++)
				{
					if (fallenHero.attachedCards[i].cardNumber == 68)
						fallenHero.Damage(-2,0);
				}
			}

			// Paladin's Heart Mail (167) draws a card for our ally destroyed
			WarriorCard heroArmor1 = GameModel.GetArmor(GameModel.GetHero());
			if (heroArmor1!=null && heroArmor1.cardNumber==167)
				GameModel.Draw(ownerSide);
	
			// Holy Armor (168) gives -2hp for allies destroyed this turn
			WarriorCard enemyArmor1 = GameModel.GetArmor(fallenHero);
			if (enemyArmor1!=null && enemyArmor1.cardNumber==168)
				fallenHero.Damage(-2,0);
			
			// Assassin's Dagger (181) gets +1 atk for each our unit destroyed
			WarriorCard heroWeapon1 = GameModel.GetWeapon(GameModel.GetHero());
			// The attack only rises while it is below 5, so 5 is the highest it can reach.
			if (heroWeapon1!=null && heroWeapon1.cardNumber==181 && heroWeapon1.attack<5)
				heroWeapon1.SetAttack(heroWeapon1.attack+1);
			
			WarriorCard enemyWeapon1 = GameModel.GetWeapon(fallenHero);
			if (enemyWeapon1!=null && enemyWeapon1.cardNumber==181 && enemyWeapon1.attack<5)
				enemyWeapon1.SetAttack(enemyWeapon1.attack+1);

			// Demon Plate (178) gives +1sp for enemy units destroyed
			enemyArmor1 = GameModel.GetArmor(fallenHero);
			if (enemyArmor1!=null && enemyArmor1.cardNumber==178)
			{
				fallenHero.SetShadowEnergy(fallenHero.shadowEnergy+1);
				// Heal with -2 lowers health directly and shows no number, because Heal draws
				// nothing when the amount is zero but passes negative amounts through.
				fallenHero.Heal(-2);
			}
			
			GameModel.SetCurSide(activeSide);
		}

		if (cardType!=CardTypeEnum.Resource)
		{
			if (GameModel.ItemsContains(this) || GameModel.AlliesContains(this))
			{
				// notify the Splitter items (107) of the other side
				for (int i=0;i<GameModel.ItemsCount();i++)
				{
					WarriorCard item = GameModel.GetItems(i);
					if (item.cardNumber==107 && item.ownerSide!=ownerSide)
					{
						item.OnSpecialCase();
					}
				}
				for (int i=0;i<GameModel.EnemyItemsCount();i++)
				{
					WarriorCard item = GameModel.GetEnemyItem(i);
					if (item.cardNumber==107 && item.ownerSide!=ownerSide)
					{
						item.OnSpecialCase();
					}
				}
			}
		}

			
		// Table cards (0 or -1) leave the resource pile and their object is destroyed a second
		// later. Every other card goes to the graveyard.
		if (cardNumber==0 || cardNumber==-1)
		{	// remove the "table card" 
			GameModel.RemoveResource(this);
			if (gameObject!=null)
				GameObject.Destroy(gameObject,1);
		}
		else
		{
			GameModel.AddGraveyard(this);
		}
		
		// make sure the game is active after discarding a card from hand or sacrificing cards for resources
		if (GameModel.CurGameState()==GameModel.GameStateType.discard ||
		    GameModel.CurGameState()==GameModel.GameStateType.draw ||
		    GameModel.CurGameState()==GameModel.GameStateType.sacrifice)
		{
			GameModel.GameStateActivate(GameModel.CurGameState());
			if (GameModel.CurSide()==0)
				CameraControl.MoveCamera(CameraControl.CameraPosition.Player);
		}
		else
		{
			GameModel.GameStateActivate(GameModel.GameStateType.action);
		}
		
		if (cardType==CardTypeEnum.Ally)
		{
			// "Die Hard" minions (39) are sacrificed to bring this ally back to life
			int activeSide = GameModel.CurSide();
			GameModel.SetCurSide(ownerSide);
			
			int dieHardCount = 0;
			for (int i=0; i<GameModel.AlliesCount(); i++)
			{
				WarriorCard ally = GameModel.GetAlly(i);
				// Die Hard cards that are pending lethal damage are skipped, since they are about
				// to die anyway.
				if (ally.cardNumber==39 && ally!=this && ally.curHealth>0 && ally.curHealth>ally.pendingDamage)
				{
					dieHardCount++;
					ally.DestroyCard();
					// DestroyCard takes the ally out of the list, so the indices shift and the
					// scan starts over from the front.
					i = -1; // restart the check; can't remove!
				}
			}
			
			if (dieHardCount>0)
			{
				// A revival during the attack animation stops the rest of that combat.
				if (GameModel.doingAttackAnimation)
					GameModel.abortCombat = true;
				
				summonedAlready = true;
				GameModel.RemoveGraveyard(this);
				GameModel.AddAlly(this);
				
				if (activeSide!=ownerSide)
				{
					SetExhausted(false); // remove any visual knockouts...
				}
				
				// each die hard factor adds +2hp and +2atk
				maxHealth = hp + 2 * dieHardCount;
				SetHealth(maxHealth);
				baseAttack = attack1 + 2 * dieHardCount;
				UpdateAttack();
			}
			
			GameModel.SetCurSide(activeSide);
		}	
	}

	/// <summary>
	/// Removes attached cards from the end of the list, calling each script's Detatch before taking
	/// the card out of the list.
	/// </summary>
	public void RemoveAttachCards()
	{
		while (attachedCards.Count>0)
		{	// start the destroy process at the end of the list since the attached cards might affect the other cards in the list
			WarriorCard attachCard = attachedCards[attachedCards.Count-1];
			attachCard.cardScript.Detatch();
			attachedCards.Remove(attachCard);
		}
	}

	public void CanHarmed(bool canHarmed)
	{
		isCanHarmed = canHarmed;
	}

	public void SetCanBeAttacked(bool canBeAttacked)
	{
		isCanBeAttacked = canBeAttacked;
	}

	public void SetCanBeTargeted(bool canBeTargeted)
	{
		isCanBeTargeted = canBeTargeted;
	}
	
	public void HighlightCard(bool shouldHighlight)
	{
		if (gameObject!=null)
		{
			Transform child = gameObject.transform.Find("Highlight");
			if (child)
				child.gameObject.SetActive(shouldHighlight);
		}
		isHighlighted = shouldHighlight;
	}

	/// <summary>
	/// Durability drops by 1, or by 2 when the card is listed in CardsLosingAtk_or_Def. That
	/// listing is used up once it applies.
	/// </summary>
	public void DecreaseDurability()
	{
		if (cardType!=CardTypeEnum.Armor && cardType!=CardTypeEnum.Weapon)
			return;
		
		if (GameModel.CardsLosingAtk_or_Def.Contains(this))
		{
			durability --;
			GameModel.CardsLosingAtk_or_Def.Remove(this);
		}
		
		durability --;
		if (durability<=0)
		{
			if (gameObject!=null)
			{	// destroy the visible weapon/armor after a short delay
				// Any damage destroys a weapon or armor. The 99 only has to be positive.
				Damage(99,0.1f);
			}
			else
			{
				Damage(99);
			}
		}

		if (gameObject==null)
			return;

		if (cardType==CardTypeEnum.Armor)
		{
			TextMeshPro tmpro = cardObject.Attack; // reusing the attack object...
			if (tmpro)
			{
				// Durability above 10 is treated as unlimited and its number is hidden.
				if (durability>10)
				{
					tmpro.gameObject.SetActive(false);
				}
				else
				{
					tmpro.gameObject.SetActive(true);
					tmpro.GetComponent<TextMeshPro>().text = "" + durability;
				}
			}
		}
		else if (cardType==CardTypeEnum.Weapon)
		{
			TextMeshPro tmpro = cardObject.Health; // reusing the health object...
			if (tmpro)
			{
				if (durability>10)
				{
					tmpro.gameObject.SetActive(false);
				}
				else
				{
					tmpro.gameObject.SetActive(true);
					tmpro.GetComponent<TextMeshPro>().text = "" + durability;
				}
			}
		}
	}

	public IEnumerator LoadTextureFromWeb(string texName)
	{
		string fullPath = "http://www.card-images.example/cards/"+texName+".jpg";
		Debug.Log("LoadTextureFromWeb "+fullPath);
		
		// The coroutine waits for the download. When no texture comes back, the request is not
		// disposed and the material keeps its texture.
		WWW request = new WWW(fullPath);
		yield return request;
		
		if (request.texture!=null)
		{ 
			cardFront.GetComponent<Renderer>().material.mainTexture = request.texture;
			request.Dispose();
		}
	}

	public void SetExhausted(bool exhausted)
	{
		isExhausted = exhausted;
		if (gameObject!=null)
		{
			Transform child = gameObject.transform.Find("Card Front");
			if (child)
			{
				if (isExhausted)
				{	// darker color
					// One shared tint for the front and both stat quads marks a card as exhausted.
					child.GetComponent<Renderer>().material.color = new Color(0.3137255f,0.3137255f,0.7058824f);
					child = gameObject.transform.Find("health");
					if (child)
						child.GetComponent<Renderer>().material.color = new Color(0.3137255f,0.3137255f,0.7058824f);
					child = gameObject.transform.Find("attack");
					if (child)
						child.GetComponent<Renderer>().material.color = new Color(0.3137255f,0.3137255f,0.7058824f);
					
					// disable any current indication that we can use our ability
					if (isAbilityExhausted)
					{
						child = gameObject.transform.Find("AbilityExhausted");
						if (child)
							child.gameObject.SetActive(false);
						child = gameObject.transform.Find("AbilityExhaustedFull");
						if (child)
							child.gameObject.SetActive(false);
					}
				}
				else
				{
					child.GetComponent<Renderer>().material.color = new Color(1,1,1);
					child = gameObject.transform.Find("health");
					if (child)
						child.GetComponent<Renderer>().material.color = new Color(1,1,1);
					child = gameObject.transform.Find("attack");
					if (child)
						child.GetComponent<Renderer>().material.color = new Color(1,1,1);
				}
			}
		}
	}

	public void SetAbilityExhausted(bool exhausted)
	{
		isAbilityExhausted = exhausted;
		if (gameObject!=null)
		{
			string achild;
			// Cards with health use the small ability marker, and the rest use the full-card
			// version.
			if (maxHealth>0) // minions
				achild = "AbilityExhausted";
			else
				achild = "AbilityExhaustedFull";
			
			if (!isExhausted)
			{
				Transform child = gameObject.transform.Find(achild);
				if (child)
					child.gameObject.SetActive(exhausted);
			}
			else
			{ // disable the effect while the card is fully exhausted
				Transform child = gameObject.transform.Find(achild);
				if (child)
					child.gameObject.SetActive(false);
			}
		}
	}
	
	// return the uv offset of the requested digit (or 47 for a slash) in a 4x4 number texture
	public static Vector2 GetNumberOffset(int number)
	{
		Vector2 offset = new Vector2();
		if (number==0)
		{ 
			offset.x = 0; 
			offset.y = 0.75f; 
		}
		else if (number==1)
		{ 
			offset.x = 0.25f; 
			offset.y = 0.75f; 
		}
		else if (number==2)
		{ 
			offset.x = 0.5f; 
			offset.y = 0.75f; 
		}
		else if (number==3)
		{ 
			offset.x = 0.75f; 
			offset.y = 0.75f; 
		}
		else if (number==4)
		{ 
			offset.x = 0f; 
			offset.y = 0.5f; 
		}
		else if (number==5)
		{ 
			offset.x = 0.25f; 
			offset.y = 0.5f; 
		}
		else if (number==6)
		{ 
			offset.x = 0.5f; 
			offset.y = 0.5f; 
		}
		else if (number==7)
		{ 
			offset.x = 0.75f; 
			offset.y = 0.5f; 
		}
		else if (number==8)
		{ 
			offset.x = 0; 
			offset.y = 0.25f; 
		}
		else if (number==9)
		{ 
			offset.x = 0.25f; 
			offset.y = 0.25f; 
		}
		else if (number==47)
		{ 
			offset.x = 0.5f; 
			offset.y = 0.25f; 
		}
		
		return offset;
	}

	// set the uvs of the number quad to show the given number
	public static void SetNumber(GameObject obj, int number)
	{
		Mesh mesh = obj.GetComponent<MeshFilter>().mesh;
		Vector3[] vertices = mesh.vertices;
		Vector2[] uvs = new Vector2[vertices.Length];
		Vector2 offset = GetNumberOffset(number);
		
		uvs[1] = new Vector2(offset.x,offset.y);
		uvs[3] = new Vector2(offset.x+0.25f,offset.y);
		uvs[0] = new Vector2(offset.x,offset.y+0.25f);
		uvs[2] = new Vector2(offset.x+0.25f,offset.y+0.25f);
		mesh.uv = uvs;
	}

	public void Damage(int damage)
	{
		Damage(damage,0,null);
	}

	public void Damage(int damage, float delay)
	{
		Damage(damage,delay,null);
	}

	/// <summary>
	/// Negative damage heals. Armor reductions apply only outside the attack animation, and the
	/// damage is held until the delay runs out.
	/// </summary>
	public void Damage(int damage, float delay, WarriorCard attacker)
	{
		lastAttacker = attacker;
		
		// Without a Gameplay object nothing counts down Update's delay, so damage is applied at
		// once.
		if (game==null)
			delay = 0;
		
		// Fire Wall Armor (176) reduces damage to allies outside of combat by 2
		WarriorCard armor = GameModel.GetArmor(GameModel.GetHero());
		// Example: 1 damage minus 2 is floored at 0, so this armor never turns damage into healing.
		if (armor!=null && armor.cardNumber==176 && cardType==CardTypeEnum.Ally && !GameModel.doingAttackAnimation && damage>0)
			damage = Mathf.Max(damage - 2, 0);
		
		// Divine armour (180) prevents damage to heroes outside of combat
		if (armor!=null && armor.cardNumber==180 && cardType==CardTypeEnum.Hero && !GameModel.doingAttackAnimation)
			damage = 0;
		
		// Damage adds up while a delayed hit waits, and each call restarts the delay.
		pendingDamage += damage;
		damageDelay = delay;
		if (game!=null)
			game.PauseControllers(damageDelay+1.0f);
		if (delay==0)
			_DoDamage();
	}

	/// <summary>
	/// Applies the accumulated pending amount once and clears it, so every delayed call resolves
	/// together.
	/// </summary>
	void _DoDamage()
	{
		int localDamage = pendingDamage;
		pendingDamage = 0;
		
		// destroy non-heroes and resources when taking any damage
		if (cardType!=CardTypeEnum.Ally && cardType!=CardTypeEnum.Hero)
		{
			DestroyCard();
			return;
		}
		
		// Healing happens before the reductions below, so those reductions never shrink a heal.
		if (localDamage<0)
		{	// a healing effect
			Heal(-localDamage);
			return;
		}
		
		// Liquid Metal III (43) takes 1 less damage
		if (cardNumber==43)
			localDamage = localDamage - 1;
		
		// Holy Warrior (36) takes 2 less damage
		if (cardNumber==36)
			localDamage = localDamage - 2;
		
		// Cursed Priest (57) deals 2 damage to its attacker, or to the hero when there is none
		if (cardNumber == 57)
		{
			if (lastAttacker!=null)
				lastAttacker.Damage(2);
			else
				GameModel.GetHero().Damage(2);
		}
		
		// Invisibility cape (133) reduces the damage by 1
		for (int i=0; i<attachedCards.Count; i++)
		{
			if (attachedCards[i].cardNumber==133)
			{
				localDamage = localDamage - 1;
				break;
			}
		}
		
		// Clearing isDying lets Update start the death timer again if this hit brings health to
		// zero.
		isDying = false;
		
		// never take more damage than the remaining health
		if (localDamage>curHealth)
			localDamage = curHealth;
		
		if (localDamage<0 || !isCanHarmed)
			localDamage = 0;
		
		SetHealth(curHealth - localDamage);
		
		// damaging enemy cards should affect their behaviours
		if (localDamage>0 && GameModel.doingAttackAnimation)
		{
			if (GameModel.attackPart==1)
				GameModel.OnAttackDamage(GameModel.attacker,GameModel.target);
			else
				GameModel.OnAttackDamage(GameModel.target,GameModel.attacker);
		}
		
		// update the ally's attack value
		if (cardType==CardTypeEnum.Ally)
			UpdateAttack();
		
		// display number above card
		if (gameObject!=null)
		{
			Vector3 pos1 = gameObject.transform.position;
			if (cardType==CardTypeEnum.Hero && gameObject.transform.parent==null)
			{
				pos1.x -= 21.0f; // position above the card script
				pos1.y += 1.0f; // lift the number higher
				pos1.z += 27.0f; // position above the card script
			}
			else
			{	// instead of moving the number fonts perfectly, mimic the health quad:
				pos1.x -= 10.0f; // position above the card script
				pos1.y += 1.0f; // lift the number higher
				pos1.z += 14.5f; // position above the card script
			}
			
			// digits
			GameObject obj1 = (GameObject)(GameObject.Instantiate(Resources.Load("HealNumber"),pos1,gameObject.transform.rotation));
			obj1.transform.parent = gameObject.transform;
			// Only 0-99 can be shown. The ones digit is always drawn, and the tens digit is drawn
			// only from 10 upward.
			SetNumber(obj1,localDamage%10);
			obj1.GetComponent<Renderer>().material.color = new Color(1,0,0); // damage number is red
			sTween.fadeTo(obj1,2,0,0);
			sTween.moveTo(obj1,2,0,null,null,-33);
			sTween.scaleTo(obj1,2,0,1.5f,1.5f,1.5f);
			if (game!=null)
				game.BlockInput(2);
			GameObject.Destroy(obj1,3); // auto-destroy this object
			
			if (localDamage >= 10)
			{ // add tens
				if (cardType==CardTypeEnum.Hero && gameObject.transform.parent==null)
					pos1.x += 18.0f; // position above the card script
				else
					pos1.x += 8.0f; // position above the card script
				
				// digits
				obj1 = (GameObject)(GameObject.Instantiate(Resources.Load("HealNumber"),pos1,gameObject.transform.rotation));
				obj1.transform.parent = gameObject.transform;
				SetNumber(obj1,localDamage/10);
				obj1.GetComponent<Renderer>().material.color = new Color(1,0,0); // damage number is red
				sTween.fadeTo(obj1,2,0,0);
				sTween.moveTo(obj1,2,0,null,null,-33);
				sTween.scaleTo(obj1,2,0,1.5f,1.5f,1.5f);
				if (game!=null)
					game.BlockInput(2);
				GameObject.Destroy(obj1,3); // auto-destroy this object
			}
		}
	}

	/// <summary>
	/// Healing is clamped so health never goes above its maximum. Only a single digit is drawn, so
	/// a heal of 10 or more shows the wrong number.
	/// </summary>
	public void Heal(int damage)
	{
		// can't heal past max health
		if (curHealth+damage>maxHealth)
			damage = maxHealth - curHealth;
		
		// nothing to show
		if (damage==0)
			return;

		SetHealth(curHealth + damage);

		// display heal (number) above card
		if (gameObject!=null)
		{
			Vector3 pos1 = gameObject.transform.position;
			if (cardType==CardTypeEnum.Hero)
			{
				pos1.x -= 21.0f; // position above the card script
				pos1.y += 1.0f; // lift the number higher
				pos1.z += 27.0f; // position above the card script
			}
			else
			{	// instesad of moving the number perfectly, mimic the health quad:
				pos1.x -= 10.0f; // position above the card script
				pos1.y += 1.0f; // lift the number higher
				pos1.z += 14.5f; // position above the card script
			}
			
			// digits
			GameObject obj1 = (GameObject)(GameObject.Instantiate(Resources.Load("HealNumber"),pos1,gameObject.transform.rotation));
			obj1.transform.parent = gameObject.transform;
			SetNumber(obj1,damage);
			obj1.GetComponent<Renderer>().material.color = new Color(0,1,0); // the number is green
			sTween.fadeTo(obj1,2,0,0);
			sTween.moveTo(obj1,2,0,null,null,-33);
			sTween.scaleTo(obj1,2,0,1.5f,1.5f,1.5f);
			if (game!=null)
				game.BlockInput(2);
			GameObject.Destroy(obj1,3); // auto-destroy this object
		}
	}
	
	public void OnTurnStart()
	{	// some effect go down at this point. Remove expired effects
		attackCount = 0;
		cardScript.OnTurnStart();
		
		// An attached card can detach during its turn callback, which shrinks the list. Stepping
		// back one index keeps the next card from being skipped.
		int curSize = attachedCards.Count;
		for (int i=0; i<attachedCards.Count; i++)
		{
			attachedCards[i].OnTurnStart();
			if (attachedCards.Count!=curSize)
			{
				i--;
				curSize = attachedCards.Count;
			}
		}

		// Stoned wears off when a turn starts, while frozen and distracted wear off when it ends.
		if (stonedCountdown>0)
		{
			stonedCountdown --;
			if (stonedCountdown==0)
				StopEffect("Stoned");
		}
		
		// Burning and poison deal 1 damage each per turn and never run out on their own.
		if (isOnFire)
			Damage(1);

		if (isPoisoned)
			Damage(1);		
		
		if (ambushCountdown > 0)
			ambushCountdown--;
		
		if (stealthCountdown > 0)
			stealthCountdown--;
	}

	public void OnTurnEnd()
	{	// some effect go down at this point. Remove expired effects
		cardScript.OnTurnEnd();
		
		int curSize = attachedCards.Count;
		for (int i=0; i<attachedCards.Count; i++)
		{
			attachedCards[i].OnTurnEnd();
			if (attachedCards.Count!=curSize)
			{
				i--;
				curSize = attachedCards.Count;
			}
		}

		if (frozenCountdown>0)
		{
			frozenCountdown --;
			if (frozenCountdown==0)
				StopEffect("Ice");
		}
		
		if (distractedCountdown>0)
		{
			distractedCountdown --;
			if (distractedCountdown==0)
				StopEffect("Distracted");
		}
	}

	public void OnCast()
	{	// trigger the card OnCast function
		GameModel.UnhighlightCards();
		if (game!=null)
		{
			game.BlockInput(0.5f);
			game.HideCard();
			game.UpdateHand(true);
		}
		
		cardScript.OnCast();
	}

	public void OnKilled()
	{
		cardScript.OnKilled(lastAttacker);
	}

	public bool CanCast()
	{	// check if the card can be casted now - not relating to sacrifice cost and unit limits
		if (!IsCardEnabled())
			return false;
		
		return cardScript.CanCast();
	}

	public void StartTargeting()
	{	// call to everything that requires victim selection
		cardScript.StartTargeting();
	}

	public List<WarriorCard> GetTargets()
	{
		return cardScript.GetTargets();
	}

	public int NumberOfTargets()
	{
		return cardScript.NumberOfTargets();
	}

	public virtual int NumberOfAbilityTargets()
	{
		return cardScript.NumberOfAbilityTargets();
	}

	public void SetTarget(WarriorCard card)
	{
		cardScript.SetTarget(card);
	}
	
	public void ClearTargets()
	{
		cardScript.ClearTargets();
	}

	public int AbilityCost()
	{
		return cardScript.AbilityCost();
	}
	
	/// <summary>
	/// Hero, weapon, armor and card 37 spend the current hero's shadow energy. All other cards
	/// spend mana.
	/// </summary>
	public bool CanUseAbility()
	{	// check if the card's ability can be used now
		
		// the card is too crippled - can't use ability at all
		if (isAbilityExhausted || isExhausted || frozenCountdown>0)
			return false;

		// heroes, weapons and armor use shadow energy, every other card situation requires mana 
		if (cardType==CardTypeEnum.Hero || cardType==CardTypeEnum.Weapon || cardType==CardTypeEnum.Armor || cardNumber==37)
		{
			if (GameModel.GetHero().shadowEnergy < AbilityCost())
				return false;
		}
		else
		{ // mana
			if (GameModel.availableMana < AbilityCost())
				return false;
		}
		
		// check the attached cards
		for (int i=0;i<attachedCards.Count;i++)
		{
			if (!attachedCards[i].cardScript.CanUseAbility())
				return false;
		}
		
		return cardScript.CanUseAbility();
	}

	public List<WarriorCard> GetAbilityTargets()
	{	// Some abilities require a target selection, others start working right away
		return cardScript.GetAbilityTargets();
	}

	public void OnUseAbility(WarriorCard card)
	{	// after targeting, or immediately, start the ability
		GameModel.UnhighlightCards();
		if (game!=null)
		{
			game.BlockInput(0.5f);
			game.HideCard();
			game.UpdateHand(0,0.5f,true);
			game.UpdateHand(1,0.5f,true);
		}
		
		cardScript.OnUseAbility(card);

		// The ability is marked exhausted after the script runs, so the script still sees it as
		// usable.
		SetAbilityExhausted(true);
	}

	public void OnSummoned(WarriorCard card)
	{
		if (game!=null)
			game.BlockInput(0.5f);
		cardScript.OnSummoned(card);
		summonedAlready = true;
	}

	public void OnAttackDamage(WarriorCard attacker, WarriorCard target)
	{	// pass the attack damage on to the card script
		cardScript.OnAttackDamage(attacker, target);		
	}
	
	public bool CanAttack()
	{	// check if we're ready to attack
		if (isExhausted)
			return false;
		if (!isCanAttack)
			return false;
		
		if (frozenCountdown>0 || distractedCountdown>0)
			return false;
		
		if (curHealth<=0)
			return false;
		
		// if no weapon is equipped, we need an attack value
		if (attack<=0)
		{
			// A card with no attack can still attack when it has a weapon with positive attack.
			WarriorCard weapon = GameModel.GetWeapon(this);
			if (weapon==null || weapon.attack<=0)
				return false;
		}
		
		// check the attached cards
		for (int i=0;i<attachedCards.Count;i++)
		{
			if (!attachedCards[i].cardScript.CanAttack(this))
				return false;
		}
		
		// items on both sides may also prevent the attack
		for (int i=0;i<GameModel.ItemsCount();i++)
		{
			if (!GameModel.GetItems(i).cardScript.CanAttack(this))
				return false;
		}
		
		for (int i=0;i<GameModel.EnemyItemsCount();i++)
		{
			if (!GameModel.GetEnemyItem(i).cardScript.CanAttack(this))
				return false;
		}
		
		return cardScript.CanAttack(this);
	}

	public bool CanBeTargeted()
	{	// test if we can be targeteded at all, subject to items and enemy protectors
		if (!isCanBeTargeted)
			return false;
		
		// check the attached cards
		for (int i=0;i<attachedCards.Count;i++)
		{
			if (!attachedCards[i].cardScript.CanBeTargeted(this))
				return false;
		}
		
		// items on both sides may also prevent targeting
		for (int i=0;i<GameModel.ItemsCount();i++)
		{
			if (!GameModel.GetItems(i).cardScript.CanBeTargeted(this))
				return false;
		}
		
		for (int i=0;i<GameModel.EnemyItemsCount();i++)
		{
			if (!GameModel.GetEnemyItem(i).cardScript.CanBeTargeted(this))
				return false;
		}
		
		// enemy protectors prevent harmful effects against non-protector enemy allies
		if (ownerSide!=GameModel.CurSide() && cardType==CardTypeEnum.Ally && GameModel.EnemyProtectorCount()>0 && !GameModel.ProtectorContains(this))
			return false;
		
		return cardScript.CanBeTargeted(this);
	}

	public void SetCanAttack(bool canAttack)
	{
		isCanAttack = canAttack;
	}
	
	public bool CanDefend()
	{	// check if we're ready to defend
		
		// Frozen and Petrified cards can't defend
		if (frozenCountdown>0 || stonedCountdown>0)
			return false;
		
		// if no weapon is equipped, we need an attack value
		if (attack<=0)
		{
			WarriorCard weapon = GameModel.GetWeapon(this);
			if (weapon==null || weapon.attack<=0)
				return false;
		}

		if (!isCanDefend)
			return false;
		
		// check the attached cards
		for (int i=0;i<attachedCards.Count;i++)
		{
			if (!attachedCards[i].cardScript.CanDefend())
				return false;
		}
		
		return cardScript.CanDefend();
	}

	public void SetCanDefend(bool canDefend)
	{
		isCanDefend = canDefend;
	}

	public bool CanOpponentDefend(WarriorCard card)
	{	// test if opponent's action allowes us to defend
		
		// Ambush (91) prevents an attacked opponent from defnding with his cards
		if (ambushCountdown>0)
			return false;
		
		// pass this test to other items as well
		for (int i=0;i<GameModel.ItemsCount();i++)
		{
			WarriorCard item = GameModel.GetItems(i);
			// Weapons and armor are left out of this check, and only other items can block
			// defending.
			if (item.cardType!=CardTypeEnum.Weapon && item.cardType!=CardTypeEnum.Armor && !item.cardScript.CanOpponentDefend(this))
				return false;
		}
		
		for (int i=0;i<GameModel.EnemyItemsCount();i++)
		{
			WarriorCard item = GameModel.GetEnemyItem(i);
			if (item.cardType!=CardTypeEnum.Weapon && item.cardType!=CardTypeEnum.Armor && !item.cardScript.CanOpponentDefend(this))
				return false;
		}
		
		return cardScript.CanOpponentDefend(card);
	}

	// AI move function to choose the best target
	public WarriorCard AI_PickBestTarget()
	{
		return cardScript.AI_PickBestTarget();
	}

	public float AI_ActionScore()
	{
		return cardScript.AI_ActionScore();
	}

	public void Freeze(int countdown)
	{
		frozenCountdown = countdown;
		StartEffect("Ice");
	}

	
	public void Stone(int countdown)
	{
		stonedCountdown = countdown;
		StartEffect("Stoned");
	}

	public void Distract(int countdown)
	{
		distractedCountdown = countdown;
		StartEffect("Distracted");
	}

	public void SetOnFire()
	{
		if (isOnFire)
			return;
		
		isOnFire = true;
		StartEffect("Flames");
	}

	public void Poison()
	{
		if (isPoisoned)
			return;
		
		isPoisoned = true;
		StartEffect("Poison");
	}

	public int GetAttackDamageIncrease(WarriorCard check, int dmg)
	{
		int add = 0;
		for (int i = 0; i < attachedCards.Count; i++)
		{
			add += attachedCards[i].GetAttackDamageIncrease(check, dmg+add);
		}
		
		// Attached cards get a running total, so each one sees the damage already raised by the
		// cards before it.
		return add+cardScript.GetAttackDamageIncrease(check,dmg);
	}

	public int GetAttackDamageReduction(WarriorCard check, int dmg)
	{
		int add = 0;
		for (int i = 0; i < attachedCards.Count; i++)
		{
			add += attachedCards[i].GetAttackDamageReduction(check, dmg + add);
		}

		// Only the increase sums its attached cards. Here and in the two methods below, the
		// attached totals are worked out and then not used.
		return cardScript.GetAttackDamageReduction(check,dmg);
	}

	public int GetDefendDamageIncrease(WarriorCard check, int dmg)
	{
		int add = 0;
		for (int i = 0; i < attachedCards.Count; i++)
		{
			add += attachedCards[i].GetDefendDamageIncrease(check, dmg + add);
		}

		return cardScript.GetDefendDamageIncrease(check,dmg);
	}

	public int GetDefendDamageReduction(WarriorCard check, int dmg)
	{
		int add = 0;
		for (int i = 0; i < attachedCards.Count; i++)
		{
			add += attachedCards[i].GetDefendDamageReduction(check, dmg + add);
		}

		return cardScript.GetDefendDamageReduction(check,dmg);
	}

	public void OnSpecialCase()
	{
		cardScript.OnSpecialCase();
	}

	public void ChangeControl(WarriorCard card)
	{	// change control of the minion
		cardScript.ChangeControl(card);
	}
	
	/// <summary>
	/// The base attack gets every modifier from this card, its attachments and all cards on the
	/// table, then is floored at 0.
	/// </summary>
	public void UpdateAttack()
	{	// sum the attack changes from this card, its attached cards and all cards on the table
		
		int finalAttack = baseAttack;
		
		finalAttack += GetAttackValueChange(this);
		
		for (int i=0; i<attachedCards.Count; i++)
			finalAttack += attachedCards[i].GetAttackValueChange(this);
		
		for (int i=0; i<GameModel.AlliesCount(); i++)
		{
			WarriorCard localCard = GameModel.GetAlly(i);
			if (localCard!=this)
				finalAttack += localCard.GetAttackValueChange(this);
		}
		for (int i=0; i<GameModel.EnemyAlliesCount(); i++)
		{
			WarriorCard localCard = GameModel.GetEnemyAlly(i);
			if (localCard!=this)
				finalAttack += localCard.GetAttackValueChange(this);
		}
		for (int i=0; i<GameModel.ItemsCount(); i++)
		{
			WarriorCard localCard = GameModel.GetItems(i);
			if (localCard!=this)
				finalAttack += localCard.GetAttackValueChange(this);
		}
		for (int i=0; i<GameModel.EnemyItemsCount(); i++)
		{
			WarriorCard localCard = GameModel.GetEnemyItem(i);
			if (localCard!=this)
				finalAttack += localCard.GetAttackValueChange(this);
		}
		
		if (finalAttack<0)
			finalAttack=0;
		
		SetAttack(finalAttack);
	}
	
	public int GetAttackValueChange(WarriorCard card)
	{
		return cardScript.GetAttackValueChange(card);
	}

	public void Reveal()
	{ // moves the card towards the camera for our attention
		sTween.stop(gameObject);
		// The card is re-parented to the camera, so the tweened position and rotation are relative
		// to the camera.
		gameObject.transform.parent = Camera.main.transform;
		sTween.moveTo(gameObject,0.5f,0,CameraControl.GetShowCardPos(this));
		sTween.rotateTo(gameObject,0.5f,0,CameraControl.GetShowCardRot(this));
		sTween.scaleTo(gameObject,0.5f,0,Vector3.one);
	}

	public CardObject GetCardObject()
	{ // the CardObject component of the card's game object
		return gameObject.GetComponent<CardObject>();
	}
}
