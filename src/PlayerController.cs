/*
 * Drives the local player's turn buttons. Update runs with each frame's elapsed time and counts
 * down the pause delay. It adds to GameManager.buttons the rectangles of the buttons OnGUI will
 * show, and sends a lobby ping every 15 seconds while GameManager.mid is non-zero. OnGUI rebuilds
 * the same layout, draws each button with Utils.Button for the current game state (sacrifice,
 * action or target), and turns clicks into recorded moves and GameModel state changes. Targeting
 * ends when enough targets are picked, when Done is pressed after a partial multi-target pick, or
 * through CancelTargeting.
 */
using UnityEngine;
using System;

public class PlayerController : GameController {
	/// <summary>
	/// Hides any base-class PING_DELAY; the ping check in Update reads this 15-second value through
	/// the PlayerController name.
	/// </summary>
	private new const float PING_DELAY = 15.0f;

    private DateTime lastPing;
    public PlayerController()
        : base() {
        // Starting lastPing at construction makes the first lobby ping wait a full PING_DELAY.
        lastPing = System.DateTime.Now;
    }

    /// <summary>
    /// Never draws anything; it only records rectangles and pings. Its rect formulas must stay
    /// identical to those in OnGUI, because each list entry is meant to cover a button OnGUI draws.
    /// </summary>
    public override void Update(float deltaTime) {
        if (!game) {
            game = Gameplay.Instance;
        }
        // pauseDelay is decremented only here; OnGUI just reads it. Example: with 0.05 left and
        // deltaTime 0.1 the value becomes -0.05, so the same frame continues instead of returning.
        if (pauseDelay > 0) {
            pauseDelay -= deltaTime;
            if (pauseDelay > 0) {
                return;
            }
        }
        // Screens 960 pixels or wider double every size and offset. Example at 1024x768: factor 2,
        // so the camera rect is (0, 698, 230, 70) and the end-turn rect r2 starts at x 794.
        int factor = 1;
        if (Screen.width >= 960) {
            factor = 2;
        }
        // default buttons (camera control and end turn)
        Rect r = new Rect(0, Screen.height - (35 * factor), 115 * factor, 35 * factor);
        // The camera button's rect is listed before the game and input checks, so it is recorded
        // on every frame that gets past the pause delay.
        GameManager.buttons.Add(r);
        Rect r2 = new Rect(Screen.width - (115 * factor), Screen.height - (35 * factor), 115 * factor, 35 * factor);
        // At 1024x768 discardRect is (816, 608, 186, 70), just above the end-turn corner.
        Rect discardRect = new Rect(Screen.width - (104 * factor), (Screen.height - (70 * factor)) - (10 * factor), 93 * factor, 35 * factor);
        // "action" button (cast card / attack / ability)
        Rect r3 = new Rect((Screen.width - (160 * factor)) / 2, Screen.height - (50 * factor), 160 * factor, 46 * factor);
        // At widths 480 and 960, and on short doubled screens, the action button moves to the right edge, centred vertically.
        if (Screen.width == 480 || Screen.width == 960 || (factor == 2 && Screen.height < 768)) {
            // Example: at 960x640, factor is 2 and the button moves to (648, 274).
            r3 = new Rect(Screen.width - (156 * factor), (Screen.height - (46 * factor)) / 2, 160 * factor, 46 * factor);
        }

        if (!game) {
            return;
        }
        WarriorCard card = game.clickedCard;
		// While input is blocked, no state-specific rect is added; only the camera rect is listed
		// for this frame.
		if (game.blockedInput || game.blockedInputCountdown > 0) {
            return;
        }
        GameModel.GameStateType gstate = GameModel.CurGameState();
        switch (gstate) {
            // Sacrifice lists the skip button when no card is selected and the graveyard list is
            // closed, or the action button for a highlighted card that is not moving.
            case GameModel.GameStateType.sacrifice:
                if (card == null && !GraveyardListDisplay.isShowingGraveYard) {
                    GameManager.buttons.Add(discardRect);
                }
                if (card != null && !game.IsMoving(card) && GameModel.highlightedCards.Contains(card)) {
                    GameManager.buttons.Add(r3);
                }
                break;
            case GameModel.GameStateType.action:
                if (card == null && !GraveyardListDisplay.isShowingGraveYard) {
                    GameManager.buttons.Add(r2);
                }
                if (card != null && !game.IsMoving(card) && GameModel.highlightedCards.Contains(card)) {
                    // Here attack is set for an ally that can attack, and in a separate check for
                    // the hero when its CanAttack holds.
                    bool hand = false, attack = false, canUse = false, secondButtonNeeded = false;
                    if (GameModel.HandContains(card)) {
                        hand = true;
                    } else if (GameModel.AlliesContains(card) && card.CanAttack()) {
                        attack = true;
                    }
                    if (GameModel.GetHero() == card && card.CanAttack()) {
                        attack = true;
                    }
                    // The ability needs a card outside the hand whose CanUseAbility holds and
                    // whose cost is covered. Example: card 12 with cost 3 and shadowEnergy 2 gets
                    // no ability button, however much mana is available.
                    if (card != null && !GameModel.HandContains(card) && card.CanUseAbility()) {
                        if (card.cardNumber <= 20) {
                            if (card.AbilityCost() <= card.shadowEnergy) {
                                canUse = true;
                            }
                        } else if (card.AbilityCost() <= GameModel.availableMana) {
                            canUse = true;
                        }
                    }
                    // A second slot is needed only when the ability button must share the screen
                    // with a cast or attack button.
                    if (canUse) {
                        if (hand || attack) {
                            secondButtonNeeded = true;
                        }
                    }
                    // determine where to place rects
                    int firstX = ((Screen.width - (160 * factor)) / 2), secondX = 0;
                    int firstY = Screen.height - (50 * factor), secondY = Screen.height - (50 * factor);
                    // Split layout example at 1024 wide: the centred x 352 becomes 192 for the
                    // first button and 512 for the second, giving two 320-wide buttons side by
                    // side.
                    if (secondButtonNeeded) {
                        secondX = firstX + ((160 * factor) / 2);
                        firstX = firstX - ((160 * factor) / 2);
                    }
                    // change positions for non-stretched view
                    if (Screen.width == 480 || Screen.width == 960 || (factor == 2 && Screen.height < 768)) {
                        firstX = Screen.width - (156 * factor);
                        secondX = firstX;
                        firstY = (Screen.height - (46 * factor)) / 2;
                        // In the compact layout the pair stacks vertically instead. At 960x640 the
                        // centred y 274 becomes 228 and 320, giving two 92-tall buttons that
                        // touch.
                        if (secondButtonNeeded) {
                            secondY = firstY + ((46 * factor) / 2);
                            firstY = firstY - ((46 * factor) / 2);
                        }
                    }
                    // Cast and attack both take the first slot. The ability takes the second slot
                    // when a second is needed, and otherwise the first.
                    if (hand) {
                        r3 = new Rect(firstX, firstY, 160 * factor, 46 * factor);
                        GameManager.buttons.Add(r3);
                    }
                    if (attack) {
                        r3 = new Rect(firstX, firstY, 160 * factor, 46 * factor);
                        GameManager.buttons.Add(r3);
                    }
                    if (canUse) {
                        if (secondButtonNeeded) {
                            firstX = secondX;
                            firstY = secondY;
                        }
                        r3 = new Rect(firstX, firstY, 160 * factor, 46 * factor);
                        GameManager.buttons.Add(r3);
                    }
                }
                break;
            // With no card selected, r2 is always listed. discardRect is added once a multi-target
            // pick has at least one target, matching the Done and Cancel pair that OnGUI draws.
            case GameModel.GameStateType.target:
                if (card == null) {
                    GameManager.buttons.Add(r2);
                    if (GameModel.isMultipleTargets && GameModel.targetsPicked > 0) {
                        GameManager.buttons.Add(discardRect);
                    }
                }
                if (card != null && !game.IsMoving(card) && GameModel.highlightedCards.Contains(card)) {
                    GameManager.buttons.Add(r3);
                }
                break;
        }

        UnityEngine.Debug.Log("MP ++++++++++++++++++++++++ " + GameManager.mid);
        // Measuring the time since lastPing, rather than counting frames, keeps pings 15 seconds
        // apart at any frame rate.
        if (GameManager.mid != 0) {
            var lobbyTime = (DateTime.Now - lastPing).TotalSeconds;
            if (lobbyTime > PlayerController.PING_DELAY) {
                GameManager.LobbyPing();
                lastPing = DateTime.Now;
            }
        }
    }

    /// <summary>
    /// Draws the camera button on every call, before the game and input checks, so camera cycling
    /// stays available while other input is blocked.
    /// </summary>
    override public void OnGUI() {
        int factor = 1;
        if (Screen.width >= 960) {
            factor = 2;
        }
        // default buttons (camera control and end turn)
        if (Utils.Button(new Rect(0, Screen.height - (35 * factor), 115 * factor, 35 * factor), "CAMERA", "bottom")) {
            CameraControl.CycleCamera();
        }
        Rect r2 = new Rect(Screen.width - (115 * factor), Screen.height - (35 * factor), 115 * factor, 35 * factor);
        Rect discardRect = new Rect(Screen.width - (104 * factor), (Screen.height - (70 * factor)) - (10 * factor), 93 * factor, 35 * factor);
        // "action" button (cast card / attack / ability)
        Rect r3 = new Rect((Screen.width - (160 * factor)) / 2, Screen.height - (50 * factor), 160 * factor, 46 * factor), r4 = new Rect();
        if (Screen.width == 480 || Screen.width == 960 || (factor == 2 && Screen.height < 768)) {
            r3 = new Rect(Screen.width - (156 * factor), (Screen.height - (46 * factor)) / 2, 160 * factor, 46 * factor);
        }

        if (!game) {
            return;
        }
        WarriorCard card = game.clickedCard;
        // Beyond Update's checks, drawing also stops during an attack animation. It stops while
        // pauseDelay is positive too, but this method only reads that value.
        if (game.blockedInput || game.blockedInputCountdown > 0 || GameModel.doingAttackAnimation) {
            return;
        }
		if (this.pauseDelay > 0) {
			return;
		}
        GameModel.GameStateType gstate = GameModel.CurGameState();
        switch (gstate) {
            case GameModel.GameStateType.sacrifice:
                if (card == null && !GraveyardListDisplay.isShowingGraveYard) {
                    // Skip records a sacrifice move with no card and goes to the action state
                    // without sacrificing anything.
                    if (Utils.Button(discardRect, Language.Skip.ToUpper(), "button_box")) {
                        GameManager.RecordMove(GameManager.MoveTypeEnum.sacrifice, null);
                        GameModel.GameStateActivate(GameModel.GameStateType.action);
                    }
                }
                if (card != null && !game.IsMoving(card) && GameModel.highlightedCards.Contains(card)) {
                    GameManager.buttons.Add(r3);
                    // The sacrifice move is recorded with the chosen card before SacrificeCard
                    // carries it out.
                    if (Utils.Button(r3, "SACRIFICE", "red")) {
                        GameManager.RecordMove(GameManager.MoveTypeEnum.sacrifice, card);
                        SacrificeCard(card);
                        card = null;
                    }
                }
                break;
            case GameModel.GameStateType.action:
                if (card == null && !GraveyardListDisplay.isShowingGraveYard) {
                    // End Turn records an endTurn move and enters the discard state.
                    if (Utils.Button(r2, Language.EndTurn.ToUpper(), "bottom")) {
                        GameManager.RecordMove(GameManager.MoveTypeEnum.endTurn, null);
                        GameModel.GameStateActivate(GameModel.GameStateType.discard);
                    }
                }
                if (card != null && !game.IsMoving(card) && GameModel.highlightedCards.Contains(card)) {
                    // In this chain a card counts as in hand (cast) or as an ally that can attack.
                    // Only if it is neither is it checked as the hero, which gets an attack button
                    // only when its weapon's attack is above zero; a hero without a weapon gets
                    // none.
                    bool hand = false, attack = false, canUse = false, secondButtonNeeded = false;
                    if (GameModel.HandContains(card)) {
                        hand = true;
                    } else if (GameModel.AlliesContains(card)) {
                        if (card.CanAttack()) {
                            attack = true;
                        }
                    } else if (GameModel.GetHero() == card && GameModel.GetWeapon(GameModel.GetHero()) != null) {
                        WarriorCard weapon = GameModel.GetWeapon(GameModel.GetHero());
                        if (weapon.attack > 0) {
                            attack = true;
                        }
                    }
                    // As in Update, cards numbered 20 or below pay ability cost from their own
                    // shadow energy; the rest pay from available mana.
                    if (card != null && !GameModel.HandContains(card) && card.CanUseAbility()) {
                        if (card.cardNumber <= 20) {
                            if (card.AbilityCost() <= card.shadowEnergy) {
                                canUse = true;
                            }
                        } else if (card.AbilityCost() <= GameModel.availableMana) {
                            canUse = true;
                        }
                    }
                    if (canUse) {
                        if (hand || attack) {
                            secondButtonNeeded = true;
                        }
                    }
                    // determine where to place rects
                    int firstX = ((Screen.width - (160 * factor)) / 2), secondX = 0;
                    int firstY = Screen.height - (50 * factor), secondY = Screen.height - (50 * factor);
                    if (secondButtonNeeded) {
                        secondX = firstX + ((160 * factor) / 2);
                        firstX = firstX - ((160 * factor) / 2);
                    }
                    // change positions for non-stretched view or ipad screen size limitations
                    if (Screen.width == 480 || Screen.width == 960 || (factor == 2 && Screen.height < 768)) {
                        firstX = Screen.width - (156 * factor);
                        secondX = firstX;
                        firstY = (Screen.height - (46 * factor)) / 2;
                        if (secondButtonNeeded) {
                            secondY = firstY + ((46 * factor) / 2);
                            firstY = firstY - ((46 * factor) / 2);
                        }
                    }
                    if (hand) {
                        r4 = new Rect(firstX, firstY, 160 * factor, 46 * factor);
                        GameManager.buttons.Add(r4);
                        // Cast clears both mode flags. The ability button below records the same
                        // cast move type but sets isAbility, which the Done handler reads.
                        if (Utils.Button(r4, Language.Cast.ToUpper())) {
                            GameManager.RecordMove(GameManager.MoveTypeEnum.cast, card);
                            isAttacking = false;
                            isAbility = false;
                            Cast(card);
                        }
                    }
                    if (attack) {
                        r4 = new Rect(firstX, firstY, 160 * factor, 46 * factor);
                        GameManager.buttons.Add(r4);
                        // After StartAttack, isAttacking is set so that a later CancelTargeting
                        // skips the refund.
                        if (Utils.Button(r4, Language.Attack.ToUpper())) {
                            GameManager.RecordMove(GameManager.MoveTypeEnum.attack, card);
                            StartAttack(card);
                            isAttacking = true;
                            isAbility = false;
                        }
                    }
                    if (canUse) {
                        if (secondButtonNeeded) {
                            firstX = secondX;
                            firstY = secondY;
                        }
                        r4 = new Rect(firstX, firstY, 160 * factor, 46 * factor);
                        GameManager.buttons.Add(r4);
                        if (Utils.Button(r4, Language.Ability.ToUpper())) {
                            GameManager.RecordMove(GameManager.MoveTypeEnum.cast, card);
                            isAttacking = false;
                            isAbility = true;
                            Cast(card);
                        }
                    }
                }
                break;
            case GameModel.GameStateType.target:
                if (card == null) {
                    // For a single-target pick, or before any target is chosen, r2 offers only
                    // Cancel. After the first of several targets it becomes Done, and Cancel moves
                    // to discardRect.
                    if (!GameModel.isMultipleTargets || GameModel.targetsPicked == 0) {
                        if (Utils.Button(r2, Language.Cancel.ToUpper(), "bottom")) {
                            CancelTargeting();
                        }
                    } else {
                        if (Utils.Button(r2, Language.Done.ToUpper(), "bottom")) {
                            // Done ends a multi-target pick early. It adds 15 seconds to the turn
                            // clock, records a cast move with no card, and fires the ability
                            // (aimed at the attacker itself) or the cast before returning to the
                            // action state.
                            GameManager.mpTurnTime += 15;
                            GameManager.RecordMove(GameManager.MoveTypeEnum.cast, null);
                            if (isAbility) { GameModel.attacker.OnUseAbility(GameModel.attacker); } else { GameModel.attacker.OnCast(); }
                            GameModel.GameStateActivate(GameModel.GameStateType.action);
                        }
                        if (Utils.Button(discardRect, Language.Cancel.ToUpper(), "button_box")) {
                            CancelTargeting();
                        }
                    }
                }
                if (card != null && !game.IsMoving(card) && GameModel.highlightedCards.Contains(card)) {
                    GameManager.buttons.Add(r3);
                    // Each pick records the move, sets the target on the attacker, and moves one
                    // count from targetsNeeded to targetsPicked. Example: with 2 needed, the first
                    // pick leaves 1 needed and 1 picked, so targeting continues and Done becomes
                    // available.
                    if (Utils.Button(r3, Language.Target.ToUpper())) {
                        GameManager.RecordMove(GameManager.MoveTypeEnum.target, card);
                        GameModel.target = card;
                        GameModel.attacker.SetTarget(GameModel.target);
                        GameModel.targetsNeeded--;
                        GameModel.targetsPicked++;
                        if (GameModel.targetsNeeded <= 0) {
                            GameManager.mpTurnTime += 15;
                            // On the last target, an attack is handed to GameModel.Attack with no
                            // state change here. A cast or ability resolves and then returns to
                            // the action state.
                            if (isAttacking) {
                                GameModel.Attack(GameModel.attacker, GameModel.target);
                            } else {
                                if (GameModel.isAbility) {
                                    GameModel.attacker.OnUseAbility(GameModel.target);
                                } else {
                                    GameModel.attacker.OnCast();
                                }
                                GameModel.GameStateActivate(GameModel.GameStateType.action);
                            }
                        } else {
                            // When more targets are needed, the selection is cleared and the
                            // target state re-entered. The valid targets are then recomputed from
                            // the attacker's ability or cast targets and highlighted again.
                            game.CardClick(null);
                            GameModel.GameStateActivate(GameModel.GameStateType.target);
                            if (GameModel.isAbility) {
                                GameModel.highlightedCards = GameModel.attacker.GetAbilityTargets();
                            } else {
                                GameModel.highlightedCards = GameModel.attacker.GetTargets();
                            }
                            game.HighlightCards();
                        }
                    }
                }
                break;
        }

    }

    /// <summary>
    /// Records a target move with no card and clears the attacker's targets before choosing how to
    /// leave. For card 53 outside the allies, OnCast still runs and nothing is refunded. Otherwise
    /// a cancelled cast or ability is refunded, a cancelled attack is not, and the state returns to
    /// action.
    /// </summary>
    override public void CancelTargeting() {
        GameManager.RecordMove(GameManager.MoveTypeEnum.target, null);
        GameModel.attacker.ClearTargets();
        // if attacker is Warlord, special cancellation
        if(GameModel.attacker.cardNumber == 53 && !GameModel.AlliesContains(GameModel.attacker)){
            GameModel.attacker.OnCast();
            GameModel.GameStateActivate(GameModel.GameStateType.action);
            return;
        }
        if (!isAttacking)
            GameModel.Refund(GameModel.attacker);
        GameModel.GameStateActivate(GameModel.GameStateType.action);
    }
}
