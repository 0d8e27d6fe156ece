using System;
using System.Collections.Generic;
using System.Runtime.Serialization.Formatters.Binary;

namespace SELLERIX
{
    [Serializable]
    internal class SafeSerializer
    {
        /// <summary>
        /// Stands in for null values, which are written to the stream through the formatter;
        /// GetValue turns it back into null.
        /// </summary>
        [Serializable]
        private class NullObject
        {
        }

        ISafeSerializable _obj;
        #region Fields
        /// <summary>
        /// These fields are not serialized, so Deserialize must call Init before they are used.
        /// </summary>
        [NonSerialized]
        System.IO.MemoryStream _data;
        [NonSerialized]
        Dictionary<string, object> _values;
        [NonSerialized]
        BinaryFormatter _formatter;
        #endregion

        #region Constructors
        public SafeSerializer(ISafeSerializable obj)
        {
            _obj = obj;
            Init();
        }
        #endregion

        #region Methods
        /// <summary>
        /// All values end up in one byte array stored under "data"; AddValue only works during this
        /// call, while _data is set.
        /// </summary>
        public void GetObjectData(ISafeSerializable obj, System.Runtime.Serialization.SerializationInfo info)
        {
            if (info == null)
                throw new ArgumentNullException("info");

            _obj = obj;
            _data = new System.IO.MemoryStream();
            Clear();

            // Store the complex object's state.
            _obj.Serialize(this);

            // Get the byte stream that contains the complex object's state.
            byte[] buffer = _data.ToArray();

            // Clear the old stream to free some memory.
            _data.SetLength(0);
            _data = null;

            // Add the byte stream as the only serialized value.
            info.AddValue("data", buffer);
        }

        public void Deserialize(System.Runtime.Serialization.SerializationInfo info)
        {
            if (info == null)
                throw new ArgumentNullException("info");

            Init();

            // Get the byte stream with the complex object's state.
            byte[] buffer = (byte[])info.GetValue("data", typeof(byte[]));

            // Load the complex object's state.
            LoadValues(new System.IO.MemoryStream(buffer, false));

            // Restore the complex object's returned state.
            _obj.Deserialize(this);

            // Clear the dictionary to free some memory.
            Clear();
        }

        private void Init()
        {
            _values = new Dictionary<string, object>();
            _formatter = new BinaryFormatter();
        }

        private void Clear()
        {
            _values.Clear();
        }

        /// <summary>
        /// The stream holds alternating key and value records, read in pairs until its end; a
        /// repeated key throws.
        /// </summary>
        private void LoadValues(System.IO.Stream data)
        {
            while (data.Position < data.Length)
            {
                // Get the key.
                string key = (string)_formatter.Deserialize(data);
                // Get the value.
                object value = _formatter.Deserialize(data);

                // Add to the dictionary.
                _values.Add(key, value);
            }
        }

        /// <summary>
        /// Keys must be unique; the dictionary only reserves the key, while the value goes straight
        /// to the stream.
        /// </summary>
        public void AddValue(string key, object value)
        {
            if (_values.ContainsKey(key))
                throw new InvalidOperationException("Key already exists.");

            // Replace null objects.
            if (value == null)
                value = new NullObject();

            // Reserve the key so it cannot be added twice.
            _values.Add(key, null);

            // Serialize the key.
            _formatter.Serialize(_data, key);
            // Serialize the value.
            _formatter.Serialize(_data, value);
        }

        /// <summary>
        /// A missing key throws KeyNotFoundException; a null value passes the type check for any
        /// type.
        /// </summary>
        public object GetValue(string key, Type type)
        {
            object obj = _values[key];

            if (obj is NullObject)
                obj = null;

            if((obj != null) && (!type.IsAssignableFrom(obj.GetType())))
                throw new InvalidOperationException("Unexpected type.");

            return obj;
        }
        #endregion
    }
}
