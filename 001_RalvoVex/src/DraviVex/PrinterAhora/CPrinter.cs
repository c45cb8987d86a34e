using System.Drawing.Printing;
using System.Printing;

namespace DraviVex.PrinterAhora
{
    /// <summary>
    /// Every property reads the current default printer afresh, so a change to the default shows on
    /// the next read.
    /// </summary>
    class CPrinter : DraviVex.IPrinter
    {
        public CPrinter()
        {
        }
        public string DeviceName
        {
            get
            {
                PrinterSettings printerConfig = new PrinterSettings();
                return printerConfig.PrinterName;
            }
        }
        public string DriverName
        {
            get
            {
                PrinterSettings printerConfig = new PrinterSettings();
                // The print queue is looked up by printer name through a shared helper; this
                // assumes the default printer has a queue.
                var queue = LorlaRo.CUtil.DameColaImpresora(printerConfig.PrinterName);
                return queue.QueueDriver.Name;
            }
        }
        public string Port
        {
            get
            {
                PrinterSettings printerConfig = new PrinterSettings();
                var queue = LorlaRo.CUtil.DameColaImpresora(printerConfig.PrinterName);
                return queue.QueuePort.Name;
            }
        }
    }
}
