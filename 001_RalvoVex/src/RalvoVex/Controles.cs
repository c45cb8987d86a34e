/*
 * Declares the contracts for the form controls that this library exposes to forms and scripts: a
 * debugger entry, tabs, toolbar tools and the collection that holds them, grid field descriptors,
 * check boxes, buttons, a date picker, a collection view and a user filter. The types mostly link
 * through their members. ICntBotonera creates tools with BotonAdd, looks them up by id with Boton,
 * and keeps them in ColTools, an IBelraRex collection of IAhoraTool. ICntFiltroUsuario points at
 * an ICntGridUsuario and a collection and exposes a Where text. Most events use a delegate type
 * nested in the interface that raises them, taking a sender and an args object.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;

namespace RalvoVex
{
    public interface IAhoraDepurador
    {
        /// <summary>
        /// Any trailing arguments after aFuncion arrive in aParams as a single array. A call with
        /// none gives an empty array, while an explicit null gives a null array. aOrigen is a plain
        /// int, so at the type level any value is accepted.
        /// </summary>
        void Depura(int aOrigen, ICntScriptControl aScript, DraviVex.IForm aForm, string aLibreria, string aFuncion, params object[] aParams);
    }

    public interface IAhoraTab : DraviVex.IControl, IControlTraducible
    {
        string Text { get; set; }
        int Image { get; set; }
        /// <summary>
        /// The setter is internal, so only code inside this assembly can assign Index through the
        /// interface; other callers can only read it.
        /// </summary>
        int Index { get; internal set; }
        void Move(int aPosicion);
        bool Selected { get; set; }
        DraviVex.Valor Tag { get; set; }
        DraviVex.IControl ControlContenido { get; set; }
        event EventHandler VisibleChanged;
    }

    public interface IAhoraTool
    {
        string Name { get; set; }
        string Caption { get; set; }
        bool Checked { get; set; }
        bool Visible { get; set; }
        bool VisibleSeg { get; set; }
        DraviVex.Valor Tag { get; set; }
        bool Enabled { get; set; }
        string Group { get; set; }
        int Width { get; set; }
        void CheckNotas(TorvoDex.IItem aObj);
        string EditText { get; set; }
        bool ReadOnly { get; set; }
        ETipo_Estilo Estilo { get; set; }
        void SetFocus();
        string ToolTipText { get; set; }
        string IdAhoraProceso { get; set; }
        DraviVex.IVB6Collection<DraviVex.Valor> ColParametrosProceso { get; set; }
        ETipo_Menu Tipo { get; }
        bool IniciaGrupo { get; set; }
        string Before { get; set; }
        int IdIcono { get; set; }
        string Padre { get; set; }
        string BuscadorListado { get; set; }
        void Execute();
        bool UseLargeIcon { get; set; }
        bool ForzarColorIcono { get; set; }
    }

    /// <summary>
    /// The tools are exposed both as the interface itself, which is a VB6-style collection and an
    /// enumerable of IAhoraTool, and through Items. Add takes a tool that is already built and
    /// returns an IAhoraTool.
    /// </summary>
    public interface IBelraRex : DraviVex.IVB6Collection<IAhoraTool>, IEnumerable<IAhoraTool>, IEnumerable
    {
        DraviVex.IVB6Collection<IAhoraTool> Items { get; }
        IAhoraTool Add(IAhoraTool tool);
    }

    /// <summary>
    /// Describes one grid field: binding through Campo, combo settings with SQL text and Valor
    /// parameter arrays, required and locked flags, colours, and an assistant that is set up with
    /// AsignaAsistente and AssistAddField and shown with MuestraAsistente.
    /// </summary>
    public interface ICampoGrid : IComboBuscable
    {
        string Nombre { get; set; }
        DraviVex.Valor Default { get; set; }
        bool Booleano { get; set; }
        bool Masked { get; set; }
        bool Nueva { get; set; }
        string HeadTip { get; set; }
        TorvoDex.ICampoClave Campo { get; set; }
        ICntGridUsuarioColumn Column { get; }
        string Combo { get; set; }
        DraviVex.Valor[] ComboSqlParams { get; set; }
        bool Totales { get; set; }
        bool Zoom { get; set; }
        bool EsResId { get; set; }
        bool EsAhoraRecurso { get; set; }
        int EsAhoraRecursoTamanyo { get; set; }
        /// <summary>
        /// ConAsistente is read-only, so callers cannot set it directly. Likewise CampoHora below
        /// is get-only, while CampoFecha can be set.
        /// </summary>
        bool ConAsistente { get; }
        bool AssistIcono { get; set; }
        string AssistWhere { get; set; }
        DraviVex.Valor Tag { get; set; }
        bool DatoEnCombo { get; set; }
        string ValueItems { get; set; }
        DraviVex.Valor[] ValueItemsSqlParams { get; set; }
        string FormatoDuracion { get; set; }
        bool CampoFecha { get; set; }
        bool CampoHora { get; }
        bool GuardaConFormato { get; set; }
        TorvoDex.EICampoTipo Tipo { get; set; }
        bool Obligado { get; set; }
        bool ObligadoVisible { get; set; }
        bool ObligadoOculto { get; set; }
        string Sustitucion { get; set; }
        bool Locked { get; set; }
        bool LockedTabla { get; set; }
        string Coleccion { get; set; }
        string ColeccionWhere { get; set; }
        int WidthInicial { get; set; }
        string CheckValue { get; set; }
        string ReglaColor { get; set; }
        bool FilaColor { get; set; }
        bool ColorActivado { get; set; }
        Color ForeColor { get; set; }
        Color BackColor { get; set; }
        int Orden { get; set; }
        bool NoTabStop { get; set; }
        bool AutoEscalaCombo { get; set; }
        string FormulaSelect { get; set; }
        bool RowRefreshCombo { get; set; }
        bool AutoSearch { get; set; }
        string ComboInner { get; set; }
        string ComboWhere { get; set; }
        bool DesactivaAsist { get; set; }
        bool LockedRefresh { get; set; }
        string Formato { get; set; }
        string CampoObjeto { get; set; }
        /// <summary>
        /// Because it is nullable, it has three states: true, false, or null.
        /// </summary>
        bool? ConsultaServidor { get; set; }
        DraviVex.IXArrayDB ValueItemsArray { get; set; }
        /// <summary>
        /// Leaving out aValue passes null. In the buscador variant, pColumnaDevuelta also defaults
        /// to an empty string.
        /// </summary>
        DraviVex.Valor MuestraAsistente(ICntGridUsuario aCnt, DraviVex.Valor aValue = null);
        DraviVex.Valor MuestraAsistenteBuscador(TorvoDex.IItem aBuscador, ICntGridUsuario aCnt, DraviVex.Valor aValue = null, string pColumnaDevuelta = "");
        JalsaVel.IAsistente Asistente();
        TorvoDex.IItem AsistenteBuscador();
        void AsistenteColumnaDevuelta(string aColumnaDevuelta);
        /// <summary>
        /// Only aIcono, aFrom, aWhere and aOrder are required. The others default to an empty data
        /// field, zero width and height, aMantieneCampos false, and -1 for aControlFoco.
        /// </summary>
        void AsignaAsistente(string aIcono, string aFrom, string aWhere, string aOrder, string aDataField = "", int aWidth = 0, int aHeight = 0, bool aMantieneCampos = false, int aControlFoco = -1);
        /// <summary>
        /// If the optional arguments are left out, the field is a String with an empty description,
        /// a null size, all three flags false, and EFormatoCampo.NoEstablecido (-1) as its format.
        /// </summary>
        void AssistAddField(string aField, string aDescrip = "", ETipoDato aType = ETipoDato.String, DraviVex.Valor aSize = null, bool aAutoSize = false, bool aDataField = false, bool aSearchField = false, EFormatoCampo aFormat = EFormatoCampo.NoEstablecido);
        void AssistCarga(ICntGridUsuario aCnt, DraviVex.Valor aValue = null);
        string TipoSql();
    }

    public interface ICampoPintable
    {
        bool AutorizadoPintadoCampoNecesario { get; set; }
    }

    public interface ICheckBoxUser : IControlScriptable, IControlEnlazable, DraviVex.IControl, IControlTraducible, DraviVex.IControlFont, IControlArray
    {
        /// <summary>
        /// Acts as a factory on an existing instance. It takes the owner form, name, caption,
        /// left/top/width/height, the containing control, caption visibility and width, data type
        /// and tab index, and returns a new ICheckBoxUser.
        /// </summary>
        ICheckBoxUser CrearNuevoControl(DraviVex.IForm form, string nombreControl, string caption, int left, int top, int width, int height, DraviVex.IControl controlContenedor, bool captionVisible, ETipoDato tipoDato, int captionWidth, int tabIndex);
        event EventHandler AfterUpdate;
        /// <summary>
        /// The delegate types for BeforeUpdate and CaptionClick are nested in IControlEnlazable,
        /// not declared here.
        /// </summary>
        event IControlEnlazable.BeforeUpdateEventHandler BeforeUpdate;
        event IControlEnlazable.CaptionClickEventHandler CaptionClick;
    }

    public interface ICntAwk : DraviVex.IControl
    {
        string L { get; set; }
        /// <summary>
        /// Val is get-only and decimal. Error returns an IAwkErrorSettings value, where aerNone is
        /// 0.
        /// </summary>
        decimal Val { get; }
        IAwkErrorSettings Error { get; }
        event CntAwkVariableEventHandler Variable;

        public delegate void CntAwkVariableEventHandler(object sender, CntAwkVariableEventArgs args);
    }

    public interface ICntBoton : DraviVex.IControl, IControlArray, DraviVex.IControlFont, IControlTraducible
    {
        string Caption { get; set; }
        string ToolTipText { get; set; }
        WelveRia.IBelbeRia Picture { get; set; }
        void PerformClick();
    }

    public interface ICntBotonFiltro : DraviVex.IControl, IControlScriptable, DraviVex.IControlFont
    {
        event BotonFiltroClickHandler Click;
        EAlineacion Alineacion { get; set; }
        /// <summary>
        /// A single EBotonFiltro value picks the buttons: EBotonFiltroFiltrarLimpiar (3) is the
        /// bitwise union of Filtrar (1) and Limpiar (2).
        /// </summary>
        EBotonFiltro Botones { get; set; }
        void Ejecutar(int aIndex);

        public delegate void BotonFiltroClickHandler(object sender, BotonFiltroClickEventArgs args);
    }

    public interface ICntBotonMant : DraviVex.IControl, DraviVex.IControlFont
    {
        event BotonMantClickHandler Click;
        EAlineacion Alineacion { get; set; }
        /// <summary>
        /// EBotonMant values combine bit by bit; for example, EBotonMantAceptarCerrar is 5, which
        /// is Aceptar 1 plus Cerrar 4.
        /// </summary>
        EBotonMant Botones { get; set; }

        public delegate void BotonMantClickHandler(object sender, BotonMantClickEventArgs args);
    }

    public interface ICntBotonOpcion : DraviVex.IControl, IControlArray, DraviVex.IControlFont, IControlTraducible
    {
        bool Value { get; set; }
        string Caption { get; set; }
    }

    public interface ICntBotonPush : ICntBoton, DraviVex.IControl, IControlArray, DraviVex.IControlFont, IControlTraducible
    {
        bool Value { get; set; }
    }

    public interface ICntBotonera : DraviVex.IControl, IControlResizable, IControlScriptable, IControlArray
    {
        void HabilitaBotones(bool aNuevo = false);
        IAhoraTool Boton(string aId);
        EBotonesMant BotonesMantenimiento { get; set; }
        TorvoDex.EMenu SeguridadObjeto { get; set; }
        string MetodoObjeto { get; set; }
        /// <summary>
        /// Only aCaption and aId are required. By default the tool has an empty aPadre, is a plain
        /// button (eTipo_Menu_Boton, 0), starts no new group, and has a null aResId, an empty
        /// aBefore, an aIdTecla of 0, and empty process and list strings. The returned IAhoraTool
        /// is the reference for setting its other properties afterwards.
        /// </summary>
        IAhoraTool BotonAdd(string aCaption, string aId, string aPadre = "", ETipo_Menu aTipo = ETipo_Menu.eTipo_Menu_Boton, bool aNuevoGrupo = false, DraviVex.Valor aResId = null, string aBefore = "", int aIdTecla = 0, string aIdAhoraProceso = "", string aBuscadorListado = "");
        void BotonExecute(string aId);
        bool ShowTextBelowIcons { get; set; }
        bool BotAsociados { get; set; }
        /// <summary>
        /// Get-only: callers can read the IBelraRex collection and add through it, but cannot
        /// replace it.
        /// </summary>
        IBelraRex ColTools { get; }
        void DescargarAsociados();
        event ToolClickedHandler ToolClicked;

        public delegate void ToolClickedHandler(object sender, ToolClickedEventArgs args);
    }

    public interface ICntColeccion : DraviVex.IControl
    {
        /// <summary>
        /// Leaving out modoSeleccionar passes false. Because Coleccion is get-only, Carga is the
        /// member here that takes a collection in.
        /// </summary>
        void Carga(TorvoDex.IColecciones coleccion, bool modoSeleccionar = false);
        void Refresca();
        int Columna { get; }
        int Fila { get; }
        int IdDoc { get; }
        TorvoDex.IColecciones Coleccion { get; }
        void Limpiar();
        TorvoDex.IItem ObjetoSeleccionado();
        /// <summary>
        /// Takes one of the DragConstants values: vbCancelDrag 0, vbBeginDrag 1 or vbEndDrag 2.
        /// </summary>
        void Drag(DragConstants Action);
        event CntReportOLEDragOverEventHandler OLEDragOver;
        event CntReportOLEDragDropEventHandler OLEDragDrop;
        event CntReportOLEStartDragEventHandler OLEStartDrag;
        event CntReportOLECompleteDragEventHandler OLECompleteDrag;

        public delegate void CntReportOLECompleteDragEventHandler(object sender, OLECompleteDragEventArgs args);
        public delegate void CntReportOLEDragDropEventHandler(object sender, OLEDragDropEventArgs args);
        public delegate void CntReportOLEDragOverEventHandler(object sender, OLEDragOverEventArgs args);
        public delegate void CntReportOLEStartDragEventHandler(object sender, OLEStartDragEventArgs args);
    }

    public interface ICntColorPicker : DraviVex.IControl, DraviVex.IControlFont
    {
        string Text { get; set; }
        Color SelectedColor { get; set; }
    }

    public interface ICntCrystalViewer : DraviVex.IControl
    {
        Renravia.CrystalReports.ICRReport ReportSource { get; set; }
        void ViewReport();
        string NombreFichero { get; set; }
        void Save();
    }

    public interface ICntCuadroSeleccion : DraviVex.IControl, IControlArray
    {
        string Id { get; set; }
        string Formulario { get; set; }
        int IdConfig { get; set; }
        int IdPanel { get; set; }
        int IdPanelPadre { get; set; }
        string Titulo { get; set; }
        string Foto { get; set; }
        string Descripcion { get; set; }
        bool MostrarIconoSobreControl { get; set; }
        event CntCuadroSeleccionClickHandler Click;

        public delegate void CntCuadroSeleccionClickHandler(object sender, CntCuadroSeleccionClickEventArgs args);
    }

    public interface ICntDatePicker : DraviVex.IControl
    {
        event DatePickerDayMetricsHandler DayMetrics;
        IDatePickerSelection Selection { get; set; }
        /// <summary>
        /// Both SelectRange and SetRange take the lower DateTime first and the upper one second.
        /// </summary>
        void SelectRange(DateTime DateMin, DateTime DateMax);
        void SetRange(DateTime MinRange, DateTime MaxRange);
        bool ShowModal(int rows, int cols);
        void EnsureVisible(DateTime date);
        int MaxSelectionCount { get; set; }
        void Select(DateTime date);
        void RedrawControl();
        bool AskDayMetrics { get; set; }
        void ClearSelection();

        public delegate void DatePickerDayMetricsHandler(object sender, DayMetricsEventArgs args);
    }

    public interface ICntFiltroUsuario : DraviVex.IControl, IControlArray, DraviVex.IControlFont, IControlResizable
    {
        event CntFiltroUsuarioBeforeFilterHandler BeforeFilter;
        event EventHandler AfterFilter;
        /// <summary>
        /// The grid and the collection can both be set, unlike Where, which is get-only. Conditions
        /// are added one at a time through AgregaCondicion.
        /// </summary>
        ICntGridUsuario GridUsuario { get; set; }
        TorvoDex.IColecciones Coleccion { get; set; }
        string Where { get; }
        /// <summary>
        /// Leaving out conector passes null. The bool result and the int from Condiciones are the
        /// only feedback this contract gives about conditions.
        /// </summary>
        bool AgregaCondicion(string campo, string condicion, DraviVex.Valor valor, string conector = null);
        void Filtra();
        void LimpiaFiltro();
        int Condiciones();

        public delegate void CntFiltroUsuarioBeforeFilterHandler(object sender, BeforeFilterEventArgs args);
    }
}
