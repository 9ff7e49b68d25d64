/*
 * Sends two encrypted requests to award.php on start: one asks the server for the award and only
 * logs its reply, the other reads the current gold and crystal counts into static fields. Instance
 * looks up a scene object named "Award", which must exist. Both coroutines run at the same time,
 * and either may finish first.
 */
using UnityEngine;
using System.Collections;

public class Award : MonoBehaviour {
	// Singleton instance
	private static Award _instance=null;

    public static int currentGold = 0;
    public static int currentCrystal = 0;

	public static Award Instance
	{
		get
		{
			if(_instance==null)
			{
				GameObject gameObject = GameObject.Find("Award");
				_instance = gameObject.GetComponent<Award>();
			}

			return _instance;
		}
	}	
	void Awake()
	{
	}
	void Start () {	// request rewards
		StartCoroutine(RequestAward());
        StartCoroutine(GetCurrentAward());
    }

	void Update () {
	}
    // request the rewards

    IEnumerator RequestAward()
    {
        string formData = GameManager.GetFormData();
        // The form data is newline-separated lines; it is encrypted, URL-escaped and sent as the
        // edata query parameter.
        formData += ("action=Award\n");
        Debug.Log(formData);
        string postUrl = GameManager.url + "/award.php?edata=" + WWW.EscapeURL(GameManager.aes_encrypt(formData));
        HeaderMenu.DisplayServerMessage(true);
        WWW www = new WWW(postUrl);
        yield return www;
        HeaderMenu.DisplayServerMessage(false);
        string response = GameManager.aes_decrypt(www.text);
        Debug.Log(response);
    }
    IEnumerator GetCurrentAward()
    {
        string formData = GameManager.GetFormData();
        formData += ("action=GetCurrentAward\n");
        Debug.Log(formData);
        string postUrl = GameManager.url + "/award.php?edata=" + WWW.EscapeURL(GameManager.aes_encrypt(formData));
        HeaderMenu.DisplayServerMessage(true);
        WWW www = new WWW(postUrl);
        yield return www;
        HeaderMenu.DisplayServerMessage(false);
        // On a network error the counts keep their previous values.
        if (www.error == null)
        {
            string response = GameManager.aes_decrypt(www.text);
            Debug.Log(response);
            // The reply is expected as "gold;;;crystal", e.g. "120;;;5" gives 120 and 5; IndexOf >
            // 0 also rejects a reply that starts with the separator.
            if (response.IndexOf(";;;") > 0)
            {
                string[] results = response.Split(new string[] { ";;;" }, System.StringSplitOptions.None);
                // A value that does not parse sets the field to 0.
                int.TryParse(results[0], out currentGold);
                int.TryParse(results[1], out currentCrystal);
            }
        }
    }
}
