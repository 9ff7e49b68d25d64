using UnityEngine;

/// <summary>
/// Shop page listing twelve fixed products, card numbers 1000 through 1011; 1011 opens the gem
/// store instead of a buy panel.
/// </summary>
public class PackManager : ShopManager
{
    public PackManager(GameObject _gameObject) : base(_gameObject)
    {
    }

    public override void DrawCards(int indexPage)
    {
        // clear current cards
        for (int i = 0; i < cards.Count; i++)
            Object.Destroy(cards[i]);
        cards.Clear();
        buttonIndex.Clear();

        currentPage = indexPage;

        // Load cards 
        int current = 1000;
        // The 3 by 4 grid has exactly twelve slots, so every number from 1000 up to 1011 gets one;
        // indexPage is only stored and never changes which products appear.
        int next = 1012;
        for (int i = 1; i <= 3; i++)
        {
            for (int j = 0; j <= 3; j++)
            {
                if (current < next)
                {
                    int cn = 0;

                    GameObject card = Object.Instantiate(Resources.Load("BasicCard")) as GameObject;
                    BasicCard obj = card.GetComponent<BasicCard>();
                    
                    // With cn at 0 the offsets drop out: row i=1, column j=0 sits at (60, 1, -70),
                    // and j=3 at (-60, 1, -70).
                    card.gameObject.transform.position = new Vector3(60 - j * 40 - cn * 2, 1 - cn * 1, -130 + i * 60 - cn * 2);
                    obj = card.GetComponent<BasicCard>();
                    obj.SetCard(current);
                    obj.SetManager(gameObject);
                    cards.Add(card);

                    current ++;

                }
            }
        }
    }

    private void DrawButtons()
    {
        int scale = 1;
        if (Screen.width >= 960)
        {
            scale = 2;
        }

        Rect leftButton = new Rect(45 * scale, Screen.height / 2 - 150 * scale, 25 * scale, 300 * scale);
        Rect rightButton = new Rect(Screen.width - 45 * scale - 25 * scale, Screen.height / 2 - 150 * scale, 25 * scale, 300 * scale);

        // At widths 480 and 960 the height is recomputed; 960x640 with scale 2 gives 960 - 320 -
        // 300 = 340 high at y = 150, and 480x320 gives 170 high at y = 75.
        if (Screen.width == 480 || Screen.width == 960)
        {
            leftButton.height = 480 * scale - Screen.height / 2 - 150 * scale;
            leftButton.y = (Screen.height - leftButton.height) / 2;
            rightButton.height = leftButton.height;
            rightButton.y = leftButton.y;
        }

        GUIStyle invisibleButton = new GUIStyle();
        invisibleButton.stretchHeight = true;
        invisibleButton.stretchWidth = true;
        // The default skin is used for the page buttons and guiSkin is restored afterwards,
        // because DrawBuyButtons draws next.
        GUI.skin = null;

        // Page 0 shows only ">>", middle pages show both, and the last page only "<<"; with
        // maxPage 0 no button is drawn.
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

    private void DrawBuyButtons()
    {
        int scale = 1;
        if (Screen.width >= 960)
            scale = 2;

        // The buy panel shows only while a card is held up, its tween has finished, and it has
        // actually left its grid slot.
        if (blockedInput && clickedLastCard != null &&
            !sTween.IsMoving(clickedLastCard) && clickedLastCard.transform.position != firstPosition)
        {
            float safezone = 34;
            Vector3 point = clickedLastCard.transform.position;
            point.x -= safezone / 2;
            Vector3 convertedPosition = Camera.main.WorldToScreenPoint(point);            

            // The panel spans from the card's projected position, shifted 17 world units left on
            // x, to the right edge of the screen.
            Rect section = new Rect(convertedPosition.x, 0, Screen.width - convertedPosition.x, Screen.height);
            GUI.skin = guiSkin;
            int cardNumber = clickedLastCard.gameObject.GetComponent<BasicCard>().cardNumber;

            string txt = string.Empty;
            if (cardNumber == 1000)
                txt = "15 Card Booster Pack\n\nIncludes:\n10 common cards\n3 uncommon cards\n1 rare or epic card\n1 hero";
            else if (cardNumber == 1001)
                txt = "Human Warrior Deck\n(Pre-constructed with common cards)\n\nIncludes:\n10 Human allies\n10 Warrior abilities\n5 Human abilities\n5 neutral abilities\n2 Human Warrior Heroes";
            else if (cardNumber == 1002)
                txt = "Human Hunter Deck\n(Pre-constructed with common cards)\n\nIncludes:\n10 Human allies\n10 Hunter abilities\n5 Human abilities\n5 neutral abilities\n2 Human Hunter Heroes";
            else if (cardNumber == 1003)
                txt = "Human Mage Deck\n(Pre-constructed with common cards)\n\nIncludes:\n10 Human allies\n10 Mage abilities\n5 Human abilities\n5 neutral abilities\n2 Human Mage Heroes";
            else if (cardNumber == 1004)
                txt = "Human Priest Deck\n(Pre-constructed with common cards)\n\nIncludes:\n10 Human allies\n10 Priest abilities\n5 Human abilities\n5 neutral abilities\n2 Human Priest Heroes";
            else if (cardNumber == 1005)
                txt = "Human Rogue Deck\n(Pre-constructed with common cards)\n\nIncludes:\n10 Human allies\n10 Rogue abilities\n5 Human abilities\n5 neutral abilities\n2 Human Rogue Heroes";
            else if (cardNumber == 1006)
                txt = "Shadow Warrior Deck\n(Pre-constructed with common cards)\n\nIncludes:\n10 Shadow allies\n10 Warrior abilities\n5 Shadow abilities\n5 neutral abilities\n2 Shadow Warrior Heroes";
            else if (cardNumber == 1007)
                txt = "Shadow Hunter Deck\n(Pre-constructed with common cards)\n\nIncludes:\n10 Shadow allies\n10 Hunter abilities\n5 Shadow abilities\n5 neutral abilities\n2 Shadow Hunter Heroes";
            else if (cardNumber == 1008)
                txt = "Shadow Mage Deck\n(Pre-constructed with common cards)\n\nIncludes:\n10 Shadow allies\n10 Mage abilities\n5 Shadow abilities\n5 neutral abilities\n2 Shadow Mage Heroes";
            else if (cardNumber == 1009)
                txt = "Shadow Wulven Deck\n(Pre-constructed with common cards)\n\nIncludes:\n10 Shadow allies\n10 Wulven abilities\n5 Shadow abilities\n5 neutral abilities\n2 Shadow Wulven Heroes";
            else if (cardNumber == 1010)
                txt = "Shadow Elemental Deck\n(Pre-constructed with common cards)\n\nIncludes:\n10 Shadow allies\n10 Elemental abilities\n5 Shadow abilities\n5 neutral abilities\n2 Shadow Elemental Heroes";

            GUILayout.BeginArea(section);
            GUILayout.FlexibleSpace();
            GUILayout.BeginVertical();

            // guiSkin is shared, so the alignment is changed only around this box and put back
            // straight after.
            TextAnchor anchor = guiSkin.box.alignment;
            guiSkin.box.alignment = TextAnchor.MiddleCenter;
            GUILayout.Box(txt);
            guiSkin.box.alignment = anchor;

            GUILayout.Space(-25);
            GUILayout.BeginHorizontal();
            GUILayout.FlexibleSpace();

            anchor = guiSkin.button.alignment;
            guiSkin.button.alignment = TextAnchor.MiddleCenter;
            if (!StoreKitManager.IsShowing && GUILayout.Button("BUY - 100   ", "red"))
            {
                if(!GameManager.isServerProcessing){
                    // When gems are short, the held card is sent back first, which also clears
                    // blockedInput, and only then does the prompt open.
                    if(GameManager.Instance.player.crystals < 100)
                    {
                        OnMouseUp(clickedLastCard);
                        MessageBuyConfirm.Show("NOT ENOUGHT GEMS", "Buy missing gems?", "Go to shop", delegate
                                               {
                            StoreKitManager.Show();
                            MessageBuyConfirm.Hide();
                        });
                    }
                    else if (!GameManager.isOffline)
                    {
                        // Crystals are taken locally only once the purchase callback runs,
                        // matching the 100 shown on the button.
                        GameManager.PurchasePack(cardNumber, delegate
                                                      {
                            GameManager.Instance.player.crystals -= 100;
                            Merchant.Instance.SwitchScene(MERCHANT_STATE.OPEN);
                            MenuManager.Instance.UpdateUserInfo(GameManager.Instance.player);
                        });
                    }
                    else
                    {
                        // Offline product ids: 1000 becomes "booster", 1001 "deck01", 1010
                        // "deck10".
                        PurchasePack.Instance.purchaseProduct(cardNumber == 1000 ? "booster" : "deck" + (cardNumber - 1000).ToString().PadLeft(2, '0'), delegate
                                                      {
                            GameManager.Instance.player.crystals -= 100;
                            Merchant.Instance.SwitchScene(MERCHANT_STATE.OPEN);
                            MenuManager.Instance.UpdateUserInfo(GameManager.Instance.player);
                            GameManager.Instance.LoadDeckOffline();
                        });
                    }
                }
            }
            // A zero-size rect taken right after the button anchors the crystal icon; with scale 2
            // it moves 98 left and 30 down and is 40 by 40.
            Rect crystal = GUILayoutUtility.GetRect(0, 0);
            crystal.x -= 49 * scale;
            crystal.y += 15 * scale;
            crystal.width = 20 * scale;
            crystal.height = 20 * scale;
            GUI.DrawTexture(crystal, Merchant.Instance.shadowCrystalTexture);
            guiSkin.button.alignment = anchor;
            GUILayout.FlexibleSpace();
            GUILayout.EndHorizontal();

            GUILayout.EndVertical();
            GUILayout.FlexibleSpace();
            GUILayout.EndArea();

        }
    }

    /// <summary>
    /// OnBuy and OnOK both release input and rebuild every card at its grid position, including one
    /// that was held up.
    /// </summary>
    public void OnBuy()
    {
        blockedInput = false;
        DrawCards(currentPage);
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

    public override void OnMouseUp(GameObject card)
    {
        // While the menu is open the release is ignored and isDragged is left as it was.
        if(MenuManager.Instance.IsShowing)
            return;

        if (!blockedInput && !isDragged && !StoreKitManager.IsShowing)
        {
            if (!sTween.IsMoving(card))
            {
                int cardNumber = card.gameObject.GetComponent<BasicCard>().cardNumber;
                if (cardNumber == 1011)
                    StoreKitManager.Show();
                else
                {
                    firstPosition = card.transform.position;

                    card.transform.parent = Camera.main.transform;
                    Vector3 pos = CameraControl.GetShowCardPos();
                    // x is forced to -20 so the held card always sits at the same horizontal spot
                    // the buy panel is measured from.
                    pos.x = -20;
                    sTween.moveTo(card, 0.5f, 0.0f, pos);
                    blockedInput = true;
                    clickedLastCard = card;
                }
            }
        }
        else if (blockedInput && clickedLastCard == card)
        {
            if (!sTween.IsMoving(card))
            {
                card.transform.parent = null;
                sTween.moveTo(card, 0.5f, 0.0f, firstPosition);
                blockedInput = false;
            }
        }
        else if (!blockedInput && isDragged)
            sTween.moveTo(card, 0.5f, 0.0f, firstPosition);
        isDragged = false;
    }

    /// <summary>
    /// Empty overrides turn off the base class's swipe paging on this page.
    /// </summary>
    public override void OnSwipeLeft(float y)
    {
    }

    public override void OnSwipeRight(float y)
    {

    }
}
