using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Auction shop page that passes GUI drawing and clicks to a BaseAuction bound to
/// Merchant.Instance.
/// </summary>
public class BidManager : ShopManager
{
    public BidManager(GameObject _gameObject) : base(_gameObject)
    {
        auction = new BaseAuction(_gameObject, Merchant.Instance);
    }

    List<int> store;

    BaseAuction auction;

    public override void OnGUI()
    {
        GUI.skin = guiSkin;
        auction._OnGUI();
    }

    public void OnMouseEnter(GameObject card)
    {
    }

    public override void OnMouseUp(GameObject card)
    {
        auction.OnMouseUp(card);
    }

    public override void Play(bool isPlay)
    {
        if (isPlay)
        {
            // Each card number appears once, library first, e.g. library [3,3,5] and deck [5,7]
            // give [3,5,7].
            List<int> list = new List<int>();
            foreach (int cardNumber in GameManager.GetPlayerLibrary())
            {
                if (!list.Contains(cardNumber))
                {
                    list.Add(cardNumber);
                }
            }

            foreach (int cardNumber in GameManager.GetPlayerDeck())
            {
                if (!list.Contains(cardNumber))
                {
                    list.Add(cardNumber);
                }
            }

            auction.store = list;
            auction.DrawCards();
        }
        else if (!isPlay)
        {
            auction.DestroyCards();
        }
    }
}
