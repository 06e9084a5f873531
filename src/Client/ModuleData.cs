/*
 * Pairs a module instance with its starter helper. Both references are fixed at construction.
 */
namespace GUI.Client
{
    public class ModuleData
    {
        public readonly ModuleBase Module;
        public readonly IStarterHelper StarterHelper;

        public ModuleData(ModuleBase module, IStarterHelper starterHelper)
        {
            Module = module;
            StarterHelper = starterHelper;
        }
    }
}
