using System;

namespace BribeVan.Presentation.Integration
{
    /// <summary>
    /// Carries the Windows Forms control that was hosted before the change; null when there was
    /// none.
    /// </summary>
    public class ChildChangedEventArgs : EventArgs
    {
        public System.Windows.Forms.Control PreviousChild { get; private set; }

        public ChildChangedEventArgs(System.Windows.Forms.Control previousChild)
        {
            PreviousChild = previousChild;
        }
    }
}
