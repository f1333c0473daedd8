// Stand-in for the feed server, a host that can't be had here. It answers <prefix><brief name>/<count>
// with a document whose root holds count elements of that name, taken in turn from its data file.
using System;
using System.Net;
using System.Threading;
using System.Xml;

namespace FeedServer
{
	public class FeedServer
	{
		public static HttpListener Start(string Prefix, string DataFileName)
		{
			XmlDocument Data = new XmlDocument();
			Data.Load(DataFileName);
			HttpListener Listener = new HttpListener();
			Listener.Prefixes.Add(Prefix);
			Listener.Start();
			Thread Serving = new Thread(() => Serve(Listener, Data));
			Serving.IsBackground = true;
			Serving.Start();
			return Listener;
		}

		private static void Serve(HttpListener Listener, XmlDocument Data)
		{
			try
			{
				while (true)
				{
					Answer(Listener.GetContext(), Data);
				}
			}
			catch (Exception)
			{
				// GetContext throws once the listener is stopped.
			}
		}

		private static void Answer(HttpListenerContext Context, XmlDocument Data)
		{
			string[] Parts = Context.Request.Url.AbsolutePath.Trim('/').Split('/');
			int Count;
			if (Parts.Length < 2 || !int.TryParse(Parts[Parts.Length - 1], out Count) || Data.DocumentElement[Parts[Parts.Length - 2]] == null)
			{
				Context.Response.StatusCode = 404;
				Context.Response.Close();
				return;
			}
			XmlNodeList Briefs = Data.DocumentElement.SelectNodes(Parts[Parts.Length - 2]);
			XmlDocument Feed = new XmlDocument();
			Feed.AppendChild(Feed.CreateElement("Briefs"));
			for (int i = 0; i < Count; i++)
			{
				Feed.DocumentElement.AppendChild(Feed.ImportNode(Briefs[i % Briefs.Count], true));
			}
			Context.Response.ContentType = "text/xml";
			Feed.Save(Context.Response.OutputStream);
			Context.Response.Close();
		}

		static void Main(string[] args)
		{
			string Prefix = args.Length > 0 ? args[0] : "http://localhost:8765/";
			Start(Prefix, AppDomain.CurrentDomain.BaseDirectory + "Feed.xml");
			Console.WriteLine("Serving feeds at " + Prefix);
			Thread.Sleep(Timeout.Infinite);
		}
	}
}
