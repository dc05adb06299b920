// Stand-in for the Facebook SDK: no network and no account. Init calls back at once, Login logs
// in, API answers success with a text naming the path and the form's fields, Logout logs out;
// each call is recorded.
using System;
using UnityEngine;

namespace Facebook
{
	public enum HttpMethod { POST }
}

public class FBResult
{
	public string Error;
	public string Text;
}

public static class FB
{
	public static bool IsLoggedIn { get; private set; }

	public static void Init(Action onInitComplete, Action<bool> onHideUnity)
	{
		Engine.Record("[facebook] Init");
		onInitComplete();
	}

	public static void Login(string scope, Action<FBResult> callback)
	{
		IsLoggedIn = true;
		Engine.Record("[facebook] Login " + scope);
		callback(new FBResult { Text = "logged in" });
	}

	public static void API(string query, Facebook.HttpMethod method, Action<FBResult> callback, WWWForm formData)
	{
		string text = method + " " + query + " { " + string.Join("; ", formData.fields) + " }";
		Engine.Record("[facebook] API " + text);
		callback(new FBResult { Text = text });
	}

	public static void Logout()
	{
		IsLoggedIn = false;
		Engine.Record("[facebook] Logout");
	}

	internal static void Reset() { IsLoggedIn = false; }
}
