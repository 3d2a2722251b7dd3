namespace Launcher
{
    using System;
    using System.Windows.Forms;
    using Objects;

    static class Program
    {
        [MTAThread()]
        static void Main()
        {
            // The argument is looked up by number at run time; it keys the single-instance check.
            AppExecutionManager executionManager = new AppExecutionManager(Strings.ResourceDecryptor.DecryptResourceString(89926));
            // The local database beside the program is opened once, before the main form loads.
            if (executionManager.IsFirstInstance) Garnovex.Mobile.Form1.Database = new Garnovex.Mobile.DBClass();
            // A second copy exits without a window because Main returns when IsFirstInstance is
            // false.
            if (executionManager.IsFirstInstance) Application.Run(new Garnovex.Mobile.Form1());
        }
    }
}
