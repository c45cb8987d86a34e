using TorvoDex;

namespace DraviVex.VB
{
    /// <summary>
    /// Coleccion de controles.
    /// </summary>
    /// <remarks>
    /// Se implementa la interface IControlCollection
    /// </remarks>
    public class ControlCollection : VB6Base0Collection<IControl>, IControlCollection
    {
        /// <summary>
        /// Crea una coleccion de controles
        /// </summary>
        /// <param name="parent">Objeto de dueño de la colección.</param>
        public ControlCollection(IForm parent)
        {
            // Owner used by Add when no parent control is supplied.
            Parent = parent;
        }

        private IForm parent;
        /// <summary>
        /// Padre de la colección de controles
        /// </summary>
        protected IForm Parent
        {
            get => parent;
            set => parent = value;
        }

        /// <summary>
        /// Añade un control
        /// </summary>
        /// <param name="tipo">Tipo de control a añadir, tiene que ser adentro del ensamblado de RalvoVex</param>
        /// <param name="nombre">Nombre del nuevo control.</param>
        /// <param name="parent">Control padre</param>
        /// <returns>Nuevo control</returns>
        public IControl Add(string tipo, string nombre, IControl parent = null)
        {
            try
            {
                //Tratamiento especial si el tipo es un campo.
                bool EsCampo = tipo.Equals(c.cCampoTipo, System.StringComparison.OrdinalIgnoreCase);
                if (EsCampo) tipo = c.CntTexto;

                if (tipo.Equals(c.cLF, System.StringComparison.OrdinalIgnoreCase))
                    tipo = c.CntLabelForm;
                if (tipo.Equals(c.cTimer, System.StringComparison.OrdinalIgnoreCase))
                    tipo = c.CntTimer;
                if (tipo.Equals(c.cTimer, System.StringComparison.OrdinalIgnoreCase))
                    tipo = c.CntTimer;
                if (tipo.Equals(c.IU06, System.StringComparison.OrdinalIgnoreCase))
                    tipo = c.CntArticulo;

                if (tipo.Equals(c.cMNhorizontal, System.StringComparison.OrdinalIgnoreCase))
                    tipo = c.CntLabelForm;

                //Creamos el control
                System.Windows.Forms.Control newControl = (System.Windows.Forms.Control)typeof(IControl).Assembly.CreateInstance(tipo, true);
                //Le dejamos el nombre
                newControl.Name = nombre;
                if (EsCampo)
                    //Los campos van alienados a la derecha.
                    (newControl as RalvoVex.TextoUsuario).AlineacionTexto = AlignmentConstants.vbRightJustify;
                //Tamaño predefinido de Panel
                if (newControl is RalvoVex.CntPanel) newControl.Height = 240;
                //Piezas para los Splitter
                if (newControl is RalvoVex.CntSplitter)
                {
                    RalvoVex.CntSplitter splitter = (RalvoVex.CntSplitter)newControl;
                    splitter.Panel1Index = 0;
                    splitter.Panel1Name = c.IU18;
                }
                //El control padre, si no viene es el de la colección
                if (parent == null) parent = Parent;
                //Añadimos el control.
                (parent as System.Windows.Forms.Control).Controls.Add(newControl);
                return newControl as IControl;
            }
            catch (System.Exception ex)
            {
                // Failures are traced with the requested type and the exception message, and the
                // caller gets null instead of an exception.
                GalmeTix.Current.GetService<ITracer>().Trace(TracerOrigen.TError, c.cWarning, IC.saErrorFatal, 0, c.aackHt + tipo + c.IU17 + ex.Message, false);
                return null;
            }
        }

        /// <summary>
        /// Elemento de la colección de controles
        /// </summary>
        /// <param name="keyOrIndex">Key que puede ser numérica para acceder a un array de controles</param>
        /// <returns></returns>
        public new IControl this[Valor keyOrIndex]
        {
            get
            {
                IControl res = base[keyOrIndex];
                if (res != null)
                    return res;
                else
                    return null;
            }

            set
            {
                base[keyOrIndex] = value;
            }
        }
    }
}
