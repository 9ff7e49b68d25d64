using UnityEngine;
using Random = UnityEngine.Random;

/// <summary>
/// Board positions and rotations per side; side 0 and the other side use separate z rows, with y
/// raised per index so later cards stack higher.
/// </summary>
public class Playmat : MonoBehaviour {
    public int playerSide;
    public GameObject deck0, deck1, deck2;
    public GameObject graveyard0, graveyard1;
    public GameObject resources0, resources1, resources2, resources3, resources4;
    static Gameplay game;

    void Start() {
        game = Gameplay.Instance;
    }

    /// <summary>
    /// Desktop only: a click on the bare mat reaches CardClick with null; Android and iPhone are
    /// excluded.
    /// </summary>
    void OnMouseUp() {
        if(Application.platform != RuntimePlatform.Android && Application.platform != RuntimePlatform.IPhonePlayer) game.CardClick(null);
    }

    public static Vector3 HeroLocation(int side) {
        Vector3 loc = new Vector3();
        loc.x = 93;
        if(side == 0) loc.z = -69;
        else loc.z = -235;

        return loc;
    }

    /// <summary>
    /// Cards fan out from per-count X/Z tables; the other side subtracts the Z offset, mirroring
    /// the curve. i must be below the hand count.
    /// </summary>
    public static Vector3 HandLocation(int side, int i) {
        Vector3 loc = new Vector3();

        int[] order7 = new int[] { 3, 6, 4, 2, 1, 0, 5 };
        int[] order6 = new int[] { 3, 4, 2, 1, 0, 5 };
        int[] order5 = new int[] { 3, 4, 2, 1, 0 };
        int[] order4 = new int[] { 3, 2, 0, 1 };
        int[] order3 = new int[] { 2, 0, 1 };

        int[] locX7 = new int[] { 60, 40, 20, 0, -20, -40, -60 };
        int[] locZ7 = new int[] { 16, 7, 2, 0, 2, 7, 16 };
        int[] locX6 = new int[] { 60, 36, 12, -12, -36, -60 };
        int[] locZ6 = new int[] { 16, 7, 2, 2, 7, 16 };
        int[] locX5 = new int[] { 60, 30, 0, -30, -60 };
        int[] locZ5 = new int[] { 16, 4, 0, 4, 16 };
        int[] locX4 = new int[] { 45, 15, -15, -45 };
        int[] locZ4 = new int[] { 5, 0, 0, 5 };
        int[] locX3 = new int[] { 30, 0, -30 };
        int[] locZ3 = new int[] { 4, 0, 4 };
        int[] locX2 = new int[] { 15, -15 };
        int[] locZ2 = new int[2];
        int[] locXz = new int[1];
        int[] locZz = new int[1];

        int[] locX, locZ;
        int count;
        if(side == GameModel.CurSide()) count = GameModel.HandCount();
        else count = GameModel.EnemyHandCount();

		bool isMaster = false;
		if(side == 0 && !GameManager.mp.IsObserving)
			isMaster = true;

		// For views that are not the master (any side but 0, or when observing), order tables
		// remap i as a permutation of 0..count-1. Counts outside 2–7 use a single zero slot, valid
		// only for i == 0.
		if(count == 7) { locX = locX7; locZ = locZ7; if(!isMaster) i = order7[i]; }
		else if(count == 6) { locX = locX6; locZ = locZ6; if(!isMaster) i = order6[i]; }
		else if(count == 5) { locX = locX5; locZ = locZ5; if(!isMaster) i = order5[i]; }
		else if(count == 4) { locX = locX4; locZ = locZ4; if(!isMaster) i = order4[i]; }
		else if(count == 3) { locX = locX3; locZ = locZ3; if(!isMaster) i = order3[i]; }
		else if(count == 2) { locX = locX2; locZ = locZ2; }
		else { locX = locXz; locZ = locZz; }
        
        loc.x = -31;
        loc.y = 0.5f * i;
        
		if(side == 0) loc.z = 26;
		else loc.z = -330;

        
        if(side == 0) { loc.x += locX[i]; loc.z += locZ[i]; }
        else { loc.x += locX[i]; loc.z -= locZ[i]; }


        return loc;
    }

    /// <summary>
    /// Switches GameModel's current side to read that side's hand count, and restores it before
    /// returning.
    /// </summary>
    public static Vector3 HandRotation(int side, int i) {
        int[] order7 = new int[] { 3, 6, 4, 2, 1, 0, 5 };
        int[] order6 = new int[] { 3, 4, 2, 1, 0, 5 };
        int[] order5 = new int[] { 3, 4, 2, 1, 0 };
        int[] order4 = new int[] { 3, 2, 0, 1 };
        int[] order3 = new int[] { 2, 0, 1 };

        int[] rotY7 = new int[] { -30, -20, -10, 0, 10, 20, 30 };
        int[] rotY6 = new int[] { -25, -15, -5, 5, 15, 25 };
        int[] rotY5 = new int[] { -30, -15, 0, 15, 30 };
        int[] rotY4 = new int[] { -15, -5, 5, 15 };
        int[] rotY3 = new int[] { -15, 0, 15 };
        int[] rotY2 = new int[] { -5, 5 };
        int[] rotYz = new int[1];

        int[] rotY;
        int count;
        int playerSide = GameModel.CurSide();
        GameModel.SetCurSide (side);
        count = GameModel.HandCount();

		bool isMaster = false;
		if(side == 0 && !GameManager.mp.IsObserving)
			isMaster = true;

		if(count == 7) { rotY = rotY7; if(!isMaster) i = order7[i]; }
		else if(count == 6) { rotY = rotY6; if(!isMaster) i = order6[i]; }
		else if(count == 5) { rotY = rotY5; if(!isMaster) i = order5[i]; }
		else if(count == 4) { rotY = rotY4; if(!isMaster) i = order4[i]; }
		else if(count == 3) { rotY = rotY3; if(!isMaster) i = order3[i]; }
		else if(count == 2) { rotY = rotY2; }
        else { rotY = rotYz; }
        
        Vector3 rot = new Vector3();

        // Side 0 faces up, turned by 180 on both axes for observers. The other side lies face down
        // and mirrored, or face up with the mirrored angle when CanEnemyViewEnemyHand.
        if(side == 0) {
            rot.y = rotY[i];
            if(GameManager.mp.IsObserving) {
                rot.y += 180;
                rot.x = 180;
            }
        }
        else {
            rot.y = -rotY[i] + 180;
            rot.x = 180;
            if(GameModel.CanEnemyViewEnemyHand()) {
                rot.x = 0;
                rot.y = -rotY[i];
            }
        }

        GameModel.SetCurSide(playerSide);
        
        return rot;
    }

    public static Vector3 ItemsLocation(int side, int i) {
        Vector3 loc = new Vector3();

        int z = -34;
        int count;
        if(side == GameModel.CurSide()) count = GameModel.ItemsCount();
        else count = GameModel.EnemyItemsCount();

        // Beyond five items the spacing shrinks so the row fits in about 167 units: 8 items gives
        // -167 / 8 = -20, so the last lands at 34 - 140 = -106.
        if(count > 5) z = -167 / count;

        loc.x = 34 + z * i;
        loc.y = 0.5f * i;

        if(side == 0) loc.z = -36;
        else loc.z = -267;

        return loc;
    }

    /// <summary>
    /// Face-down items are turned 180 around z; the current side is swapped and restored as
    /// elsewhere.
    /// </summary>
    public static Vector3 ItemsRotation(int side, int i) {
        Vector3 rot = new Vector3 (0, 0, 0);
        int playerSide = GameModel.CurSide();
        GameModel.SetCurSide(side);
        if (GameModel.GetItems (i).isPlayedFaceDown)
			rot.z = 180;
        GameModel.SetCurSide(playerSide);
		return rot;
    }

    public static Vector3 AlliesLocation(int side, int i) {
        Vector3 loc = new Vector3();

        int x = -34;
        int count;
        if(side == GameModel.CurSide()) count = GameModel.AlliesCount();
        else count = GameModel.EnemyAlliesCount();

        // Same spacing rule as items: 6 allies give -167 / 6 = -27 per step.
        if(count > 5) x = -167 / count;

        loc.x = 34 + x * i;
        loc.y = 0.5f * i;

        if(side == 0) loc.z = -98;
        else loc.z = -204;

        return loc;
    }
    
    public static Vector3 ResourcesLocation(int side, int i) {
        Vector3 loc = new Vector3();
        
        loc.x = -168;
        loc.y = 0.5f * i;
        
		if(side == 0) loc.z = 27;
		else loc.z = -330;
        
        return loc;
    }
    
    /// <summary>
    /// Deck cards stack 0.2 apart; the top card of side 0, when CanViewTopCard, is lifted to 0.5
    /// per index so it sits above the rest.
    /// </summary>
    public static Vector3 DeckLocation(int side, int i) {
        Vector3 loc = new Vector3();
        
        
        loc.x = 90;
        loc.y = 0.2f * i;
        
        if(side == 0) loc.z = 26;
		else loc.z = -330;

        
        int playerSide = GameModel.CurSide();
        GameModel.SetCurSide(0);
        int count = GameModel.DeckCount();
        
        bool isTop = false;
        if(side == 0 && i == count - 1 && GameModel.CanViewTopCard())
            isTop = true;
        
        GameModel.SetCurSide(playerSide);
        
        if(isTop)
            loc.y = 0.5f * i;
        
        return loc;
    }
    
    /// <summary>
    /// Only that visible top card faces up; every other deck card is turned 180 around z.
    /// </summary>
    public static Vector3 DeckRotation(int side, int i) {
        bool isTop = false;
        int playerSide = GameModel.CurSide();
        GameModel.SetCurSide(0);
        int count = GameModel.DeckCount();
        
        if(side == 0 && i == count - 1 && GameModel.CanViewTopCard())
            isTop = true;
        
        GameModel.SetCurSide(playerSide);
        
        if(isTop == false)  return new Vector3(0, 0, 180);
        else return new Vector3(0, 0, 0);
    }
    
    public static Vector3 GraveyardLocation(int side, int i) {
        Vector3 loc = new Vector3();
        
        loc.x = -168;
        loc.y = 0.5f * i;
        
        if(side == 0) loc.z = -66;
        else loc.z = -236;
        
        return loc;
    }
    
    public static Vector3 GraveyardRotation(int side, int i) {
        int playerSide = GameModel.CurSide();
        
        GameModel.SetCurSide(side);
        int count = GameModel.GraveyardCount();
        GameModel.SetCurSide(playerSide);


        // Only the top two cards face up: with 5 cards, i = 3 and 4.
        if(count - i >= 3) return new Vector3(0, 0, 180);
        else return new Vector3(0, 0, 0);
    }

    void Update() {
        if(deck0 == null)
            return;
        
        // Digit slots for the number sprites; -1 fills slots that are not used.
        int[] k = new int[6];
        int curSide = GameModel.CurSide();
        // Every GameModel read below refers to playerSide until the restore at the end.
        GameModel.SetCurSide(playerSide);
        
        // Deck count split into up to three digits, most significant in deck0: 125 gives 1, 2, 5
        // and 47 gives 4, 7, -1.
        if(GameModel.DeckCount() == 0) {
            k[0] = -1; k[1] = -1; k[2] = -1;
        }
        else if(GameModel.DeckCount() < 10) {
            k[0] = GameModel.DeckCount() % 10; k[1] = -1; k[2] = -1;
        }
        else if(GameModel.DeckCount() < 100) {
            k[0] = GameModel.DeckCount() / 10; k[1] = GameModel.DeckCount() % 10; k[2] = -1;
        }
        else {
            int count = GameModel.DeckCount();
            k[0] = count / 100; count -= k[0] * 100;
            k[1] = count / 10;
            k[2] = count % 10;
        }
        
        WarriorCard.SetNumber(deck0, k[0]);
        WarriorCard.SetNumber(deck1, k[1]);
        WarriorCard.SetNumber(deck2, k[2]);
        
        
        // Cleared before the same slots are reused for resources.
        for(int i = 0; i < k.Length; i++) k[i] = -1;
        
        if(playerSide == curSide) {
            // Shows mana digits, then the 11 + 36 entry, then resource digits: mana 3 with 12
            // resources gives 3, 47, 1, 2.
            int a = GameModel.availableMana, r = GameModel.ResourcesCount();
            
            if(r == 0) { }
            else if(r < 10) { k[0] = a; k[1] = 11 + 36; k[2] = r; }
            else if(r >= 10 && a < 10) { k[0] = a; k[1] = 11 + 36; k[2] = r / 10; k[3] = r % 10; }
            else { k[0] = a / 10; k[1] = a % 10; k[2] = 11 + 36; k[3] = r / 10; k[4] = r % 10; }
        }
        else {
            // The other side shows only the resource count, in up to two digits.
            if(GameModel.ResourcesCount() == 0) { }
            else if(GameModel.ResourcesCount() < 10) { k[0] = GameModel.ResourcesCount(); }
            else { k[0] = GameModel.ResourcesCount() / 10; k[1] = GameModel.ResourcesCount() % 10;  }
        }
        
        WarriorCard.SetNumber(resources0, k[0]);
        WarriorCard.SetNumber(resources1, k[1]);
        WarriorCard.SetNumber(resources2, k[2]);
        WarriorCard.SetNumber(resources3, k[3]);
        WarriorCard.SetNumber(resources4, k[4]);
        
        // Graveyard count in up to two digits: 23 gives 2, 3.
        if(GameModel.GraveyardCount() == 0) {
            k[0] = -1; k[1] = -1;
        }
        else if(GameModel.GraveyardCount() < 10) {
            k[0] = GameModel.GraveyardCount(); k[1] = -1;
        }
        else {
            k[0] = GameModel.GraveyardCount() / 10; k[1] = GameModel.GraveyardCount() % 10;
        }
        WarriorCard.SetNumber(graveyard0, k[0]);
        WarriorCard.SetNumber(graveyard1, k[1]);

        GameModel.SetCurSide(curSide);
    }
}
