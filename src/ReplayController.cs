/*
 * Plays back a multiplayer match from a string of two-character commands. Each command is applied
 * to the game through the same GameController operations a live player would use. Update reads one
 * command per call while the game is in the action, sacrifice or target state, and waits on
 * pauseDelay or a card still being shown. It pings the lobby every few seconds, and ends the game
 * once the match is marked finished or commands stop arriving. OnGUI draws a camera button and a
 * banner showing whose turn it is.
 */
using System;
using UnityEngine;

public class ReplayController : GameController
{
	/// <summary>
	/// showingCard is set by a 'C' command and cast in a later Update, once game.waitForInput turns
	/// false. castCard stays as the card that later targets and "C-" act on.
	/// </summary>
	WarriorCard showingCard;
	WarriorCard castCard;
	private string nextCmd;

	private const float PING_DELAY = 5f; 
	private const float PING_TIME_OUT = 120f; 
	private DateTime lastPing;
	private bool doneReplay;
	/// <summary>
	/// Empty means the player name has not been resolved yet. OnGUI fills it on its first call and
	/// keeps it after that.
	/// </summary>
	private string playerName = string.Empty;
	
	public ReplayController() {
		game = Gameplay.Instance;
		lastPing = DateTime.Now;
	}

	public override void OnGUI(){
		// Screens 960 pixels wide or wider double every button and label size.
		int guiScale = 1;
		if(Screen.width >= 960){
			guiScale = 2;
		}
		if(playerName == string.Empty){
			// On side 0 the local player's name is used, found by comparing both match names with
			// GameManager.Instance.player.name. On any other side the opponent's name is used.
			if(GameModel.CurSide() == 0){
				if(GameManager.mp.Name2 == GameManager.Instance.player.name){
					playerName = GameManager.mp.Name2; 
				}else{
					playerName = GameManager.mp.Name1;
				}
			}else{
				if(GameManager.mp.Name2 == GameManager.Instance.player.name){
					playerName = GameManager.mp.Name1; 
				}else{
					playerName = GameManager.mp.Name2;
				}
			}
		}

		#region Camera
		if(GUI.Button(new Rect(0, Screen.height - 35 * guiScale, 115 * guiScale, 35 * guiScale), "CAMERA", "bottom")){
			CameraControl.CycleCamera();
		}
		#endregion

		#region Player Turn
		// The turn banner is hidden while the game is initializing, dealing or waiting.
		if(GameModel.CurGameState() != GameModel.GameStateType.initializing && 
		   GameModel.CurGameState() != GameModel.GameStateType.dealing && GameModel.CurGameState() != GameModel.GameStateType.waiting){
			Rect rect = new Rect(0, Screen.height - 20 * guiScale, Screen.width, 20 * guiScale);
			GUILayout.BeginArea(rect);
			GUILayout.FlexibleSpace();
			GUILayout.BeginHorizontal();
			GUILayout.FlexibleSpace();
			GUILayout.Label("- " + playerName + "'s Turn -");
			GUILayout.FlexibleSpace();
			GUILayout.EndHorizontal();
			GUILayout.FlexibleSpace();
			GUILayout.EndArea();
		}
		#endregion
	}

	/// <summary>
	/// History is consumed two characters at a time from TurnIndex. An empty string means every
	/// recorded command has been replayed so far.
	/// </summary>
	private string GetNextCmd(){
		if(GameManager.mp.TurnIndex == GameManager.mp.History.Length){
			return string.Empty;
		}
		string cmd = GameManager.mp.History.Substring(GameManager.mp.TurnIndex, 2);
		GameManager.mp.TurnIndex += 2;
		return cmd;
	}

	/// <summary>
	/// Decodes the second character as a base-36 style index: digits give 0 to 9 and letters count
	/// on from 10. For example "C3" gives 3 and "SB" gives 11.
	/// </summary>
	private int CardIndex(string cmd){
		int index = 0;
		char ch = cmd[1];
		if(ch >= '0' && ch <= '9'){
			index = ch - '0';
		}else{
			index = 10 + (ch - 'A');
		}
		return index;
	}

	private DateTime lastHasCmd = DateTime.MinValue;
	public override void Update (float deltaTime)
	{
		if(game == null){
			game = Gameplay.Instance;
		}
		// lastHasCmd is first set here, so the no-command timeout counts from the first Update.
		if(lastHasCmd.Equals(DateTime.MinValue)){
			lastHasCmd = DateTime.Now;
		}
		// While a pause is running, the time is spent from pauseDelay. Once the pause runs out,
		// any leftover time in the same call goes on to processing.
		if(pauseDelay > 0f){
			pauseDelay -= deltaTime;
			if(pauseDelay > 0f){
				return;
			}
		}
		if(GameModel.CurGameState() != GameModel.GameStateType.action &&
		   GameModel.CurGameState() != GameModel.GameStateType.sacrifice &&
		   GameModel.CurGameState() != GameModel.GameStateType.target){
				return;
		}

		// The lobby is pinged at most once every PING_DELAY (5) seconds, and only in the playable
		// states above.
		double totalSec = (DateTime.Now - lastPing).TotalSeconds;
		if(totalSec > PING_DELAY){
			GameManager.LobbyPing();
			lastPing = DateTime.Now;
		}

		#region Start Invoke after Show card
		// A shown card is cast only after the game stops waiting for input. Then a one-second
		// pause follows. If deltaTime is 1.2, the pause is used up and 0.2 s carries on to the
		// next command; if it is 0.3, the call returns and pauseDelay keeps the pause going.
		if(showingCard != null &&
		   !game.waitForInput){
			castCard = showingCard;
			Cast(showingCard);
			showingCard = null;
			pauseDelay = 1.0f;
			if(deltaTime < pauseDelay){
				return;
			}
			deltaTime -= pauseDelay;
			pauseDelay = 0f;
		}
		#endregion

		nextCmd = GetNextCmd();
		if(nextCmd == string.Empty){
			// When the history runs out and the match state is "finished", the victor field picks
			// tie, victory or defeat. Otherwise, 120 seconds with no new command ends the replay
			// as a victory. doneReplay stops either result from firing twice.
			if(GameManager.mid != 0 && !doneReplay){
				if(GameManager.mp.State == "finished"){
					doneReplay = true;
					if(GameManager.mp.Victor == "DRAW"){
						GameModel.GameStateActivate(GameModel.GameStateType.tie);
					}else if(GameManager.mp.Victor ==  GameManager.Instance.player.name){
						GameModel.GameStateActivate(GameModel.GameStateType.victory);
					}else{
						GameModel.GameStateActivate(GameModel.GameStateType.defeat);
					}
				}else{
					totalSec = (DateTime.Now - lastHasCmd).TotalSeconds;
					if(totalSec > PING_TIME_OUT){
						doneReplay = true;
						GameModel.GameStateActivate(GameModel.GameStateType.victory);
					}
				}
				Debug.Log("CMD null " + GameManager.mp.TurnIndex + " --- " + totalSec);
			}
			return;
		}
		Debug.Log("Processing cmd " + nextCmd);
		lastHasCmd = DateTime.Now;

		WarriorCard card = null;
		// "ET" is excluded because its 'T' would otherwise decode as card index 29.
		if((nextCmd[1] != '-') && (nextCmd != "ET")){
			int cardIndex = CardIndex(nextCmd);
			// Card indices refer to GameModel.highlightedCards, the cards currently highlighted.
			// An index past the end means the replay no longer matches the board, so the game ends
			// as a draw.
			if(cardIndex >= GameModel.highlightedCards.Count){
				MessageBox.Show(MessageBox.MessageType.OK, string.Empty, "Sorry, a multiplayer sync issue has been detected. The game has ended in a draw.", null, null, null);
				GameModel.GameStateActivate(GameModel.GameStateType.tie);
				return;
			}
			card = GameModel.highlightedCards[CardIndex(nextCmd)];
		}

		switch(nextCmd[0]){
			case 'S':
				// "S-" skips the sacrifice step. Any other 'S' command tilts and sacrifices the
				// card it indexes.
				if(nextCmd == "S-"){
					GameModel.GameStateActivate(GameModel.GameStateType.action);
				}else{
					sTween.rotateBy(card.gameObject, 0, 0, 0, 0, -0.5f);
					SacrificeCard(card);
				}
				break;

			case 'C':
				// "C-" finishes the pending cast, or ability use, with the targets chosen so far.
				if(nextCmd == "C-"){
					if(isAbility){
						castCard.OnUseAbility(castCard);
					}else{
						castCard.OnCast();
					}
					GameModel.GameStateActivate(GameModel.GameStateType.action);
				}else{
					castCard = card;
					isAttacking = false;
					isAbility = false;
					
					// A card in the hand is cast and needs NumberOfTargets. A card outside the
					// hand uses its ability instead and needs NumberOfAbilityTargets. Either way,
					// targetsPicked restarts at 0.
					if(GameModel.HandContains(card)){
						if(card.gameObject != null){
							sTween.rotateBy(card.gameObject, 0.5f, 0, 0, 0, -0.5f);
						}
						game.ShowCard(card);
						showingCard = card;
						game.waitForInput = true;
						GameModel.targetsNeeded = card.NumberOfTargets();
						GameModel.targetsPicked = 0;
					}else{
						game.ShowCard(card);
						showingCard = card;
						castCard = card;
						game.waitForInput = true;	
						isAbility = true;
						GameModel.targetsNeeded = card.NumberOfAbilityTargets();
						GameModel.targetsPicked = 0;
					}
				}
				break;

			case 'T':
				if(nextCmd == "T-"){
					GameModel.attacker.ClearTargets();
					// Card number 53 outside the allies is cast even when targeting is cancelled,
					// and gets no refund.
					if(GameModel.attacker.cardNumber == 53 && !GameModel.AlliesContains(GameModel.attacker)){
						GameModel.attacker.OnCast();
						GameModel.GameStateActivate(GameModel.GameStateType.action);
						return;
					}
					
					// Pays back what Cast took, as PlayerController.CancelTargeting does.
					if(!isAttacking)
						GameModel.Refund(GameModel.attacker);
					GameModel.GameStateActivate(GameModel.GameStateType.action);
				}else{
					// An attack takes a single target and pauses 0.5 s. A cast collects targets
					// until targetsPicked equals targetsNeeded. Until then it stays in the target
					// state and highlights fresh targets, so the next command's index points into
					// the new list.
					if(isAttacking){
						SetTarget(card);
						Pause(0.5f);
					}else{
						castCard.SetTarget(card);
						GameModel.targetsPicked++;
						if(GameModel.targetsPicked!= GameModel.targetsNeeded){
							GameModel.GameStateActivate(GameModel.GameStateType.target);
							if(isAbility){
								GameModel.highlightedCards = GameModel.attacker.GetAbilityTargets();
							}else{
								GameModel.highlightedCards = GameModel.attacker.GetTargets();
							}
							game.HighlightCards();
						}else{
							if(isAbility){
								castCard.OnUseAbility(castCard);
							}else{
								castCard.OnCast();
							}
							GameModel.GameStateActivate(GameModel.GameStateType.action);
						}
					}
				}
				break;

			case 'A':
				// An attack always needs exactly one target. isAttacking sends the next 'T'
				// command to SetTarget and skips the refund if it is cancelled.
				isAttacking = true;
				isAbility = false;
				GameModel.targetsNeeded = 1;
				GameModel.targetsPicked = 0;
				StartAttack(card);
				break;

			// Only "ET" reaches this case, and it ends the turn by moving to the discard state.
			case 'E':
				GameModel.GameStateActivate(GameModel.GameStateType.discard);
				break;
		}
	}
}
