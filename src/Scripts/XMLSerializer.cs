/*
 * Reads and writes one XML file, given by folder and file name, as a LanguageDataPool through
 * XmlSerializer. LoadXML returns null when the file is missing and otherwise deserializes its
 * whole text. CreateXML serializes an object to a UTF-8 string and writes it over the file.
 * Conversions go through an in-memory byte stream, and parse or file errors are not caught here,
 * so they reach the caller.
 */
using UnityEngine;
using System.IO;
using System.Text;
using System.Xml;
using System;
using System.Xml.Serialization;

public class XMLSerializer
{
    private string fileLocation;
    private string fileName;

    /// <summary>
    /// Only stores the path parts; the file is not touched until LoadXML or CreateXML runs.
    /// </summary>
    public XMLSerializer(string fileLocation, string fileName)
    {
        this.fileLocation = fileLocation;
        this.fileName = fileName;
    }

    string UTF8ByteArrayToString(byte[] characters)
    {
        //Define the encoder
        UTF8Encoding encoding = new UTF8Encoding();

        //Encode the UTF8 characters
        string constructedString = encoding.GetString(characters);

        return constructedString;
    }

    byte[] StringToUTF8ByteArray(string pXmlString)
    {
        //Define the encoder
        UTF8Encoding encoding = new UTF8Encoding();

        //Encode the UTF8 characters
        byte[] byteArray = encoding.GetBytes(pXmlString);
        return byteArray;
    }

    #region Serialization

    string SerializeObject(object pObject)
    {
        string XmlizedString = null;
        MemoryStream memoryStream = new MemoryStream();
        // Built for LanguageDataPool, so CreateXML accepts only that type despite its object
        // parameter.
        XmlSerializer xs = new XmlSerializer(typeof(LanguageDataPool));
        XmlTextWriter xmlTextWriter = new XmlTextWriter(memoryStream, Encoding.UTF8);
        xs.Serialize(xmlTextWriter, pObject);
        memoryStream = (MemoryStream)xmlTextWriter.BaseStream;
        XmlizedString = UTF8ByteArrayToString(memoryStream.ToArray());
        return XmlizedString;
    }

    object DeserializeObject(string pXmlizedString)
    {
        XmlSerializer xs = new XmlSerializer(typeof(LanguageDataPool));
        MemoryStream memoryStream = new MemoryStream(StringToUTF8ByteArray(pXmlizedString));
        XmlTextReader xmlReader = new XmlTextReader(memoryStream);
        // No resolver: external DTDs or entities named in the language file are not fetched.
        xmlReader.XmlResolver = null;

        return xs.Deserialize(xmlReader);
    }

    #endregion

    #region File Management

    public void CreateXML(object data)
    {
        //Serialize the given data.
        String _data = SerializeObject(data);

        StreamWriter writer;
        FileInfo t = new FileInfo(fileLocation + "/" + fileName);
        // An existing file is deleted first, so the new text replaces it entirely.
        if (!t.Exists)
        {
            writer = t.CreateText();
        }
        else
        {
            t.Delete();
            writer = t.CreateText();
        }

        //Write data to the file
        writer.Write(_data);

        writer.Close();
    }

    public LanguageDataPool LoadXML()
    {
        if (File.Exists(fileLocation + "/" + fileName))
        {
            StreamReader r = File.OpenText(fileLocation + "/" + fileName);

            string _info = r.ReadToEnd();
            r.Close();

            //Convert xml string back to Data structure and return it!
            LanguageDataPool dataPool = (LanguageDataPool)DeserializeObject(_info);
            return dataPool;
        }
        else
        {
            // Languages.Load treats this null as a missing language file and logs it.
            return null;
        }
    }

    #endregion
}
