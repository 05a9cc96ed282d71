// Stand-in for the Unity engine (UnityEngine): WWW and WWWForm, a real HTTP POST of the form's fields.
// The request is made at once, so a coroutine that yields it goes on in the next frame.
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Threading.Tasks;

namespace UnityEngine
{
	public class WWWForm
	{
		internal readonly List<KeyValuePair<string, string>> campos = new List<KeyValuePair<string, string>>();

		public void AddField(string fieldName, string value) => campos.Add(new KeyValuePair<string, string>(fieldName, value));
	}

	public class WWW
	{
		// the answer's body; empty when the request failed
		public string text { get; } = "";
		public string error { get; }

		public WWW(string url, WWWForm form)
		{
			try
			{
				using var cliente = new HttpClient { Timeout = TimeSpan.FromSeconds(10) };
				using HttpResponseMessage respuesta = cliente.Send(new HttpRequestMessage(HttpMethod.Post, url) { Content = new FormUrlEncodedContent(form.campos) });
				respuesta.EnsureSuccessStatusCode();
				text = respuesta.Content.ReadAsStringAsync().GetAwaiter().GetResult();
			}
			catch (Exception e) when (e is HttpRequestException || e is TaskCanceledException)
			{
				error = e.Message;
			}
		}
	}
}
