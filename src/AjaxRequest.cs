using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public delegate void AjaxRequestWWWCallback(WWW response);

/// <summary>
/// Posts a form to the game's server and hands the finished request to the callback on a later
/// frame, as WWW does: a coroutine waits for the reply. Made with new (no object to run on), it
/// runs on an object of its own that outlives a scene load and goes when the reply is handed over.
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
			AjaxRequest runner = new GameObject("AjaxRequest").AddComponent<AjaxRequest>();
			DontDestroyOnLoad(runner.gameObject);
			runner.StartCoroutine(runner.Send(data, callback, true));
		}
	}

	IEnumerator Send(WWWForm data, AjaxRequestWWWCallback callback, bool dropAfter = false)
	{
		WWW www = new WWW(SERVER_URL, data);
		yield return www;
		callback(www);
		if (dropAfter)
			Destroy(gameObject);
	}
}
