using DraviVex;

namespace RalvoVex
{
    /// <summary>
    /// The ICtlDDA part of CtlDDA: the binding and designer settings a DDA control carries, kept
    /// as given, and the refresh hooks, which a DDA control compiled from its screen's source
    /// overrides; by default they lay out and repaint this control.
    /// </summary>
    public partial class CtlDDA
    {
        private string pTag;

        string IControl.Tag { get => pTag; set => pTag = value; }

        public bool AdaptaControles { get; set; }
        public string ObjPropiedad { get; set; }
        public int IdPestaña { get; set; }
        public string CampoGuardado { get; set; }
        public string Campo { get; set; }
        public bool NModificado { get; set; }
        public bool TDModificado { get; set; }
        public string TablaOrigen { get; set; }
        public bool TieneTabla { get; set; }
        public bool Obligado { get; set; }
        public bool EsTabStop { get; set; }
        public int NTabIndex { get; set; }
        public bool EsVisible { get; set; } = true;
        public bool EsTipoDato { get; set; }
        public bool DatoBooleano { get; set; }
        public bool TieneSQL { get; set; }
        public bool TieneLongitud { get; set; }
        public bool TieneRegistro { get; set; }
        public bool PuedeObligar { get; set; }
        public int Accion { get; set; }
        public int LongitudDatos { get; set; }
        public string Nombre { get; set; }
        public string Codigo { get; set; }
        public string SQL { get; set; }
        public bool Seleccionado { get; set; }
        public int IdControl { get; set; }
        public int IndiceControl { get; set; }
        public int TipoDato { get; set; }
        public bool Nuevo { get; set; }
        public int TipoControl { get; set; }

        /// <summary>
        /// The control's id and name together, as the designer lists it.
        /// </summary>
        public string IdControl_Nombre => IdControl + "_" + Nombre;

        public IControl ControlDDA => this;

        /// <summary>
        /// Free property values of the control, set by the designer.
        /// </summary>
        public IVB6Collection<Valor> Propiedades { get; } = new VB6Collection<Valor>();

        public virtual bool Refresh(bool aResize = true, bool aPinta = true)
        {
            if (aResize)
            {
                PerformLayout();
            }
            if (aPinta)
            {
                Invalidate();
            }
            return true;
        }

        public virtual bool InicializaControl() => true;

        /// <summary>
        /// A control showing the rows of aTabla reloads them; the base control shows none and
        /// repaints.
        /// </summary>
        public virtual Valor RepintaGrid(string aTabla)
        {
            Invalidate();
            return new Valor(true);
        }

        /// <summary>
        /// Shows the control when asked to and it is marked visible; hides it otherwise.
        /// </summary>
        public virtual void MuestraControl(bool aMostrar)
        {
            Visible = aMostrar && EsVisible;
        }

        public virtual Valor Repaint() => new Valor(Refresh(false, true));

        public virtual void PreUnload()
        {
        }
    }
}
