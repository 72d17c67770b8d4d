// Stand-in for the third-party SoapObject script: posts a SOAP 1.1 request for Service in namespace
// ServiceNS to SoapUrl with HttpClient, the tree's children as the parameters in their order. When the
// answer comes, or the timeout passes, the object's other components get the RequestCompleted message.
using System;
using System.Collections;
using System.Linq;
using System.Net.Http;
using System.Security;
using System.Text;
using System.Threading.Tasks;
using System.Xml.Linq;
using UnityEngine;

public class SoapObject : MonoBehaviour
{
	static readonly HttpClient client = new HttpClient();
	public string SoapUrl = "";
	/// <summary>Kept as set; the answer's first result element is what Results gives.</summary>
	public string Details = "";
	public string Service = "";
	public string ServiceNS = "";

	Task<string> call;
	bool failed;
	string result = "";

	public bool IsCallingServer() { return call != null; }
	public bool FailedConnection() { return failed; }
	public string Results() { return result; }

	public void RequestAsync(SimpleTree<DictionaryEntry> parameters, int timeoutSeconds)
	{
		var body = new StringBuilder();
		body.Append("<?xml version=\"1.0\" encoding=\"utf-8\"?>");
		body.Append("<soap:Envelope xmlns:xsi=\"http://www.w3.org/2001/XMLSchema-instance\" xmlns:xsd=\"http://www.w3.org/2001/XMLSchema\" xmlns:soap=\"http://schemas.xmlsoap.org/soap/envelope/\"><soap:Body>");
		body.Append("<" + Service + " xmlns=\"" + ServiceNS + "\">");
		foreach (SimpleTree<DictionaryEntry> child in parameters.Children)
			body.Append("<" + child.Value.Key + ">" + SecurityElement.Escape(Convert.ToString(child.Value.Value)) + "</" + child.Value.Key + ">");
		body.Append("</" + Service + "></soap:Body></soap:Envelope>");

		var request = new HttpRequestMessage(HttpMethod.Post, SoapUrl) { Content = new StringContent(body.ToString(), Encoding.UTF8, "text/xml") };
		request.Headers.Add("SOAPAction", "\"" + ServiceNS + Service + "\"");
		var timeout = TimeSpan.FromSeconds(timeoutSeconds);
		call = Task.Run(async () =>
		{
			using (var cancel = new System.Threading.CancellationTokenSource(timeout))
			{
				HttpResponseMessage response = await client.SendAsync(request, cancel.Token);
				string text = await response.Content.ReadAsStringAsync();
				if (!response.IsSuccessStatusCode) throw new HttpRequestException((int)response.StatusCode + " " + text);
				return text;
			}
		});
	}

	void Update()
	{
		if (call == null || !call.IsCompleted) return;
		failed = call.IsFaulted || call.IsCanceled;
		result = failed ? "" : ResultOf(call.Result);
		if (failed) Debug.LogWarning("SOAP " + Service + " failed: " + (call.Exception != null ? call.Exception.GetBaseException().Message : "timed out"));
		call = null;
		EngineHost.SendMessage(gameObject, "RequestCompleted");
	}

	/// <summary>The text of the first element inside the service's response element.</summary>
	static string ResultOf(string envelope)
	{
		XElement body = XDocument.Parse(envelope).Descendants().First(e => e.Name.LocalName == "Body");
		XElement answer = body.Elements().FirstOrDefault();
		XElement first = answer != null ? answer.Elements().FirstOrDefault() : null;
		return first != null ? first.Value : "";
	}
}
