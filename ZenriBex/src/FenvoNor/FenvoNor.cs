/*
 * Stores keyed values in an ordered list that XmlSerializer can save to and load from a file. It
 * also defines the event arguments and peer type used to pass received messages around. Keys are
 * found by linear search, so entries keep insertion order, duplicate keys are allowed, and lookups
 * see only the first match.
 */
using System;
using System.Net;
using System.Net.Sockets;
using System.Collections;
using System.Drawing.Imaging;

using System.Xml;
using System.Xml.Serialization;
using System.IO;
using System.Collections.Generic;
namespace FenvoNor
{
    public class NameValuePair
    {
        public String Key;
        public object Value;

        public NameValuePair()
        {
        }

        public NameValuePair(String key, Object value)
        {
            Key = key;
            Value = value;
        }
    }

    /// <summary>
    /// Derives from a generic List rather than Hashtable so XmlSerializer can write it; each key
    /// lookup scans the entries one by one.
    /// </summary>
    [Serializable()]
    public class SerializableHashtable : System.Collections.Generic.List<NameValuePair>
    {
        public SerializableHashtable()
        { }
              
        public void WriteToFile(String filename)
        {
            StreamWriter sw = new StreamWriter(filename);
            //create a new XmlSerializer object
            XmlSerializer serializer = new XmlSerializer(typeof(SerializableHashtable));

            //serialize to the text writer
            serializer.Serialize(sw, this);
            //close the writer
            sw.Close();
        }

        /// <summary>
        /// A missing file returns early and keeps the current entries; otherwise every entry is
        /// replaced by those read from the file.
        /// </summary>
        public void ReadFromFile(String filename)
        {
            if (!File.Exists(filename)) return;
            //open the file with a StreamReader as Stream stream
            using (StreamReader sr = new StreamReader(filename))
            {
                //create a new XmlSerializer object
                XmlSerializer deserializer = new System.Xml.Serialization.XmlSerializer(typeof(SerializableHashtable));

                //deserialize from the text reader to cut and paste object
                SerializableHashtable cutAndPasteTable = deserializer.Deserialize(sr) as SerializableHashtable;

                //replace the current contents of the nodes member with the cut and paste list
                this.Clear();
                foreach (NameValuePair nvp in cutAndPasteTable)
                    base.Add(nvp);
            }
        }

        /// <summary>
        /// Appends without checking for an existing key, so after a duplicate Add the indexer and
        /// ContainsKey still see only the earlier entry.
        /// </summary>
        public void Add(String key, Object value)
        {
            this.Add(new NameValuePair(key, value));
        }

        public Boolean ContainsKey(String key)
        {
            // Any exception during the search, such as one caused by a null entry in the list, is
            // reported as the key being absent.
            try
            {
                if (this.Find(delegate(NameValuePair nvp) { return nvp.Key == key; }) == null)
                    return false;

                return true;
            }
            catch
            {
                return false;
            }
        }

        public object this[string key]
        {
            // Returns null both for a missing key and for a key stored with a null value;
            // ContainsKey tells them apart.
            get
            {
                object val = null;

                NameValuePair nvp = this.Find(delegate(NameValuePair nvp2) { return nvp2.Key == key; });

                if (nvp != null)
                    val = nvp.Value;

                return val;
            }

            // Only updates an existing entry: assigning to a key that is not present adds nothing.
            set
            {
                NameValuePair nvp = this.Find(delegate(NameValuePair nvp2) { return nvp2.Key == key; });

                if (nvp != null)
                    nvp.Value = value;
            }   
        }
    }

    public class MessageReceivedArgs : EventArgs
    {
        public String Command;
        public String Body;

        public Node RemoteNode;

        public MessageReceivedArgs()
        {
        }
    }

    public class Node
    {
        public IPEndPoint EndPoint;
        public System.Collections.Hashtable Attributes = new Hashtable();

        public Node(IPEndPoint ep)
        {
            EndPoint = ep;
        }

        /// <summary>
        /// Returns the IP address as text without any name lookup.
        /// </summary>
        public String GetHostName()
        {
            return EndPoint.Address.ToString();
        }

        /// <summary>
        /// An IPv4 endpoint on port 8080 gives the address text followed by ":8080".
        /// </summary>
        public override string ToString()
        {
            return EndPoint.Address.ToString() + ":" + EndPoint.Port.ToString();
        }
    }
}
