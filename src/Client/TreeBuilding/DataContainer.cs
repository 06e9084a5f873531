/*
 * Wraps an object so that serialization passes a GCHandle address instead of the object's
 * contents. GetObjectData allocates a handle to Data, and the deserializing constructor resolves
 * that handle back to the object and frees it. The address means something only inside the same
 * process, and each serialization needs exactly one matching deserialization to release its
 * handle.
 */
using System;
using System.Runtime.InteropServices;
using System.Runtime.Serialization;

namespace GUI.Client.TreeBuilding
{   
    [Serializable]
    public class DataContainer : ISerializable
    {
        public object Data { get ; set ;}


        public DataContainer(object data)
        {
            Data = data;
        }


        protected DataContainer(SerializationInfo info, StreamingContext context)
        {
            var boxedPointer = (IntPtr)info.GetValue("dataAddress", typeof(IntPtr));
            GCHandle h = GCHandle.FromIntPtr(boxedPointer);
            Data = h.Target;
            h.Free();
        }

        #region ISerializable
        public void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            GCHandle h = GCHandle.Alloc(Data);
            IntPtr dataAddress = GCHandle.ToIntPtr(h);
            info.AddValue("dataAddress", dataAddress);
        }
        #endregion
    }
}
