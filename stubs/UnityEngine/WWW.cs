// Stand-in for UnityEngine.WWW (plain, working): real HTTP GET or form POST on a background task; a coroutine yielding it resumes once answered (the frame waits, up to 15 s); texture is a blank image named after the address.
using System;
using System.Net.Http;
using System.Text;
using System.Threading.Tasks;

namespace UnityEngine
{
	public class WWW
	{
		static readonly HttpClient client = new HttpClient (new HttpClientHandler { UseProxy = false }) { Timeout = TimeSpan.FromSeconds (15) };
		readonly Task task;
		bool timedOut;
		string failure;

		public string url { get; }
		public byte[] bytes { get; private set; } = new byte[0];
		public string text => Encoding.UTF8.GetString (bytes);
		public string error => timedOut && !task.IsCompleted ? "Request timeout" : failure;
		public bool isDone => task.IsCompleted || timedOut;
		/// <summary>The answer as an image: a blank texture named after the address.</summary>
		public Texture2D texture => new Texture2D { name = url };

		public WWW (string url) : this (url, null) { }

		public WWW (string url, WWWForm form)
		{
			this.url = url;
			task = Task.Run (() => Fetch (form));
		}

		async Task Fetch (WWWForm form)
		{
			try {
				HttpResponseMessage answer = form == null
					? await client.GetAsync (url)
					: await client.PostAsync (url, new FormUrlEncodedContent (form.fields));
				bytes = await answer.Content.ReadAsByteArrayAsync ();
				if (!answer.IsSuccessStatusCode)
					failure = (int)answer.StatusCode + " " + answer.ReasonPhrase;
			} catch (Exception e) {
				failure = e.Message;
			}
		}

		internal void WaitUntilDone ()
		{
			if (!task.Wait (TimeSpan.FromSeconds (15)))
				timedOut = true;
		}
	}
}
