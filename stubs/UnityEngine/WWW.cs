// Stand-in for Unity's WWW and WWWForm: real HTTP through HttpClient. The loop waits for the answer (10 s at most) so a run repeats.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using System.Text;
using System.Threading.Tasks;

namespace UnityEngine
{
	public class WWW : CustomYieldInstruction, IDisposable
	{
		static readonly HttpClient http = new HttpClient { Timeout = TimeSpan.FromSeconds(10) };
		readonly Task task;
		byte[] data = new byte[0];
		string err;
		readonly Dictionary<string, string> headers = new Dictionary<string, string>();
		public string url { get; }
		public WWW(string url) : this(url, (HttpContent)null) { }
		public WWW(string url, WWWForm form) : this(url, form == null ? null : new ByteArrayContent(form.data)) { }
		public WWW(string url, byte[] postData) : this(url, new ByteArrayContent(postData ?? new byte[0])) { }
		public WWW(string url, byte[] postData, Dictionary<string, string> headers) : this(url, Content(postData, headers)) { }
		WWW(string url, HttpContent body)
		{
			this.url = url;
			if (body != null && body.Headers.ContentType == null) body.Headers.TryAddWithoutValidation("Content-Type", "application/x-www-form-urlencoded");
			task = Fetch(url, body);
		}
		static HttpContent Content(byte[] d, Dictionary<string, string> h)
		{
			var c = new ByteArrayContent(d ?? new byte[0]);
			if (h != null) foreach (var kv in h) c.Headers.TryAddWithoutValidation(kv.Key, kv.Value);
			return c;
		}
		async Task Fetch(string u, HttpContent body)
		{
			try
			{
				using (var req = new HttpRequestMessage(body == null ? HttpMethod.Get : HttpMethod.Post, u) { Content = body })
				using (var resp = await http.SendAsync(req).ConfigureAwait(false))
				{
					data = await resp.Content.ReadAsByteArrayAsync().ConfigureAwait(false);
					headers["STATUS"] = "HTTP/1.1 " + (int)resp.StatusCode + " " + resp.ReasonPhrase;
					foreach (var h in resp.Headers.Concat(resp.Content.Headers)) headers[h.Key.ToUpperInvariant()] = string.Join(", ", h.Value);
					if (!resp.IsSuccessStatusCode) err = (int)resp.StatusCode + " " + resp.ReasonPhrase;
				}
			}
			catch (TaskCanceledException) { err = "Request timeout"; }
			catch (Exception e) { err = "Cannot connect to destination host (" + e.Message + ")"; }
		}
		void Wait() { if (!task.IsCompleted && !task.Wait(TimeSpan.FromSeconds(10))) err = err ?? "Request timeout"; }
		public bool isDone { get { Wait(); return true; } }
		public override bool keepWaiting => !isDone;
		public float progress => isDone ? 1f : 0f;
		public float uploadProgress => progress;
		public string text { get { Wait(); return Encoding.UTF8.GetString(data); } }
		public byte[] bytes { get { Wait(); return data; } }
		public int bytesDownloaded => bytes.Length;
		public string error { get { Wait(); return err; } }
		public Dictionary<string, string> responseHeaders { get { Wait(); return headers; } }
		public Texture2D texture => new Texture2D(2, 2);
		public void Dispose() { }
		public static string EscapeURL(string s) => Uri.EscapeDataString(s ?? "");
		public static string UnEscapeURL(string s) => Uri.UnescapeDataString(s ?? "");
	}

	public class WWWForm
	{
		readonly List<KeyValuePair<string, string>> fields = new List<KeyValuePair<string, string>>();
		public void AddField(string fieldName, string value) => fields.Add(new KeyValuePair<string, string>(fieldName, value ?? ""));
		public void AddField(string fieldName, int i) => AddField(fieldName, i.ToString());
		public Dictionary<string, string> headers => new Dictionary<string, string> { { "Content-Type", "application/x-www-form-urlencoded" } };
		public byte[] data => Encoding.UTF8.GetBytes(string.Join("&", fields.Select(f => Uri.EscapeDataString(f.Key) + "=" + Uri.EscapeDataString(f.Value))));
	}
}
