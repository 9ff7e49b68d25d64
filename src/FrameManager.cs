using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Frame shop page: four sample cards, each wearing one of frames 1 to 4.
/// </summary>
public class FrameManager : ShopManager
{
    public FrameManager(GameObject _gameObject) : base(_gameObject)
    {
    }

    public override void DrawCards(int indexPage)
    {
        Merchant.Instance.StartCoroutine(_DrawCards(indexPage));
    }

    IEnumerator _DrawCards(int indexPage)
    {
        for (int i = 0; i < cards.Count; i++)
        {
            GameObject.Destroy(cards[i]);
        }
        cards.Clear();
        buttonIndex.Clear();
        currentPage = indexPage;

        // Always draws the same 4 cards whatever indexPage is; maxPage is not set here.
        for (int column = 0; column < 4; column++)
        {
            WarriorCard card = new WarriorCard();
            GameObject obj = (GameObject)GameObject.Instantiate(Resources.Load("card"), Vector3.zero, Quaternion.identity);
            CardObject script = obj.GetComponent<CardObject>();
            obj.transform.position = new Vector3(60 - column * 40, 90, -5);
            script.SetManager(this.gameObject);
            // Card 1 only serves as the face for the frame preview.
            card.SetCard(1, 0);
            card.SetObject(script);
            // Frames are numbered from 1, so column 0 shows frame 1.
            card.SetFrame(column + 1);
            cards.Add(obj);

            yield return 0;
            
        }
    }

    private void DrawButtons()
    {
        int openness = 1;
        if (Screen.width >= 960) openness = 2;

        Rect leftButton = new Rect(45 * openness, Screen.height / 2 - 150 * openness, 25 * openness, 300 * openness);
        Rect rightButton = new Rect(Screen.width - 45 * openness - 25 * openness, Screen.height / 2 - 150 * openness, 25 * openness, 300 * openness);

        // Unlike BuyManager, short double-size screens keep the default height here. Width 480,
        // height 320 gives 480-160-150=170, then y=(320-170)/2=75.
        if (Screen.width == 480 || Screen.width == 960)
        {
            leftButton.height = 480 * openness - Screen.height / 2 - 150 * openness;
            leftButton.y = (Screen.height - leftButton.height) / 2;

            rightButton.height = leftButton.height;
            rightButton.y = leftButton.y;
        }



        GUIStyle style = new GUIStyle();
        style.stretchHeight = true;
        style.stretchWidth = true;

        GUI.skin = null;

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
                if (GUI.Button(leftButton, "<<") && !blockedInput)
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
                if (!sTween.IsMoving(clickedLastCard) && clickedLastCard.transform.position != firstPosition)
                {
                    // Draw confirm button
                    float width = 34;
                    Vector3 pos = clickedLastCard.transform.position;
                    pos.x = pos.x - width / 2;
                    Vector3 vec = Camera.main.WorldToScreenPoint(pos);
                    Rect _confirm = new Rect(vec.x + (Screen.width - vec.x - 160 * openness) / 2 - 2 * openness, (Screen.height - 46 * openness) / 2, 160 * openness, 46 * openness);
                    GUI.skin = guiSkin;
                    // The price is looked up by frame number, not card number.
                    int frameNumber = clickedLastCard.GetComponent<CardObject>().cardScript.frameNumber;
                    if (!GameManager.isServerProcessing && GUI.Button(_confirm, "BUY - " + GameManager.MerchantPrice(frameNumber) + "g", (GUIStyle)"red"))
                    {
                        

                        if (GameManager.isServerProcessing == false)
                        {
                            OnMouseUp(clickedLastCard);

                            if (GameManager.GetPlayerMoney() >= GameManager.MerchantPrice(frameNumber))
                            {
                                // Picking the frame already in use shows a message and blocks
                                // input until OK.
                                if (frameNumber == GameManager.Instance.player.frame)
                                {
                                    MessageBox.Show(MessageBox.MessageType.OK, string.Empty, "You have this frame alreay, please choose another one", new System.Action(OnOK), null, null);
                                    blockedInput = true;
                                }
                                else
                                {
                                    // player.frame changes only when the server call returns.
                                    HttpHandle.User.UpdateFrame(frameNumber, (result) =>
                                    {
                                        Debug.LogError(frameNumber);
                                        GameManager.Instance.player.frame = frameNumber;
                                    });
                                }
                            }
                            else
                            {
                                blockedInput = true;
                                MessageBox.Show(MessageBox.MessageType.OK, string.Empty, "You don't have enough gold to buy this card.", new System.Action(OnOK), null, null);
                            }
                        }
                    }

                    GUI.skin = null;



                }
            }
        }
    }

    /// <summary>
    /// Unblocks input and redraws the page; unlike BuyManager, it does not refresh the header.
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

    public override void OnSwipeLeft(float y)
    {
    }

    public override void OnSwipeRight(float y)
    {
    }
}
