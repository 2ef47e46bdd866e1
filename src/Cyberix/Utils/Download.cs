using UnityEngine;
using System.Collections;

namespace Cyberix.Utils {
	public class Download
	{
		private const float TIMEOUT = 20.0f;
		
		public bool Timeout { get; private set; }
		public byte[] Bytes { get; private set; }
				
		string url;
		float retrySeconds;
		
		public Download(string url, float retrySeconds)
		{
			this.url = url;
			this.retrySeconds = retrySeconds;
		}
		
		/// <summary>
		/// Retries without limit until a request succeeds; an attempt still running after TIMEOUT
		/// seconds counts as failed. Bytes stays null until then.
		/// </summary>
		public IEnumerator Execute()
		{
			while (true)
			{
				// Each attempt's WWW is disposed before the next starts.
				using (WWW www = new WWW(this.url))
				{
					float start = Time.time;
					while (!www.isDone && Time.time - start < TIMEOUT)
					{
						yield return null;
					}
					Timeout = !www.isDone;
					if (string.IsNullOrEmpty(www.error) && !this.Timeout)
					{
						Bytes = www.bytes;
						break;
					}
					
					// Waits retrySeconds after each failed attempt.
					yield return new WaitForSeconds(retrySeconds);
				}
			}
		}
		
	}
}
