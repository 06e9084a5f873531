/*
 * Supplies the file-system module to the host: for any tab id, GetNodeProvider hands out a new
 * BasicScenario as the tree node provider, ID reports the fixed string "FileSystemModule", and the
 * nested Icons class holds the image keys that StarterHelper registers in TreeImageHolder.
 */
using System;
using GUI.UiCore;
using API;

namespace GUI.Client.Modules.FileSystem
{
    public class FileSystemModule : ModuleBase
    {
        /// <summary>
        /// Each call builds a fresh BasicScenario, so separate tabs never share one provider
        /// instance.
        /// </summary>
        public override INodeProvider GetNodeProvider(Guid tabGuid)
        {
            return new BasicScenario();
        }

		/// <summary>
		/// Id модуля, тесть его идентификатора
		/// </summary>
		public override string ID
		{
			get { return "FileSystemModule"; }
		}

		#region Icons
		/// <summary>
		/// Every key starts with the module ID; a key added here needs a matching SetIcon call in
		/// StarterHelper.
		/// </summary>
		public static class Icons
		{
			public const string IconFolder = "FileSystemModule.IconFolder";
			public const string IconDrive3_5 = "FileSystemModule.IconDrive3_5";
			public const string IconDriveCDROM = "FileSystemModule.IconDriveCDROM";
			public const string IconDriveFixed = "FileSystemModule.IconDriveFixed";
			public const string IconDriveNetwork = "FileSystemModule.IconDriveNetwork";
			public const string IconDriveNoAccess = "FileSystemModule.IconDriveNoAccess";
			public const string IconFile = "FileSystemModule.IconFile";
			public const string IconDekstop = "FileSystemModule.IconDekstop";
			public const string IconNetworkComputer = "FileSystemModule.IconNetworkComputer";
			public const string IconNetworkComputerShare = "FileSystemModule.IconNetworkComputerShare";
			public const string IconComputer = "FileSystemModule.IconComputer";
			public const string IconNetwork = "FileSystemModule.IconNetwork";
			public const string IconNetworkGroup = "FileSystemModule.IconNetworkGroup";
		}
		#endregion
    }
}
