/*
 * Lets the player open either side's graveyard by clicking this object, then pages through it four
 * cards at a time. OnMouseDown copies the graveyard into graveyardCard. GraveyardToDisplay then
 * takes the cards in the current window out of GameModel's graveyard into displayCard and puts the
 * other cards back. OnGUI draws the paging and close buttons, and CanClick limits card clicks to
 * displayCard while the graveyard is open. Most of the state is static, so every instance shares
 * it, and Start resets it.
 */
using UnityEngine;
using System.Collections.Generic;

public class GraveyardListDisplay : MonoBehaviour {
    protected Gameplay game;
    /// <summary>
    /// Copy of the opened graveyard, taken in OnMouseDown; index Count - 1 holds the last card
    /// GameModel returned.
    /// </summary>
    private static List<WarriorCard> graveyardCard = new List<WarriorCard>();
    public static List<WarriorCard> displayCard = new List<WarriorCard>();
    private static GameObject Graveyard;
    public int side;
    public GUISkin guiSkin;
    public GUISkin guiSkin960;
    private int guiScale;
    /// <summary>
    /// Index where the window starts; the window runs downward from here, so 7 covers indices 7, 6,
    /// 5 and 4.
    /// </summary>
    private static int firstDisplayCard;
    /// <summary>
    /// Side of the opened graveyard, kept so UpdateMat can send the frame back to the right spot.
    /// </summary>
    private static int cardSide;
    /// <summary>
    /// True while a card is clicked; it hides the graveyard buttons in OnGUI.
    /// </summary>
    private bool isShowingCard;
    public static bool isShowingGraveYard = false;

    /// <summary>
    /// Static fields outlive this object, so they are cleared here rather than left over from an
    /// earlier scene.
    /// </summary>
    void Start(){
        Graveyard = null;
        graveyardCard = new List<WarriorCard>();
        displayCard = new List<WarriorCard>();
        firstDisplayCard = 0;
        cardSide = 0;
        isShowingGraveYard = false;
    }

    // Update is called once per frame
    void Update(){
        // OnGUI and OnMouseDown read game without this check, so they depend on Update having
        // already run.
        if(game == null){
            game = Gameplay.Instance;
        }

        // Button sizes scale by 2 from a width of 960 upward and by 1 below it, which matches the
        // skin chosen in OnGUI.
        guiScale = 1;
        if(Screen.width >= 960){
            guiScale = 2;
        }

        WarriorCard clickedCard = game.clickedCard;
        if(clickedCard != null){
            isShowingCard = true;
        }
        // isShowingCard is only cleared while the graveyard is open and no card is clicked.
        if(isShowingGraveYard && clickedCard == null){
            isShowingCard = false;
        }
    }

    public void OnGUI(){
        //set GUI skin
        if(Screen.width >= 960){
            GUI.skin = guiSkin960;
        } else {
            GUI.skin = guiSkin;
        }

        // No buttons are drawn while input is blocked, for example during the 0.5 s that follows
        // each page turn.
        if(game.blockedInput || game.blockedInputCountdown > 0f){
            return;
        }

        if(isShowingGraveYard && !isShowingCard){ //it checks if you click on it or now
            Rect cancel = new Rect(Screen.width - 115 * guiScale, Screen.height - 35 * guiScale, 115 * guiScale, 35 * guiScale);
            Rect nxt = new Rect(Screen.width / 2f, Screen.height * 3f / 4f, 115 * guiScale, 35 * guiScale);
            Rect prev = new Rect(Screen.width / 2f - nxt.width, Screen.height * 3f / 4f, 115 * guiScale, 35 * guiScale);

            // NEXT moves the window one card toward index 0. It is drawn only while
            // firstDisplayCard - 4 is 0 or more, so at 7 it shows and at 3 it does not.
            if(graveyardCard.Count > 0 && (firstDisplayCard - 4) >= 0 && GUI.Button(nxt, "NEXT", "bottom")){
                if(GameModel.GraveyardContains(graveyardCard[0])){ //doesnt allow you the click if its empty
                    firstDisplayCard--;
                    GraveyardToDisplay(firstDisplayCard);

                    game.BlockInput(0.5f);
                }
            }

            // PREVIOUS moves the window one card toward the end of the list, stopping once
            // firstDisplayCard reaches Count - 1.
            if(firstDisplayCard < (graveyardCard.Count - 1) && GUI.Button(prev, "PREVIOUS", "bottom")){
                if(GameModel.GraveyardContains(graveyardCard[graveyardCard.Count - 1])){
                    firstDisplayCard++;
                    GraveyardToDisplay(firstDisplayCard);

                    game.BlockInput(0.5f);
                }
            }

            // Closing tweens the frame back and returns every copied card to GameModel through
            // GraveyardToDisplay(-1).
            if(GUI.Button(cancel, "CLOSE", "bottom")) {
                UpdateMat(0);
                GraveyardToDisplay(-1);
                isShowingGraveYard = false;
            }
        }
    }

    void OnMouseDown() {

        if(game.blockedInput || game.blockedInputCountdown > 0f){
            return;
        }

        if(isShowingGraveYard){
            return;
        }

        // A graveyard opens only when GameModel.CurSide() is 0 and the match is not being
        // observed.
        if(GameModel.CurSide() != 0 || GameManager.CurrentMatch.IsObserving){
            return;
        }

        game.HideCard();
        graveyardCard.Clear();
        cardSide = side;

        if(side == 0 && GameModel.GraveyardCount() > 0){ //also updates the graveyard when you click it
            Graveyard = GameObject.Find("GraveyardDisplay");
            for(int i = 0; i < GameModel.GraveyardCount(); i++){
                graveyardCard.Add(GameModel.GetGraveyard(i));
            }
        } else if (side == 1 && GameModel.EnemyGraveyardCount() > 0) {
            Graveyard = GameObject.Find("EnemyGraveyardDisplay");
            for(int i = 0; i < GameModel.EnemyGraveyardCount(); i++){
                graveyardCard.Add(GameModel.GetEnemyGraveyard(i));
            }
        }

        // An empty graveyard opens nothing. Otherwise the window starts at the last card, so 6
        // cards give firstDisplayCard 5 and show indices 5 down to 2.
        if(graveyardCard.Count > 0){
            firstDisplayCard = graveyardCard.Count - 1;
            GraveyardToDisplay(firstDisplayCard);
            isShowingGraveYard = true;
            game.UpdateHand();

            UpdateMat(1);
        }
    }
        //for clicking or not clicking graveyard frame
    void UpdateMat(int state) {
        if(state == 1) {
            sTween.stop(Graveyard);
            Graveyard.transform.parent = Camera.main.transform;
            sTween.moveTo(Graveyard, 0.5f, 0.05f, 0f, 0f, 112f);
            sTween.rotateTo(Graveyard, 0f, 0f, 90f, 180f, 0f);
            sTween.scaleTo(Graveyard, 0.5f, 0f, 17f, 2f, 7f);
        } else {
            sTween.stop(Graveyard);
            Graveyard.transform.parent = null;
            if(cardSide == 0){
                sTween.moveTo(Graveyard, 0.5f, 0f, -168f, -1f, -66f);
            } else {
                sTween.moveTo(Graveyard, 0.5f, 0f, -168f, -1f, -236f);
            }
            sTween.rotateTo(Graveyard, 0f, 0f, 90f, 180f, 0f);
            sTween.scaleTo(Graveyard, 0.5f, 0f, 0f, 0f, 0f);
        }
    }

    void GraveyardToDisplay(int topCard){
        displayCard.Clear();
        if(topCard >= 0){
            // With 4 or more cards the window is topCard down to topCard - 3, so topCard must be
            // at least 3. With fewer cards, topCard must be Count - 1 to reach index 0.
            if(graveyardCard.Count >= 4){ //shows only 4 cards and takes the last card in the the graveyard
                for(int i = 0; i < 4; i++){
                    // Entries whose gameObject has been destroyed are skipped.
                    if(graveyardCard[topCard - i].gameObject != null){
                        displayCard.Add(graveyardCard[topCard - i]);
                        GameModel.RemoveGraveyard(graveyardCard[topCard - i]);
                    }
                }
            } else {
                for(int i = 0; i < graveyardCard.Count; i++){
                    if(graveyardCard[topCard - i].gameObject != null){
                        displayCard.Add(graveyardCard[topCard - i]);
                        GameModel.RemoveGraveyard(graveyardCard[topCard - i]);
                    }
                }
            }
            // Cards that left the window on a page turn go back into GameModel's graveyard, while
            // the cards in the window stay out of it.
            for(int i = 0; i < graveyardCard.Count; i++){
                if(!GameModel.GraveyardContains(graveyardCard[i]) && !displayCard.Contains(graveyardCard[i])){
                    GameModel.AddGraveyard(graveyardCard[i]);
                }
            }
        } else {
            // Every copied card still in the graveyard is removed first and then all are added in
            // copy order, so no card is added twice.
            for(int i = 0; i < graveyardCard.Count; i++){
                if(GameModel.GraveyardContains(graveyardCard[i])){
                    GameModel.RemoveGraveyard(graveyardCard[i]);
                }
            }
            for(int i = 0; i < graveyardCard.Count; i++){
                GameModel.AddGraveyard(graveyardCard[i]);
            }
        }

        // The hand is refreshed only when GameModel.game is set.
        if(GameModel.game != null){
            game.UpdateHand();
        }
    }

    /// <summary>
    /// While the graveyard is open, only cards in displayCard can be clicked; otherwise every card
    /// can.
    /// </summary>
    public static bool CanClick(WarriorCard card){ //this is for if you can click the card
        if(isShowingGraveYard){
            return displayCard.Contains(card);
        }
        return true;
    }
}
