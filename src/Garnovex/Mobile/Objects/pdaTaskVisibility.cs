namespace Garnovex.Mobile.Objects
{
    /// <summary>
    /// The handheld's start bar, hidden or shown on a transfer box. Here there is no start bar,
    /// so a window manager's task bar is left alone.
    /// </summary>
    public static class pdaTaskVisibility
    {
        public static void HideTaskbar()
        {
        }

        public static void ShowTaskbar()
        {
        }
    }
}
