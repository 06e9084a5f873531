/*
 * Represents a device in the archive tree and lets it be renamed. Validate checks a proposed name
 * and returns a resource key string for the first rule it breaks, or null when it passes. Save
 * writes a changed name to the device repository, while SetName changes only the displayed name.
 * IsDelete picks the icon and also takes part in equality.
 */
using System;

using GUI.Client;
using GUI.UiCore;
using GUI.Holders;

using Entities.DeviceOriented;
using GARVOLIX_VSS.BusinessLogic.Repository;
using GARVOLIX_VSS.BusinessLogic.Repository.Interfaces;
using GARVOLIX_VSS.BusinessLogic.Helpers;

namespace GUI.Client.Modules.ArchiveSystem.Data
{
    public class DeviceNodeData : NodeDataBase, INodeMultiSelect, INodeDelete, INodeRename
    {
        public readonly string Hint;
        public readonly IDevice Device;

        public string Name { get; private set; }

        public bool IsDelete { get; private set; }

        public DeviceNodeData(string name, string hint, IDevice device, bool isDelete = false)
        {
            Name = name;
            Hint = hint;
            Device = device;
            IsDelete = isDelete;
        }

        public override string NodeImageKey
        {
            get
            {
                return IsDelete ? ArchiveSystemModule.Icons.IconDeleteDevice : ArchiveSystemModule.Icons.IconDevice;
            }
        }

        public override string NodeCaption
        {
            get { return Name; }
        }

        public override string NodeHint
        {
            get { return Hint; }
        }

        /// <summary>
        /// The cast is unchecked, so obj must be a DeviceNodeData; two nodes for the same device
        /// differ when only one is marked deleted.
        /// </summary>
        public override bool EqualsTo(ItemData obj)
        {
            DeviceNodeData toCompare = (DeviceNodeData)obj;
            return Name == toCompare.Name && Device.DeviceGuid == toCompare.Device.DeviceGuid && IsDelete == toCompare.IsDelete;
        }

        public override int GetHashCodeDict()
        {
            return Name.GetHashCode() ^ GetType().GetHashCode();
        }

        public void SetName(string name)
        {
            Name = name;
        }

        /// <summary>
        /// An exact, case-sensitive match with the current Name causes no repository write, and
        /// name must not be null; Name changes only after Update returns.
        /// </summary>
        public void Save(string name)
        {
            IRepositoryManager repositoryManager = new RepositoryManager();

            if (!name.Equals(Name))
            {
                Device.Name = name;
                repositoryManager.DeviceRepository.Update(Device);
                Name = name;
            }
        }

        /// <summary>
        /// Rules are checked in order (empty or whitespace, invalid symbols, no letter or digit),
        /// so "  " yields the first key even though it also lacks a letter.
        /// </summary>
        public string Validate(string name)
        {
            if (String.IsNullOrWhiteSpace(name))
            {
                return "Resources.FieldIsEmptyNotWhiteSpace";
            }
            else if (ValidateHelper.IsMatchInvalidSymbols(name))
            {
                return "Resources.ValidationErrorPattern";
            }
            else if (!ValidateHelper.IsMatchAtLeastOneLetterOrNumber(name))
            {
                return "Resources.AtLeastOneLetterOrNumber";
            }
            return null;
        }
    }
}
