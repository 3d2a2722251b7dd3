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
}
