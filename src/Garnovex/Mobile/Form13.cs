namespace Garnovex.Mobile
{
    /// <summary>
    /// Modules 18 (company exit), 19 (Z report) and 20 (service order): Form8's window, a close
    /// button, so it never returns OK.
    /// </summary>
    public class Form13 : Form8
    {
    }
}
