/*
 * Draws two IMGUI debug buttons that save and load a snapshot of the scene's GameObjects as XML in
 * SaveData.xml under Application.dataPath. Save turns every GameObject returned by
 * FindObjectsOfType into a SaveStructure.GameItems entry (ID, name and world position), serializes
 * the new list to a UTF-8 XML string and writes it over the file. Load reads the file back into
 * the same list and logs its count. Both run synchronously inside OnGUI, and exceptions are logged
 * rather than propagated.
 */
using UnityEngine;
using System;
using System.IO;
using System.Xml.Serialization;
using System.Text;
using System.Xml;
using System.Collections.Generic;
using System.Runtime.Serialization;


public class SaveLoadXML : MonoBehaviour
{

    /// <summary>
    /// Fixed screen rectangles in pixels for the two buttons and their status labels, set in Start.
    /// </summary>
    private Rect _Save;
    private Rect _Load;
    private Rect _SaveMSG;
    private Rect _LoadMSG;

    string _data = string.Empty;

    bool _ShouldSave;
    bool _ShouldLoad;
    bool _SwitchSave;
    bool _SwitchLoad;

    string _FileLocation;
    string _FileName;
    List<SaveStructure.GameItems> _GameItems; //Lets make this a list of items

    //Game Objects
    GameObject[] bodies = null;

    //Busy flags
    bool isSaving = false;
    bool isLoading = false;

    // Use this for initialization
    void Awake()
    {
        // The list exists from Awake on; Save replaces it with a fresh list and Load with the
        // deserialized one.
        _GameItems = new List<SaveStructure.GameItems>();
    }

    void Start()
    {
        _Save = new Rect(10, 80, 100, 20);
        _Load = new Rect(10, 100, 100, 20);
        _SaveMSG = new Rect(10, 120, 400, 40);
        _LoadMSG = new Rect(10, 140, 400, 40);

        _FileLocation = Application.dataPath + "/";
        _FileName = "SaveData.xml";
    }

    // Update is called once per frame
    void Update()
    {
    }

    void OnGUI()
    {
        //Load
        if (GUI.Button(_Load, "Load") && !isLoading)
        {
            try
            {
                isLoading = true;
                // GUI.Label draws only during this OnGUI pass, so the message appears only for the
                // frame of the click.
                GUI.Label(_LoadMSG, "Loading from: " + _FileLocation);
                LoadXML();
                Debug.Log("Data loaded");
            }
            catch (Exception ex)
            {
                // Errors such as a malformed file are logged with their stack, and finally still
                // clears the busy flag.
                Debug.LogError(ex.ToString());
            }
            finally
            {
                isLoading = false;
            }
        }

        //Save
        if (GUI.Button(_Save, "Save") && !isSaving)
        {
            try
            {
                isSaving = true;
                GUI.Label(_SaveMSG, "Saving to: " + _FileLocation);

                //Fetch all the GameObjects in the scene
                bodies = FindObjectsOfType(typeof(GameObject)) as GameObject[];

                //Reset list to avoid out of memory errors
                _GameItems = new List<SaveStructure.GameItems>();

                //For each item in the list, add them to my custom save list so they can now be xml serialized
                foreach (var item in bodies)
                {
                    SaveStructure.GameItems p = new SaveStructure.GameItems();

                    // The instance ID keeps objects with the same name apart; such IDs are only
                    // unique within the running session.
                    p.ID = item.name + "_" + item.GetInstanceID();
                    p.Name = item.name;
                    // Positions are world-space, read from transform.position rather than
                    // localPosition.
                    p.posx = item.transform.position.x;
                    p.posy = item.transform.position.y;
                    p.posz = item.transform.position.z;

                    _GameItems.Add(p);
                }

                //Serialize the data, create a xml file, and write the stream to the file
                _data = SerializeObject(_GameItems);
                // CreateXML writes _data, so the string must be assigned first.
                CreateXML();

                Debug.Log("Data Saved");
            }
            catch (Exception ex)
            {
                Debug.LogError(ex.ToString());
            }
            finally
            {
                isSaving = false;
            }
        }
    }

    #region Utility Functions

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

    #endregion

    #region Serialization

    string SerializeObject(object pObject)
    {
        string XmlizedString = null;
        MemoryStream memoryStream = new MemoryStream();
        // The serializer is built for List<SaveStructure.GameItems>, so pObject must be such a
        // list; XmlSerializer writes public fields and needs the parameterless constructor of
        // GameItems.
        XmlSerializer xs = new XmlSerializer(typeof(List<SaveStructure.GameItems>));
        XmlTextWriter xmlTextWriter = new XmlTextWriter(memoryStream, Encoding.UTF8);
        xs.Serialize(xmlTextWriter, pObject);
        // BaseStream is the memory stream given to the writer, so this recovers the bytes written
        // by Serialize.
        memoryStream = (MemoryStream)xmlTextWriter.BaseStream;
        XmlizedString = UTF8ByteArrayToString(memoryStream.ToArray());
        return XmlizedString;
    }

    object DeserializeObject(string pXmlizedString)
    {
        XmlSerializer xs = new XmlSerializer(typeof(List<SaveStructure.GameItems>));
        MemoryStream memoryStream = new MemoryStream(StringToUTF8ByteArray(pXmlizedString));
        XmlTextReader xmlReader = new XmlTextReader(memoryStream);
        // With no resolver the reader does not fetch external DTDs or entities referenced by the
        // file.
        xmlReader.XmlResolver = null;

        return xs.Deserialize(xmlReader);
    }

    #endregion

    #region File Management

    /// <summary>
    /// Any existing file is deleted before a new one is created, so each save fully replaces it;
    /// CreateText writes UTF-8.
    /// </summary>
    void CreateXML()
    {
        StreamWriter writer;
        FileInfo t = new FileInfo(_FileLocation + "/" + _FileName);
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
        Debug.Log("File written.");
    }

    void LoadXML()
    {
        // A missing file only logs a message and leaves the current list unchanged.
        if (File.Exists(_FileLocation + "/" + _FileName))
        {
            StreamReader r = File.OpenText(_FileLocation + "/" + _FileName);

            string _info = r.ReadToEnd();
            r.Close();

            //Convert xml string back to Game Items list
            _GameItems = (List<SaveStructure.GameItems>)DeserializeObject(_info);
            Debug.Log("File Read with item count: " + _GameItems.Count);
        }
        else
        {
            Debug.Log("Files does not exist: " + _FileLocation + "/" + _FileName);
        }
    }
    #endregion
}

/// <summary>
/// ISerializable serves formatters such as BinaryFormatter; XmlSerializer ignores that interface
/// and reads public fields.
/// </summary>
[Serializable]
public class SaveStructure : ISerializable
{
    [Serializable]
    public class GameItems : ISerializable
    {
        /// <summary>
        /// Parameterless constructor needed by XmlSerializer; fields start empty and at the origin.
        /// </summary>
        public GameItems()
        {
            ID = string.Empty;
            Name = string.Empty;
            posx = 0;
            posy = 0;
            posz = 0;
        }

        //De-serialization Constructor
        public GameItems(SerializationInfo info, StreamingContext ctxt)
        {
            // Keys must match those GetObjectData writes; a missing key makes GetValue throw a
            // SerializationException.
            ID = (string)info.GetValue("ID", typeof(string));
            Name = (string)info.GetValue("Name", typeof(string));
            posx = (float)info.GetValue("posx", typeof(float));
            posy = (float)info.GetValue("posy", typeof(float));
            posz = (float)info.GetValue("posz", typeof(float));
        }

        public string ID;
        public string Name;
        public float posx;
        public float posy;
        public float posz;

        public void GetObjectData(SerializationInfo info, StreamingContext ctxt)
        {
            info.AddValue("ID", ID);
            info.AddValue("Name", Name);
            info.AddValue("posx", posx);
            info.AddValue("posy", posy);
            info.AddValue("posz", posz);
        }
    }

    public void GetObjectData(SerializationInfo info, StreamingContext ctxt)
    {
        //Since the GameItems object is the one ISerializable, we can remove all the data from here
    }
}
