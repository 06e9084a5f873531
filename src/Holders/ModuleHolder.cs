/*
 * Singleton registry that maps each module type to its ModuleData, i.e. the module instance and
 * its starter helper. Modules can be registered from types, which are instantiated here, or from
 * ready instances. In both cases the entry's key is the module's type.
 */
using System;
using System.Collections.Generic;
using GUI.Client;
using GUI.Client.Resources;
using GARVOLIX_VSS.Utils.Generics;

namespace GUI.Holders
{
    public class ModuleHolder : GenericSimpleHolder<Type, ModuleData>
    {
        public static readonly ModuleHolder Instance = new ModuleHolder();

        private ModuleHolder() : base(false)
        {
        }

        public void Clear()
        {
            _collection.Clear();
        }

        public void RegisterModule(Type moduleType, Type starterHelperType)
        {
            // The module type must derive from ModuleBase and the helper type must implement
            // IStarterHelper. Otherwise an exception is thrown whose message names the module
            // type, or null if none was given.
            if (moduleType == null ||
                !moduleType.IsSubclassOf(typeof(ModuleBase)) ||
                starterHelperType == null ||
                !starterHelperType.ImplementsInterface(typeof(IStarterHelper)))
            {
                throw new InvalidOperationException(string.Format(GuiClientResource.HolderCannotAddElement, moduleType != null ? moduleType.FullName : null, GetType()));
            }

            // Both types need a public parameterless constructor for Activator.CreateInstance.
            ModuleBase module = (ModuleBase) Activator.CreateInstance(moduleType);
            IStarterHelper starterHelper = (IStarterHelper) Activator.CreateInstance(starterHelperType);

            SetValue(moduleType, new ModuleData(module, starterHelper));
        }

        public void RegisterModule(ModuleBase module, IStarterHelper starterHelper)
        {
            if (module == null || starterHelper == null)
            {
                throw new InvalidOperationException(string.Format(GuiClientResource.HolderCannotAddElement, module != null ? module.GetType().FullName : null, GetType()));
            }

            // The key is the instance's runtime type, which may be a subclass of the declared
            // type.
            SetValue(module.GetType(), new ModuleData(module, starterHelper));
        }


        public ModuleData this[Type t]
        {
            get { return GetValue(t); }
        }

        public Dictionary<Type, ModuleData> Modules
        {
            // Returns the live dictionary, so changes made through it change the registry.
            get { return _collection; }
        }
    }
}
