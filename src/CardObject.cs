/*
 * Unity component on a card prefab that exposes its text labels and icon renderers to CardBase. It
 * relays engine callbacks back to game code. CardBase.SetObject links the two both ways, and
 * Update then forwards each frame's time to that card. Mouse events go by SendMessage to the
 * manager object set with SetManager. Mouse-up also notifies the ICardEvent given to SetAction
 * first.
 */
using UnityEngine;
using TMPro;

public class CardObject : MonoBehaviour
{
    /// <summary>
    /// Serialized references set up on the prefab. CardBase reads the private ones through the
    /// read-only properties below.
    /// </summary>
    [SerializeField]
    public TextMeshPro fullName;
    [SerializeField]
    public TextMeshPro typeName;
    [SerializeField]
    private TextMeshPro cost;
    [SerializeField]
    private TextMeshPro attack;
    [SerializeField]
    private TextMeshPro health;
    [SerializeField]
    private TextMeshPro identifer;
    [SerializeField]
    private MeshRenderer stamina;
    [SerializeField]
    private MeshRenderer resource;

    ICardEvent cardEvent;

    public CardBase cardScript;

    /// <summary>
    /// Optional receiver of mouse messages. While unset, mouse events other than mouse-up's
    /// cardEvent call do nothing.
    /// </summary>
    GameObject manager;

    public TextMeshPro Cost
    {
        get { return cost; }
    }

    public TextMeshPro Attack
    {
        get { return attack; }
    }

    public TextMeshPro Health
    {
        get { return health; }
    }

    //For standard card
    public TextMeshPro Identifer
    {
        get { return identifer; }
    }
    public MeshRenderer Stamina { get { return stamina; } }
    public MeshRenderer Resource { get { return resource; } }

    // Use this for initialization
    public void Start()
    {
        // Exhaustion markers start hidden. Only one face stays visible, chosen by whether the card
        // is rotated about 180 degrees on z.
        HideTransform("AbilityExhausted");
        HideTransform("AbilityExhaustedFull");
        if (Mathf.Abs(gameObject.transform.localEulerAngles.z - 180f) < 0.1f)
            HideTransform("Card Front");
        else
            HideTransform("Card Back");
    }

    private void HideTransform(string transformName)
    {
        Transform Card1 = transform.Find(transformName);
        if (Card1)
            Card1.gameObject.SetActive(false);
    }

    public void SetColor(Color color)
    {
        Transform Card1 = transform.Find("Card Front");
        // Renderer.materials gives per-renderer material instances, so the tint affects only this
        // card's front.
        foreach (Material m in Card1.GetComponent<Renderer>().materials)
        {
            m.color = color;
        }
    }

    /// <summary>
    /// Forwards per-frame time only after SetObject has linked a card.
    /// </summary>
    void Update()
    {
        if (cardScript != null)
            cardScript.Update(Time.deltaTime);
    }

    void OnMouseDown()
    {
        if (manager)
            manager.SendMessage("OnMouseDown", gameObject);
    }

    void OnMouseDrag()
    {
        if (manager)
            manager.SendMessage("OnMouseDrag", gameObject);
    }

    void OnMouseOver()
    {
        if (manager)
            manager.SendMessage("OnMouseOver", gameObject);
    }

    void OnMouseEnter()
    {
        if (manager)
            manager.SendMessage("OnMouseEnter", gameObject);
    }

    void OnMouseUp()
    {
        // The click callback runs before the manager receives the mouse-up message.
        if (cardEvent != null)
            cardEvent.CardClick(cardScript);

        if (manager)
            manager.SendMessage("OnMouseUp", gameObject);
    }

    public void SetManager(GameObject mgr)
    {
        manager = mgr;
    }

    public void SetAction(ICardEvent cardEvent)
    {
        this.cardEvent = cardEvent;
    }

    /// <summary>
    /// Writes name, type and identifier text. CardBase passes an identifier such as "Warrior
    /// 007/200".
    /// </summary>
    public void SetIdentity(string name, string type, string identifer)
    {
        fullName.text = name;
        typeName.text = type;
        this.identifer.text = identifer;        
    }
}
