// Stand-in for the phone's native side (not a real one): ads, billing, sign-in and game services,
// sharing, the microphone opt-out and quitting. It prints one line for each request and answers a
// status. Billing always answers unpaid unless a test itself sets purchasesPaid.
using System.Collections.Generic;
using UnityEngine;

public static class PhoneSide
{
	public static bool isUserSignedIn;
	public static bool isMicOn;
	public static bool purchasesPaid;
	/// <summary>Every request received, as "type id" (the type alone where the id is empty).</summary>
	public static readonly List<string> requests = new List<string>();

	public static void Reset()
	{
		isUserSignedIn = isMicOn = purchasesPaid = false;
		requests.Clear();
	}

	public static string Request(string type, string id)
	{
		string request = type + (id == "" ? "" : " " + id);
		requests.Add(request);
		string status = "true";
		switch (type)
		{
		case "InAppConsumable":
		case "InAppNonConsumable":
			status = purchasesPaid ? "true" : "false";
			break;
		case "SignIn":
		case "SignOut":
			isUserSignedIn = type == "SignIn";
			break;
		case "MicStatus":
			isMicOn = id == "1";
			break;
		case "ApplicationQuit":
			Application.Quit();
			break;
		}
		System.Console.WriteLine("[phone] " + request + " -> " + status);
		return status;
	}
}
