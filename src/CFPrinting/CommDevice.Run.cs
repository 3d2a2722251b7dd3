using System;

namespace CFPrinting {
    public partial class CommDevice {
        // Win32 comm event masks (EV_*) taken by SetCommMask and WaitCommEvent.
        [Flags]
        private enum EventMasks : uint {
            TxEmpty = 0x0004 // EV_TXEMPTY: the last byte of the output buffer has been sent
        }

        // Body of the transmit-empty thread started by StartTxEmptyThread(). The output of a
        // freshly opened port is empty, so txEmptyEvent is signalled at once and Init goes on;
        // each later transmit-empty signals it again, until ClosePort closes the handle and
        // WaitCommEvent fails.
        private void Run() {
            EventMasks events = 0;
            // A watcher left waiting on a port that was never closed must not keep the program alive.
            System.Threading.Thread.CurrentThread.IsBackground = true;
            SetCommMask(hPort, EventMasks.TxEmpty);
            txEmptyEvent.Set();
            while (WaitCommEvent(hPort, ref events, IntPtr.Zero) != 0) {
                if ((events & EventMasks.TxEmpty) != 0)
                    txEmptyEvent.Set();
            }
        }
    }
}
