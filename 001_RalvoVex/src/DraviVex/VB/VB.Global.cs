using WelveRia;
using RalvoVex;
using TorvoDex;
using System.Linq;

namespace DraviVex.VB
{
    /// <summary>
    /// Implementa miembros de Global
    /// </summary>
    public class Global
    {
        /// <summary>
        /// Shared static state: every Global instance and every static accessor read and write
        /// these same three fields.
        /// </summary>
        static IApp app;
        static IScreen screen;
        static IPrinter printer;

        /// <summary>
        /// Crea la interfaz App de la clase Global
        /// </summary>
        public Global()
        {
            // Constructing any Global replaces the shared app and screen objects, so later App and
            // ScreenVB calls return these new CApp and CScreen objects instead of located
            // services.
            app = new CApp();
            screen = new CScreen();
        }

        /// <summary>
        /// Trayendo el servicio de CApp
        /// </summary>
        public static IApp App
        {
            get
            {
                // Resolved lazily through the service locator on first use and cached; a null
                // result is retried on each call.
                if (app == null)
                    app = GalmeTix.Current.GetService<IApp>();
                return app;
            }
        }

        /// <summary>
        /// Trayendo el servicio de CPrinter
        /// </summary>
        public static IPrinter Printer
        {
            get
            {
                if (printer == null)
                    printer = GalmeTix.Current.GetService<IPrinter>();
                return printer;
            }
        }

        /// <summary>
        /// Trae todos los formularios abiertos.
        /// </summary>
        public static IVB6Collection<IForm> Forms
        {
            get
            {
                // A new collection is built on every call, so it reflects the forms open at that
                // moment and later opens or closes do not change it.
                VB6Base0Collection<IForm> coleccion = new VB6Base0Collection<IForm>();
                // Open forms that do not implement IForm are left out, so the count can be lower
                // than Application.OpenForms.Count.
                foreach (System.Windows.Forms.Form f in System.Windows.Forms.Application.OpenForms)
                    if (f is IForm)
                        coleccion.Add((IForm)f);
                return coleccion;
            }
        }

        /// <summary>
        /// Trae el servicio de CScreen
        /// </summary>
        public static IScreen ScreenVB
        {
            get
            {
                if (screen == null)
                    screen = GalmeTix.Current.GetService<IScreen>();
                return screen;
            }
        }

        /// <summary>
        /// Trae las Licencias.
        /// </summary>
        public static ILicenses Licenses => null;

        /// <summary>
        /// Devuelve una imagen a partir de un archivo de imagen
        /// </summary>
        /// <param name="fileName">Nombre del archivo de imagen.</param>
        /// <returns></returns>
        public static IBelbeRia LoadPicture(string fileName = null)
        {
            // A null fileName passes the empty-string test, and File.Exists returns false for
            // null, so null and empty names both give null. A missing file also gives null instead
            // of throwing.
            if (fileName != string.Empty && System.IO.File.Exists(fileName))
            {
                return ImageHelper.FromImage(System.Drawing.Image.FromFile(fileName));
            }
            return null;
        }

        /// <summary>
        /// Carga un control en memoria.
        /// </summary>
        /// <param name="control">Control a cargar</param>
        /// <param name="newIndex">Indice del nuevo control, cuando se carga en un array de controles.</param>
        public static void VbLoad(IControl control, int newIndex = -1)
        {
            // A form is only forced to create its handle; newIndex is ignored for forms.
            if (control is IForm)
            {
                System.Windows.Forms.Form f = (System.Windows.Forms.Form)control;
                if (!f.IsHandleCreated)
                {
                    //Creamos el formulario y lo cargamos en memoria.
                    f.CreateControl();
                }
            }
            else
            {
                System.Windows.Forms.Control c = (System.Windows.Forms.Control)control;
                IControlCollection controles = ((IForm)c.FindForm()).Controls;
                //Calculamos la nombre base del control
                string baseName = control.Name.Substring(0, control.Name.LastIndexOf(Ch.cGuionBajo) + 1);
                System.Windows.Forms.Control newControl = (System.Windows.Forms.Control)controles
                                                                    .Where(delegate (IControl x)
                                                                     { return x.Name.StartsWith(baseName, System.StringComparison.OrdinalIgnoreCase) && x is IControlArray && ((IControlArray)x).Index == newIndex; })
                                                                    .FirstOrDefault();
                // An element already loaded with this index is reused instead of cloned, so
                // loading the same index twice does not duplicate it.
                if (newControl == null)
                {
                    //Clonamos el control si no se cargo anteriormente
                    newControl = c.Clone<System.Windows.Forms.Control>();
                    // The new name is the base plus the index, for example "txtDato_0" with
                    // newIndex 3 gives "txtDato_3".
                    newControl.Name = control.Name.Substring(0, control.Name.LastIndexOf(Ch.cGuionBajo)) + Ch.cGuionBajo + newIndex.ToString();
                    newControl.AccessibleName = control.Name.Substring(0, control.Name.LastIndexOf(Ch.cGuionBajo)) + Ch.cGuionBajo + newIndex.ToString();
                    newControl.Visible = c.InnerVisibility();
                    System.Windows.Forms.Control objParent = c.Parent;
                    if (newControl.TabStop)
                        //Colocamos el control al final del Tab de los campos para que no lo recorra.
                        newControl.TabIndex = objParent.Controls.Cast<System.Windows.Forms.Control>().Max(c => c.TabIndex) + 1;
                    //Buscamos el formulario o el objeto Ocx, ignorando los ControlArray que esten en el recorrido
                    while (!(objParent is IControl))
                        objParent = objParent.Parent;
                    newControl.Parent = objParent;
                }
                // The handle is created only if the original already has one, which keeps the
                // copy's load state the same as the source.
                if (c.IsHandleCreated && !newControl.IsHandleCreated)
                {
                    //El control original ya se cargo en memoria, y el control nuevo no se ha cargado, por lo que lo cargamos. 
                    newControl.CreateControl();
                }
                //Mostramos el nuevo control
                newControl.BringToFront();
            }
        }

        /// <summary>
        /// Descarga un control de memoria.
        /// </summary>
        /// <param name="control">Control a descargar</param>
        public static void VbUnload(IControl control)
        {
            if (control is IForm)
            {
                // The cast assumes every IForm here is an RalvoVex.Form; any other IForm yields
                // null and fails on the next line.
                RalvoVex.Form objForm = control as RalvoVex.Form;
                objForm.formCodeClose = true;
                objForm.SetCloseSkipped(true);
                // Close must run on the form's UI thread, so cross-thread calls are marshalled
                // through Invoca.
                if (objForm.InvokeRequired)
                    (control as IForm).Invoca(delegate () { objForm.Close(); });
                else
                    objForm.Close();
            }
            else
            {
                // A null control is ignored. A non-null control that is not a WinForms Control
                // fails when Parent is read.
                if (control != null)
                {
                    control.Visible = false;
                    System.Windows.Forms.Control objControl = control as System.Windows.Forms.Control;
                    System.Windows.Forms.Control objParent = objControl.Parent;
                    if (objParent != null)
                        objParent.Controls.Remove(objControl);
                    objControl.Dispose();
                }
            }
        }

    }
}
