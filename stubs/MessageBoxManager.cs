/*
 * STAND-IN for MessageBoxManager, which relabels the buttons of Windows message boxes through a
 * window hook. Mono's message boxes can't be hooked: this keeps the texts and does nothing else.
 */
namespace System.Windows.Forms
{
    public static class MessageBoxManager
    {
        public static string OK = "OK", Cancel = "Cancel", Abort = "Abort", Retry = "Retry", Ignore = "Ignore", Yes = "Yes", No = "No";
        public static bool Registered { get; private set; }

        public static void Register() { Registered = true; }
        public static void Unregister() { Registered = false; }
    }
}
