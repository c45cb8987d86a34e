/*
 * Declares a contract that extends IControl, so every implementer also carries the basic layout,
 * visibility, focus and event members. Most members are read-write properties, while ControlDDA,
 * Propiedades and IdControl_Nombre can only be read. The remaining methods include
 * InicializaControl, PreUnload, Repaint and RepintaGrid.
 */
using System.Drawing;
using DraviVex;

namespace RalvoVex
{
    public interface ICtlDDA : IControl
    {
        bool AdaptaControles { get; set; }
        string ObjPropiedad { get; set; }
        int IdPestaña { get; set; }
        string CampoGuardado { get; set; }
        string Campo { get; set; }
        bool NModificado { get; set; }
        bool TDModificado { get; set; }
        string TablaOrigen { get; set; }
        bool TieneTabla { get; set; }
        bool Obligado { get; set; }
        bool EsTabStop { get; set; }
        int NTabIndex { get; set; }
        bool EsVisible { get; set; }
        bool EsTipoDato { get; set; }
        bool DatoBooleano { get; set; }
        bool TieneSQL { get; set; }
        bool TieneLongitud { get; set; }
        bool TieneRegistro { get; set; }
        bool PuedeObligar { get; set; }
        int Accion { get; set; }
        int LongitudDatos { get; set; }
        string Nombre { get; set; }
        string Codigo { get; set; }

        /// <summary>
        /// This member is read-only and gives another IControl view; the implementer decides which
        /// control it returns.
        /// </summary>
        IControl ControlDDA { get; }
        string SQL { get; set; }
        /// <summary>
        /// The default values apply only when the call is made through an ICtlDDA reference; on a
        /// Control-typed reference, Refresh() resolves to the parameterless Control.Refresh
        /// instead.
        /// </summary>
        bool Refresh(bool aResize = true, bool aPinta = true);

        bool InicializaControl();

        Valor RepintaGrid(string aTabla);

        void MuestraControl(bool aMostrar);
        IVB6Collection<Valor> Propiedades { get; }
        bool Seleccionado { get; set; }
        int IdControl { get; set; }
        string IdControl_Nombre { get; }
        int IndiceControl { get; set; }
        int TipoDato { get; set; }
        bool Nuevo { get; set; }
        /// <summary>
        /// A Control subclass already has a public BackColor of this type, which satisfies this
        /// member without extra code.
        /// </summary>
        Color BackColor { get; set; }
        int TipoControl { get; set; }
        Valor Repaint();
        void PreUnload();
    }
}
