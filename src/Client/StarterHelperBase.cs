/*
 * Start runs the command metadata step first and the tree icon step second. Both are empty by
 * default, so a subclass overrides only the step it needs.
 */
namespace GUI.Client
{
    public class StarterHelperBase : IStarterHelper
    {
        public virtual void Start()
        {
            FillCommandMetadataHolder();
            FillTreeIconHolder();
        }

        protected virtual void FillCommandMetadataHolder()
        {

        }

        protected virtual void FillTreeIconHolder()
        {
        }
    }
}
