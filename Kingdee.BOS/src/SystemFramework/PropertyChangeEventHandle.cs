/*
 * Serializable delegate signature for handlers that receive a sender and a
 * PropertyChangeEventArgs.
 */
namespace Kingdee.BOS.SystemFramework
{
    using System;

    [Serializable]
    public delegate void PropertyChangeEventHandle(object sender, PropertyChangeEventArgs e);
}
