using System;
using System.IO;
using System.Text;
using CFPrinting;
using Xunit;

namespace Garnovex.Mobile.Tests
{
    public class PrintEngineTests
    {
        // As Form14 prints: port and Turkish font from the printer row, a page of the layout's
        // size, fields written to it, then Print through CommDevice to the port (here a file).
        [Fact]
        public void PrintSendsThePageRowsToThePort()
        {
            string port = Path.GetTempFileName();
            try
            {
                var engine = new SmartDevicePrintEngine();
                engine.Port = port;
                engine.TurkishFont = 1;
                engine.CreatePage(20, 4);
                engine.WriteToLogicalPage(1, 1, 20, 0, "INVOICE 000123");
                engine.WriteToLogicalPage(1, 2, 10, 0, "ŞEKER 1KG TOO LONG");
                engine.WriteToLogicalPage(11, 2, 10, 1, "12,50");
                engine.WriteToLogicalPage(11, 4, 10, 1, "125,00");
                engine.Print();

                // One byte per cell (Ş as code page 857's 158), CR LF between rows, a form feed last.
                string text = Encoding.GetEncoding(28591).GetString(File.ReadAllBytes(port));
                Assert.EndsWith("\f", text);
                Assert.Equal(new[]
                {
                    "INVOICE 000123      ",
                    "\u009EEKER 1KG      12,50",
                    "                    ",
                    "              125,00",
                }, text.TrimEnd('\f', '\0', '\r', '\n').Split(new[] { "\r\n" }, StringSplitOptions.None));
            }
            finally
            {
                File.Delete(port);
            }
        }
    }
}
