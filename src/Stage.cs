/*
 * Shows a turn-phase banner as a GUITexture. It picks the texture from the current game state and
 * whose side it is, and slides the banner in and out with sTween. LateUpdate acts only when the
 * state changes. Draw, sacrifice, action, target and discard show a banner that slides in; every
 * other state moves it off-screen at once. Except during sacrifice, the banner slides back out 2.5
 * s after it appears.
 */
using UnityEngine;

public class Stage : MonoBehaviour {
	public Texture playerDraw;
	public Texture playerSacrifice;
	public Texture playerAction;
	public Texture playerTarget;
	public Texture playerFinished;
	public Texture enemyDraw;
	public Texture enemySacrifice;
	public Texture enemyAction;
	public Texture enemyTarget;
	public Texture enemyFinished;
	
	GameModel.GameStateType lastKnownState;

	#region MonoBehaviour

	// Use this for initialization
	void Start () {
		// At exactly 960 pixels wide, the banner's size and vertical offset are doubled. x is left
		// as it is.
		if(Screen.width == 960){
			Rect rect = GetComponent<GUITexture>().pixelInset;
			rect.width *= 2;
			rect.height *= 2;
			rect.y *= 2;
			GetComponent<GUITexture>().pixelInset = rect;
		}
	}

	// Update is called once per frame
	void LateUpdate () {	
		float normalPos = 0.98f;
		float farPos = 1.16f;
		// The off-screen y is 1.16, or 1.32 at widths of 480 or 960, where the banner is taller,
		// so it clears the top of the viewport.
		if(Screen.width == 480 || Screen.width == 960){
			farPos = 1.32f;
		}
		// lastKnownState starts at the enum's default value, so the first frame updates the banner
		// unless the game is already in that state.
		if(GameModel.CurGameState() != lastKnownState){
			lastKnownState = GameModel.CurGameState();
			
			// Side 0 uses the player textures and any other side uses the enemy textures.
			if(GameModel.CurSide() == 0){
				if(lastKnownState == GameModel.GameStateType.draw){
					gameObject.GetComponent<GUITexture>().texture = playerDraw;
				}else if(lastKnownState == GameModel.GameStateType.sacrifice){
					gameObject.GetComponent<GUITexture>().texture = playerSacrifice;
				}else if(lastKnownState == GameModel.GameStateType.action){
					gameObject.GetComponent<GUITexture>().texture = playerAction;
				}else if(lastKnownState == GameModel.GameStateType.target){
					gameObject.GetComponent<GUITexture>().texture = playerTarget;
				}else if(lastKnownState == GameModel.GameStateType.discard){
					gameObject.GetComponent<GUITexture>().texture = playerFinished;
				}else{
					// A zero-duration move hides the banner immediately, and the early return
					// skips the slide-in below.
					sTween.moveTo(gameObject, 0, 0, 0.03f, farPos, 0);
					return;
				}
			}else{
				if(lastKnownState == GameModel.GameStateType.draw){
					gameObject.GetComponent<GUITexture>().texture = enemyDraw;
				}else if(lastKnownState == GameModel.GameStateType.sacrifice){
					gameObject.GetComponent<GUITexture>().texture = enemySacrifice;
				}else if(lastKnownState == GameModel.GameStateType.action){
					gameObject.GetComponent<GUITexture>().texture = enemyAction;
				}else if(lastKnownState == GameModel.GameStateType.target){
					gameObject.GetComponent<GUITexture>().texture = enemyTarget;
				}else if(lastKnownState == GameModel.GameStateType.discard){
					gameObject.GetComponent<GUITexture>().texture = enemyFinished;
				}else{
					sTween.moveTo(gameObject, 0, 0, 0.03f, farPos, 0);
					return;
				}
			}

			// Stopping first cancels a slide-out still pending from the previous state, so it
			// cannot pull the new banner away early.
			sTween.stop(gameObject);
			sTween.moveTo(gameObject, 0.5f, 0, 0.03f, normalPos, 0);
			
			// The sacrifice banner stays visible until the next state change. Every other banner
			// slides back to farPos 2.5 s after appearing.
			if(lastKnownState != GameModel.GameStateType.sacrifice){
				sTween.moveTo(gameObject, 0.5f, 2.5f, 0.03f, farPos, 0);
			}
		}
		
	}
	#endregion
}
