// Stands in for Microsoft.WindowsCE.Forms.InputPanel, the Windows Mobile soft keyboard. There is no
// soft keyboard here (the desktop keyboard types), so the panel only keeps whether it is shown.
namespace Microsoft.WindowsCE.Forms
{
    public class InputPanel
    {
        public bool Enabled { get; set; }
    }
}
