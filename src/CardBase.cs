/*
 * Holds one card's game state and keeps its 3D card object in step with it. SetCard resets the
 * stats and creates the card's script through CardFactory. InitParam fills the stats from
 * GameManager.lstCardData. SetObject attaches the CardObject prefab and calls SetCharacter, which
 * pushes the picture, frame, name, description, cost, health and attack onto it. The integer stats
 * live either in the EncryptedData store or in plain backing fields, depending on data.enabled.
 * All label and texture updates are skipped while no gameObject is attached, so the stats can be
 * used without a scene object.
 */
using UnityEngine;
using System;
using System.IO;
using System.Xml.Serialization;

public class CardBase
{
    /// <summary>
    /// Scene object of the attached CardObject. It stays null until SetObject runs, and every
    /// visual update checks it first.
    /// </summary>
    public GameObject gameObject;

    /// <summary>
    /// Set together with gameObject in SetObject. Label updates read it only after gameObject is
    /// found non-null.
    /// </summary>
    protected CardObject cardObject;

    /// <summary>
    /// Created in SetCard(int). InitParam needs it to exist before it runs.
    /// </summary>
    public SpecificCard cardScript;

    /// <summary>
    /// Child transforms found by name in SetObject. They are null if the prefab lacks children with
    /// those names.
    /// </summary>
    protected Transform cardFront;
    protected Transform cardBack;
 
    public bool isPlayedFaceDown;
    public bool isHighlighted;
    public bool isExhausted;
    public bool isAbilityExhausted;
    public bool isDefender;
    public bool isItemCard;
    public int attackCount;  // For Haste

    public int frozenCountdown;
    public int stonedCountdown;
    public int distractedCountdown;
    public int ambushCountdown;
    public int stealthCountdown;
    public bool isOnFire = false;

    public bool summonedAlready;
    public bool isPoisoned;
    public bool isCrippled;

    public bool isCanAttack = true;
    public bool isCanDefend = true;
    public bool isCanHarmed = true;
    public bool isCanBeAttacked = true;
    protected bool isCanBeTargeted = true;

    /// <summary>
    /// Both are reset to false and 0 on every SetCard(int).
    /// </summary>
    protected bool isDying;
    protected float deathDelay;

    /// <summary>
    /// Side 0 is named as the player's card in SetCard(int, int); any other value is named as the
    /// enemy's.
    /// </summary>
    public int ownerSide;
    /// <summary>
    /// -1 means no owner yet. Only the first SetCard(int, int) replaces it, so later changes of
    /// ownerSide keep the first side here.
    /// </summary>
    public int originalOwner = -1;

    /// <summary>
    /// Backing fields used only while data.enabled is false. Enabling or disabling the store does
    /// not copy values between the two places in this class.
    /// </summary>
    private int _cardNumber;
    public CardTypeEnum cardType;
    private int _castCost;
    private int _maxHealth;
    private int _curHealth;
    private int _durability;
    private int _defense;
    private int _attack;
    private int _baseAttack;
    public int originalAttack;
    private int _baseHealth;
    private int _shadowEnergy;
    public AttackTypeEnum attackType;

    /// <summary>
    /// While enabled, each stat property reads and writes through this store, keyed by its EVID
    /// member.
    /// </summary>
    public EncryptedData data = new EncryptedData();

    /// <summary>
    /// Each member is a distinct key into data. Only the fact that they differ matters to the
    /// properties below.
    /// </summary>
    enum EVID
    {
        cardNumber = 412,
        castCost = 12,
        maxHealth = 32,
        curHealth = 94,
        durability = 74,
        defense = 842,
        attack = 162,
        shadowEnergy = 126,

        baseAttack = 743,
        baseHealth  = 472,
    }

    /// <summary>
    /// All ten stat properties follow this pattern: they use the store key when data.enabled is
    /// true, otherwise the private field.
    /// </summary>
    public int cardNumber
    {
        get
        {
            if (data.enabled)
            {
                return data.GetInt((int)EVID.cardNumber);
            }
            else
            {
                return _cardNumber;
            }
        }
        set
        {
            if (data.enabled)
            {
                data.SetInt((int)EVID.cardNumber, value);
            }
            else
            {
                _cardNumber = value;
            }
        }
    }
    public int castCost
    {
        get
        {
            if (data.enabled)
            {
                return data.GetInt((int)EVID.castCost);
            }
            else
            {
                return _castCost;
            }
        }
        set
        {
            if (data.enabled)
            {
                data.SetInt((int)EVID.castCost, value);
            }
            else
            {
                _castCost = value;
            }
        }
    }
    public int maxHealth
    {
        get
        {
            if (data.enabled)
            {
                return data.GetInt((int)EVID.maxHealth);
            }
            else
            {
                return _maxHealth;
            }
        }
        set
        {
            if (data.enabled)
            {
                data.SetInt((int)EVID.maxHealth, value);
            }
            else
            {
                _maxHealth = value;
            }
        }
    }
    public int curHealth
    {
        get
        {
            if (data.enabled)
            {
                return data.GetInt((int)EVID.curHealth);
            }
            else
            {
                return _curHealth;
            }
        }
        set
        {
            if (data.enabled)
            {
                data.SetInt((int)EVID.curHealth, value);
            }
            else
            {
                _curHealth = value;
            }
        }
    }
    public int durability
    {
        get
        {
            if (data.enabled)
            {
                return data.GetInt((int)EVID.durability);
            }
            else
            {
                return _durability;
            }
        }
        set
        {
            if (data.enabled)
            {
                data.SetInt((int)EVID.durability, value);
            }
            else
            {
                _durability = value;
            }
        }
    }
    public int defense
    {
        get
        {
            if (data.enabled)
            {
                return data.GetInt((int)EVID.defense);
            }
            else
            {
                return _defense;
            }
        }
        set
        {
            if (data.enabled)
            {
                data.SetInt((int)EVID.defense, value);
            }
            else
            {
                _defense = value;
            }
        }
    }
    public int attack
    {
        get
        {
            if (data.enabled)
            {
                return data.GetInt((int)EVID.attack);
            }
            else
            {
                return _attack;
            }
        }
        set
        {
            if (data.enabled)
            {
                data.SetInt((int)EVID.attack, value);
            }
            else
            {
                _attack = value;
            }
        }
    }
    public int baseAttack
    {
        get
        {
            if (data.enabled)
            {
                return data.GetInt((int)EVID.baseAttack);
            }
            else
            {
                return _baseAttack;
            }
        }
        set
        {
            if (data.enabled)
            {
                data.SetInt((int)EVID.baseAttack, value);
            }
            else
            {
                _baseAttack = value;
            }
        }
    }
    public int baseHealth
    {
        get
        {
            if (data.enabled)
            {
                return data.GetInt((int)EVID.baseHealth);
            }
            else
            {
                return _baseHealth;
            }
        }
        set
        {
            if (data.enabled)
            {
                data.SetInt((int)EVID.baseHealth, value);
            }
            else
            {
                _baseHealth = value;
            }
        }
    }
    public int shadowEnergy
    {
        get
        {
            if (data.enabled)
            {
                return data.GetInt((int)EVID.shadowEnergy);
            }
            else
            {
                return _shadowEnergy;
            }
        }
        set
        {
            if (data.enabled)
            {
                data.SetInt((int)EVID.shadowEnergy, value);
            }
            else
            {
                _shadowEnergy = value;
            }
        }
    }
    /// <summary>
    /// Raw ability text. SetDescription rewrites it for display but does not change this value.
    /// </summary>
    public string description { get; set; }
    public string name { get; set; }
    public string type { get; set; }  // Ally, Weapon, Ability etc...

    /// <summary>
    /// Written by SetFrame. It starts at 1 until a frame is applied.
    /// </summary>
    int _frameNumber = 1;
    public int frameNumber
    {
        get { return _frameNumber; }
        set { _frameNumber = value; }
    }

    /// <summary>
    /// Sets the owner before the stats. When an object is attached, it names it "Player card 12"
    /// for side 0 with card 12, or "Enemy card 12" otherwise.
    /// </summary>
    public void SetCard(int cardNo, int side)
    {
        ownerSide = side;
        if (originalOwner == -1)
            originalOwner = ownerSide;
        SetCard(cardNo);
        if (gameObject != null)
        {
            if (side == 0)
                gameObject.name = "Player card " + cardNo;
            else
                gameObject.name = "Enemy card " + cardNo;
        }
    }

    /// <summary>
    /// Resets the card to neutral values: cost 999, zero health and attack, Resource type, Sword
    /// attack. It then updates the labels for real card numbers.
    /// </summary>
    protected virtual void SetCard(int cardNo)
    {
        // A new script object replaces any earlier one on every call.
        cardScript = CardFactory.Create(cardNo);
        isDying = false;
        deathDelay = 0;

        cardNumber = cardNo; 
        castCost = 999;
        maxHealth = 0;
        curHealth = 0;
        attack = 0;

        cardType = CardTypeEnum.Resource;
        attackType = AttackTypeEnum.Sword;

        // A card number of 0 or less copies the back's shared material onto the front, so both
        // faces show the back.
        if (cardNo <= 0)
        {
            if (cardFront != null)
                cardFront.GetComponent<Renderer>().sharedMaterial = cardBack.GetComponent<Renderer>().sharedMaterial;
        }
        else
        {
            isItemCard = (cardType == CardTypeEnum.Armor) || (cardType == CardTypeEnum.Weapon);
            // Goes through the label setters rather than the fields, so an attached object's
            // health and attack text is refreshed.
            SetHealth(maxHealth);
            SetAttack(attack);
        }
    }

    /// <summary>
    /// Classifies cardNo by range: 0 or less is Resource, 1–20 Hero, 21–60 Ally, 61–160 Ability,
    /// 161–180 Armor, above 180 Weapon. For example, 170 gives Armor and 181 gives Weapon.
    /// </summary>
    protected void InitParam(int cardNo)
    {
        if (cardNo <= 0)
            cardType = CardTypeEnum.Resource;
        else if (cardNo <= 20)
            cardType = CardTypeEnum.Hero;
        else if (cardNo <= 60)
            cardType = CardTypeEnum.Ally;
        else if (cardNo <= 160)
            cardType = CardTypeEnum.Ability;
        else if (cardNo <= 180)
            cardType = CardTypeEnum.Armor;
        else
            cardType = CardTypeEnum.Weapon;
        // The as-cast gives null for any instance that is not a WarriorCard.
        cardScript.parent = this as WarriorCard;
        cardScript.Init();

        // If no record matches the id, the stats keep their current values and only the base
        // snapshot below is taken.
        CardEntity vo = GameManager.lstCardData.Find(o => o.id == cardNo);
        if (vo != null)
        {
            castCost = vo.cost;
            attack = vo.atk;
            maxHealth = vo.health;
            description = vo.ability;
            name = vo.name;
            type = vo.card_type;
            // Weapons take durability from the health column. Armor takes durability from the
            // attack column and defense from the health column, after attack and maxHealth were
            // already filled from those same columns.
            if (cardType == CardTypeEnum.Weapon)
            {
                attack = vo.atk;
                durability = vo.health;
            }
            else if (cardType == CardTypeEnum.Armor)
            {
                durability = vo.atk;
                defense = vo.health;
            }
        }

        // Snapshots the loaded values as the card's base stats. This must run after the lookup, or
        // the bases would hold the SetCard defaults.
        baseAttack = attack;
        originalAttack = this.attack;
        baseHealth = maxHealth;
    }

    /// <summary>
    /// Links both ways, so CardObject.Update can reach this card. A null argument leaves the
    /// current link unchanged.
    /// </summary>
    public void SetObject(CardObject obj)
    {
        if (obj != null)
        {
            cardObject = obj;
            obj.cardScript = this;
            gameObject = obj.gameObject;
            cardFront = gameObject.transform.Find("Card Front");
            cardBack = gameObject.transform.Find("Card Back");
            // Needs cardObject already set, because SetCharacter writes to its labels.
            SetCharacter();
        }
    }

    /// <summary>
    /// Stores the value even without an attached object. With zero maxHealth the health label is
    /// hidden whatever curHealth is.
    /// </summary>
    public void SetHealth(int health)
    {
        curHealth = health;
        if (gameObject != null)
        {
            TMPro.TextMeshPro healthLabel = cardObject.Health;
            if (healthLabel)
            {
                if (maxHealth == 0)
                    healthLabel.gameObject.SetActive(false);
                else
                {
                    healthLabel.gameObject.SetActive(true);
                    healthLabel.GetComponent<TMPro.TextMeshPro>().text = curHealth.ToString();
                }
            }
        }
    }

    /// <summary>
    /// Negative attack is stored as 0.
    /// </summary>
    public void SetAttack(int newAttack)
    {
        attack = newAttack;
        if (attack < 0)
            attack = 0;

        // A Hero with shadow energy keeps its old attack label. The stored attack is still updated
        // above.
        if (cardType == CardTypeEnum.Hero && shadowEnergy > 0)
            return;
        if (gameObject != null)
        {
            TMPro.TextMeshPro attackLabel = cardObject.Attack;
            if (attackLabel)
            {
                // Allies and Weapons always show the number, including 0, since a negative value
                // is shown as 0. Other types hide the label at 0 or below.
                if (newAttack <= 0 && cardType != CardTypeEnum.Ally && cardType != CardTypeEnum.Weapon)
                {
                    attackLabel.gameObject.SetActive(false);
                }
                else
                {
                    int str2Show = newAttack;
                    if (str2Show < 0)
                        str2Show = 0;

                    attackLabel.gameObject.SetActive(true);
                    attackLabel.GetComponent<TMPro.TextMeshPro>().text = str2Show.ToString();
                }
            }
        }
    }

    /// <summary>
    /// Shows the given cost, floored at 0. Heroes never show a cost.
    /// </summary>
    void SetCost(int newAttack)
    {
        if (gameObject != null)
        {
            TMPro.TextMeshPro attackLabel = cardObject.Cost;
            if (attackLabel)
            {
                if (cardType == CardTypeEnum.Hero)
                {
                    attackLabel.gameObject.SetActive(false);
                }
                else
                {
                    int str2Show = newAttack;
                    if (str2Show < 0)
                        str2Show = 0;

                    attackLabel.gameObject.SetActive(true);
                    attackLabel.text = str2Show.ToString();
                }
            }
        }
    }

    /// <summary>
    /// Clamps to 0–10 before storing. For example, 14 is stored as 10 and loads
    /// "cards/energy/energy10".
    /// </summary>
    public void SetShadowEnergy(int newEnergy)
    {
        shadowEnergy = newEnergy;
        if (shadowEnergy < 0)
            shadowEnergy = 0;
        if (shadowEnergy > 10)
            shadowEnergy = 10;
        if (gameObject != null)
        {
            MeshRenderer attackLabel = cardObject.Stamina;
            if (attackLabel)
            {
                // Heroes always show the energy icon, even at 0.
                if (shadowEnergy <= 0 && cardType != CardTypeEnum.Hero)
                {
                    attackLabel.gameObject.SetActive(false);
                }
                else
                {
                    int str2Show = shadowEnergy;
                    if (str2Show < 0)
                        str2Show = 0;
                    if (str2Show > 10)
                        str2Show = 10;

                    attackLabel.gameObject.SetActive(true);

                    var file = "cards/energy/energy" + str2Show;

                    Texture texture = Resources.Load(file) as Texture;
                    attackLabel.GetComponent<Renderer>().material.mainTexture = texture;
                }
            }
        }
    }

    /// <summary>
    /// Needs cardObject set, because SetIdentity and the label setters use it without a null check.
    /// </summary>
    public void SetCharacter()
    {
        if (cardNumber > 0 && cardFront != null)
        {
            // Zero-pads to three digits: card 7 loads "Cards/woc007" and shows "Warrior 007/200"
            // below.
            string img = string.Format("Cards/woc{0:000}", cardNumber);
            Texture cardImage = ResourceManager.Load<Texture>(img);
            cardFront.GetComponent<Renderer>().material.mainTexture = cardImage;
        }

        // Uses the current player's frame setting from GameManager.
        SetFrame(GameManager.Instance.player.frame);
        cardObject.SetIdentity(name, type, string.Format("Warrior {0:000}/200", cardNumber));
        SetDescription(description);
        SetCost(castCost);
        // Shows maxHealth, so a damaged card redrawn here shows full health text while curHealth
        // is set to maxHealth.
        SetHealth(maxHealth);
        SetAttack(attack);
    } // end of method 

    /// <summary>
    /// The path combines frame, numeric card type and 2 for Bow or 1 otherwise. For example, frame
    /// 3 on a Bow Weapon gives "Frame/frame3_&lt;type&gt;_2".
    /// </summary>
    public void SetFrame(int frame)
    {
        if (!gameObject) return;
        frameNumber = frame;
        Transform frameGameObj = gameObject.transform.Find("Card Frame");
        Texture tex = Resources.Load<Texture>(string.Format("Frame/frame{0}_{1}_{2}", frame, (int)cardType, attackType == AttackTypeEnum.Bow ? 2: 1));
        // If no such texture exists, the frame keeps its current texture.
        if (tex != null)
        {
            frameGameObj.GetComponent<Renderer>().material.mainTexture = tex;
        }
    }

    /// <summary>
    /// 处理描述
    /// </summary>
    void SetDescription(string des)
    {
        // Formats the ability text: it strips quotes, turns '#' into commas, puts each "SE:"/"RS:"
        // marker on its own line, wraps lines at about 35 characters, swaps the markers for icons,
        // and bolds keywords.
        if (!gameObject || des == null) return;
        CardObject cardObject = gameObject.GetComponent<CardObject>();
        Transform go = gameObject.transform.Find("Description");

        des = des.Replace("\"", string.Empty).Replace("#", ",");

        int idx = des.IndexOf("SE:");
        // Inserts the newline before the digit that comes before the marker. For "Draw a card
        // 2SE:", "SE:" is at 13, so "\n" goes in at 12, giving "Draw a card \n2SE:". A marker at
        // index 0 or 1 is left in place.
        if (idx - 1 > 0)
        {
            des = des.Insert(idx - 1, "\n");
        }

        // Searches for "RS:" after the "SE:" marker when one was found, otherwise from the start.
        idx = des.IndexOf("RS:", idx > 0 ? idx + 3 : 0);

        if (idx - 1 > 0)
        {
            des = des.Insert(idx - 1, "\n");
        }

        string[] arr = des.Split(new string[] { "\n" }, System.StringSplitOptions.None);

        for (int i = 0; i < arr.Length; i++)
        {
            // Wraps each line separately, so the marker breaks inserted above are kept.
            arr[i] = BreakText(arr[i], 35);
        }

        des = string.Join("\n", arr);

        // Energy before cost. Each call finds its marker in the already-wrapped text, so the
        // icon's vertical offset matches the final line count.
        des = GenIconText(cardObject.Stamina, des, "SE:");
        des = GenIconText(cardObject.Resource, des, "RS:");

        // Plain replacement, so a keyword inside a longer word is bolded too.
        string[] bolds = { "ambush", "Ambush", "stealth", "Stealth", "haste", "Haste", "protector", "Protector" };
        foreach (var k in bolds)
        {
            des = des.Replace(k, string.Format("<b>{0}</b>", k));
        }

        go.GetComponentInChildren<TextMesh>().text = des;
    }

    /// <summary>
    /// Counts characters since the last break. At the first space after more than maxInLine
    /// characters, it inserts "\n" after the space. Setting num to -1 makes the inserted newline
    /// count as 0, so counting restarts on the next line.
    /// </summary>
    string BreakText(string des, int maxInLine)
    {
        int num = 0;
        for (int i = 0; i < des.Length; i++)
        {
            num++;
            if (des[i] == ' ' && num > maxInLine)
            {
                des = des.Insert(i + 1, "\n");
                num = -1;
            }
        }
        return des;
    }

    /// <summary>
    /// Replaces a one-digit prefix plus key (such as "2SE:") with four spaces. It moves the icon
    /// mesh down by 1.75 per preceding line, loads the matching energy or cost texture, and shows
    /// the mesh.
    /// </summary>
    string GenIconText(MeshRenderer mesh, string des, string key = "")
    {
        int index = des.IndexOf(key);

        if (index > 0)
        {
            float offset = 1.75f;
            // Subtracts the code of '0' to turn the digit before the key into a number. Non-digits
            // fall outside the check below.
            int number = des[index - 1] - 48;

            // Only digits 0 through 8 pass, and a key at index 0 is never processed.
            if (number >= 0 && number < 9)
            {
                string s = des.Substring(index - 1, 1 + key.Length);
                string defStr = "    ";
                // Replace changes every occurrence of this exact digit and key, not only the
                // first.
                des = des.Replace(s, defStr);
                // Continuing "Draw a card \n2SE:": index is 14 and one newline comes before it, so
                // z moves by 1.75. The shift is added to the current position, so repeated calls
                // add up.
                mesh.transform.localPosition += new Vector3(0, 0, CountChar(des, "\n", 0, index) * offset);

                if (key.StartsWith("SE"))
                {
                    mesh.material.mainTexture = Resources.Load<Texture>("cards/energy/energy" + number);
                }
                else
                {
                    mesh.material.mainTexture = Resources.Load<Texture>("cards/cost/cost" + number);
                }

                mesh.gameObject.SetActive(true);
            }
        }

        return des;
    }

    /// <summary>
    /// Counts occurrences of key in source from 'from' through 'to' inclusive, as the number of
    /// split pieces minus one.
    /// </summary>
    int CountChar(string source, string key, int from, int to)
    {
        string temp = source.Substring(from, to - from + 1);
        string[] arr = temp.Split(new string[] { key }, System.StringSplitOptions.None);
        if (arr == null)
            return 0;
        return arr.Length - 1;
    }

    /// <summary>
    /// Called every frame by CardObject.Update with Time.deltaTime. It does nothing here, so
    /// subclasses add per-frame behaviour.
    /// </summary>
    public virtual void Update(float deltaTime)
    {
    }

    public CardBase Clone()
    {
        // A shallow copy: the clone shares the same data store, script and scene objects. The cast
        // gives null for anything that is not a WarriorCard.
        return this.MemberwiseClone() as WarriorCard;
    }
}
