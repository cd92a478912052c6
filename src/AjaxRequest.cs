using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public delegate void AjaxRequestWWWCallback(WWW response);

/// <summary>
/// Posts a form to the game's server and hands the finished request to the callback. Added as a
/// component it waits for the reply in a coroutine; made with new (no object to run on) it waits
/// in place.
/// </summary>
public class AjaxRequest : MonoBehaviour
{
	public const string SERVER_URL = "https://api.example/sm/ajax.php";

	public void Post(Dictionary<string, string> form, AjaxRequestWWWCallback callback)
	{
		WWWForm data = new WWWForm();
		foreach (KeyValuePair<string, string> field in form)
			data.AddField(field.Key, field.Value);

		if (gameObject != null && gameObject.activeInHierarchy && enabled)
		{
			StartCoroutine(Send(data, callback));
		}
		else
		{
			WWW www = new WWW(SERVER_URL, data);
			while (!www.isDone) {
			}
			callback(www);
		}
	}

	IEnumerator Send(WWWForm data, AjaxRequestWWWCallback callback)
	{
		WWW www = new WWW(SERVER_URL, data);
		yield return www;
		callback(www);
	}
}
