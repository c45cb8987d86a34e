/*
 * Contract for a control holding several IComboUsuario combos addressed by an integer comboIndex.
 * AgregaCombo and Configura take the same parallel arrays of fields, column types and widths, plus
 * an active column, a description and an optional sustitucion. DameComboUsuario returns one combo
 * by index, and AgregaSustitucion takes a sustitucion for a given index.
 */
using DraviVex;

namespace RalvoVex
{
    public interface IComboUsuarioMult: IControlEnlazable,IControl, IControlTraducible, IControlFont, IControlArray, IControlScriptable
    {
        public delegate void MuestraObjetoEventHandler(object sender, MuestraObjetoComboUsuarioMultEventArgs args);
        public delegate void ComboUsuarioMultNotInListEventHandler(object sender, NotInListEventArgs args);
     
        event ComboUsuarioMultNotInListEventHandler NotInList;
        event MuestraObjetoEventHandler MuestraObjeto;
        int ListCount { get; }
        int ColumnaEscalada {  get; set; }
        void Clear();
        void PerformLayout();
        string Descripcion(int comboIndex);
        bool Agregar { get; set; }
        bool AgregarFueraDeLista { get; set; }
        /// <summary>
        /// Caption is a method here, not a property as in IComboUsuario.
        /// </summary>
        string Caption();
        void Recargar();
        string Coleccion { get; set; }
        string ColeccionWhere { get; set; }
        IComboUsuario DameComboUsuario(int comboIndex);
        int AgregaCombo(string[] campos, ETipoDatoColumnaCombo[] tipos, int[] anchos, int columnaActiva, string descripcion
            , string sustitucion = "");
        void Configura(int comboIndex, string[] campos, ETipoDatoColumnaCombo[] tipos, int[] anchos, int columnaActiva, string descripcion
            , string sustitucion = "");
        void AgregaSustitucion(int comboIndex, string sustitucion);
        bool FuerzaInicializacionEnRecarga { get; set; }
    }
}
