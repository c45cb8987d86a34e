/*
 * Declares what a script-driven form offers beyond the form, control and translatable contracts it
 * inherits: loading a script by id with optional modality and parameters, running code directly,
 * adding control arrays and unloading, plus one accessor per control kind. Every accessor takes an
 * Index that defaults to -1, so a call with no argument asks the implementation for whatever it
 * returns at -1.
 */
namespace CalvoVik
{
    public interface IfrmScript_Generico : DraviVex.IForm, DraviVex.IControl, RalvoVex.IControlTraducible
    {
        void AnyadirControl(RalvoVex.IControlArray aCol);
        /// <summary>
        /// aModal and aColParam are optional, so callers that omit them pass false and null; a null
        /// parameter collection is therefore an ordinary input here.
        /// </summary>
        bool Carga(int aIdScript, bool aModal = false, DraviVex.IVB6Collection<IScript_Parametro> aColParam = null);
        bool EjecutaDirecto(string aCodigo, object aObjeto = null);
        void Descargar();

        RalvoVex.ICntTab TabDatos(int Index = -1);
        RalvoVex.ICntPanel cntPanelUsuario(int Index = -1);
        RalvoVex.ICntReport cntReportUsuario(int Index = -1);
        RalvoVex.ICntBotonera Botonera(int Index = -1);
        RalvoVex.ICntGridUsuario grdUsuario(int Index = -1);
        RalvoVex.ITreeObjetos TreeObj(int Index = -1);
        RalvoVex.ICntFormaPago cntFormaPago(int Index = -1);
        RalvoVex.ICntListView ListView(int Index = -1);
        RalvoVex.ICntStatusBar StatusBar(int Index = -1);
        RalvoVex.ICntTree TreeView(int Index = -1);
        RalvoVex.ICntImageList ImageList(int Index = -1);
        RalvoVex.ICommonDialogUsuario CommonDialog(int Index = -1);
        /// <summary>
        /// List returns the same ICntListView type as ListView, and SSPanel and Frame below return
        /// ICntPanel like cntPanelUsuario, so the element type does not tell these accessors apart.
        /// </summary>
        RalvoVex.ICntListView List(int Index = -1);
        RalvoVex.ICntVisorImg Picture(int Index = -1);
        RalvoVex.ICntPanel SSPanel(int Index = -1);
        RalvoVex.ITextoUsuario TextoMultilinea(int Index = -1);
        RalvoVex.ITextoUsuario TextoAlinDerecha(int Index = -1);
        RalvoVex.IEnlaceObjetos EnlaceObjetos(int Index = -1);
        RalvoVex.ITextoUsuario TextoUsuario(int Index = -1);
        RalvoVex.IComboUsuario ComboUsuario(int Index = -1);
        RalvoVex.ICheckBoxUser CheckBoxUser(int Index = -1);
        RalvoVex.ICntProgressBar ProgressBar(int Index = -1);
        RalvoVex.ICntTimer Timer(int Index = -1);
        RalvoVex.ICntBotonOpcion Option(int Index = -1);
        RalvoVex.ICntBoton Command(int Index = -1);
        RalvoVex.ICntPanel Frame(int Index = -1);
        RalvoVex.ICntVisorImg Image(int Index = -1);
        RalvoVex.ICntLabel Label(int Index = -1);
    }
}
