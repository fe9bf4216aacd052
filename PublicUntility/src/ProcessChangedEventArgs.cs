using System;

namespace PublicUntility
{
    /// <summary>
    /// The arguments of ProcessChangedEventHandler; it carries nothing beyond EventArgs.
    /// </summary>
    public class ProcessChangedEventArgs : EventArgs
    {
    }
}
