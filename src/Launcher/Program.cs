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
            AppExecutionManager ani = new AppExecutionManager(Strings.ResourceDecryptor.DecryptResourceString(89926));
            // The local database beside the program is opened once, before the main form loads.
            if (ani.IsFirstInstance) global::Garnovex.Mobile.Form1.Database = new global::Garnovex.Mobile.DBClass();
            // A second copy exits without a window because Main returns when IsFirstInstance is
            // false.
            if (ani.IsFirstInstance) Application.Run(new global::Garnovex.Mobile.Form1());
        }
    }
}
