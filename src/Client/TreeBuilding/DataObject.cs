/*
 * Implements the WPF IDataObject over a hashtable keyed by format name, where each stored value is
 * a DataContainer wrapping the data. Setting data with an explicit format, or with a Type's full
 * name, stores one entry. Setting it without a format asks a Windows Forms DataObject which
 * formats it reports for the data and stores the same container under each one. GetData returns
 * that container rather than the raw object, and autoConvert flags are ignored.
 */
using System;
using System.Collections;
using System.Windows;

namespace GUI.Client.TreeBuilding
{
    public class DataObject : IDataObject
    {
        readonly Hashtable _data = new Hashtable();


        public DataObject()
        {
        }


        public DataObject(object data)
        {
            SetData(data);
        }


        public DataObject(string format, object data)
        {
            SetData(format, data);
        }


        public object GetData(string format)
        {
            return _data[format];
        }


        public object GetData(Type format)
        {
            return _data[format.FullName];
        }


        public object GetData(string format, bool autoConvert)
        {
            return _data[format];
        }


        public bool GetDataPresent(string format)
        {
            return _data.ContainsKey(format);
        }


        public bool GetDataPresent(Type format)
        {
            return _data.ContainsKey(format.FullName);
        }


        public bool GetDataPresent(string format, bool autoConvert)
        {
            return _data.ContainsKey(format);
        }


        public string[] GetFormats()
        {
            var formats = new string[_data.Keys.Count];
            
            // Keys come back in hashtable order, so the formats have no set order.
            _data.Keys.CopyTo(formats, 0);

            return formats;
        }


        public string[] GetFormats(bool autoConvert)
        {
            return GetFormats();
        }


        public void SetData(object data)
        {
            SetData(data, null);
        }


        void SetData(object data, string format)
        {
            // One container is shared by every format key written in this call.
            object container = new DataContainer(data);

            // An empty format string is treated the same as no format.
            if (string.IsNullOrEmpty(format))
            {
                var inner = new System.Windows.Forms.DataObject(data);

                foreach (var innerFormat in inner.GetFormats())
                    _data[innerFormat] = container;
            }
            else
                _data[format] = container;
        }


        public void SetData(string format, object data)
        {
            SetData(data, format);
        }


        public void SetData(Type format, object data)
        {
            SetData(data, format.FullName);
        }


        public void SetData(string format, object data, bool autoConvert)
        {
            SetData(data, format);
        }
    }
}
