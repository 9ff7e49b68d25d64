using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Plain class shared by the shop pages; subclasses fill DrawCards and OnGUI, and gameObject is
/// what each card gets as its manager.
/// </summary>
public class ShopManager
{
    #region Varibles

    #region Gameobjects

    protected GameObject gameObject;
    protected GameObject clickedLastCard;

    #endregion

    #region Pagination
    protected int currentPage;
    protected int maxPage;

    protected const int MAX_CARD_PER_PAGE = 15;
    #endregion

    protected bool blockedInput = false;
    protected bool isDragged = false;

    #region GUI

    public GUISkin guiSkin;
    public GUIButton btPrev;
    public GUIButton btNext;

    #endregion

    protected List<GameObject> cards = new List<GameObject>();
    protected List<int> buttonIndex = new List<int>();

    /// <summary>
    /// Grid position of the held card, where it flies back to.
    /// </summary>
    protected Vector3 firstPosition = new Vector3(0,0,0);

    #endregion

    #region Constructor
    public ShopManager(GameObject _gameObject)
    {
        gameObject = _gameObject;
        currentPage = 0;
    }
    #endregion

    #region Callback

    /// <summary>
    /// Play(false) destroys the cards and releases input but keeps currentPage, so Play(true)
    /// redraws the same page.
    /// </summary>
    public virtual void Play(bool isPlay)
    {
        if(isPlay)
        {
            DrawCards(currentPage);
        }
        else if(!isPlay)
        {
            for (int i = 0; i < cards.Count; i++)
                GameObject.Destroy(cards[i]);
            
            cards.Clear();

            blockedInput = false;
        }
    }

    public virtual void OnFlickNext()
    {
        // Flick paging stops at maxPage - 1, while swipes go up to maxPage.
        if (currentPage < maxPage - 1)
        {
            currentPage++;
            btNext.gameObject.SetActive(currentPage < maxPage -1);
            btPrev.gameObject.SetActive(currentPage > 0);
            DrawCards(currentPage);
        }
    }
    
    public virtual void OnFlickPrev()
    {
        if (currentPage > 0)
        {
            currentPage--;
            btNext.gameObject.SetActive(currentPage < maxPage -1);
            btPrev.gameObject.SetActive(currentPage > 0);
            DrawCards(currentPage);
        }
    }

    public virtual void DrawCards(int indexPage)
    {
    }

    public virtual void OnGUI()
    {
    }

    public virtual void Update()
    {
    }

    public virtual void OnMouseEnter(GameObject card)
    {
    }

    public virtual void OnMouseOver(GameObject card)
    {
    }

    public virtual void OnMouseDown(GameObject card)
    {
    }

    public virtual void OnMouseDrag(GameObject card)
    {
    }

    /// <summary>
    /// The first release on a still card holds it up in front of the camera; while one is held,
    /// only the same card is accepted and sends it back; a dragged card just returns to
    /// firstPosition. isDragged is cleared on every release.
    /// </summary>
    public virtual void OnMouseUp(GameObject card)
    {
        if(MenuManager.Instance.IsShowing)
            return;
        
        if(!blockedInput && !isDragged)
        {
            if (!sTween.IsMoving(card))
            {
                firstPosition = card.transform.position;

                card.transform.parent = Camera.main.transform;
                sTween.moveTo(card, 0.5f, 0.0f, CameraControl.GetShowCardPos());
                blockedInput = true;
                clickedLastCard = card;
            }
        }
        else if(blockedInput && clickedLastCard == card)
        {
            if(!sTween.IsMoving(card))
            {
                card.transform.parent = null;
                sTween.moveTo(card, 0.5f, 0.0f, firstPosition);
                blockedInput = false;
            }
        }
        else if(!blockedInput && isDragged)
            sTween.moveTo(card, 0.5f, 0.0f, firstPosition);
        isDragged = false;        
    }

    /// <summary>
    /// A left swipe moves to the next page.
    /// </summary>
    public virtual void OnSwipeLeft(float y)
    {
        if(!blockedInput && currentPage < maxPage) { 
            currentPage++;
            DrawCards(currentPage);
        }
    }

    public virtual void OnSwipeRight(float y)
    {
        if(!blockedInput && currentPage > 0) { 
            currentPage--;
            DrawCards(currentPage);
        }

    }
    #endregion        
}
