/*
 * Event arguments that carry a single icon key string, set at construction.
 */
using System;

namespace GUI.Client
{
    public class NodeImageKeyEventArgs : EventArgs
    {
        public string Icon { get; private set; }


        public NodeImageKeyEventArgs(string icon)
        {
            Icon = icon;
        }
    }
}
