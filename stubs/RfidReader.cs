// Stands in for RFID_UHF_Net, the UHF RFID reader SDK of the handheld. The reader opens without a
// device and each inventory reads the tags listed in the environment variable
// GARNOVEX_RFID_TAGS="tag1;tag2" (none when unset).
using System;

namespace RFID_UHF_Net
{
    public class UhfReader
    {
        private bool isOpen;

        public void Open()
        {
            isOpen = true;
        }

        public void Close()
        {
            isOpen = false;
        }

        // The tags in the reader's field.
        public string[] Inventory()
        {
            if (!isOpen)
                throw new InvalidOperationException("RFID reader is not open");
            return (Environment.GetEnvironmentVariable("GARNOVEX_RFID_TAGS") ?? "").Split(new[] { ';' }, StringSplitOptions.RemoveEmptyEntries);
        }
    }
}
