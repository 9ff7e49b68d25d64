using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Merchant shop page. It lays out the store 15 cards per page in 3 rows of 5 and shows a BUY
/// button for the clicked card.
/// </summary>
public class BuyManager : ShopManager
{
    List<int> store;

    public BuyManager(GameObject _gameObject) : base(_gameObject)
    {
    }

    public override void DrawCards(int indexPage)
    {
        Merchant.Instance.StartCoroutine(_DrawCards(indexPage));
    }

    IEnumerator _DrawCards(int indexPage)
    {
        // The previous page's objects are destroyed before the new page is built.
        for (int i = 0; i < cards.Count; i++)
        {
            GameObject.Destroy(cards[i]);
        }
        cards.Clear();
        buttonIndex.Clear();
        currentPage = indexPage;

        store = GameManager.GetMerchantStore();

        // Last zero-based page index: 30 cards give 1, 31 give 2, and an empty store gives -1.
        maxPage = (store.Count % 15 == 0) ? (store.Count / 15 - 1) : (store.Count / 15);

        int current = indexPage * 15;
        // End bound for this page's store indexes; on the last page it is capped at store.Count.
        int next = (current + 15 <= store.Count) ? (current + 15 + 1) : store.Count;

        for (int line = 1; line <= 3; line++)
        {
            for (int column = 0; column <= 4; column++)
            {
                // Waits one frame per slot, so the page fills in card by card.
                yield return 0;
                if (current < next)
                {
                    // If the merchant holds more than one copy, a second object is stacked on the
                    // first to show a pile.
                    int num = (GameManager.MerchantInventory(store[current]) > 1) ? 2 : 1;

                    for (int i = 0; i < num; i++)
                    {
                        WarriorCard card = new WarriorCard();
                        GameObject obj = (GameObject)GameObject.Instantiate(Resources.Load("card"), Vector3.zero, Quaternion.identity);
                        CardObject script = obj.GetComponent<CardObject>();
                        // Column 0 sits at x=80 and each column steps -40; each row moves z by
                        // +60; the second copy is shifted 2 in x and z and 1 down in y.
                        obj.transform.position = new Vector3(80 - column * 40 - i * 2, 1 - i * 1, -130 + line * 60 - i * 2);
                        script.SetManager(this.gameObject);
                        card.SetCard(store[current], 0);
                        card.SetObject(script);
                        cards.Add(obj);
                        Transform transform = card.gameObject.transform.Find("Card Front");
                        // Cards that no owned hero can use are tinted blue.
                        if (transform && !GameManager.CanBuyCard(script.cardScript.cardNumber))
                        {
                            transform.GetComponent<Renderer>().material.color = new Color(80f/255f, 80f/255f, 180f/255f);
                        }
                    }
                        // Records the first object of each slot, which is the lower one of a
                        // stacked pair.
                        if (num == 1)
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
        // Sizes are doubled on screens at least 960 wide.
        int openness = 1;
        if (Screen.width >= 960) openness = 2;

        Rect leftButton = new Rect(45 * openness, Screen.height / 2 - 125 * openness, 25 * openness, 250 * openness);
        Rect rightButton = new Rect(Screen.width - 45 * openness - 25 * openness, Screen.height / 2 - 125 * openness, 25 * openness, 250 * openness);

        // Height is derived from a 480-tall reference. Width 960, height 640 gives
        // 960-320-300=340, then y=(640-340)/2=150.
        if (Screen.width == 480 || Screen.width == 960 || (openness == 2 && Screen.height < 768))
        {
            leftButton.height = 480 * openness - Screen.height / 2 - 150 * openness;
            leftButton.y = (Screen.height - leftButton.height) / 2;

            rightButton.height = leftButton.height;
            rightButton.y = leftButton.y;
        }



        GUIStyle style = new GUIStyle();
        style.stretchHeight = true;
        style.stretchWidth = true;

        // Arrows use the default skin; guiSkin is restored at the end.
        GUI.skin = null;

        // Page 0 shows only ">>", middle pages show both arrows, and the last page shows only
        // "<<". A single page shows none. Clicks are ignored while blockedInput is set.
        if (currentPage == 0 && maxPage >= 1)
        {
            if (GUI.Button(rightButton, ">>") && !blockedInput)
            {
                currentPage = currentPage + 1;
                DrawCards(currentPage);
            }
        }
        else if (currentPage < maxPage && currentPage > 0)
        {
            if (GUI.Button(leftButton, "<<") && !blockedInput)
            {
                currentPage = currentPage - 1;
                DrawCards(currentPage);
            }

            if (GUI.Button(rightButton, ">>") && !blockedInput)
            {
                currentPage = currentPage + 1;
                DrawCards(currentPage);
            }
        }
        else
        {
            if (currentPage == maxPage && currentPage > 0)
            {
                if (GUI.Button(leftButton, "<<") && ! blockedInput)
                {
                    currentPage = currentPage - 1;
                    DrawCards(currentPage);
                }
            }
        }
        GUI.skin = guiSkin;
    }

    private void DrawBuyButtons()
    {
        int openness = 1;
        if (Screen.width >= 960) openness = 2;
        if (blockedInput)
        {
            if (clickedLastCard != null)
            {
                // The confirm button appears only once the clicked card has stopped moving and has
                // left firstPosition.
                if (!sTween.IsMoving(clickedLastCard)  && clickedLastCard.transform.position != firstPosition)
                {
                    // Draw confirm button
                    float width = 34;
                    Vector3 pos = clickedLastCard.transform.position;
                    pos.x = pos.x - width / 2;
                    Vector3 vec = Camera.main.WorldToScreenPoint(pos);
                    // Centred between the card's left edge and the right screen edge, nudged left
                    // by 2*openness, and centred vertically.
                    Rect _confirm = new Rect(vec.x + (Screen.width - vec.x - 160 * openness)/2 - 2 * openness, (Screen.height - 46 * openness) / 2, 160 * openness, 46 * openness);
                    GUI.skin = guiSkin;
                    WarriorCard w = clickedLastCard.GetComponent<CardObject>().cardScript as WarriorCard;
                    if (!GameManager.isServerProcessing && GUI.Button(_confirm, "BUY - " + GameManager.MerchantPrice(w.cardNumber) + "g", (GUIStyle)"red"))
                    {
                        if (GameManager.isServerProcessing == false)
                        {
                            // Gold is checked locally before the server is asked.
                            if (GameManager.GetPlayerMoney() >= GameManager.MerchantPrice(w.cardNumber))
                            {
                                if (!GameManager.CanBuyCard(w.cardNumber))
                                {
                                    MessageBox.Show(MessageBox.MessageType.OK, string.Empty, "The Merchant sighs and reminds you that you don't own a Hero that can use this card. Heroes can only use cards of the same faction or class.", new System.Action(OnOK), null, null);
                                }
                                else
                                {
                                    GameManager.MerchantBuyCard(w.cardNumber, new GameManager.CallbackFunction(OnBuy));
                                }
                                // Input stays blocked until OnOK or OnBuy clears it and redraws
                                // the page.
                                blockedInput = true;
                            }
                            else
                            {
                                blockedInput = true;
                                MessageBox.Show(MessageBox.MessageType.OK, string.Empty, "You don't have enough gold to buy this card.", new System.Action(OnOK), null, null);
                            }
                        }
                    }

                    Rect _info = new Rect(0f, Screen.height - 65 * openness, Screen.width, 20 * openness);
                    GUI.Label(_info, "total owned: " + GameManager.GetLibraryCount(w.cardNumber), (GUIStyle)"labelCenter");

                    GUI.skin = null;



                }
            }
        }
    }

    /// <summary>
    /// Refreshes the header from player data, unblocks input and redraws the page so the new stock
    /// shows.
    /// </summary>
    public void OnBuy()
    {
        MenuManager.Instance.UpdateUserInfo(GameManager.Instance.player);
        blockedInput = false;
        DrawCards(currentPage);
    }

    /// <summary>
    /// Shows the price as a gold number that rises 10 units and fades over 1 second, then destroys
    /// it. Always returns true.
    /// </summary>
    public bool PayMoney(GameObject _obj, int price)
    {
        Vector3 pos = _obj.transform.position;
        pos.x += 14;
        pos.y += 1;
        pos.z -= 21;

        GameObject viewHP = (GameObject)GameObject.Instantiate(Resources.Load("HealNumber"), pos, _obj.transform.rotation);
        viewHP.transform.localScale = new Vector3(1, 1, 1);
        WarriorCard.SetNumber(viewHP, price);

        viewHP.GetComponent<Renderer>().material.color = new Color(255f / 255f, 220f / 255f, 0);
        sTween.moveTo(viewHP, 1, 0, new Vector3(pos.x, pos.y, pos.z - 10));
        sTween.fadeTo(viewHP, 1, 0, 0);
        GameObject.Destroy(viewHP, 1);
        return true;
    }

    public void OnOK()
    {
        blockedInput = false;
        DrawCards(currentPage);
    }

    public override void OnGUI()
    {
        GUI.skin = guiSkin;
        DrawButtons();
        DrawBuyButtons();
    }

    public override void OnMouseEnter(GameObject card)
    {
    }

    public override void OnMouseOver(GameObject card)
    {
    }

    public override void OnMouseDown(GameObject card)
    {
    }

    public override void OnMouseDrag(GameObject card)
    {
    }
}
