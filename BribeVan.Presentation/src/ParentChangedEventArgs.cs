/*
 * Defines event-argument classes that each carry one value set at construction: the earlier parent
 * of an object whose parent changed, or an integer index for list box clicks and icon toolbar
 * button clicks.
 */
using System;

namespace BribeVan.Presentation
{
    public class ParentChangedEventArgs : EventArgs
    {
        /// <summary>
        /// The setter is private, so only the constructor assigns it, and it accepts null.
        /// </summary>
        public object PreviousParent { get; private set; }

        public ParentChangedEventArgs(object prevParent)
        {
            PreviousParent = prevParent;
        }
    }

    public class ListBoxClickEventArgs : EventArgs
    {
        public ListBoxClickEventArgs(int index)
        {
            Index = index;
        }
        public int Index { get; private set; }
    }
    public class IconToolBarButtonClickedEventArgs : EventArgs
    {
        public int Index { get; private set; }

        public IconToolBarButtonClickedEventArgs(int index)
        {
            this.Index = index;
        }
    }
}
