namespace Bootstrap
{
    internal class Startup
    {
        public Startup()
        {
        }

        /// <summary>
        /// Has an empty body, so calling it at start-up has no effect and needs no ordering.
        /// </summary>
        internal static void Initialize()
        {
        }
    }
}

namespace Garnovex.Mobile
{
    public enum FrameLayouts
    {
        /// <summary>
        /// Numeric values are explicit, so stored or cast layout values keep meaning.
        /// </summary>
        Horisontal = 0,
        Vertical = 1
    }

    public struct vadeKontrol
    {
        public int gun;
        public int client;
        public bool kaydet;
        public bool araporalindi;
    }
}
