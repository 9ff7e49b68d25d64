/*
 * Base controller that routes player card actions to GameModel and Gameplay. Update lazily picks
 * up Gameplay.Instance, which StartAttack needs. An attack is two steps: StartAttack sets
 * isAttacking, and the next SetTarget clears it and resolves the attack against the chosen card.
 */
using UnityEngine;

public class GameController {
    protected Gameplay game;
    protected bool isAttacking;
    protected bool isAbility;

    protected float pauseDelay;

    /// <summary>
    /// Keeps the longest requested delay; shorter requests do not cut it.
    /// </summary>
    public virtual void Pause(float delay) {
        if (pauseDelay < delay) {
            pauseDelay = delay;
        }
    }

    public virtual void Update(float deltaTime) {
        if (game == null) {
            game = Gameplay.Instance;
        }
    }

    public virtual void OnGUI() {

    }

    //Resource 

    public void SacrificeCard(WarriorCard obj) {
        // Cards not in hand are ignored; otherwise the card becomes a resource and the game enters
        // the action state.
        if (!GameModel.HandContains(obj))
            return;
        GameModel.AddResource(obj);

        GameModel.GameStateActivate(GameModel.GameStateType.action);
    }

    public void StartAttack(WarriorCard card) {
        isAttacking = true;
        game.StartAttack(card);
    }

	public void Cast(WarriorCard card) 
	{
		GameModel.Cast(card);
	}
	public void UseAbility(WarriorCard card) {
		
	}

    public void SetTarget(WarriorCard card) {

        // Targets are only accepted while an attack is pending; GameModel.attacker is the
        // attacking side.
        if (isAttacking) {
            GameModel.target = card;

            isAttacking = false;
            GameModel.Attack(GameModel.attacker, card);
        }
    }
    public void FinishedTargeting() {

    }

	public virtual void CancelTargeting() {
	}
}
