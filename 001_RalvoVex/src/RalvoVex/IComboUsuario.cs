/*
 * Combo-box contract inheriting seven interfaces, including IControlEnlazable and IComboBuscable.
 * It shows up to three columns, each configured through a parallel C1, C2 or C3 property group.
 * Rows are added through AddItem, with Clear, Carga and Recargar alongside. Its NotInList and
 * MuestraObjeto events use delegates nested in the interface.
 */
using DraviVex;
using System;

namespace RalvoVex
{
    public interface IComboUsuario : IControlScriptable, IControlEnlazable, IControl, IControlTraducible, IControlFont, IControlArray, IComboBuscable
    {        
        IXArrayDB MatrizOrigen { get; }
        /// <summary>
        /// ListCount is a property while Count() is a method, and the interface does not tie their
        /// results together.
        /// </summary>
        int ListCount { get; }
        /// <summary>
        /// One property group per column for up to three columns, matching the three value slots of
        /// AddItem and CrearNuevoControl.
        /// </summary>
        string C1Nombre { get; set; }
        string C2Nombre { get; set; }
        string C3Nombre { get; set; }
        ETipoDatoColumnaCombo C1TipoDato{ get; set; }
        ETipoDatoColumnaCombo C2TipoDato { get; set; }
        ETipoDatoColumnaCombo C3TipoDato { get; set; }
        int C1Anchura { get; set; }
        int C2Anchura { get; set; }
        int C3Anchura { get; set; }
        bool CAnchuraAuto { get; set; }
        Valor Caption { get; set; }
        string C1Descrip { get; set; }
        string C2Descrip { get; set; }
        string C3Descrip { get; set; }
        int NColumnas { get; set; }
        ICntGridUsuarioColumns Columns { get; }
        Valor Column(Valor Index, bool tomarValorDirecto = false);
        /// <summary>
        /// C2 and C3 default to null, so a one-column row needs a single argument.
        /// </summary>
        void AddItem(Valor C1, Valor C2 = null, Valor C3 = null);
        void Clear();
        Valor MuestraAsistente();
        string DatoCampoDependiente { get; set; }
        int CActiva { get; set; }
        bool Agregar { get; set; }
        bool AgregarFueraDeLista { get; set; }
        int Row { get; }
        int Count();
        void Carga(bool Borra = true);
        ETipoDato TipoCampo(Valor Valor, int NColumna);
        void Recargar();
        string Coleccion { get; set; }
        string ColeccionWhere { get; set; }
        /// <summary>
        /// Si el combo no tiene un origen, devolverá su Value intenronamente
        /// </summary>
        Valor ValorCombo { get; }

        /// <summary>
        /// Asigna a true la propiedad ForzarRecargaDatosCombo
        /// </summary>
        bool ForzarRecargaDatosCombo { get; set; }

        event EventHandler DropDown;
        event NotInListEventHandler NotInList;
        event MuestraObjetoHandler MuestraObjeto;
        /// <summary>
        /// Nullable bool, so an implementer can report null as a third state besides true and
        /// false.
        /// </summary>
        bool? ConsultaServidor { get; set; }

        void SetDescripcionParams(string sql, Valor[] parametros);

        /// <summary>
        /// Column 1 settings are required. Columns 2 and 3 default to an empty name, Texto, width 0
        /// and an empty description, so two- or three-column combos must pass them explicitly.
        /// </summary>
        IComboUsuario CrearNuevoControl(IForm form, string nombreControl, string caption, int left, int top, int width, int height,
           IControl controlContenedor, bool captionVisible, ETipoDato tipoDato, EFormatoCampo formato, int captionWidth, int tabIndex,
           string descripcion, int nColumnas, int cActiva, string c1Nombre, ETipoDatoColumnaCombo c1TipoDato, int c1Anchura, string c1Descrip,
           string c2Nombre = "", ETipoDatoColumnaCombo c2TipoDato = ETipoDatoColumnaCombo.Texto, int c2Anchura = 0, string c2Descrip = "",
           string c3Nombre = "", ETipoDatoColumnaCombo c3TipoDato = ETipoDatoColumnaCombo.Texto, int c3Anchura = 0, string c3Descrip = "");
        public delegate void MuestraObjetoHandler(object sender, MuestraObjetoEventArgs args);
        public delegate void NotInListEventHandler(object sender, NotInListEventArgs args);
    }
}
