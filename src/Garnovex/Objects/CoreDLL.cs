using System.Runtime.InteropServices;

namespace Garnovex.Objects
{
    /// <summary>
    /// Calls into the handheld's system library.
    /// </summary>
    public static class CoreDLL
    {
        /// <summary>
        /// Synthesizes a key press or release (flags: 1 extended key, 2 key up).
        /// </summary>
        [DllImport("coredll.dll")]
        public static extern void keybd_event(byte bVk, byte bScan, int dwFlags, int dwExtraInfo);
    }
}
