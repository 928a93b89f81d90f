/*
 * Declares web helpers. Post and Update return their input unchanged, and SourceCode downloads the
 * body at a URL as a string.
 */
using UnityEngine;

namespace PowerEngine {
	public class Web
	{
		public static void Download()
		{
			
		}
		
		public static void Upload()
		{
			
		}

		public static string Post(string text)
		{
			return text;
		}

		public static string Update(string text)
		{
			return text;
		}

		public static string SourceCode(string url)
		{
			using (System.Net.Http.HttpClient client = new System.Net.Http.HttpClient())
			{
				// Blocks the calling thread until the download finishes; network or HTTP errors
				// surface from .Result as an AggregateException.
				return client.GetStringAsync(url).Result;
			}
		}
	}
}
