namespace Garnovex.Mobile.Objects
{
    /// <summary>
    /// Stand-in for the handheld's start bar: the device hides or shows its task bar here. A
    /// desktop window manager's task bar is left alone.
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
