/*
 * Keeps target positions for a series of rounds in nine parallel lists, one per target size and
 * axis. Index i across all nine lists gives round i's tiny, medium and big positions. The whole
 * set is converted to and from an XML string through one shared XmlSerializer.
 */
using System.Collections;
using System.Xml;
using System.Xml.Serialization;
using System.IO;
using System.Text;
using System;
using UnityEngine;

[System.Serializable]
public class SSGTargetsList
{
	public ArrayList list_tiny_x=new ArrayList();
	public ArrayList list_tiny_y=new ArrayList();
	public ArrayList list_tiny_z=new ArrayList();

	public ArrayList list_medium_x=new ArrayList();
	public ArrayList list_medium_y=new ArrayList();
	public ArrayList list_medium_z=new ArrayList();

	public ArrayList list_big_x=new ArrayList();
	public ArrayList list_big_y=new ArrayList();
	public ArrayList list_big_z=new ArrayList();


	static XmlSerializer serializer = new XmlSerializer(typeof(SSGTargetsList));

	/// <summary>
	/// Appends one round. Every list grows by one, so indexes stay aligned across all nine.
	/// </summary>
	public void AddSet(Vector3 tiny,Vector3 medium,Vector3 big)
	{
		list_tiny_x.Add(tiny.x);
		list_tiny_y.Add(tiny.y);
		list_tiny_z.Add(tiny.z);

		list_medium_x.Add(medium.x);
		list_medium_y.Add(medium.y);
		list_medium_z.Add(medium.z);

		list_big_x.Add(big.x);
		list_big_y.Add(big.y);
		list_big_z.Add(big.z);
	}

	   
	
	
	public string Serialize()
	{
		StringBuilder builder = new StringBuilder();
		
		serializer.Serialize(XmlWriter.Create(builder), this);
		return builder.ToString();
	}
	
	public static SSGTargetsList Deserialize( string serializedData )
	{
		XmlReaderSettings settings = new XmlReaderSettings();
		settings.XmlResolver = null;
		return ( serializer.Deserialize( XmlReader.Create( new StringReader( serializedData ), settings ) ) as SSGTargetsList );
	}
}
