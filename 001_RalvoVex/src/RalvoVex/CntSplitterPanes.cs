using DraviVex;

namespace RalvoVex
{
    /// <summary>
    /// The panes of a CntSplitter and of the splitters nested in it, keyed by pane name
    /// (CntSplitter.Panes builds one on each call).
    /// </summary>
    public class CntSplitterPanes : VB6Collection<ICntSplitterPane>, ICntSplitterPanes
    {
        private readonly CntSplitter splitter;

        public CntSplitterPanes(CntSplitter splitter)
        {
            this.splitter = splitter;
        }

        /// <summary>
        /// Splits the named pane in two with a splitter nested in it, named after this splitter and
        /// the pane, so it still counts among this splitter's panes. The pane's content and name
        /// go to one side and the new pane, named newPaneName, is the side given by splitDir; the
        /// outer pane leaves the list.
        /// </summary>
        public ICntSplitterPane Add(string paneName, SplitType splitDir, string newPaneName = "")
        {
            CntSplitterPane pane = (CntSplitterPane)this[paneName];
            CntSplitter division = new CntSplitter();
            division.Name = this.splitter.Name + Cadena.Punto() + paneName;
            division.Horizontal = splitDir == SplitType.ssLeftOfSplit || splitDir == SplitType.ssRightOfSplit;
            bool nuevaPrimero = splitDir == SplitType.ssTopOfSplit || splitDir == SplitType.ssLeftOfSplit;
            CntSplitterPane nueva = nuevaPrimero ? division.Panel1 : division.Panel2;
            CntSplitterPane resto = nuevaPrimero ? division.Panel2 : division.Panel1;
            IControl contenido = pane.Control;
            pane.Control = division;
            resto.Control = contenido;
            resto.Name = paneName;
            resto.PaneIndex = pane.PaneIndex;
            pane.PaneIndex = -1;
            nueva.Name = newPaneName;
            nueva.PaneIndex = this.Values.Max(p => p.PaneIndex) + 1;
            this.Remove(paneName);
            this.Add(resto, resto.Name);
            this.Add(nueva, nueva.Name);
            return nueva;
        }
    }
}
