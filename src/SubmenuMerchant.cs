using UnityEngine;

public class SubmenuMerchant: MonoBehaviour 
{
	public GUIButton openButton
	{
		get { return openMenu; }
	}

	public OptionControl ButtonPack
	{
		get { return btPack; }
	}

	public OptionControl ButtonBuy
	{
		get { return btBuy; }
	}

	public OptionControl ButtonSell
	{
		get { return btSell; }
	}

	public OptionControl ButtonAuction
	{
		get { return btAuction; }
	}

	public OptionControl ButtonFrame
	{
		get { return btFrame; }
	}

	[SerializeField] private GUIButton openMenu;

	[SerializeField] private TweenRotation tweenMenu;
	
	[SerializeField] private OptionControl btPack;

	[SerializeField] private OptionControl btBuy;
	
	[SerializeField] private OptionControl btSell;

	[SerializeField] private OptionControl btAuction;

	[SerializeField] private OptionControl btFrame;

	private bool isShowing = false;

	void Start()
	{}

	void OnEnable()
	{}

	void OnDisable()
	{}

	void Update()
	{}

	public void Show()
	{
		// Each call flips the state, so Show both opens and closes the menu.
		isShowing = !isShowing;
		
		// The tween object is activated first because a tween on an inactive object does not play.
		if(!tweenMenu.gameObject.activeSelf)
			tweenMenu.gameObject.SetActive(true);
		
		if(isShowing)
			tweenMenu.PlayForward();
		else
			tweenMenu.PlayReverse();
	}
}
