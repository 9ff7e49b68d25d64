/*
 * Sends the entered email and password to HttpHandle.User.UpdateEmail when submit is clicked, then
 * shows the reply in an OK box, or a fixed success message when the reply is "ok".
 */
using UnityEngine;
using SimpleJSON;

public class AccountManager : MonoBehaviour {
	
	[SerializeField] UIInput email;
	[SerializeField] UIInput password;

	[SerializeField] GUIButton btSubmit;
	// Use this for initialization
	void Start () 
	{
		
	}
	
	/// <summary>
	/// The handler is attached only while the object is enabled.
	/// </summary>
	void OnEnable()
	{
		btSubmit.onClick += OnSubmit;
	}
	
	void OnDisable()
	{
		btSubmit.onClick -= OnSubmit;
	}
	
	void OnSubmit()
	{
		string onSuccess = "Your accout has been updated";
		HttpHandle.User.UpdateEmail(email.value,password.value,(result)=>
		                                                         {
			MessageBox.Show(MessageBox.MessageType.OK,string.Empty,result=="ok"?onSuccess:result,null,null,null);
			return;
		});
	}
	
	// Update is called once per frame
	void Update () 
	{
		
	}
}
