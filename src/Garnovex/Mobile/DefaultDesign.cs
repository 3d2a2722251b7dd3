namespace Garnovex.Mobile
{
    /// <summary>
    /// Module 26 (the caller sets the title); nothing more is defined for it, so it is the same
    /// window as Form8: a close button.
    /// </summary>
    public class DefaultDesign : Form8
    {
    }
}
