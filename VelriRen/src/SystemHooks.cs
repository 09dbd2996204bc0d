/*
 * A static event lets any code hear of system settings changes whenever RaiseSystemSettingsChange
 * is called.
 */
namespace VelriRen
{
    using System;

    /// <summary>Notifications of system-wide changes the main frame receives.</summary>
    public static class SystemHooks
    {
        public static event EventHandler SystemSettingsChange;

        public static void RaiseSystemSettingsChange(object sender)
        {
            // Copied first, so an unsubscribe between the check and the call cannot null it.
            var handler = SystemSettingsChange;
            if (handler != null)
                handler(sender, EventArgs.Empty);
        }
    }
}
