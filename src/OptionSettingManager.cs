/*
 * Runs the options popup, which is found or created under the UI root like the help popup and
 * destroyed on Hide. Tab buttons show one of four pages. The music and effect switches and the two
 * volume sliders write into SaveGameSetting. The speed slider snaps to four speeds, which drive
 * Time.timeScale and the saved speed preference. OnEnable subscribes the handlers, and Start then
 * loads the saved values into the controls.
 */
using UnityEngine;

public class OptionSettingManager : MonoBehaviour
{
	private static OptionSettingManager instance;

	public static OptionSettingManager Instance
	{
		get
		{
			if (instance == null)
			{
				var go = GameObject.Find("OptionSetting");
				if (go == null)
				{
					Debug.Log("UserStatus: creating game object...");
					go = Instantiate(Resources.Load("Popup/OptionSetting")) as GameObject;
					UIRoot r = FindObjectOfType(typeof(UIRoot)) as UIRoot;
					if (r != null)
						go.transform.parent = r.transform;
				}

				if (go == null)
				{
					Debug.LogError("HelpManager object not found!");
					return null;
				}
				go.name = "OptionSetting";
				instance = go.GetComponent<OptionSettingManager>();
			}
			return instance;
		}
	}

	[SerializeField]
	private GUIButton btClose;
	[SerializeField]
	private GUIButton btReset;
	[SerializeField]
	private OptionControl btWelcome;
	[SerializeField]
	private OptionControl btCardInfo;
	[SerializeField]
	private OptionControl btGameRule;
	[SerializeField]
	private OptionControl btSaveAcc;

	[SerializeField]
	private GameObject panelWelcome;
	[SerializeField]
	private GameObject panelGameRule;
	[SerializeField]
	private GameObject panelCardInfo;
	[SerializeField]
	private GameObject panelSaveAcc;

	[SerializeField]
	private UISlider sliderSpeed;

	[SerializeField]
	private SwitchControl switchBGM;
	[SerializeField]
	private SwitchControl switchSE;
	[SerializeField]
	private UISlider barBgmVolumeObject;
	[SerializeField]
	private UISlider barSeVolumeObject;

	void OnEnable()
	{
		btClose.onClick = () => {
			this.Hide();
		};
		btReset.onClick = () => {
			Debug.Log("RESET HELP TEXT");
		};
		btWelcome.OnClick = (sender, e) => {
			HideAllPanel();
			panelWelcome.SetActive(true);
		};
		btCardInfo.OnClick = (sender, e) => {
			HideAllPanel();
			panelCardInfo.SetActive(true);
		};
		btGameRule.OnClick = (sender, e) => {
			HideAllPanel();
			panelGameRule.SetActive(true);
		};
		btSaveAcc.OnClick = (sender, e) => {
			HideAllPanel();
			panelSaveAcc.SetActive(true);
		};
		switchBGM.OnClick += SwitchBGM_Click;
		switchSE.OnClick += SwitchSE_Click;
		sliderSpeed.onChange.Add( new EventDelegate(SliderGameSpeed_ChangeValue));
		barBgmVolumeObject.onChange.Add( new EventDelegate(SliderSound_ChangedValue));
		barSeVolumeObject.onChange.Add( new EventDelegate(SliderSound_ChangedValue));
	}

	private void SwitchSE_Click(SwitchControl sender, System.EventArgs arg)
	{
		// The switch holds the negation of the setting, so a switch that is on disables effects.
		// Only the music handler dispatches a change notice.
		SaveGameSetting.EnableSE = !sender.Value;
	}

	private void SwitchBGM_Click(SwitchControl sender, System.EventArgs arg)
	{
		SaveGameSetting.EnableBGM = !sender.Value;
		SaveGameSetting.DispatchChangeSoundSetting();
	}

	void Start()
	{
		// Opens the profile panel alongside the options, creating it if it is absent.
		UserStatus.Instance.Show();

		// Stored volumes are 0 to 100; sliders are 0 to 1.
		// Both are read first: setting one slider saves the other slider's value too.
		float bgm = SaveGameSetting.ValueBGM / 100f, se = SaveGameSetting.ValueSE / 100f;
		barBgmVolumeObject.value = bgm;
		barSeVolumeObject.value = se;
		// Each speed goes on its stop: 0.5 on 0, 1 on 1/3, 2 on 2/3, 3 on 1.
		sliderSpeed.value = GameManager.Instance.gameSpeed < 1f ? 0f : GameManager.Instance.gameSpeed / 3f;
		// The switches hold the negation of the saved settings.
		switchBGM.UpdateState(!SaveGameSetting.EnableBGM);
		switchSE.UpdateState(!SaveGameSetting.EnableSE);
	}

	private void HideAllPanel()
	{
		panelWelcome.SetActive(false);
		panelGameRule.SetActive(false);
		panelCardInfo.SetActive(false);
		panelSaveAcc.SetActive(false);
	}

	public void Show()
	{
		// Same placement as the help popup: the root's layer, the local origin and unit scale
		// under the current parent.
		this.gameObject.SetLayer(this.transform.root.gameObject.layer);
		this.transform.localPosition = Vector3.zero;
		this.transform.localScale = Vector3.one;
	}

	public void Hide()
	{
		// After destruction, Instance builds a new popup on next access, and OnEnable and Start
		// run again for it.
		Destroy(this.gameObject);
		MenuManager.Instance.HideHeader();
	}

	/// <summary>
	/// Scales the slider to 0..100 and snaps it to the nearest of four stops spaced 33.33 apart; a
	/// stop is taken when the value lies within 16.67 of it. Example: slider 0.6 gives 60, which is
	/// 6.67 from 66.67, so the thumb moves to 0.667 and the speed becomes 2.
	/// </summary>
	public void SliderGameSpeed_ChangeValue()
	{
		float gameSpeed = 1f;

		Debug.Log("slider " + sliderSpeed.value);

		float range = 100f / 3f;
		float halfRange = range / 2f;
		float value = sliderSpeed.value * 100;
		Debug.Log("Value: " + value + "Range " + range + "   ->  " + halfRange);

		if (Mathf.Abs(0 - value) < halfRange)
		{
			sliderSpeed.value = 0f;
			gameSpeed = 0.5f;
		}
		else if (Mathf.Abs((range) - value) < halfRange)
		{
			sliderSpeed.value = range / 100;
			gameSpeed = 1f;
		}
		else if (Mathf.Abs((range * 2) - value) < halfRange)
		{
			sliderSpeed.value = (range * 2) / 100;
			gameSpeed = 2f;
		}
		else
		{
			sliderSpeed.value = 1;
			gameSpeed = 3f;
		}

		// Only a new speed is applied and saved. The speed preference, GameManager's copy and
		// Time.timeScale are updated together, so moving the thumb within one stop's band writes
		// nothing.
		if (gameSpeed != GameManager.Instance.gameSpeed)
		{
			PlayerPrefs.SetFloat("speed", gameSpeed);
			GameManager.Instance.gameSpeed = gameSpeed;
			Time.timeScale = gameSpeed;
		}
	}

	/// <summary>
	/// Either slider saves both volumes, floored to whole percent, so 0.999 stores 99. One change
	/// notice then goes out.
	/// </summary>
	private void SliderSound_ChangedValue()
	{
		SaveGameSetting.ValueBGM = Mathf.FloorToInt(barBgmVolumeObject.value * 100f);
		SaveGameSetting.ValueSE = Mathf.FloorToInt(barSeVolumeObject.value * 100f);
		SaveGameSetting.DispatchChangeSoundSetting();
	}
}
