using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class SellManager : ShopManager
{
    #region Varibles
    private List<int> library = new List<int>();
    private List<int> numCards = new List<int>();
    #endregion

    public SellManager(GameObject _gameObject) : base(_gameObject)
    {
    }

    /// <summary>
    /// Builds library as distinct card numbers in ascending order and numCards as the parallel copy
    /// counts: owned [3,5,5,5,7] with deck [5] gives library [3,5,7] and numCards [1,2,1].
    /// </summary>
    public void BuildLibrary()
    {
        // create list
        List<int> list = GameManager.GetPlayerLibrary();
        list.Sort();

        // remove from deck
        List<int> deck = new List<int>(GameManager.GetPlayerDeck());
        for (int i = 0; i < deck.Count; i++)
            list.Remove(deck[i]);

        // Build library
        library.Clear();
        numCards.Clear();
        while (list.Count > 0)
        {
            int cardNumber = list[0];
            library.Add(cardNumber);
            numCards.Add(list.FindAll(obj => obj == cardNumber).Count);
            list.RemoveAll(obj => obj == cardNumber);
        }
    }

    public override void DrawCards(int indexPage)
    {
        // This class is not a MonoBehaviour, so the coroutine runs on the Merchant instance.
        Merchant.Instance.StartCoroutine(_DrawCards(indexPage));
    }

    IEnumerator _DrawCards(int indexPage)
    {
        // clear current cards
        for (int i = 0; i < cards.Count; i++)
            GameObject.Destroy(cards[i]);
        cards.Clear();
        buttonIndex.Clear();

        currentPage = indexPage;

        // Load cards 
        BuildLibrary();
        // maxPage is the last page index: 15 cards give 0, 16 give 1, 30 give 1, and an empty
        // library gives -1.
        maxPage = library.Count % MAX_CARD_PER_PAGE == 0 ? library.Count / MAX_CARD_PER_PAGE - 1 : library.Count / MAX_CARD_PER_PAGE;

        int current = indexPage * MAX_CARD_PER_PAGE;
        // The 3 by 5 grid caps a page at 15 slots; with 20 cards, page 1 draws library entries 15
        // to 19.
        int next = (current + MAX_CARD_PER_PAGE) <= library.Count ? (current + MAX_CARD_PER_PAGE + 1) : library.Count;

        for (int i = 1; i <= 3; i++)
        {
            for (int j = 0; j <= 4; j++)
            {
                // Yielding once per slot, empty slots included, spreads the instantiation over 15
                // frames.
                yield return 0;
                if (current < next)
                {
                    int sn = 0;
                    // Two or more copies draw a second object offset by (-2, -1, -2) as a stack,
                    // and never more than two.
                    if (numCards[current] > 1)
                        sn = 1;                    

                    for (int k = 0; k <= sn; k++)
                    {
                        WarriorCard warriorCard = new WarriorCard();
                        GameObject card = MonoBehaviour.Instantiate(Resources.Load("card"), Vector3.zero, Quaternion.identity) as GameObject;
                        CardObject cardObj = card.GetComponent<CardObject>();
                        card.transform.position = new Vector3(80 - j * 40 - k * 2, 1 - k * 1, -130 + i * 60 - k * 2); 
                        cardObj.SetManager(gameObject);   
                        warriorCard.SetCard(library[current], 0);
                        warriorCard.SetObject(cardObj); 
                        cards.Add(card);
                    }

                    // buttonIndex holds the index in cards of the first object of each slot.
                    if (sn == 0)
                        buttonIndex.Add(cards.Count - 1);
                    else
                        buttonIndex.Add(cards.Count - 2);
                    current++;
                }
            }
        }  
    }

    private void DrawButtons()
    {   
        if (blockedInput || isDragged || sTween.IsMoving(clickedLastCard))
            return;

        int scale = 1;
        if (Screen.width >= 960)
        {
            scale = 2;
        }

        Rect leftButton = new Rect(45 * scale, Screen.height / 2 - 125 * scale, 25 * scale, 250 * scale);
        Rect rightButton = new Rect(Screen.width - 45 * scale - 25 * scale, Screen.height / 2 - 125 * scale, 25 * scale, 250 * scale);

        // This also applies to scale 2 screens under 768 high; 1136x640 gives 340 high at y = 150.
        if (Screen.width == 480 || Screen.width == 960 || (scale == 2 && Screen.height < 768))
        {
            leftButton.height = 480 * scale - Screen.height / 2 - 150 * scale;
            leftButton.y = (Screen.height - leftButton.height) / 2;
            rightButton.height = leftButton.height;
            rightButton.y = leftButton.y;
        }

        GUIStyle invisibleButton = new GUIStyle();
        invisibleButton.stretchHeight = true;
        invisibleButton.stretchWidth = true;
        GUI.skin = null;

        if (currentPage == 0 && maxPage >= 1)
        {
            if (GUI.Button(rightButton, ">>"))
            {
                if (!blockedInput)
                {
                    currentPage++;
                    DrawCards(currentPage);
                }
            }
        }
        else if (currentPage < maxPage && currentPage > 0)
        {
            if (GUI.Button(leftButton, "<<"))
            {
                if (!blockedInput)
                {
                    currentPage--;
                    DrawCards(currentPage);
                }
            }
            if (GUI.Button(rightButton, ">>"))
            {
                if (!blockedInput)
                {
                    currentPage++;
                    DrawCards(currentPage);
                }
            }
        }
        else if (currentPage == maxPage && currentPage > 0)
        {
            if (GUI.Button(leftButton, "<<"))
            {
                if (!blockedInput)
                {
                    currentPage--;
                    DrawCards(currentPage);
                }
            }
        }

        GUI.skin = guiSkin;
    }

    private void DrawSellButtons()
    {
        int scale = 1;
        if (Screen.width >= 960)
            scale = 2;

        if (blockedInput && clickedLastCard != null &&
            !sTween.IsMoving(clickedLastCard) && clickedLastCard.transform.position != firstPosition)
        {
            float safezone = 34;
            Vector3 point = clickedLastCard.transform.position;
            point.x -= safezone / 2;
            Vector3 convertedPosition = Camera.main.WorldToScreenPoint(point);  

            // The button is centered in the space right of the projected point: 960x640 at scale 2
            // with x 400 gives a 320x92 button at (516, 274).
            Rect sellButton = new Rect(convertedPosition.x + (Screen.width - convertedPosition.x - 160 * scale) / 2f - 2 * scale, (Screen.height - 46 * scale) / 2, 160 * scale, 46 * scale);            
            GUI.skin = guiSkin;
            int cardNumber = clickedLastCard.GetComponent<CardObject>().cardScript.cardNumber;
            GameManager.buttons.Add(sellButton);
            // The sale price is half the merchant price, truncated, so 25 becomes 12.
            if (!GameManager.isServerProcessing && GUI.Button(sellButton, "SELL - " + GameManager.MerchantPrice(cardNumber) / 2 + "g", (GUIStyle)"red"))
            {
                if(!GameManager.isServerProcessing)
                {
                    GameManager.MerchantSellCard(cardNumber, OnSell);
                    blockedInput = true;
                }
            }

            Rect totalOwned = new Rect(0, Screen.height - 65 * scale, Screen.width, 20 * scale);
            GUI.Label(totalOwned, "total owned: " + GameManager.GetLibraryCount(cardNumber), (GUIStyle)"labelCenter");
        }
    }

    /// <summary>
    /// The redraw rebuilds the library, so a sold card's count drops or its slot goes away.
    /// </summary>
    public void OnSell()
    {
        MenuManager.Instance.UpdateUserInfo(GameManager.Instance.player);
        blockedInput = false;
        DrawCards(currentPage);
    }

    public void ReturnMoney(GameObject _obj, int price)
    {
        Vector3 pos = _obj.transform.position;
        pos.x += 14;
        pos.y += 1;
        pos.z -= 21;
        GameObject number = MonoBehaviour.Instantiate(Resources.Load("HealNumber"), pos, _obj.transform.rotation) as GameObject;
        number.transform.localScale = new Vector3(1, 1, 1);
        WarriorCard.SetNumber(number, price);
        number.GetComponent<Renderer>().material.color = new Color(1f, 0.8627451f, 0f); 
        sTween.moveTo(number, 1.0f, 0.0f, new Vector3(pos.x, pos.y, pos.z - 10));
        sTween.fadeTo(number, 1.0f, 0.0f, 0.0f); 
        MonoBehaviour.Destroy(number, 1.0f);
    }

    /// <summary>
    /// Unlike OnSell, this only releases input and leaves the grid as it is.
    /// </summary>
    public void OnOK()
    {
        blockedInput = false;
    }

    public override void OnGUI()
    {
        GUI.skin = guiSkin;
        DrawButtons();
        DrawSellButtons();
    }
}
