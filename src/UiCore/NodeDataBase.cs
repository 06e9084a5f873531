/*
 * Abstract base for tree nodes: subclasses provide the image key and caption. The hint and
 * expanded-image key fall back to those two, and the class can raise an event when the image key
 * changes.
 */
using System;
using GUI.Client;

namespace GUI.UiCore
{
    public abstract class NodeDataBase : ItemData, INodePresentationProvider
    {
        public abstract string NodeImageKey { get; }

        public abstract string NodeCaption { get; }

        public virtual string NodeHint
        {
            get { return NodeCaption; }
        }

        public virtual string ExpandNodeImageKey
        {
            get { return NodeImageKey; }
        }

        public event EventHandler<NodeImageKeyEventArgs> OnNodeImageKeyChanged;

        /// <summary>
        /// Subclasses call this to notify handlers. Nothing happens when no handler is attached.
        /// </summary>
        protected virtual void RaiseOnNodeImageKeyChanged(NodeImageKeyEventArgs e)
        {
            if (OnNodeImageKeyChanged != null)
            {
                OnNodeImageKeyChanged(this, e);
            }
        }
    }
}
