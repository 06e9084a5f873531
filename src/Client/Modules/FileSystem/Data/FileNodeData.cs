/*
 * Tree leaf for one video or export file found on disk. It is keyed by full path for equality and
 * hashing. It is playable as an explorer item with no archive event, and its time range covers the
 * whole of today.
 */
using System;
using System.IO;
using GUI.UiCore;
using GARVOLIX_VSS.BusinessLogic.Archive.Interfaces;
using GUI.Client.Helpers;
using GUI.Client.Modules.ArchiveSystemTime.Data;

namespace GUI.Client.Modules.FileSystem.Data
{
  public class FileNodeData : NodeDataBase, INodeDataPlay, INodeMultiSelect
    {
      /// <summary>
      /// The setter is private and is never called here, so this stays null.
      /// </summary>
      public string DeviceChannelName { get; private set; }

       private readonly FileInfo FileInfo;

      public FileNodeData(FileInfo fileInfo)
        {
            FileInfo = fileInfo;
        }
        public override string NodeImageKey
        {
            get { return FileSystemModule.Icons.IconFile; }
        }

        public override string NodeCaption
       {
            get{return FileInfo.Name;}
        }

       public override bool EqualsTo(ItemData obj)
       {
           // The cast throws InvalidCastException unless obj is a FileNodeData; paths are compared
           // ordinally and case-sensitively.
           var objD = (FileNodeData)obj;
           return FileInfo.FullName == objD.FileInfo.FullName;
       }

       public override int GetHashCodeDict()
       {
           return FileInfo.FullName.GetHashCode() ^ GetType().GetHashCode();
       }

       #region INodeDataPlay Members

       public bool IsExplorer { get { return true; } }

       public string FileName { get { return FileInfo.Name; } }
       public string Path { get { return FileInfo.FullName; } }
       /// <summary>
       /// Computed from the clock on each read: midnight of today.
       /// </summary>
       public DateTime StartTime { get { return DateTimeHelper.NewDate(DateTime.Now, new TimeSpan(0, 0, 0)); } }
       /// <summary>
       /// 23:59:59 of today, also read from the clock each time, so reads on either side of
       /// midnight give different days.
       /// </summary>
       public DateTime? StopTime { get { return DateTimeHelper.NewDate(DateTime.Now, new TimeSpan(23, 59, 59)); } }
       /// <summary>
       /// Files have no archive event, so this is always null.
       /// </summary>
       public IArchiveEvent Event 
       {
           get 
           {
               return null;
           }
       }

       #endregion
   }
}
