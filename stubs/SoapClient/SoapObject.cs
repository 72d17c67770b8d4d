// Stand-in for the third-party SoapObject script: posts a SOAP 1.1 request for Service in namespace
// ServiceNS to SoapUrl through the engine's WWW, the tree's children as the parameters in their
// order. When the answer comes, or the timeout passes, the object's other components get the
// RequestCompleted message.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Security;
using System.Text;
using System.Xml.Linq;
using UnityEngine;

public class SoapObject : MonoBehaviour
{
	public string SoapUrl = "";
	/// <summary>Kept as set; the answer's first result element is what Results gives.</summary>
	public string Details = "";
	public string Service = "";
	public string ServiceNS = "";

	WWW call;
	float deadline;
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
		var headers = new Dictionary<string, string> { { "Content-Type", "text/xml; charset=utf-8" }, { "SOAPAction", "\"" + ServiceNS + Service + "\"" } };
		call = new WWW(SoapUrl, Encoding.UTF8.GetBytes(body.ToString()), headers);
		deadline = Time.realtimeSinceStartup + timeoutSeconds;
	}

	void Update()
	{
		if (call == null || (!call.isDone && Time.realtimeSinceStartup < deadline)) return;
		failed = !call.isDone || call.error != null;
		result = failed ? "" : ResultOf(call.text);
		if (failed) Debug.LogWarning("SOAP " + Service + " failed: " + (call.isDone ? call.error : "timed out"));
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
