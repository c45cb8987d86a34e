/*
 * Extends IComboBuscable with text, tag, visibility and width, a column collection, DataField and
 * ListField bindings and an Sql string; CargaCombo, LimpiaCombo and ReBind act on that state.
 */
using DraviVex;
using RalvoVex;

namespace DraviVex
{
    // cuadro combinado para usuario integrado en grid IIntGridUsuario
    public interface IComboGrid : IComboBuscable
    {
        string Text { get; set; }
        ICntGridUsuarioComboColumns Columns { get; }
        string Tag { get; set; }
        bool Visible { get; set; }
        int Width { get; set; }
        void ReBind();
        string DataField { get; set; }
        string ListField { get; set; }
        string Sql { get; set; }
        void CargaCombo();
        void LimpiaCombo();
    }
}
