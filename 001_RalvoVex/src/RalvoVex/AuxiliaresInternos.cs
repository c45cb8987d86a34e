/*
 * Holds a wrapper that keeps a reference to one grid column, and a control designer that adds
 * nothing to the base ControlDesigner.
 */
using System.Windows.Forms.Design;
using DevExpress.XtraGrid.Columns;

namespace RalvoVex
{
    internal class ColumnaGrid
    {
        public GridColumn Columna;

        public ColumnaGrid(GridColumn columna)
        {
            this.Columna = columna;
        }
    }

    internal class CntControlDesigner : ControlDesigner
    {
        public CntControlDesigner()
        {
        }
    }
}
