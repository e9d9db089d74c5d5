using System;
using System.IO;
using System.Xml;
using System.Xml.Serialization;
using System.Text;

namespace RENDARIO.Applications.AIA.AutoFocus.Utility
{
	/// <summary>
	/// Summary description for XmlHelper.
	/// </summary>
	public class XmlHelper
	{
		private XmlHelper()
		{
		}

		/// <summary>
		/// serialize an object to xml using .NET native XmlSerializer
		/// </summary>
		/// <param name="objectToSerialize">the object to serialize</param>
		/// <returns>xmldocument that contains the serialized object</returns>
		public static XmlDocument ObjectToXml(object objectToSerialize)
		{

			MemoryStream xmlStream = new MemoryStream();
			// UTF-8 holds every character, so none is lost before the document is loaded.
			StreamWriter xmlWriter = new StreamWriter(xmlStream, Encoding.UTF8);
			// The serializer uses the object's runtime type, so a null object throws here.
			XmlSerializer serializer = new XmlSerializer(objectToSerialize.GetType());
			serializer.Serialize(xmlWriter,objectToSerialize);

			//we will put the outputstream inside an xml document
			//this allows us to read the entire content at once
			//instaed of having to read it line by line
			xmlStream.Position=0;
			XmlDocument xmlDoc = new XmlDocument();
			xmlDoc.Load(xmlStream); //creates the xml doc
			xmlWriter.Close();

			return xmlDoc;
		}

		/// <summary>
		/// deserialize an xmldocument into an object of a given type
		/// </summary>
		/// <param name="xmlNode">the xmlnode containing the object</param>
		/// <param name="objectType">the type of the object</param>
		/// <returns>the deserialized object</returns>
		public static object XmlToObject(XmlNode xmlNode, Type objectType)
		{
			// Uses OuterXml so that the node's own element becomes the root that the serializer
			// expects for objectType.
			StringReader reader = new StringReader(xmlNode.OuterXml);
			XmlSerializer serializer = new XmlSerializer(objectType);
			object deserializedObject = serializer.Deserialize(reader);
			return deserializedObject;
		}





	}
}
