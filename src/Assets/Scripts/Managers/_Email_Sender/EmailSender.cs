/*
 * Opens the device mail client with a mailto link to support. The subject is filled in, and the
 * body holds the app version, device model and OS.
 */
using UnityEngine;

public class EmailSender : MonoBehaviour {

	public void SendEmail (){
		string email = "support@game-studio.example";
		string subject = MyEscapeURL("Shell Splash Support");
		string body = MyEscapeURL("RenveMex Games, \n\n\n\n----------------------------\nShell Splash Version: "+Application.version+"\nModel: "+SystemInfo.deviceModel+"\nOS: "+SystemInfo.operatingSystem+"\n");
		Application.OpenURL("mailto:" + email + "?subject=" + subject + "&body=" + body);
	}
	string MyEscapeURL (string url)
	{
		// EscapeURL turns spaces into '+', which mailto links do not read as spaces, so they
		// become %20.
		return WWW.EscapeURL(url).Replace("+","%20");
	}
}
