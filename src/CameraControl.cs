/*
 * Moves the main camera between fixed view presets with sTween and keeps the current preset in a
 * static field. Number keys 1 to 4 pick a view and the scroll wheel steps through them, with input
 * ignored while the game simulates or input is blocked. Static helpers also give fixed positions
 * and rotations for showing a card up close.
 */
using UnityEngine;

public class CameraControl : MonoBehaviour {

	public enum CameraPosition
	{
		All,
		Player,
		Hand,
		Hero,
		Enemy,
		EnemyHand
	};
	public static CameraPosition curPosition = CameraPosition.Player;
	
	
	public void Start()
	{
        sTween.stop(Camera.main.gameObject);
        MoveCamera(CameraPosition.All);
		sTween.Simulate( Camera.main.gameObject, 2f );
	}
	
	public void Update()
	{
        if (GameModel.isSimulating) {
            return;
        }

        if (Gameplay.Instance.blockedInput) {
            return;
        }

		if(Input.GetKeyDown(KeyCode.Keypad1) || Input.GetKeyDown(KeyCode.Alpha1))
		{
            MoveCamera(CameraPosition.Hand);
		}
		else if(Input.GetKeyDown(KeyCode.Keypad2) || Input.GetKeyDown(KeyCode.Alpha2))
		{
            MoveCamera(CameraPosition.Player);
		}
		else if(Input.GetKeyDown(KeyCode.Keypad3) || Input.GetKeyDown(KeyCode.Alpha3))
		{
            MoveCamera(CameraPosition.All);
		}
		else if(Input.GetKeyDown(KeyCode.Keypad4) || Input.GetKeyDown(KeyCode.Alpha4))
		{
            MoveCamera(CameraPosition.Enemy);
		}
		
		if(Input.GetAxis("Mouse ScrollWheel") > 0f)
		{
            // Scrolling is ignored while the camera tween runs, so one wheel flick moves only one
            // step.
            if (!sTween.IsMoving(Camera.main.gameObject))
            {
                CameraControl.CycleCamera();
            }
		}
		else if(Input.GetAxis("Mouse ScrollWheel") < 0f)
		{
			if (!sTween.IsMoving(Camera.main.gameObject))
			{
				CameraControl.CycleCameraDown();
			}
		}

	}

    /// <summary>
    /// Cycles Hand, Player, All, Enemy and back to Hand; Hero and EnemyHand fall to the last branch
    /// and go to Hand.
    /// </summary>
    public static void CycleCamera()
	{
		if(curPosition == CameraPosition.Hand)
		{
			MoveCamera(CameraPosition.Player);
		}
		else if(curPosition == CameraPosition.Player)
		{
			MoveCamera(CameraPosition.All);
		}
		else if(curPosition == CameraPosition.All)
		{
			MoveCamera(CameraPosition.Enemy);
		}
		else
		{
			MoveCamera(CameraPosition.Hand);
		}
	}

    /// <summary>
    /// Reverse of CycleCamera; Enemy, Hero and EnemyHand all go to All.
    /// </summary>
    public static void CycleCameraDown()
    {
        if (curPosition == CameraPosition.Hand)
        {
            MoveCamera(CameraPosition.Enemy);
        }
        else if (curPosition == CameraPosition.Player)
        {
            MoveCamera(CameraPosition.Hand);
        }
        else if (curPosition == CameraPosition.All)
        {
            MoveCamera(CameraPosition.Player);
        }
        else
        {
            MoveCamera(CameraPosition.All);
        }
    }

    /// <summary>
    /// Steps through the enum order All, Player, Hand, Hero, Enemy, EnemyHand and wraps back to
    /// All.
    /// </summary>
    public static void MoveCameraUp()
	{
		if(curPosition != CameraPosition.EnemyHand)
		{
			curPosition += 1;
		}
		else
		{
			curPosition = CameraPosition.All;
		}
		MoveCamera(curPosition);
	}
	
	public static void MoveCameraDow()
	{
		if(curPosition != CameraPosition.All)
		{
			curPosition -= 1;
		}
		else
		{
			curPosition = CameraPosition.EnemyHand;
		}
		MoveCamera(curPosition);
	}
	
	public static void MoveCamera(CameraPosition target)
	{
		if (GameModel.isSimulating)
			return;
		
		// Each preset tweens over 0.5 s; Hero shares the Player pose and EnemyHand shares the
		// Enemy pose.
		float t = 0.5f;
		if (target == CameraPosition.All)
        {
			sTween.moveTo(Camera.main.gameObject, t, 0f, -35f, 330f, 11f);
			sTween.rotateTo(Camera.main.gameObject, t, 0f, 70, 180f, 0f);
        }
        else if (target == CameraPosition.Hand)
        {
			sTween.moveTo(Camera.main.gameObject, t, 0f, -32f, 120f, 34f);
			sTween.rotateTo(Camera.main.gameObject, t, 0f, 90, 180f, 0f);
		}
        else if (target == CameraPosition.Player || target == CameraPosition.Hero)
        {
			sTween.moveTo(Camera.main.gameObject, t, 0f, -39f, 239f, 4f);
			sTween.rotateTo(Camera.main.gameObject, t, 0f, 85f, 180f, 0f);
		}
        else if (target == CameraPosition.Enemy || target == CameraPosition.EnemyHand)
        {
			sTween.moveTo(Camera.main.gameObject, t, 0f, -39f, 235f, -176f);
			sTween.rotateTo(Camera.main.gameObject, t, 0f, 70f, 180f, 0f);
		}
		
		curPosition = target;
	}

	public static Vector3 GetAttackPos( WarriorCard obj, bool isAttacker )
    {
		// The result depends only on isAttacker: the attacker sits at x -20 and the defender at x
		// 20, with the same depth.
		Vector3 attackPos = new Vector3(20f, 0f, 54f);
		if (isAttacker)
        {
            attackPos.x = -20f;
        }
		return attackPos;
	}

    public static Vector3 GetShowCardRot(WarriorCard obj)
    {
        // A face-down card is turned over (z rotation 180) unless it is this player's own card
        // while not observing, or it is in the graveyard or its display list.
        if (obj.isPlayedFaceDown)
        {
            if (!GameManager.mp.IsObserving && obj.ownerSide == 0) // my own card, show front
            {
                return new Vector3(90f, 180f, 0f);
            }
            else if (GameModel.GraveyardContains(obj) || GraveyardListDisplay.displayCard.Contains(obj))
            {
                return new Vector3(90f, 180f, 0f);
            }
            else
            {
                return new Vector3(90f, 180f, 180f);
            }
        }
        else
        {
            return new Vector3(90f, 180f, 0f);
        }
    }

    public static Vector3 GetShowCardPos(WarriorCard obj = null)
    {
        // On a screen 480 pixels wide the card is shown slightly nearer, at z 50.5 instead of 54.
        if (Screen.width == 480)
        {
            return new Vector3(0f, 0f, 50.5f);
        }
        else
        {
            return new Vector3(0f, 0f, 54f);
        }
    }
}
