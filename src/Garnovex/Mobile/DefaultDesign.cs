namespace Garnovex.Mobile
{
    /// <summary>
    /// Module 26 (the caller sets the title): Form8's window, a close button.
    /// </summary>
    public class DefaultDesign : Form8
    {
    }
}
