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
		public string url { get; }
		public WWW(string url, WWWForm form) : this(url, form == null ? null : new ByteArrayContent(form.data)) { }
		WWW(string url, HttpContent body)
		{
			this.url = url;
			if (body != null && body.Headers.ContentType == null) body.Headers.TryAddWithoutValidation("Content-Type", "application/x-www-form-urlencoded");
			task = Fetch(url, body);
		}
		async Task Fetch(string u, HttpContent body)
		{
			try
			{
				using (var req = new HttpRequestMessage(body == null ? HttpMethod.Get : HttpMethod.Post, u) { Content = body })
				using (var resp = await http.SendAsync(req).ConfigureAwait(false))
				{
					data = await resp.Content.ReadAsByteArrayAsync().ConfigureAwait(false);
					if (!resp.IsSuccessStatusCode) err = (int)resp.StatusCode + " " + resp.ReasonPhrase;
				}
			}
			catch (TaskCanceledException) { err = "Request timeout"; }
			catch (Exception e) { err = "Cannot connect to destination host (" + e.Message + ")"; }
		}
		void Wait() { if (!task.IsCompleted && !task.Wait(TimeSpan.FromSeconds(10))) err = err ?? "Request timeout"; }
		/// <summary>
		/// Blocks up to 10 s for the request, then always returns true; Unity's isDone returns
		/// false at once while the download runs.
		/// </summary>
		public bool isDone { get { Wait(); return true; } }
		public override bool keepWaiting => !isDone;
		public string text { get { Wait(); return Encoding.UTF8.GetString(data); } }
		public string error { get { Wait(); return err; } }
		/// <summary>
		/// Empty here; Unity's Dispose aborts a download still running.
		/// </summary>
		public void Dispose() { }
	}

	public class WWWForm
	{
		readonly List<KeyValuePair<string, string>> fields = new List<KeyValuePair<string, string>>();
		public void AddField(string fieldName, string value) => fields.Add(new KeyValuePair<string, string>(fieldName, value ?? ""));
		public byte[] data => Encoding.UTF8.GetBytes(string.Join("&", fields.Select(f => Uri.EscapeDataString(f.Key) + "=" + Uri.EscapeDataString(f.Value))));
	}
}
