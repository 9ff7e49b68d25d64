using System;
using System.Collections.Generic;
using UnityEngine;
using biscuit;
using biscuit.Utils;
using UnityEngine.Purchasing;

public class StoreKitManager : MonoBehaviour
{
    public static System.Collections.Generic.List<StoreKitProduct> products = new System.Collections.Generic.List<StoreKitProduct>();
    public delegate void ProductListReceivedEventHandler (List<StoreKitProduct> productList);
    public delegate void ProductPurchasedEventHandler (string productIdentifier, string receipt, int quantity);
    public delegate void StoreKitErrorEventHandler (string error);
    public delegate void ValidateReceiptSuccessfulEventHandler ();

    // Instance
    public static StoreKitManager instance = null;

    public static event ProductPurchasedEventHandler purchaseSuccessful = null;
    public static event ProductListReceivedEventHandler productListReceived = null;
    public static event StoreKitErrorEventHandler productListRequestFailed = null;
    public static event StoreKitErrorEventHandler purchaseFailed = null;
    public static event StoreKitErrorEventHandler purchaseCancelled = null;
    public static event StoreKitErrorEventHandler receiptValidationFailed = null;
    public static event ValidateReceiptSuccessfulEventHandler receiptValidationSuccessful = null;

    [SerializeField] private GameObject container;
    [SerializeField] private UISprite background;
    [SerializeField] private ButtonSale firstItemSale;
    private int contentHeight = 400;

    private DeviceOrientation orientation;

    private bool isShowing = false;
    public static bool IsShowing
    {
        get
        {
            // Throws if read before any instance has run Awake.
            return instance.isShowing;
        }
    }

    /// <summary>
    /// Keeps one instance across scenes. A later copy is destroyed at once, so Init and the static
    /// product list are only set up by the first instance.
    /// </summary>
    void Awake()
    {
        Debug.Log("StoreKitManager Awake");
        if (instance == null)
        {
            // Initialize instance
            instance = this;

            // Initialize
            instance.Init();

            // Set GameObject name and make persistant between scenes
            gameObject.name = this.GetType().ToString();
            DontDestroyOnLoad(gameObject);
        }

        else
        {
            DestroyImmediate(gameObject);
        }
    }

    public void Start()
    {
        Debug.Log("StoreKitManager Start");
        AdjustOrientation();
        Debug.Log("StoreKitManager Start 2");
        Debug.Log("StoreKitManager Start 3");
    }

    public void Update()
    {
        // Only re-applies on a change. Orientations other than the two landscape ones are recorded
        // but leave the screen orientation as it is.
        if (orientation != Input.deviceOrientation)
        {
            AdjustOrientation();
        }
    }

    public void AdjustOrientation()
    {
        orientation = Input.deviceOrientation;
        switch (orientation)
        {
            case DeviceOrientation.LandscapeLeft:
                if (Screen.orientation != ScreenOrientation.LandscapeLeft)
                {
                    Screen.orientation = ScreenOrientation.LandscapeLeft;
                }
                break;

            case DeviceOrientation.LandscapeRight:
                if (Screen.orientation != ScreenOrientation.LandscapeRight)
                {
                    Screen.orientation = ScreenOrientation.LandscapeRight;
                }
                break;
        }
    }

    // Events for all native library calls sent back to Unity ///////////////////////////////////////////////////////////////////////////////////

    public void productPurchased (string returnValue)
    {
        Debug.Log ("StoreKitManager: productPurchased");

        // Expects "id|||receipt|||quantity". Empty pieces are dropped, so an empty receipt gives
        // fewer than 3 parts and is reported as a failure.
        string[] parsedReceipt = returnValue.Split(new string[] { "|||" }, StringSplitOptions.RemoveEmptyEntries);
        if (parsedReceipt.Length != 3)
        {
            if (purchaseFailed != null)
            {
                purchaseFailed("Could not parse receipt information: " + returnValue);
            }
        }
        else
        {
            string productIdentifier = parsedReceipt[0];
            string receipt = parsedReceipt[1];
            // A non-numeric quantity makes int.Parse throw here, so no purchase event is raised.
            int quantity = int.Parse(parsedReceipt[2]);

            // Validation is started before listeners hear of the purchase.
            GameManager.ValidateIPhoneIAP(receipt);

            if (purchaseSuccessful != null)
            {
                purchaseSuccessful(productIdentifier, receipt, quantity);
            }
        }
    }

    public void productPurchaseFailed (string error)
    {
        HeaderMenu.DisplayServerMessage(false);
        Debug.Log ("StoreKitManager: productPurchaseFailed");
        if (purchaseFailed != null)
        {
            purchaseFailed(error);
        }
    }

    public void productPurchaseCancelled (string error)
    {
        HeaderMenu.DisplayServerMessage(false);
        Debug.Log ("StoreKitManager: productPurchaseCancelled");
        if (purchaseCancelled != null)
        {
            purchaseCancelled(error);
        }
    }

    public void productsReceived (string productString)
    {
        Debug.Log ("StoreKitManager: productsReceived");
        // This local list shadows the static products field. The static list stays unchanged; only
        // listeners get the parsed list.
        List<StoreKitProduct> products = new List<StoreKitProduct>();

        // Products are split on four bars, one more than the three used inside a purchase string.
        string[] parsedProductData = productString.Split(new string[] { "||||" }, StringSplitOptions.RemoveEmptyEntries);
        for (int i = 0; i < parsedProductData.Length; i++)
        {
            products.Add(StoreKitProduct.productFromString(parsedProductData[i]));
        }

        if (productListReceived != null)
        {
            productListReceived(products);
        }
    }

    public void productsRequestDidFail (string error)
    {
        if (productListRequestFailed != null)
        {
            productListRequestFailed(error);
        }
    }

    public void validateReceiptFailed (string error)
    {
        if (receiptValidationFailed != null)
        {
            receiptValidationFailed(error);
        }
    }

    public void validateReceiptFinished (string statusCode)
    {
        // Only the exact string "0" counts as success. Any other value, including null, reports a
        // failure with the code attached.
        if (statusCode == "0")
        {
            if (receiptValidationSuccessful != null)
            {
                receiptValidationSuccessful();
            }
        }
        else
        {
            if(receiptValidationFailed != null)
            {
                receiptValidationFailed("Receipt validation failed with statusCode: " + statusCode);
            }
        }

    }

    public static void Show(System.Action calBack = null)
    {
        // Each call flips the state, so the same call both opens and closes the panel.
        instance.isShowing = !instance.isShowing;

        if (instance.isShowing)
        {
            instance.background.gameObject.SetActive(true);
            // tween down
            iTween.MoveTo(instance.container, iTween.Hash("position", new Vector3(0f, 0f, 0f), "time", .5f * Time.timeScale, "islocal", true, "onupdate", (System.Action<object>)(val => {
                // The alpha eases toward 1 a fraction per frame and may not reach it exactly
                // before the move ends.
                instance.background.color = new Color(0f, 0f, 0f, Mathf.Lerp(instance.background.color.a, 1f, Time.deltaTime * 10f));
            }), "onComplete", (System.Action)(() =>
            {
                if(calBack != null)
                {
                    calBack();
                }
            })));
        }
        else
        {
            // tween up
            iTween.MoveTo(instance.container, iTween.Hash("position", new Vector3(0f, -instance.GetHeightSize(), 0f), "time", .5f * Time.timeScale, "islocal", true, "onupdate", (System.Action<object>)(val => {
                instance.background.color = new Color(0f, 0f, 0f, Mathf.Lerp(instance.background.color.a, 0f, Time.deltaTime * 10f));
            }), "onComplete", (System.Action)(() =>
            {
                if (calBack != null)
                {
                    calBack();
                }
                // The background is hidden only after the callback, once the slide-up has
                // finished.
                instance.background.gameObject.SetActive(false);
            })));
        }
    }

    private float GetHeightSize()
    {
        // Distance to move the panel off screen. With contentHeight 400 and scale 1 this gives
        // 450; with scale 0.5 it gives 250.
        return contentHeight * transform.localScale.x + 50f;
    }

    private void Init()
    {
        StoreKitProduct product = new StoreKitProduct();
        product.currencySymbol = "$";
        product.number = 80;
        product.price = "0.99";
        product.productIdentifier = "woc.one";
        product.icon = "InAppGem1";
        product.description = "Pile of gems";
        products.Add(product);

        product = new StoreKitProduct();
        product.currencySymbol = "$";
        product.number = 180;
        product.price = "1.99";
        product.productIdentifier = "woc.two";
        product.icon = "InAppGem2";
        product.description = "Bag of gems";
        products.Add(product);

        product = new StoreKitProduct();
        product.currencySymbol = "$";
        product.number = 400;
        product.price = "4.99";
        product.productIdentifier = "woc.five";
        product.icon = "InAppGem3";
        product.description = "Pouch of gems";
        products.Add(product);

        product = new StoreKitProduct();
        product.currencySymbol = "$";
        product.number = 1000;
        product.price = "9.99";
        product.productIdentifier = "woc.ten";
        product.icon = "InAppGem4";
        product.description = "Bucket of gems";
        products.Add(product);

        product = new StoreKitProduct();
        product.currencySymbol = "$";
        product.number = 2500;
        product.price = "19.99";
        product.productIdentifier = "woc.twenty";
        product.icon = "InAppGem5";
        product.description = "Barrel of gems";
        products.Add(product);

        // The first product fills the existing button, which then serves as the template for the
        // rest. Product order therefore sets the layout order.
        firstItemSale.SetData(products[0]);
        firstItemSale.onButtonClick = OnChooseItem;

        for (var i = 1; i < products.Count; i++)
        {
            var it = Instantiate(firstItemSale).GetComponent<ButtonSale>();
            // Assigning parent this way keeps world scale, so the local scale is reset right
            // after.
            it.transform.parent = firstItemSale.transform.parent;
            it.transform.localScale = Vector3.one;
            // Buttons are spaced 266 units apart: x = 266, 532, 798, 1064.
            it.transform.localPosition = new Vector3(i * 266, 0f, 0f);
            it.SetData(products[i]);
            it.onButtonClick = OnChooseItem;
        }


        // Clicking the background toggles Show, which closes an open panel.
        background.GetComponent<GUIButton>().onClick = () =>
        {
            Show(null);
        };

        // Built from the same list, so index i matches products[i]. Items must be filled before
        // InitializePurchasing.
        Purchaser.Instance.iapItems = new IAPItem[products.Count];

        for (int i = 0; i < products.Count; i++)
        {
            Purchaser.Instance.iapItems[i] = new IAPItem
            {
                productID = products[i].productIdentifier,
                productType = ProductType.Consumable,
                value = products[i].number
            };
        }
        Purchaser.Instance.InitializePurchasing();
    }

    private void OnChooseItem(GameObject obj)
    {
        Debug.Log("you bought " + obj.name);

        if (Application.platform == RuntimePlatform.IPhonePlayer || Application.platform == RuntimePlatform.Android)
        {
            // The clicked object's name is passed as the product ID, so it has to match a
            // productIdentifier.
            Purchaser.Instance.BuyProduct(obj.name, OnSuccess);
        }
        else
        {
            // On other platforms the gems are granted directly from the button's data, without any
            // store purchase.
            var product = obj.GetComponent<ButtonSale>().GetData();
            OnSuccess(new IAPItem()
            {
                productID = product.productIdentifier,
                value = product.number
            });
        }
    }

    private void OnSuccess(IAPItem item)
    {
        HeaderMenu.ShowNotification("You bought gem package successfully");
        // Adds the package's gem count to the player's crystals, then refreshes the displayed user
        // info.
        GameManager.Instance.player.crystals += item.value;
        MenuManager.Instance.UpdateUserInfo(GameManager.Instance.player);
    }
}
