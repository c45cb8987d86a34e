using System.Drawing.Printing;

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

        /// <summary>
        /// Lines printed since the last EndDoc that went through.
        /// </summary>
        private readonly List<string> lineas = new List<string>();

        /// <summary>
        /// Adds one line to the document; nothing reaches the printer until EndDoc.
        /// </summary>
        public void Print(string text)
        {
            lineas.Add(text ?? "");
        }

        /// <summary>
        /// Sends the lines printed so far to the default printer as one document, as many pages as
        /// they fill, and starts a new one. With nothing printed it sends nothing; if the printer
        /// fails the lines are kept for the next EndDoc.
        /// </summary>
        public void EndDoc()
        {
            if (lineas.Count == 0)
                return;
            using (var documento = new PrintDocument())
            using (var fuente = new Font(FontFamily.GenericMonospace, 10))
            {
                int siguiente = 0;
                documento.PrintPage += (sender, e) =>
                {
                    float y = e.MarginBounds.Top;
                    float alto = fuente.GetHeight(e.Graphics);
                    // At least one line goes on each page, so a page too short for it can't stop the document.
                    do
                    {
                        e.Graphics.DrawString(lineas[siguiente++], fuente, Brushes.Black, e.MarginBounds.Left, y);
                        y += alto;
                    } while (siguiente < lineas.Count && y + alto <= e.MarginBounds.Bottom);
                    e.HasMorePages = siguiente < lineas.Count;
                };
                documento.Print();
            }
            lineas.Clear();
        }
    }
}
