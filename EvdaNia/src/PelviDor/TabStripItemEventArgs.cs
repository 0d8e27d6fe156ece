using System;

namespace PelviDor
{
    /// <summary>
    /// Carries the tab item whose collection entry changed and the kind of change.
    /// </summary>
    public class TabStripItemChangedEventArgs : EventArgs
    {
        public TabStripItemChangedEventArgs(FATabStripItem item, FATabStripItemChangeTypes type)
        {
            Item = item;
            ChangeType = type;
        }

        public FATabStripItem Item { get; private set; }
        public FATabStripItemChangeTypes ChangeType { get; private set; }
    }

    /// <summary>
    /// Carries the tab item about to close; setting Cancel keeps it open.
    /// </summary>
    public class TabStripItemClosingEventArgs : EventArgs
    {
        public TabStripItemClosingEventArgs(FATabStripItem item)
        {
            Item = item;
        }

        public FATabStripItem Item { get; private set; }
        public bool Cancel { get; set; }
    }
}
