using System;
using System.IO;

namespace Objects
{
    /// <summary>
    /// Lets one copy of the program run per key. The first instance holds a lock on a file named
    /// after the key in the temp folder until the process ends; a second instance cannot take it.
    /// </summary>
    public class AppExecutionManager
    {
        private static FileStream lockFile;
        private bool isFirstInstance;

        public AppExecutionManager(string key)
        {
            string name = key ?? string.Empty;
            foreach (char c in Path.GetInvalidFileNameChars())
            {
                name = name.Replace(c, '_');
            }

            FileStream fs = null;
            try
            {
                fs = new FileStream(Path.Combine(Path.GetTempPath(), name + ".instance"), FileMode.OpenOrCreate, FileAccess.ReadWrite, FileShare.ReadWrite);
                fs.Lock(0, 1);
                lockFile = fs;
                isFirstInstance = true;
            }
            catch (IOException)
            {
                if (fs != null) fs.Close();
                isFirstInstance = false;
            }
        }

        public bool IsFirstInstance
        {
            get { return isFirstInstance; }
        }
    }
}
