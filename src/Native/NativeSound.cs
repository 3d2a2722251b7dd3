/*
 * Exposes PlaySound from Coredll.dll to managed code; the class holds no state.
 */
using System.Runtime.InteropServices;

namespace Native
{
    class NativeSound
    {
        [DllImport("Coredll.dll", CharSet = CharSet.Auto)]
        extern public static int PlaySound(string szSound, int hmod, int fdwSound);
         
        public NativeSound()
        {
        }
    }
}
