/*
 * Declares an HTTP request object: Open, set headers, Send a body, then read Status and
 * responseText. Open is synchronous by default and sends no credentials.
 */
using DraviVex;

namespace Renravia.XmlServer
{
	public interface IXmlHTTP
	{
		 
		public void SetOption(int option, int value);

		public void Open(string method, string url, bool async = false, string user = null, string password = null);

		public void SetRequestHeader(string header, string value);

		public void Send(string body);

		public int Status
		{
			get;
		}

		 
		public string responseText
		{
			get;
		}
	}
}
