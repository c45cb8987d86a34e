/*
 * Lets a user inspect and edit the layout of an existing WinForms form inside a docked editor.
 * Carga copies the source form's controls into a template form (frmCopia). It records every copied
 * control as a row of tablaControles and builds a tree of "NOD:" keys from those rows, then embeds
 * the code, group and screen sub-forms in dock panels. Clicking a copy or a tree node goes through
 * ObjetoNodo, which stores controlActual, outlines it in red through Paint handlers and reloads
 * the group panel. A popup menu on frmCopia adds, renames or deletes controls, writing to the
 * database and then updating tablaControles and the tree. Dock layout is restored from, and saved
 * to, an XML file under local application data.
 */
using DraviVex;
using DraviVex.VBA;
using BridaLor;
using CalvoVik;
using TorvoDex;
using LorlaRo;
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;

namespace RalvoVex
{
    /// <summary>
    /// Editor window for one source form. Construction only builds the designer controls, and
    /// nothing is bound to a form until Carga runs, so every handler and FormClosing assume Carga
    /// has been called once first.
    /// </summary>
    public class FrmConfiguradorForms : DevExpress.XtraEditors.XtraForm, IFrmConfiguradorForms
    {
        /// <summary>
        /// Connection service resolved in Carga and used for queries, application caches,
        /// translation and error tracing. Every catch block traces through it, so it must be set
        /// before any handler runs.
        /// </summary>
        protected IConexion pCn;
        /// <summary>
        /// Form being configured. Its controls are read to make copies, and later searched by name
        /// to find the original behind a selected copy, but they are never changed here.
        /// </summary>
        private System.Windows.Forms.Form frmOrigen;
        /// <summary>
        /// Template form that holds the copies the user clicks. It is sized like frmOrigen, and the
        /// context menu is bound to it.
        /// </summary>
        private Form frmCopia;
        /// <summary>
        /// Copy that is currently selected. ObjetoNodo compares against it to skip a repeated
        /// selection, objControl_Paint draws the red border around it, and the popup query hides
        /// the menu while it is null.
        /// </summary>
        private Control controlActual = null;
        private FrmConfiguradorGrupos frmGrupos = null;
        private FrmConfigurarCodigo frmCodigo = null;
        private FrmConfiguradorPantallas frmPantallas = null;
        /// <summary>
        /// Together with pantalla, this is the key passed to every query and sub-form. Both are set
        /// in Carga from the source form's type or its NombreForm.
        /// </summary>
        private string ensamblado = string.Empty;
        private string pantalla = string.Empty;
        /// <summary>
        /// Holds one row per registered control. FM is the control name and Padre is the container
        /// name; both are looked up by filters such as "FM = 'name'". SA is the depth, starting at
        /// 1 for the form's direct children and growing by 1 for each nesting level. Orden stores
        /// the TabIndex. Tree keys are "NOD:" plus FM, so rows and nodes are matched by name.
        /// </summary>
        private DataTable tablaControles;
        private DevExpress.XtraBars.PopupMenu menuContextual;
        private System.ComponentModel.IContainer components;
        private DevExpress.XtraBars.Docking.DockManager dockManager;
        private DevExpress.XtraBars.Docking.DockPanel dockCodigo;
        private DevExpress.XtraBars.Docking.ControlContainer dockCodigoContainer;
        private DevExpress.XtraBars.Docking.DockPanel dockArbol;
        private DevExpress.XtraBars.Docking.ControlContainer dockArbolContainer;
        private DevExpress.XtraBars.Docking.DockPanel panelIzquierdo;
        private DevExpress.XtraBars.Docking.DockPanel dockPropiedades;
        private DevExpress.XtraBars.Docking.ControlContainer dockPropiedadesContainer;
        private DevExpress.XtraBars.Docking.DockPanel dockGrupos;
        private DevExpress.XtraBars.Docking.ControlContainer dockGruposContainer;
        private DevExpress.XtraBars.Docking.DockPanel dockPantallas;
        private DevExpress.XtraBars.Docking.ControlContainer dockPantallasContainer;
        private DevExpress.XtraBars.Docking.DockPanel panelDerecho;
        private DevExpress.XtraBars.Docking.DockPanel dockFormulario;
        private DevExpress.XtraBars.Docking.ControlContainer dockFormularioContainer;
        private CntReport reportPropiedades;
        private CntTree arbolControles;
        private DevExpress.XtraEditors.XtraScrollableControl scrollFormulario;
        private DevExpress.XtraBars.BarDockControl barDockControlLeft;
        private DevExpress.XtraBars.BarManager barManager;
        private DevExpress.XtraBars.BarDockControl barDockControlTop;
        private DevExpress.XtraBars.BarDockControl barDockControlBottom;
        private DevExpress.XtraBars.BarDockControl barDockControlRight;

        /// <summary>
        /// Builds LocalApplicationData\RalvoVex\layout.xml and creates the folder on every read if
        /// it is missing. Carga's restore and FormClosing's save therefore use the same path, and
        /// the save never targets a folder that does not exist.
        /// </summary>
        public string FicheroConfiguracionLayoutLocal
        {
            get
            {
                string ret;
                // Confección de la ruta completa con el nombre del archivo
                string ruta = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "RalvoVex");
                // Compruebo si existe la carpeta destino, si no es así la creo
                if (Directory.Exists(ruta) == false)
                {
                    Directory.CreateDirectory(ruta);
                }

                ret = Path.Combine(ruta, "layout.xml");

                return ret;

            }
        }

        /// <summary>
        /// The designer controls are built and events are wired here. The popup menu, the drag
        /// handler and all data are set up later in Carga.
        /// </summary>
        public FrmConfiguradorForms()
        {
            InitializeComponent();

        }
        /// <summary>
        /// Binds the editor to formOrigen in a fixed order: resolve names, embed the code and group
        /// panels, create frmCopia, bind the menu, fill the property grid, copy controls and build
        /// the tree, embed the screens panel, then show the window and restore the dock layout.
        /// </summary>
        public void Carga(System.Windows.Forms.Form formOrigen)
        {
            frmOrigen = formOrigen;
            // Naming starts from the assembly's simple name and the type name. Any form
            // implementing INombreForm ends with pantalla set to NombreForm, and an
            // IfrmDDA_Pantalla form also takes Constantes.EnlacesInternosLocal as ensamblado. For
            // example, type FrmX in assembly A with NombreForm "Y" yields ensamblado "A" and
            // pantalla "Y".
            ensamblado = formOrigen.GetType().Assembly.GetName().Name;
            pantalla = formOrigen.GetType().Name;
            if (formOrigen is IfrmDDA_Pantalla || formOrigen is IfrmGenerico)
                pantalla = ((INombreForm)formOrigen).NombreForm;
            if (formOrigen is IfrmDDA_Pantalla)
                ensamblado = Constantes.EnlacesInternosLocal;
            if (formOrigen is INombreForm)
                pantalla = ((INombreForm)formOrigen).NombreForm;
            this.Text = "Ensamblado: " + ensamblado + "; Pantalla: " + pantalla;

            // pCn is set here, before any sub-form loads or any query runs.
            GalmeTix serviceLocator = GalmeTix.Current;
            pCn = serviceLocator.GetService<IConexion>();

            //Instancio los formularios de la derecha
            //Instancio el codigo
            frmCodigo = new FrmConfigurarCodigo();
            frmCodigo.FormularioPadre = this;
            // A Form can only be placed in another control's Controls collection when it is not
            // top-level, so TopLevel is turned off before it is added to dockCodigo.
            frmCodigo.TopLevel = false;
            frmCodigo.FormBorderStyle = FormBorderStyle.None;
            // Hides the close button so the code panel cannot be closed from its caption bar.
            this.dockCodigo.Options.ShowCloseButton = false;
            this.dockCodigo.Controls.Add(frmCodigo);
            frmCodigo.Dock = DockStyle.Fill;
            frmCodigo.Carga(null, ensamblado, pantalla, 0, null, string.Empty);
            frmCodigo.Show(FormShowConstants.vbModeless);

            //Instancio la gestion de los grupos
            frmGrupos = new FrmConfiguradorGrupos();
            frmGrupos.TopLevel = false;
            frmGrupos.FormBorderStyle = FormBorderStyle.None;
            this.dockGrupos.Controls.Add(frmGrupos);
            frmGrupos.Dock = DockStyle.Fill;
            frmGrupos.Carga(ensamblado, pantalla, frmCopia, controlActual as IControl, -1);
            frmGrupos.Show(FormShowConstants.vbModeless);

            //Instancio el clon del formulario
            frmCopia = new FrmPlantillaFormulario();
            frmCopia.TopLevel = false;
            frmCopia.Width = frmOrigen.Width;
            frmCopia.Height = frmOrigen.Height;
            frmCopia.Text = frmOrigen.Text;
            frmCopia.ControlBox = false;
            this.scrollFormulario.Controls.Add(frmCopia);
            // frmCopia has to exist at this point, because ConfiguraMenu binds the popup menu to
            // it and CargaArbol adds the copied controls to it.
            frmCopia.Show(FormShowConstants.vbModeless);

            //Configuro la barra de menus
            ConfiguraMenu();

            //Cargo las propiedades de la pantalla
            CopiaControles();

            //Copio los controles del formulario dentro de frmCopia y cargo el arbol con la estructura
            CargaArbol();

            //Instancio las pantallas de la izquierda
            frmPantallas = new FrmConfiguradorPantallas();
            // The screens panel is created after CargaArbol because it receives tablaControles,
            // which only exists once CargaArbol has rebuilt it.
            frmPantallas.TopLevel = false;
            frmPantallas.FormBorderStyle = FormBorderStyle.None;
            this.dockPantallas.Controls.Add(frmPantallas);
            frmPantallas.Dock = DockStyle.Fill;
            frmPantallas.Carga(ensamblado, formOrigen as IForm, frmCopia, tablaControles, null);
            frmPantallas.Show(FormShowConstants.vbModeless);

            // The window is shown and maximised before the saved layout is restored, so a saved
            // panel arrangement replaces the designer layout. With no file, the designer layout
            // stays.
            base.Show();
            base.WindowState = FormWindowState.Maximized;

            if (File.Exists(FicheroConfiguracionLayoutLocal))
            {
                this.dockManager.RestoreLayoutFromXml(FicheroConfiguracionLayoutLocal);
            }

            // Only the drag handler is attached here. NodeClick and KeyUp are wired in
            // InitializeComponent.
            this.arbolControles.OLEStartDrag += ArbolControles_OLEStartDrag;
        }
        /// <summary>
        /// Starts a drag from the selected tree node and carries a braced INSERT text built from
        /// the node key. The handler in ArbolControles_KeyUp builds the same text for Ctrl+C. Any
        /// exception is traced and the drag is skipped.
        /// </summary>
        private void ArbolControles_OLEStartDrag(object sender, OLEStartDragEventArgs e)
        {

            try
            {
                ICntTreeNode nodo = arbolControles.SelectedItem;
                if (nodo != null)
                {

                    // Keys are colon-separated. "NOD:name" gives the control name, and
                    // "FLD:set:field" gives the field set and the field. For example,
                    // "FLD:fsA:CODIGO" puts "fsA" in slot 1 and "CODIGO" in slot 2, and "CODIGO"
                    // is also the last segment set as text data.
                    string[] keyNodo = nodo.Key.Split(':');
                    string sNombreGenerico = keyNodo[keyNodo.Length - 1];
                    e.Data.SetData(sNombreGenerico, ClipBoardConstants.vbCFText);
                    e.AllowedEffects = 1;
                    string sTexto = string.Empty;

                    // The NOD text needs the control's Clase from tablaControles, so it is built
                    // only when a row with that FM exists. The FLD text uses only the key
                    // segments.
                    switch (keyNodo[0])
                    {
                        case "NOD":
                            if (tablaControles.Select("FM = '" + sNombreGenerico + "'").Length > 0)
                            {
                                var myDataRow = tablaControles.Select("FM = '" + sNombreGenerico + "'")[0];
                                sTexto = $"{{INSERT INTO pQ8_FORMULARIO_LISTADO(CLV_CONTROL,VF) VALUES('{sNombreGenerico}', '{myDataRow["Clase"]}')}}";
                            }
                            break;
                        case "FLD":
                            sTexto = $"{{INSERT INTO pQ7_MOSTRAR_FELD(B1,B2,B3) VALUES ('gccFormPartidas', '{keyNodo[1]}', '{keyNodo[2]}')}}";
                            break;
                    }
                    // The root "AP" node, and a NOD node with no table row, leave sTexto empty, so
                    // no drag starts.
                    if (sTexto.Length == 0) return;
                    this.arbolControles.DoDragDrop(sTexto, DragDropEffects.All);
                }
            }
            catch (Exception ex)
            {
                this.pCn.Tr.Trace(TracerOrigen.TError, nameof(FrmConfiguradorForms),
                    nameof(ArbolControles_OLEStartDrag), 0, ex.Message);
            }

        }
        /// <summary>
        /// Copies the same INSERT text the drag would carry to the clipboard when Ctrl+C is
        /// released over the tree.
        /// </summary>
        private void ArbolControles_KeyUp(object sender, KeyEventArgs e)
        {
            try
            {
                // Modifiers must equal Control exactly, so Ctrl+Shift+C does not trigger the copy.
                if (e.KeyCode == Keys.C && e.Modifiers == Keys.Control)
                {
                    if (this.arbolControles.SelectedItem != null)
                    {
                        string[] keyNodo = this.arbolControles.SelectedItem.Key.Split(':');
                        string sNombreGenerico = keyNodo[keyNodo.Length - 1];
                        string sTexto = string.Empty;

                        // In the NOD branch the first matching row is taken without a length
                        // check. A name with no row throws, and the catch only traces the error.
                        switch (keyNodo[0])
                        {
                            case "NOD":
                                DataRow[] myDataRows = tablaControles.Select("FM = '" + sNombreGenerico + "'");
                                DataRow myDataRow = myDataRows[0];
                                sTexto = $"{{INSERT INTO pQ8_FORMULARIO_LISTADO(CLV_CONTROL,VF) VALUES('{sNombreGenerico}', '{myDataRow["Clase"]}')}}";
                                break;
                            case "FLD":
                                sTexto = $"{{INSERT INTO pQ7_MOSTRAR_FELD(B1,B2,B3) VALUES('gccFormPartidas', '{keyNodo[1]}', '{keyNodo[2]}')}}";
                                break;
                        }
                        if (sTexto.Length == 0) return;
                        Clipboard.SetText(sTexto);
                        e.Handled = true;
                    }

                }
            }
            catch (Exception ex)
            {
                this.pCn.Tr.Trace(TracerOrigen.TError, nameof(FrmConfiguradorForms), nameof(ArbolControles_KeyUp), 0, ex.Message);
            }

        }
        /// <summary>
        /// Fills the property grid with the records returned for ensamblado and pantalla. This
        /// overload takes no arguments and does not copy controls, unlike the recursive overload
        /// below.
        /// </summary>
        private void CopiaControles()
        {
            string esql = string.Empty;
            IRecordSet r = null;
            try
            {
                // Columns are added only on the first call. B1 and SA stay hidden, and Propiedad
                // and Valor are the visible pair.
                if (this.reportPropiedades.Columns.Count == 0)
                {
                    reportPropiedades.Columns.Add(reportPropiedades.Columns.Count, "B1", 100, true).Visible = false;
                    reportPropiedades.Columns.Add(reportPropiedades.Columns.Count, "SA", 100, true).Visible = false;
                    reportPropiedades.Columns.Add(reportPropiedades.Columns.Count, "Propiedad", 100, true);
                    reportPropiedades.Columns.Add(reportPropiedades.Columns.Count, "Valor", 100, true);
                }


                // Existing records are cleared before the query, so each call rebuilds the grid
                // from scratch.
                esql = Sentencias.tbo;
                this.reportPropiedades.Records.DeleteAll();
                r = pCn.OpenResultSet(esql, new Valor[] { ensamblado, pantalla });
                // Each result row adds one record, with four values in the same order as the
                // columns above.
                while (r.EOF == false)
                {
                    ICntReportRecord q1 = reportPropiedades.Records.Add();
                    q1.AddItem(r.Campos["B1"].Value);
                    q1.AddItem(r.Campos["SA"].Value);
                    q1.AddItem(r.Campos["SUPFIL12B4C182"].Value);
                    q1.AddItem(r.Campos["SUPFIL27B5"].Value);

                    r.MoveNext();
                }
                // Populate runs once after the loop so the grid redraws with every record at once.
                this.reportPropiedades.Populate();
            }
            catch (Exception ex)
            {
                this.pCn.Tr.Trace(TracerOrigen.TError, Information.TypeName(this), nameof(CopiaControles), 0, ex.Message);
            }
        }

        /// <summary>
        /// Recursively copies edc and its children, appending a row to tablaControles for each
        /// copy. It returns the copy, or null when the control is skipped. Only controls whose
        /// assembly name is Constantes.NombreEnsamblado are copied; any other control, and
        /// everything under it, returns null. SA is the depth, and each recursive call passes SA +
        /// 1.
        /// </summary>
        private Control CopiaControles(Control oParent, Control edc, int SA, DataTable tablaControles)
        {

            //edc es el control original
            if (edc.GetType().Assembly.GetName().Name == Constantes.NombreEnsamblado)
            {
                // Unnamed controls get neither a row nor a copy, because rows and tree nodes are
                // keyed by name.
                if (string.IsNullOrWhiteSpace(edc.Name)) return null;

                // The row is added before the children are visited, so the table lists controls
                // depth-first with each container ahead of its contents. CargaArbol_Ctrl relies on
                // this order.
                DataRow row = tablaControles.NewRow();
                row["Clase"] = edc.GetType().Name;
                row["ens"] = edc.GetType().Assembly.GetName().Name;
                row["FM"] = edc.Name;
                // With no oParent, Padre stays DBNull, and it reads as an empty string where
                // CargaArbol_Ctrl converts it with ToString.
                row["SA"] = SA;
                if (oParent != null)
                {
                    row["Padre"] = oParent.Name;
                }
                row["Orden"] = edc.TabIndex;
                tablaControles.Rows.Add(row);

                // The copy gets the selection handlers, so clicking or entering it selects it in
                // the tree, and painting it outlines its selected child.
                Control objCopia = (Control)ExtensionControl.Clone(edc);
                //Asigno los eventos a este control para poder verlo en el arbol y en la propiedad.
                objCopia.Enter += new EventHandler(objControl_Enter);
                objCopia.Click += new EventHandler(objControl_Click);
                objCopia.Paint += new PaintEventHandler(objControl_Paint);

                // Copies are forced enabled and visible so hidden or disabled controls can still
                // be selected. Timers are stopped and button bars disabled so they do nothing
                // inside the editor.
                objCopia.Enabled = true;
                objCopia.Visible = true;

                //Coloreo el control según su configuración.
                ColoreaObjeto(objCopia);

                //Deshabilito el timer
                if (objCopia is CntTimer)
                {
                    ((CntTimer)objCopia).Enabled = false;
                }
                //Deshabilito la botonera
                if (objCopia is CntBotonera)
                {
                    ((CntBotonera)objCopia).HabilitaBotones(false);
                }

                //A estos controles no les hago copia recursivamente.
                if (edc is TextoUsuario || edc is ComboUsuario || edc is CheckBoxUser || edc is ICntFiltroUsuario)
                {
                    // Composite user controls are copied as a single unit. Their inner controls
                    // get no rows or tree nodes.
                    return objCopia;
                }

                //La copia a nivel de padre funciona cuando tiene un padre contenedor, los que lo tienen son:
                Control.ControlCollection hijosControlOrigen = edc.Controls;
                if (edc is CntPanel)
                {
                    CntPanel myObj = edc as CntPanel;
                    hijosControlOrigen = myObj.Controls;
                }
                if (edc is CntScrollPanel)
                {
                    CntScrollPanel myObj = edc as CntScrollPanel;
                    hijosControlOrigen = myObj.Controls;
                }

                // A splitter copies the names and sizes of both panels and recurses into each one
                // with the panel as parent. Rows under a splitter therefore have a Padre that
                // names Panel1 or Panel2, which have no rows of their own. It returns early so the
                // generic loop below does not add the children a second time.
                if (edc is CntSplitter)
                {
                    CntSplitter myCompOrigen = edc as CntSplitter;
                    CntSplitter myCopia = objCopia as CntSplitter;

                    //Copio el panel 1.
                    myCopia.Panel1.Name = myCompOrigen.Panel1.Name;
                    myCopia.Panel1.Width = myCompOrigen.Panel1.Width;
                    myCopia.Panel1.Height = myCompOrigen.Panel1.Height;
                    foreach (Control obj_Leaf in myCompOrigen.Panel1.Controls)
                    {
                        Control objHijo = CopiaControles(myCompOrigen.Panel1, obj_Leaf, SA + 1, tablaControles);
                        myCopia.Panel1.Controls.Add(objHijo);
                    }

                    //Copio el panel 2.
                    myCopia.Panel2.Name = myCompOrigen.Panel2.Name;
                    myCopia.Panel2.Width = myCompOrigen.Panel2.Width;
                    myCopia.Panel2.Height = myCompOrigen.Panel2.Height;
                    foreach (Control obj_Leaf in myCompOrigen.Panel2.Controls)
                    {
                        Control objHijo = CopiaControles(myCompOrigen.Panel2, obj_Leaf, SA + 1, tablaControles);
                        myCopia.Panel2.Controls.Add(objHijo);
                    }

                    return objCopia;
                }

                //TAB, PANEL, SCROLLPANEL
                foreach (Control oHijo in hijosControlOrigen)
                {
                    Control objControlHijo = CopiaControles(edc, oHijo, SA + 1, tablaControles);
                    if (!(objControlHijo == null))
                    {

                        //Si el parent es un Panel lo añado sin mayores complicaciones.
                        if (edc is CntPanel)
                        {
                            var objPanel = objCopia as CntPanel;
                            objPanel.Controls.Add(objControlHijo);
                        }
                        else if (edc is CntTab)
                        {
                            if (objControlHijo is AhoraTab)
                            {
                                var objTabPages = objCopia as CntTab;
                                AhoraTab tabPageChild = objControlHijo as AhoraTab;
                                tabPageChild.Enabled = true;
                                tabPageChild.Visible = true;
                                objTabPages.TabPages.Add(objControlHijo as DevExpress.XtraTab.XtraTabPage);
                            }
                        }
                        else if (edc is CntScrollPanel)
                        {
                            CntScrollPanel objScrollPanel = objCopia as CntScrollPanel;
                            objScrollPanel.Controls.Add(objControlHijo);
                        }
                        else
                        {
                            objCopia.Controls.Add(objControlHijo);
                        }
                    }
                }
                // Reached for every copied control that is not a splitter or a composite user
                // control.
                return objCopia;
            }
            // Returned for any control whose assembly name does not match
            // Constantes.NombreEnsamblado.
            return null;
        }

        /// <summary>
        /// Focus and click both route to ObjetoNodo, which ignores a repeat of the current
        /// selection, so the two events firing together do not reload the panels twice.
        /// </summary>
        private void objControl_Enter(object sender, EventArgs e)
        {
            Control control = (Control)sender;
            ObjetoNodo(control);
        }

        private void objControl_Click(object sender, EventArgs e)
        {
            Control control = (Control)sender;
            ObjetoNodo(control);
        }

        /// <summary>
        /// The selection border is drawn by the parent while it paints itself. For that reason
        /// ObjetoNodo refreshes the parent of the new selection, and a control with no registered
        /// Paint handler on its parent shows no border.
        /// </summary>
        private void objControl_Paint(object sender, PaintEventArgs e)
        {
            Control control = (Control)sender;
            //Pinto el borde del control seleccionado si es hijo del control que se repinta.
            foreach (Control ctrAnidado in control.Controls)
            {
                if (controlActual != null && controlActual == ctrAnidado)
                {
                    Rectangle rect = ctrAnidado.Bounds;
                    // The bounds grow by 1 pixel on each side, so the red border sits just outside
                    // the selected child. For example, (10,10,100,20) becomes (9,9,102,22).
                    rect.Inflate(1, 1);
                    ControlPaint.DrawBorder(e.Graphics, rect, Color.Red, ButtonBorderStyle.Solid);
                    return;
                }
            }
        }

        /// <summary>
        /// Rebuilds tablaControles, copies the source form's top-level controls into frmCopia, and
        /// then builds the tree. Errors are traced, and the tree is left as far as it got.
        /// </summary>
        private void CargaArbol()
        {
            //Guardo el nodo FLD
            ICntTreeNode padreFLD = null;
            ICampoClaveCollection oCampos = null;

            List<IEnlaceObjetos> oFielsSets = new System.Collections.Generic.List<IEnlaceObjetos>();

            try
            {
                //Creo el data table donde guardo la copia de todos los campos del formulario.
                tablaControles = new DataTable();
                // SA is an int because AddCtrlToTable derives a new depth from the container's SA
                // plus 1.
                tablaControles.Columns.Add("Clase", typeof(string));
                tablaControles.Columns.Add("ens", typeof(string));
                tablaControles.Columns.Add("FM", typeof(string));
                tablaControles.Columns.Add("Padre", typeof(string));
                tablaControles.Columns.Add("SA", typeof(int));
                tablaControles.Columns.Add("SB", typeof(int));
                tablaControles.Columns.Add("SC", typeof(int));
                tablaControles.Columns.Add("L0", typeof(int));
                tablaControles.Columns.Add("ML", typeof(int));
                tablaControles.Columns.Add("Orden", typeof(int));

                // Top-level controls start at depth 1, and only non-null copies go into frmCopia.
                foreach (Control oCtrlControl in this.frmOrigen.Controls)
                {
                    //Copio el control y sus hijos registrándolos en el data table.
                    Control objCopia = CopiaControles(null, oCtrlControl, 1, this.tablaControles);
                    if (!(objCopia == null))
                    {
                        //primer nivel de controles...
                        this.frmCopia.Controls.Add(objCopia);
                    }

                    //Si son de tipo fld -> los guardo para rellenarlos al final del arbol.
                    if (oCtrlControl is IEnlaceObjetos && ((IEnlaceObjetos)oCtrlControl).ObjGlobal != null)
                    {
                        // Field-set controls are recognised on the original control, not the copy,
                        // so a field set whose copy was skipped still gets its FLD branch.
                        oFielsSets.Add((IEnlaceObjetos)oCtrlControl);
                    }
                }
                //Relleno el treeview con los objetos del formulario para poder seleccionarlos, el arbol y el datatable son acoplados.
                //Hago la carga de los nodos del arbol detrás para no interferir con la carga del datatable.
                CargaArbol_Ctrl();

                // Relleno el arbol con las FL:hijo de los primeros nodos (campos)
                foreach (IEnlaceObjetos FilSet in oFielsSets)
                {
                    // Each field set gets a root node keyed "FLD:" plus its name and captioned
                    // with its ObjGlobal Tipo. These nodes are added after CargaArbol_Ctrl, so the
                    // control tree already exists.
                    padreFLD = this.arbolControles.Nodes.Add((string)(null), ETreeNodeRelationship.tnrFirst, "FLD:" + FilSet.Name, "Tblo. - " + FilSet.ObjGlobal.Tipo);
                    oCampos = null;
                    oCampos = new CampoClaveCollection();
                    // A new collection is filled for each set from its ObjGlobal.Tabla, so fields
                    // do not carry over between sets.
                    this.pCn.CargaPropiedades(oCampos, FilSet.ObjGlobal.Tabla, false, false);
                    foreach (ICampoClave oCampo in oCampos)
                    {
                        this.arbolControles.Nodes.Add(padreFLD.Key, ETreeNodeRelationship.tnrChild, "FLD:" + FilSet.Name + ":" + oCampo.Key, oCampo.Key);
                    }
                    // Extra properties are added after the table fields under the same parent,
                    // with the same "FLD:set:key" key format.
                    foreach (ICampoClave oCampo in FilSet.ObjGlobal.OtrasPropiedades)
                    {
                        this.arbolControles.Nodes.Add(padreFLD.Key, ETreeNodeRelationship.tnrChild, "FLD:" + FilSet.Name + ":" + oCampo.Key, oCampo.Key);
                    }
                }

            }
            catch (Exception ex)
            {
                this.pCn.Tr.Trace(TracerOrigen.TError, Information.TypeName(this), nameof(CargaArbol), 0, ex.Message);
            }

        }
        /// <summary>
        /// Adds the root "AP" node and the form node, then adds one "NOD:" node per table row in
        /// row order, so each container's node exists before its children look it up. A parent that
        /// is not found falls back to the form node.
        /// </summary>
        private void CargaArbol_Ctrl()
        {

            string sKeyUltimoNodo = string.Empty;
            ICntTreeNode padreNOD = null;
            ICntTreeNode nodo = null;
            try
            {
                // The form node's key is built from pantalla. ArbolControles_NodeClick maps a node
                // to frmCopia only when its stripped key equals frmOrigen.Name.
                padreNOD = this.arbolControles.Nodes.Add((string)(null), ETreeNodeRelationship.tnrFirst, "AP", "Asi. - " + this.pantalla);
                //Nombre del formulario en el ensamblado.
                nodo = this.arbolControles.Nodes.Add(padreNOD.Key, ETreeNodeRelationship.tnrChild, "NOD:" + this.pantalla, this.pantalla);
                //Es el formulario en si mismo, no es un control.
                nodo.Tag = -1;
                //Por defecto es el formulario en si.
                string newParent = nodo.Key;
                sKeyUltimoNodo = string.Empty;
                // newParent resets to the form node on every row, while sKeyUltimoNodo carries the
                // last Padre over to the next row so consecutive siblings resolve the same parent.
                foreach (DataRow row in this.tablaControles.Rows)
                {
                    newParent = nodo.Key;

                    string pad = row["Padre"].ToString();
                    bool bEsPanel = false;
                    // The original control's grandparent is read because a control inside a
                    // splitter panel has the panel as its parent and the splitter as its
                    // grandparent.
                    Control objOriginal = this.frmOrigen?.Controls.Find(row["FM"].ToString(), true).FirstOrDefault()?.Parent?.Parent;

                    ICntSplitter myCntSplit = objOriginal as ICntSplitter;
                    // bEsPanel holds when that grandparent is a splitter that already has a node.
                    // For example, splitter S with Panel1 holding T gives T the Padre "Panel1". No
                    // "NOD:Panel1" node exists, so T goes under "NOD:S".
                    bEsPanel = myCntSplit != null && arbolControles.Nodes["NOD:" + myCntSplit.Name] != null;
                    //El padre es diferente al del ultimo nodo o el control esta dentro de un splitter.
                    if (pad != sKeyUltimoNodo || bEsPanel)
                    {
                        sKeyUltimoNodo = pad;
                        string claveGrupoUltimoNodo = "NOD:" + sKeyUltimoNodo;
                        //Busco el nodo informado.
                        if (this.arbolControles.Nodes[claveGrupoUltimoNodo] == null)
                        {
                            // When the Padre has no node, a splitter child goes under the splitter
                            // node. Any other child goes under the node of the named control's
                            // parent in the original form, or under the form node if that lookup
                            // fails.
                            if (bEsPanel)
                            {
                                newParent = this.arbolControles.Nodes["NOD:" + myCntSplit.Name].Key;
                            }
                            //Sin padre quiere decir que el parent es el formulario.
                            else if (!string.IsNullOrEmpty(sKeyUltimoNodo))
                            {
                                // An empty Padre skips this branch and keeps the form node, which
                                // is the case for depth-1 controls.
                                var padre = this.frmOrigen?.Controls.Find(sKeyUltimoNodo, true).FirstOrDefault()?.Parent?.Name;
                                if (padre == null)
                                    padre = string.Empty;
                                string sPadre = padre;
                                newParent = this.arbolControles.Nodes["NOD:" + sPadre]?.Key ?? nodo.Key;
                            }
                        }
                        else
                        {
                            newParent = this.arbolControles.Nodes[claveGrupoUltimoNodo].Key;
                        }

                    }
                    // For non-splitter children an existing "NOD:Padre" node always takes
                    // priority. For example, X with Padre "P" goes under "NOD:P" once P's node
                    // exists.
                    if (!bEsPanel)
                    {
                        string keyGrupUltNodo = "NOD:" + sKeyUltimoNodo;
                        if (this.arbolControles.Nodes[keyGrupUltNodo] != null)
                        {
                            newParent = this.arbolControles.Nodes[keyGrupUltNodo].Key;
                        }

                    }
                    // The node key is "NOD:" plus FM, so two controls with the same name compete
                    // for one key.
                    this.arbolControles.Nodes.Add(newParent, ETreeNodeRelationship.tnrChild, "NOD:" + row["FM"]?.ToString(), row["FM"].ToString());
                }
            }
            catch (Exception ex)
            {
                this.pCn.Tr.Trace(TracerOrigen.TError, Information.TypeName(this), nameof(CargaArbol_Ctrl), 0, ex.Message);
            }
        }

        /// <summary>
        /// Maps a clicked node back to its copy in frmCopia and selects it. Any exception is
        /// traced.
        /// </summary>
        private void ArbolControles_NodeClick(object sender, CntTreeNodeClickEventArgs e)
        {
            Control control = null;
            try
            {
                string key = e.Node.Key;
                if (key.StartsWith("NOD:"))
                {
                    // Only the "NOD:" prefix is stripped. FLD and AP keys pass through whole, and
                    // when FindControl gives no Control, ObjetoNodo returns without changing
                    // anything.
                    key = key.Substring(4);
                }

                // The form node selects frmCopia itself. This happens only when its key matches
                // frmOrigen.Name.
                if (key == this.frmOrigen.Name)
                {
                    control = this.frmCopia;
                }
                else
                {
                    //Obtengo de frmCopia la copia del control que corresponde al
                    //control del formulario original que he clickado.
                    control = this.frmCopia.FindControl(key) as Control;

                }
                //Selecciono el nodo en el control.
                ObjetoNodo(control);
                // Focus returns to the tree after selection, so keys such as Ctrl+C keep reaching
                // ArbolControles_KeyUp.
                this.arbolControles.Select();
            }
            catch (Exception ex)
            {
                this.pCn.Tr.Trace(TracerOrigen.TError, Information.TypeName(this), nameof(ArbolControles_NodeClick), 0, ex.Message);
            }
        }

        /// <summary>
        /// Central selection step shared by tree clicks, copy clicks and focus, and by the add
        /// methods once a control is created. It reveals the control, repaints the border, reloads
        /// the group panel and highlights the matching node.
        /// </summary>
        private void ObjetoNodo(Control Objeto)
        {
            //Si es el mismo control, no hago nada.
            if (this.controlActual == Objeto)
                return;
            if (Objeto == null)
                return;
            // controlActual is set before the parent is refreshed, so objControl_Paint draws the
            // border around the new selection.
            this.controlActual = Objeto;
            //Hago visibles los controles contenedores o paneles.
            SetVisibleParents(Objeto);
            // Only the new parent repaints here, and that repaint draws the border. Objeto.Parent
            // must be non-null for this call.
            Objeto.Parent.Refresh();
            //Control origen desde el formulario.
            Control ctrOrigen = ((IForm)this.frmOrigen).FindControl(this.controlActual.Name) as Control;
            // A renamed control, or one added in the editor, has no original of that name, so the
            // copy stands in for the original when the groups panel loads.
            if (ctrOrigen == null)
                ctrOrigen = Objeto;
            //Muestro el grupo y le paso el objeto de la izquierda.
            this.frmGrupos.Carga(this.ensamblado, this.pantalla, ctrOrigen as IControl, Objeto as IControl, -1);
            //Busco el nodo asociado
            ICntTreeNode nodo = this.arbolControles.Nodes["NOD:" + Objeto.Name];
            // DropHighlight marks the matching node. It becomes null when no node has that name,
            // which clears the mark.
            this.arbolControles.DropHighlight = nodo;
            if (nodo != null)
            {
                nodo.EnsureVisible();
            }
        }

        /// <summary>
        /// Walks from the control up through every ancestor, including frmCopia and the editor's
        /// own containers, making each one visible and bringing it to the front. Tab pages on the
        /// way are selected, so a control on a hidden tab comes into view.
        /// </summary>
        private void SetVisibleParents(Control Objeto)
        {
            for (; Objeto != null; Objeto = Objeto.Parent)
            {

                Objeto.Visible = true;
                Objeto.BringToFront();
                if (Objeto is AhoraTab)
                {
                    AhoraTab objTab = Objeto as AhoraTab;
                    objTab.Selected = true;

                }
            }
        }
        /// <summary>
        /// Builds the popup menu once, during Carga. Items are told apart in BarManager1_ItemClick
        /// by Name. The add items sit in a submenu.
        /// </summary>
        private void ConfiguraMenu()
        {
            //evento del barmanager
            this.barManager.QueryShowPopupMenu += new DevExpress.XtraBars.QueryShowPopupMenuEventHandler(BarManager1_QueryShowPopupMenu);

            // The menu is owned by barManager, so its clicks reach the ItemClick handler wired in
            // InitializeComponent.
            menuContextual = new DevExpress.XtraBars.PopupMenu();
            menuContextual.Manager = this.barManager;
            DevExpress.XtraBars.BarButtonItem obji1 = new DevExpress.XtraBars.BarButtonItem(this.barManager, "Enviar al fondo");

            //esto para identificar el click en el menú.
            obji1.Name = "miBack";
            // AccessibleName repeats Name, matching the naming pattern used throughout this menu.
            obji1.AccessibleName = obji1.Name;
            this.menuContextual.AddItem(obji1);

            obji1 = new DevExpress.XtraBars.BarButtonItem(this.barManager, "Restablecer pantalla");
            obji1.Name = "miRestablecer";
            obji1.AccessibleName = obji1.Name;
            this.menuContextual.AddItem(obji1);

            DevExpress.XtraBars.BarSubItem obji3 = new DevExpress.XtraBars.BarSubItem(this.barManager, "Añadir Control...");
            obji3.Name = "miNuevo";
            obji3.AccessibleName = obji3.Name;
            this.menuContextual.AddItem(obji3);

            obji1 = new DevExpress.XtraBars.BarButtonItem(this.barManager, "TextoUsuario");
            obji1.Name = "miTexto";
            obji1.AccessibleName = obji1.Name;
            obji3.AddItem(obji1);

            obji1 = new DevExpress.XtraBars.BarButtonItem(this.barManager, "TextoMultilinea");
            obji1.Name = "miTextoMultilinea";
            obji1.AccessibleName = obji1.Name;
            obji3.AddItem(obji1);

            obji1 = new DevExpress.XtraBars.BarButtonItem(this.barManager, "ComboUsuario");
            obji1.Name = "miCombo";
            obji1.AccessibleName = obji1.Name;
            obji3.AddItem(obji1);

            obji1 = new DevExpress.XtraBars.BarButtonItem(this.barManager, "CheckUsuario");
            obji1.Name = "miCheck";
            obji1.AccessibleName = obji1.Name;
            obji3.AddItem(obji1);

            obji1 = new DevExpress.XtraBars.BarButtonItem(this.barManager, "CntGridUsuario");
            obji1.Name = "miCntGridUsuario";
            obji1.AccessibleName = obji1.Name;
            obji3.AddItem(obji1);

            obji1 = new DevExpress.XtraBars.BarButtonItem(this.barManager, "Tabulador");
            obji1.Name = "miTab";
            obji1.AccessibleName = obji1.Name;
            obji3.AddItem(obji1);

            obji1 = new DevExpress.XtraBars.BarButtonItem(this.barManager, "Renombrar");
            obji1.Name = "miRename";
            obji1.AccessibleName = obji1.Name;
            this.menuContextual.AddItem(obji1);

            obji1 = new DevExpress.XtraBars.BarButtonItem(this.barManager, "Borrar");
            obji1.Name = "miDelete";
            obji1.AccessibleName = obji1.Name;
            this.menuContextual.AddItem(obji1);

            // The menu is bound only to frmCopia.
            this.barManager.SetPopupContextMenu(this.frmCopia, menuContextual);
        }

        //Muestro el menú si hay un control seleccionado
        private void BarManager1_QueryShowPopupMenu(object sender, DevExpress.XtraBars.QueryShowPopupMenuEventArgs e)
        {
            // Tag is cleared first so a cancelled opening does not leave the previous control
            // behind.
            this.menuContextual.Tag = null;
            if (this.controlActual == null)
            {
                e.Cancel = true;
                return;
            }
            // miTab is shown only when the selection's container is a CntTab. A null result from
            // DamePadre fails the type test and hides it.
            Control oCtrlPadre = DamePadre(this.controlActual);
            // Links[0] is the item's link in the add submenu, which is where it was placed.
            this.barManager.Items["miTab"].Links[0].Visible = oCtrlPadre is CntTab;
            this.menuContextual.Tag = this.controlActual;
        }

        //Pregunto q opcion ha pulsado dentro del menú de control.
        private void BarManager1_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            // Every action works on the control stored in Tag when the menu opened, not on
            // controlActual at click time.
            switch (e.Item.Name)
            {
                case "miBack":
                    ((Control)this.menuContextual.Tag).SendToBack();
                    break;
                case "miRestablecer":
                    this.frmCodigo.Editor.RestablecerPantalla();
                    break;
                //Añadir control
                case "miTexto":
                    Texto_Add((Control)this.menuContextual.Tag);
                    break;
                case "miTextoMultilinea":
                    TextoMultiline_Add((Control)this.menuContextual.Tag);
                    break;
                case "miCombo":
                    Combo_Add((Control)this.menuContextual.Tag);
                    break;
                case "miCheck":
                    Check_Add((Control)this.menuContextual.Tag);
                    break;
                case "miCntGridUsuario":
                    Grid_Add((Control)this.menuContextual.Tag);
                    break;
                case "miTab":
                    Tab_Add((Control)this.menuContextual.Tag);
                    break;
                case "miRename":
                    Control_renombrar((Control)this.menuContextual.Tag);
                    break;
                case "miDelete":
                    Control_Delete((Control)this.menuContextual.Tag);
                    break;
            }

            // The "tbr" cache is refreshed after every menu click, so ColoreaObjeto sees database
            // changes from adds and deletes.
            this.pCn.RefrescaCacheAplicacion("tbr");

        }
        //Busca el contenedor padre del control que hemos clickado.
        private Control DamePadre(Control objControl)
        {
            // Returns the nearest enclosing CntPanel, CntTab, CntSplitter, Form or CntScrollPanel.
            // The search starts at the parent, so a container returns the container around it. A
            // null control, or a chain with no such container, is traced and returns null.
            Control oCtlPadre = default(Control);

            try
            {
                //Sin control no puedo obtener el padre.
                if (objControl == null)
                {
                    throw new ArgumentException("El control es null; imposible obtener el padre.");
                }
                else
                {
                    // AhoraTab and CntSplitterPane are not in the stop list. A control on a tab
                    // page therefore resolves to the CntTab, and one in a splitter pane resolves
                    // to the CntSplitter. Top-level copies resolve to frmCopia.
                    oCtlPadre = objControl.Parent;
                    while (!(oCtlPadre is CntPanel || oCtlPadre is CntTab || oCtlPadre is CntSplitter || oCtlPadre is Form || oCtlPadre is CntScrollPanel))
                    {
                        if (oCtlPadre == null)
                        {
                            throw new Exception("El objeto '" + objControl.Name + "' no pertenece a ninguna pantalla");
                        }

                        objControl = oCtlPadre;
                        oCtlPadre = objControl.Parent;
                    }

                }
            }

            catch (Exception ex)
            {
                this.pCn.Tr.Trace(TracerOrigen.TError, nameof(FrmConfiguradorForms), nameof(DamePadre), 0, ex.Message);
                // The exception is traced and null is returned, so callers that use the result
                // without a check fail in their own catch.
                return null;
            }

            //Devuelvo el padre
            return oCtlPadre;
        }

        /// <summary>
        /// Adds a TextoUsuario to the selected container, or to the container around the selected
        /// control, then registers it, colours it and selects it.
        /// </summary>
        private void Texto_Add(Control Objeto)
        {
            ITextoUsuario Objeto1 = null;

            try
            {
                //Identifico el control padre del objeto.
                Control oPadre = EsPanel(Objeto) ? Objeto : DamePadre(Objeto);
                //Creo el texto
                Objeto1 = new TextoUsuario();
                //Lo añado...
                oPadre.Controls.Add((Control)Objeto1);

                // New controls start at the container's origin at 133x20 with a 67-pixel caption.
                // The name "Texto_1" is a base that AddCtrlToTable extends with a serial.
                Objeto1.Left = 0;
                Objeto1.Top = 0;
                Objeto1.Width = 133;
                Objeto1.Height = 20;
                (Objeto1 as Control).Name = "Texto_1";
                Objeto1.Visible = true;
                Objeto1.CaptionVisible = true;
                Objeto1.CaptionWidth = 67;
                Objeto1.CaptionControl = "Nuevo Control";

                (Objeto1 as Control).Enter += new EventHandler(objControl_Enter);
                (Objeto1 as Control).Click += new EventHandler(objControl_Click);
                (Objeto1 as Control).Paint += new PaintEventHandler(objControl_Paint);

                // Brought to the front so it is not hidden behind an existing control at the
                // origin.
                Objeto1.BringToFront();

                // Registration runs after the control is in the container, because AddCtrlToTable
                // uses DamePadre on the control's parent chain.
                AddCtrlToTable((Control)Objeto1);


                ColoreaObjeto((Control)Objeto1);
                // Selection comes last, so the panels load under the control's final,
                // serial-extended name.
                ObjetoNodo((Control)Objeto1);


            }

            catch (Exception ex)
            {
                this.pCn.Tr.Trace(TracerOrigen.TError, Information.TypeName(this), nameof(Texto_Add), 0, ex.Message);
            }

        }

        /// <summary>
        /// Same steps as Texto_Add, but for a multi-line text with the base name "TexMulti_1".
        /// </summary>
        private void TextoMultiline_Add(Control Padre)
        {
            ITextoMultilinea Objeto1 = null;

            try
            {
                //Identifico el control padre del objeto.
                Control oPadre = EsPanel(Padre) ? Padre : DamePadre(Padre);
                //Creo el texto
                Objeto1 = new TextoMultilinea();
                //Lo añado...
                oPadre.Controls.Add((Control)Objeto1);

                Objeto1.Left = 0;
                Objeto1.Top = 0;
                Objeto1.Width = 133;
                Objeto1.Height = 20;
                (Objeto1 as Control).Name = "TexMulti_1";
                Objeto1.Visible = true;
                Objeto1.CaptionVisible = true;
                Objeto1.CaptionWidth = 67;
                Objeto1.CaptionControl = "Nuevo Control";

                (Objeto1 as Control).Enter += new EventHandler(objControl_Enter);
                (Objeto1 as Control).Click += new EventHandler(objControl_Click);
                (Objeto1 as Control).Paint += new PaintEventHandler(objControl_Paint);

                Objeto1.BringToFront();

                AddCtrlToTable((Control)Objeto1);


                ColoreaObjeto((Control)Objeto1);
                ObjetoNodo((Control)Objeto1);


            }

            catch (Exception ex)
            {
                this.pCn.Tr.Trace(TracerOrigen.TError, Information.TypeName(this), nameof(TextoMultiline_Add), 0, ex.Message);
            }

        }

        /// <summary>
        /// Same steps as Texto_Add, but for a combo with the base name "Combo_1".
        /// </summary>
        private void Combo_Add(Control Objeto)
        {
            IComboUsuario Objeto1 = null;

            try
            {
                //Identifico el control padre del objeto.
                Control oPadre = EsPanel(Objeto) ? Objeto : DamePadre(Objeto);

                //Creo el combo
                Objeto1 = new ComboUsuario();


                oPadre.Controls.Add((Control)Objeto1);

                Objeto1.Left = 0;
                Objeto1.Top = 0;
                Objeto1.Width = 133;
                Objeto1.Height = 20;
                (Objeto1 as Control).Name = "Combo_1";
                Objeto1.CaptionVisible = true;
                Objeto1.CaptionWidth = 67;
                Objeto1.CaptionControl = "Nuevo Control";
                Objeto1.Visible = true;

                (Objeto1 as Control).Enter += new EventHandler(objControl_Enter);
                (Objeto1 as Control).Click += new EventHandler(objControl_Click);
                (Objeto1 as Control).Paint += new PaintEventHandler(objControl_Paint);

                Objeto1.BringToFront();

                AddCtrlToTable((Control)Objeto1);


                ColoreaObjeto((Control)Objeto1);
                ObjetoNodo((Control)Objeto1);

            }

            catch (Exception ex)
            {
                this.pCn.Tr.Trace(TracerOrigen.TError, Information.TypeName(this), nameof(Combo_Add), 0, ex.Message);
            }
        }

        /// <summary>
        /// Same steps as Texto_Add, but for a grid with no caption settings.
        /// </summary>
        private void Grid_Add(Control Objeto)
        {
            ICntGridUsuario Objeto1 = null;

            try
            {
                //Identifico el control padre del objeto.
                Control oPadre = EsPanel(Objeto) ? Objeto : DamePadre(Objeto);
                Objeto1 = new CntGridUsuario();

                oPadre.Controls.Add((Control)Objeto1);

                Objeto1.Left = 0;
                Objeto1.Top = 0;
                // The grid starts at 67x67 and is not brought to the front, so it can stay behind
                // a control already at the origin.
                Objeto1.Width = 67;
                Objeto1.Height = 67;
                (Objeto1 as Control).Name = "Grid_1";
                Objeto1.Visible = true;

                (Objeto1 as Control).Enter += new EventHandler(objControl_Enter);
                (Objeto1 as Control).Click += new EventHandler(objControl_Click);
                (Objeto1 as Control).Paint += new PaintEventHandler(objControl_Paint);

                AddCtrlToTable((Control)Objeto1);

                ColoreaObjeto((Control)Objeto1);
                ObjetoNodo((Control)Objeto1);

            }

            catch (Exception ex)
            {
                this.pCn.Tr.Trace(TracerOrigen.TError, Information.TypeName(this), nameof(Grid_Add), 0, ex.Message);
            }

        }

        /// <summary>
        /// Same steps as Texto_Add, but for a check box with the base name "Check_1".
        /// </summary>
        private void Check_Add(Control Objeto)
        {
            ICheckBoxUser Objeto1 = null;

            try
            {
                //Identifico el control padre del objeto.
                Control oPadre = EsPanel(Objeto) ? Objeto : DamePadre(Objeto);
                Objeto1 = new CheckBoxUser();

                oPadre.Controls.Add((Control)Objeto1);

                Objeto1.Left = 0;
                Objeto1.Top = 0;
                Objeto1.Width = 133;
                Objeto1.Height = 20;
                (Objeto1 as Control).Name = "Check_1";
                Objeto1.CaptionVisible = true;
                Objeto1.CaptionWidth = 67;
                Objeto1.CaptionControl = "Nuevo Control";
                Objeto1.Visible = true;

                (Objeto1 as Control).Enter += new EventHandler(objControl_Enter);
                (Objeto1 as Control).Click += new EventHandler(objControl_Click);
                (Objeto1 as Control).Paint += new PaintEventHandler(objControl_Paint);

                Objeto1.BringToFront();

                AddCtrlToTable((Control)Objeto1);


                ColoreaObjeto((Control)Objeto1);
                ObjetoNodo((Control)Objeto1);

            }

            catch (Exception ex)
            {
                this.pCn.Tr.Trace(TracerOrigen.TError, Information.TypeName(this), nameof(Check_Add), 0, ex.Message);
            }
        }

        /// <summary>
        /// Appends a tab page to the selected CntTab, or to the CntTab around the selection, and
        /// registers it. Unlike the other add methods, it neither colours nor selects the page. A
        /// container that is not an ICntTab makes oPadreTab null, and the resulting exception is
        /// traced.
        /// </summary>
        private void Tab_Add(Control Objeto)
        {
            IAhoraTab Objeto1 = null;

            try
            {
                //Identifico el pagecontrol que me llega.
                ICntTab oPadreTab = (Objeto is CntTab ? Objeto : DamePadre(Objeto)) as ICntTab;
                //Creo la pagina...
                CntPanel cntPanel = new CntPanel();
                // Inserting at ItemCount puts the page last, captioned "Pestaña" and holding a new
                // CntPanel.
                Objeto1 = oPadreTab.InsertItem(oPadreTab.ItemCount, "Pestaña", cntPanel, 0);
                //Asigno los eventos
                (Objeto1 as Control).Enter += new EventHandler(objControl_Enter);
                (Objeto1 as Control).Click += new EventHandler(objControl_Click);
                (Objeto1 as Control).Paint += new PaintEventHandler(objControl_Paint);
                //Registro el control
                AddCtrlToTable(Objeto1 as Control);

            }

            catch (Exception ex)
            {
                this.pCn.Tr.Trace(TracerOrigen.TError, Information.TypeName(this), nameof(Tab_Add), 0, ex.Message);
            }
        }

        /// <summary>
        /// Colours a control from two cached tables. A matching "tbs" row turns it SpringGreen, and
        /// a matching "tbr" row turns it Tomato. Tomato is applied last, so a control in both
        /// tables ends up Tomato, and one in neither keeps its colour.
        /// </summary>
        private void ColoreaObjeto(Control objControl)
        {
            //Guardo el color original
            Color originalColor = objControl.BackColor;
            //Busco los controles con el mismo formulario y el mismo objeto.
            DataTable formsElements = this.pCn.CacheAplicacion("tbr");
            //Busco formularios con el mismo nombre que este.
            bool colorError = formsElements.Select($"A1 = '{ensamblado}' AND B2 = '{pantalla}' AND B3 = '{objControl.Name}'").Length != 0;

            // The two caches use different column names for the same assembly/screen/control
            // triple: A1, B2, B3 in "tbr" and B1, B2, CLV_CONTROL in "tbs".
            DataTable partidasFormulario = this.pCn.CacheAplicacion("tbs");
            //Si en la tabla de partidas tengo el campo lo coloreo de verde.
            if (partidasFormulario.Select($"B1 = '{ensamblado}' AND B2 = '{pantalla}' AND CLV_CONTROL = '{objControl.Name}'").Length != 0)
            {
                objControl.BackColor = Color.SpringGreen;
            }


            // colorError is worked out before the green check but applied after it, which is what
            // makes red win.
            if (colorError)
            {
                objControl.BackColor = Color.Tomato;
            }
        }
        /// <summary>
        /// Gives a newly created control a serial name, inserts it into TBS, and mirrors it into
        /// tablaControles and the tree. A failed insert removes the control from its container and
        /// shows the error.
        /// </summary>
        private void AddCtrlToTable(Control control)
        {
            string resultado = string.Empty;
            // The query returns the next serial as text. A null maximum gives "01", a maximum
            // below 9 is zero-padded (4 gives "05"), and anything else is returned as is (12 gives
            // "13"). The text is appended to the base name, so "Texto_1" with "05" becomes
            // "Texto_105".
            try
            {
                //Contenedor del control que quiero añadir a mi pantalla.
                Control oCtlPadre = DamePadre(control);
                //Tipo del control
                string sTipoControl = control.GetType().Name;
                //Al control ya creado le añado el siguiente numero de serie (DEF) de la pantalla.
                control.Name = control.Name + pCn.DameValorCampo("SELECT (CASE WHEN MAX(DEF) IS NULL THEN '01' WHEN MAX(DEF) < 9 THEN '0' + CONVERT(VARCHAR, MAX(DEF) + 1) ELSE CONVERT(VARCHAR, MAX(DEF) + 1) END) MAXIMOCONTROL FROM RalsaLio_BD01.dbo.TBS WHERE B1 = ? and B1 = ? and B2 = ? AND B3 = ?", new Valor[] { control.Name, ensamblado, pantalla, sTipoControl }, null);
                //el control ya esta dentro del formulario, establezco otra vez el mismo nombre.
                control.AccessibleName = control.Name;
                //Si el insert me da error
                if (!pCn.ExecuteSql("INSERT INTO RalsaLio_BD01.dbo.TBS (A1,B2,DEF,B3,TAB) VALUES (?,?,?,?,?)", new Valor[] { ensamblado, pantalla, control.Name, sTipoControl, oCtlPadre.Name }, out resultado))
                {
                    //Si no se ha podido registrar destruyo el componente y aviso del error
                    control.Parent.Controls.Remove(control);
                    // The control is removed before the message, and the table and tree are left
                    // untouched.
                    Interaction.MsgBox("Error al añadir 0: " + resultado, VbMsgBoxStyle.vbCritical, "Error", null);
                    return;
                }
                // The container's row gives the depth, and the new row is one level deeper. For
                // example, a container with SA 2 gives SA 3. The container has to have a row;
                // otherwise indexing [0] throws and the catch traces it.
                DataRow row = tablaControles.Select("FM = '" + oCtlPadre.Name + "'")[0];
                DataRow newRow = tablaControles.NewRow();
                newRow["Clase"] = control.GetType().Name;
                newRow["ens"] = control.GetType().Assembly.GetName().Name;
                newRow["FM"] = control.Name;
                //+1 de nivel
                newRow["SA"] = Convert.ToInt32(row["SA"]) + 1;
                newRow["Padre"] = oCtlPadre.Name;
                // The new row carries no Orden. Its node goes under "NOD:" plus the container
                // name, which has to exist in the tree.
                tablaControles.Rows.Add(newRow);
                //El nodo del control padre + el nombre del control nuevo.
                arbolControles.Nodes.Add("NOD:" + oCtlPadre.Name, ETreeNodeRelationship.tnrChild, "NOD:" + control.Name, control.Name);
            }
            catch (Exception ex)
            {
                this.pCn.Tr.Trace(TracerOrigen.TError, Information.TypeName(this), nameof(AddCtrlToTable), 0, ex.Message);
            }
        }
        /// <summary>
        /// Deletes a control after two database checks and a confirmation. It clears PR and PC,
        /// deletes the TBS rows, then drops the table row and the tree node and disposes the copy.
        /// Each failing step shows a message and stops before any later step.
        /// </summary>
        private void Control_Delete(Control Objeto)
        {
            try
            {
                string esql = string.Empty, resultado = string.Empty;
                // A null control does nothing. Past this point, deletion continues only when
                // GetTablaControlesPropiedades returns a nonzero count and ADD_TGQ holds no rows
                // for the object.
                if (Objeto == null)
                {
                    return;
                }

                if (CUtil.VGetNumber(this.pCn.DameValorCampo("SELECT COUNT(*) FROM RalsaLio_BD01.dbo.GetTablaControlesPropiedades(?, ?, ?)", new Valor[] { ensamblado, pantalla, Objeto.Name }, null)) == 0)
                {
                    Interaction.MsgBox("Atención: Para poder eliminar el objeto antes tiene que eliminar los enlaces propiedad-objeto relacionados, Enlace-Partida-Formulario(Boton) y Filtrado-Filtro(Cabecera-Grid).", VbMsgBoxStyle.vbInformation, "Imposible borrar", null);
                    return;
                }
                esql = "SELECT COUNT(TGQ) FROM ADD_TGQ WHERE (TGQ.Objeto = " + CUtil.SqlString(Objeto.Name) + ")";
                if (this.pCn.CuentaRegistros(esql, new Valor[] { ensamblado, pantalla, Objeto.Name }, true) > 0)
                {
                    Interaction.MsgBox("Atención: Antes de eliminar el objeto tiene que eliminar los enlaces propiedad-objeto", VbMsgBoxStyle.vbInformation, "Imposible borrar", null);
                    return;
                }
                // Answering No stops before any database change.
                if (Interaction.MsgBox("¿Desea eliminar el objeto?", VbMsgBoxStyle.vbYesNo | VbMsgBoxStyle.vbQuestion, "Confirme borrado Objeto", null) == VbMsgBoxResult.vbNo)
                {
                    return;
                }
                // The update runs before the delete, and a failure here leaves the TBS rows in
                // place.
                esql = "UPDATE TBS SET PR = null, PC = 0 where A1 = ? AND B2 = ? AND B3 = ?";
                if (!this.pCn.ExecuteSql(esql, new Valor[] { ensamblado, pantalla, Objeto.Name }, out resultado))
                {
                    Interaction.MsgBox(resultado, VbMsgBoxStyle.vbCritical, "Error", null);
                    return;
                }
                //Borrar las propiedades de vinculo codigo se hace con un trigger.

                //Borro los controles instanciados
                esql = "delete from RalsaLio_BD01.dbo.TBS where A1 = ? AND B2 = ? AND B3 = ?";
                // The UI is changed only after this delete succeeds.
                if (!this.pCn.ExecuteSql(esql, new Valor[] { ensamblado, pantalla, Objeto.Name }, out resultado))
                {
                    Interaction.MsgBox(resultado, VbMsgBoxStyle.vbCritical, "Error", null);
                    return;
                }
                // CUtil.SqlString with true builds the filter literal. A missing row is skipped
                // instead of throwing.
                DataRow[] row = tablaControles.Select("FM = " + CUtil.SqlString(Objeto.Name, true));
                if (row.Length > 0)
                {
                    tablaControles.Rows.Remove(row[0]);
                }
                //Elimino el control del treeview.
                ICntTreeNode nodo = this.arbolControles.Nodes["NOD:" + Objeto.Name];
                // The node is found by "NOD:" plus the name, so a control with no node throws here
                // after the database rows are already gone.
                this.arbolControles.Nodes.Remove(nodo.Key);
                Objeto.Parent.Controls.Remove(Objeto);
                Objeto.Visible = false;
                // The copy is disposed after being detached and hidden. Setting the parameter to
                // null affects only this local variable.
                Objeto.Dispose();
                Objeto = null;
            }
            catch (Exception ex)
            {
                this.pCn.Tr.Trace(TracerOrigen.TError, Information.TypeName(this), nameof(Control_Delete), 0, ex.Message);
            }
        }
        /// <summary>
        /// Renames the selected copy through the stored procedure, then updates the control name,
        /// its tablaControles row and its tree node. The same nonzero-count gate as Control_Delete
        /// applies first, and the prompt texts go through pCn.Traducir.
        /// </summary>
        private void Control_renombrar(Control objControl)
        {
            try
            {
                if (objControl == null)
                {
                    //Si no hay control seleccionado no hago nada
                    return;
                }

                //Compruebo los enlaces del control antes de renombrarlo
                if (CUtil.VGetNumber(this.pCn.DameValorCampo("SELECT COUNT(*) FROM RalsaLio_BD01.dbo.GetTablaControlesPropiedades(?, ?, ?)", new Valor[] { ensamblado, pantalla, objControl.Name }, null)) == 0)
                {
                    Interaction.MsgBox(pCn.Traducir(0, "Atención: Para poder eliminar el objeto antes tiene que eliminar los enlaces propiedad-objeto relacionados, Enlace-Partida-Formulario(Boton) y Filtrado-Filtro(Cabecera-Grid)."), VbMsgBoxStyle.vbInformation, "Renombrar Objeto", null);
                    return;
                }

                // The old name is kept because the table row and tree node are still keyed by it
                // until they are updated below.
                string viejoNombre = objControl.Name;

                string nuevoNombre = Interaction.InputBox(pCn.Traducir(0, "Escriba el nuevo nombre del objeto"), pCn.Traducir(0, "Renombrar Objeto"), null);

                // An empty answer, including a cancelled input box, stops the rename.
                if (string.IsNullOrEmpty(nuevoNombre))
                {
                    return;
                }

                // A name already in tablaControles is refused, keeping FM values and "NOD:" keys
                // unique.
                if (tablaControles.Select("FM = " + CUtil.SqlString(nuevoNombre, true)).Length > 0)
                {
                    Interaction.MsgBox(pCn.Traducir(0, "Ya existe un objeto con ese nombre."), VbMsgBoxStyle.vbInformation, pCn.Traducir(0, "Renombrar Objeto"), null);
                    return;
                }

                // The first slot is ValorEmpty.Value, followed by ensamblado, pantalla, the old
                // name and the new name. The parameters are passed by ref.
                Valor[] parametros = new Valor[] { ValorEmpty.Value, ensamblado, pantalla, objControl.Name, nuevoNombre };

                // A false result stops silently, with nothing changed on screen.
                if (!pCn.EjecutaStore("RalsaLio_BD01.dbo.DC_FORM_RENOMBRA_CONTROL", ref parametros))
                {
                    return;
                }
                // Only the copy is renamed. ObjetoNodo will no longer find an original with this
                // name and will use the copy in its place.
                objControl.Name = nuevoNombre;


                // The lookup must use the old name, because FM has not been changed yet.
                DataRow fila = tablaControles.Select("FM = " + CUtil.SqlString(viejoNombre, true))[0];

                fila["FM"] = nuevoNombre;


                // AcceptChanges commits the row edit, so the row no longer reports a pending
                // modification.
                fila.AcceptChanges();



                // The parent key is read before the old node is removed, because the new node is
                // attached to it.
                ICntTreeNode nombreControl = arbolControles.Nodes["NOD:" + viejoNombre];
                ICntTreeNode parent = nombreControl.Parent;

                // The node is re-added under the same parent with the new key. It lands at the end
                // of that parent's children, and a container's children move under it before the
                // old node leaves the tree.
                ICntTreeNode nodoNuevo = arbolControles.Nodes.Add(parent.Key, ETreeNodeRelationship.tnrChild, "NOD:" + nuevoNombre, nuevoNombre);
                while (nombreControl.Child != null) nombreControl.Child.Parent = nodoNuevo;

                // By this point all children have been moved, so removing the old key takes only
                // the old node with it.
                this.arbolControles.Nodes.Remove(nombreControl.Key);
            }
            catch (Exception ex)
            {
                this.pCn.Tr.Trace(TracerOrigen.TError, nameof(FrmConfiguradorForms), nameof(Control_renombrar), 0, ex.Message);
            }
        }


        /// <summary>
        /// Saves the dock layout and closes the four embedded forms. All of them are created in
        /// Carga, so closing assumes Carga ran.
        /// </summary>
        private void FrmConfiguradorForms_FormClosing(object sender, FormClosingEventArgs e)
        {
            // The layout is saved before the panels lose their contents, to the same file Carga
            // restores from.
            this.dockManager.SaveLayoutToXml(FicheroConfiguracionLayoutLocal);
            this.frmCodigo.Close();
            this.frmCopia.Close();
            this.frmGrupos.Close();
            this.frmPantallas.Close();


        }
        /// <summary>
        /// Containers into which an add places the new control directly. CntTab and CntSplitter are
        /// not included, so selecting one of those adds to the container around it.
        /// </summary>
        private bool EsPanel(Control control)
        {

            return (control is CntPanel || control is CntSplitterPane || control is AhoraTab || control is CntScrollPanel);
        }

        /// <summary>
        /// components owns the dock and bar managers, so they are disposed before the base form.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout: code panel at the bottom, tabbed tree and properties on the left,
        /// tabbed groups and screens on the right, and the form copy filling the centre. The fixed
        /// panel IDs let RestoreLayoutFromXml match a saved layout to these panels. The tree uses
        /// automatic OLE dragging, which raises the OLEStartDrag event handled in Carga. ItemClick,
        /// NodeClick, KeyUp and FormClosing are wired here.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.dockManager = new DevExpress.XtraBars.Docking.DockManager(this.components);
            this.barManager = new DevExpress.XtraBars.BarManager(this.components);
            this.barDockControlTop = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlBottom = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlLeft = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlRight = new DevExpress.XtraBars.BarDockControl();
            this.dockCodigo = new DevExpress.XtraBars.Docking.DockPanel();
            this.dockCodigoContainer = new DevExpress.XtraBars.Docking.ControlContainer();
            this.panelIzquierdo = new DevExpress.XtraBars.Docking.DockPanel();
            this.dockArbol = new DevExpress.XtraBars.Docking.DockPanel();
            this.dockArbolContainer = new DevExpress.XtraBars.Docking.ControlContainer();
            this.arbolControles = new CntTree();
            this.dockPropiedades = new DevExpress.XtraBars.Docking.DockPanel();
            this.dockPropiedadesContainer = new DevExpress.XtraBars.Docking.ControlContainer();
            this.reportPropiedades = new CntReport();
            this.panelDerecho = new DevExpress.XtraBars.Docking.DockPanel();
            this.dockGrupos = new DevExpress.XtraBars.Docking.DockPanel();
            this.dockGruposContainer = new DevExpress.XtraBars.Docking.ControlContainer();
            this.dockPantallas = new DevExpress.XtraBars.Docking.DockPanel();
            this.dockPantallasContainer = new DevExpress.XtraBars.Docking.ControlContainer();
            this.dockFormulario = new DevExpress.XtraBars.Docking.DockPanel();
            this.dockFormularioContainer = new DevExpress.XtraBars.Docking.ControlContainer();
            this.scrollFormulario = new DevExpress.XtraEditors.XtraScrollableControl();
            ((System.ComponentModel.ISupportInitialize)(this.dockManager)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.barManager)).BeginInit();
            this.dockCodigo.SuspendLayout();
            this.panelIzquierdo.SuspendLayout();
            this.dockArbol.SuspendLayout();
            this.dockArbolContainer.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.arbolControles)).BeginInit();
            this.dockPropiedades.SuspendLayout();
            this.dockPropiedadesContainer.SuspendLayout();
            this.panelDerecho.SuspendLayout();
            this.dockGrupos.SuspendLayout();
            this.dockPantallas.SuspendLayout();
            this.dockFormulario.SuspendLayout();
            this.dockFormularioContainer.SuspendLayout();
            this.SuspendLayout();
            // 
            // dockManager
            // 
            this.dockManager.Form = this;
            this.dockManager.MenuManager = this.barManager;
            this.dockManager.RootPanels.AddRange(new DevExpress.XtraBars.Docking.DockPanel[] {
            this.dockCodigo,
            this.panelIzquierdo,
            this.panelDerecho,
            this.dockFormulario});
            this.dockManager.TopZIndexControls.AddRange(new string[] {
            "DevExpress.XtraBars.BarDockControl",
            "DevExpress.XtraBars.StandaloneBarDockControl",
            "System.Windows.Forms.MenuStrip",
            "System.Windows.Forms.StatusStrip",
            "System.Windows.Forms.StatusBar",
            "DevExpress.XtraBars.Ribbon.RibbonStatusBar",
            "DevExpress.XtraBars.Ribbon.RibbonControl",
            "DevExpress.XtraBars.Navigation.OfficeNavigationBar",
            "DevExpress.XtraBars.Navigation.TileNavPane",
            "DevExpress.XtraBars.TabFormControl",
            "DevExpress.XtraBars.FluentDesignSystem.FluentDesignFormControl",
            "DevExpress.XtraBars.ToolbarForm.ToolbarFormControl"});
            // 
            // barManager
            // 
            this.barManager.AllowCustomization = false;
            this.barManager.AllowQuickCustomization = false;
            this.barManager.DockControls.Add(this.barDockControlTop);
            this.barManager.DockControls.Add(this.barDockControlBottom);
            this.barManager.DockControls.Add(this.barDockControlLeft);
            this.barManager.DockControls.Add(this.barDockControlRight);
            this.barManager.DockManager = this.dockManager;
            this.barManager.Form = this;
            this.barManager.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.BarManager1_ItemClick);
            // 
            // barDockControlTop
            // 
            this.barDockControlTop.CausesValidation = false;
            this.barDockControlTop.Dock = DockStyle.Top;
            this.barDockControlTop.Location = new Point(0, 0);
            this.barDockControlTop.Manager = this.barManager;
            this.barDockControlTop.Size = new Size(998, 0);
            // 
            // barDockControlBottom
            // 
            this.barDockControlBottom.CausesValidation = false;
            this.barDockControlBottom.Dock = DockStyle.Bottom;
            this.barDockControlBottom.Location = new Point(0, 668);
            this.barDockControlBottom.Manager = this.barManager;
            this.barDockControlBottom.Size = new Size(998, 0);
            // 
            // barDockControlLeft
            // 
            this.barDockControlLeft.CausesValidation = false;
            this.barDockControlLeft.Dock = DockStyle.Left;
            this.barDockControlLeft.Location = new Point(0, 0);
            this.barDockControlLeft.Manager = this.barManager;
            this.barDockControlLeft.Size = new Size(0, 668);
            // 
            // barDockControlRight
            // 
            this.barDockControlRight.CausesValidation = false;
            this.barDockControlRight.Dock = DockStyle.Right;
            this.barDockControlRight.Location = new Point(998, 0);
            this.barDockControlRight.Manager = this.barManager;
            this.barDockControlRight.Size = new Size(0, 668);
            // 
            // dockCodigo
            // 
            this.dockCodigo.Controls.Add(this.dockCodigoContainer);
            this.dockCodigo.Dock = DevExpress.XtraBars.Docking.DockingStyle.Bottom;
            this.dockCodigo.ID = new Guid("3c1f6a2e-0001-4000-8000-000000000001");
            this.dockCodigo.Location = new Point(0, 468);
            this.dockCodigo.Name = "dockCodigo";
            this.dockCodigo.OriginalSize = new Size(200, 200);
            this.dockCodigo.Size = new Size(998, 200);
            this.dockCodigo.Text = "Código";
            // 
            // dockCodigoContainer
            // 
            this.dockCodigoContainer.Location = new Point(3, 27);
            this.dockCodigoContainer.Name = "dockCodigoContainer";
            this.dockCodigoContainer.Size = new Size(992, 170);
            this.dockCodigoContainer.TabIndex = 0;
            // 
            // panelIzquierdo
            // 
            this.panelIzquierdo.ActiveChild = this.dockArbol;
            this.panelIzquierdo.Controls.Add(this.dockArbol);
            this.panelIzquierdo.Controls.Add(this.dockPropiedades);
            this.panelIzquierdo.Dock = DevExpress.XtraBars.Docking.DockingStyle.Left;
            this.panelIzquierdo.ID = new Guid("3c1f6a2e-0002-4000-8000-000000000002");
            this.panelIzquierdo.Location = new Point(0, 0);
            this.panelIzquierdo.Name = "panelIzquierdo";
            this.panelIzquierdo.OriginalSize = new Size(200, 200);
            this.panelIzquierdo.Size = new Size(200, 468);
            this.panelIzquierdo.Tabbed = true;
            this.panelIzquierdo.TabsPosition = DevExpress.XtraBars.Docking.TabsPosition.Top;
            this.panelIzquierdo.Text = "Controles";
            // 
            // dockArbol
            // 
            this.dockArbol.Controls.Add(this.dockArbolContainer);
            this.dockArbol.Dock = DevExpress.XtraBars.Docking.DockingStyle.Fill;
            this.dockArbol.ID = new Guid("3c1f6a2e-0003-4000-8000-000000000003");
            this.dockArbol.Location = new Point(3, 52);
            this.dockArbol.Name = "dockArbol";
            this.dockArbol.OriginalSize = new Size(193, 413);
            this.dockArbol.Size = new Size(193, 413);
            this.dockArbol.TabsPosition = DevExpress.XtraBars.Docking.TabsPosition.Top;
            this.dockArbol.Text = "Controles";
            // 
            // dockArbolContainer
            // 
            this.dockArbolContainer.Controls.Add(this.arbolControles);
            this.dockArbolContainer.Location = new Point(0, 0);
            this.dockArbolContainer.Name = "dockArbolContainer";
            this.dockArbolContainer.Size = new Size(193, 413);
            this.dockArbolContainer.TabIndex = 0;
            // 
            // arbolControles
            // 
            this.arbolControles.Appearance.FocusedRow.BackColor = Color.LightBlue;
            this.arbolControles.Appearance.FocusedRow.Options.UseBackColor = true;
            this.arbolControles.Dock = DockStyle.Fill;
            this.arbolControles.DropHighlight = null;
            this.arbolControles.TreeLevelWidth = 12;
            this.arbolControles.Location = new Point(0, 0);
            this.arbolControles.Name = "arbolControles";
            this.arbolControles.OLEDragMode = EOLEDragMode.OLEDragAutomatic;
            this.arbolControles.OptionsBehavior.AllowExpandAnimation = DevExpress.Utils.DefaultBoolean.True;
            this.arbolControles.OptionsBehavior.AllowRecursiveNodeChecking = true;
            this.arbolControles.OptionsBehavior.Editable = false;
            this.arbolControles.OptionsMenu.ShowExpandCollapseItems = false;
            this.arbolControles.OptionsSelection.EnableAppearanceFocusedCell = false;
            this.arbolControles.OptionsSelection.EnableAppearanceHotTrackedRow = DevExpress.Utils.DefaultBoolean.True;
            this.arbolControles.OptionsView.AutoWidth = false;
            this.arbolControles.OptionsView.ShowTreeLines = DevExpress.Utils.DefaultBoolean.False;
            this.arbolControles.Size = new Size(193, 413);
            this.arbolControles.Style = TreeStyleConstants.tvwPlusPictureText;
            this.arbolControles.TabIndex = 0;
            this.arbolControles.Tag = null;
            this.arbolControles.TreeLevelWidth = 12;
            this.arbolControles.ViewStyle = DevExpress.XtraTreeList.TreeListViewStyle.TreeList;
            this.arbolControles.NodeClick += new ICntTree.NodeClickEventHandler(this.ArbolControles_NodeClick);
            this.arbolControles.KeyUp += new KeyEventHandler(this.ArbolControles_KeyUp);
            // 
            // dockPropiedades
            // 
            this.dockPropiedades.Controls.Add(this.dockPropiedadesContainer);
            this.dockPropiedades.Dock = DevExpress.XtraBars.Docking.DockingStyle.Fill;
            this.dockPropiedades.ID = new Guid("3c1f6a2e-0004-4000-8000-000000000004");
            this.dockPropiedades.Location = new Point(3, 52);
            this.dockPropiedades.Name = "dockPropiedades";
            this.dockPropiedades.OriginalSize = new Size(193, 413);
            this.dockPropiedades.Size = new Size(193, 413);
            this.dockPropiedades.Text = "Propiedades";
            // 
            // dockPropiedadesContainer
            // 
            this.dockPropiedadesContainer.Controls.Add(this.reportPropiedades);
            this.dockPropiedadesContainer.Location = new Point(0, 0);
            this.dockPropiedadesContainer.Name = "dockPropiedadesContainer";
            this.dockPropiedadesContainer.Size = new Size(193, 413);
            this.dockPropiedadesContainer.TabIndex = 0;
            // 
            // reportPropiedades
            // 
            this.reportPropiedades.AllowColumnRemove = true;
            this.reportPropiedades.AllowColumnReorder = true;
            this.reportPropiedades.AllowColumnResize = true;
            this.reportPropiedades.AllowColumnSort = true;
            this.reportPropiedades.AllowEdit = true;
            this.reportPropiedades.AllowGroup = true;
            this.reportPropiedades.AutoColumnSizing = true;
            this.reportPropiedades.Coleccion = null;
            this.reportPropiedades.DeshabilitarShowDblClik = false;
            this.reportPropiedades.Dock = DockStyle.Fill;
            this.reportPropiedades.EnableMarkup = false;
            this.reportPropiedades.FocusedRow = null;
            this.reportPropiedades.FocusSubItems = true;
            this.reportPropiedades.HabilitarMarkup = false;
            this.reportPropiedades.Location = new Point(0, 0);
            this.reportPropiedades.MostrarRegistros = false;
            this.reportPropiedades.MultipleSelection = false;
            this.reportPropiedades.MultiSeleccion = false;
            this.reportPropiedades.Name = "reportPropiedades";
            this.reportPropiedades.OcultarAgregar = true;
            this.reportPropiedades.OcultarMenu = false;
            this.reportPropiedades.SelectedItem = null;
            this.reportPropiedades.Size = new Size(193, 413);
            this.reportPropiedades.TabIndex = 0;
            this.reportPropiedades.Tag = null;
            // 
            // panelDerecho
            // 
            this.panelDerecho.ActiveChild = this.dockGrupos;
            this.panelDerecho.Controls.Add(this.dockGrupos);
            this.panelDerecho.Controls.Add(this.dockPantallas);
            this.panelDerecho.Dock = DevExpress.XtraBars.Docking.DockingStyle.Right;
            this.panelDerecho.ID = new Guid("3c1f6a2e-0005-4000-8000-000000000005");
            this.panelDerecho.Location = new Point(798, 0);
            this.panelDerecho.Name = "panelDerecho";
            this.panelDerecho.OriginalSize = new Size(260, 200);
            this.panelDerecho.Size = new Size(200, 468);
            this.panelDerecho.Tabbed = true;
            this.panelDerecho.TabsPosition = DevExpress.XtraBars.Docking.TabsPosition.Top;
            this.panelDerecho.Text = "panelDerecho";
            // 
            // dockGrupos
            // 
            this.dockGrupos.Controls.Add(this.dockGruposContainer);
            this.dockGrupos.Dock = DevExpress.XtraBars.Docking.DockingStyle.Fill;
            this.dockGrupos.ID = new Guid("3c1f6a2e-0006-4000-8000-000000000006");
            this.dockGrupos.Location = new Point(4, 52);
            this.dockGrupos.Name = "dockGrupos";
            this.dockGrupos.OriginalSize = new Size(193, 413);
            this.dockGrupos.Size = new Size(193, 413);
            this.dockGrupos.TabsPosition = DevExpress.XtraBars.Docking.TabsPosition.Top;
            this.dockGrupos.Text = "Grupos";
            // 
            // dockGruposContainer
            // 
            this.dockGruposContainer.Location = new Point(0, 0);
            this.dockGruposContainer.Name = "dockGruposContainer";
            this.dockGruposContainer.Size = new Size(193, 413);
            this.dockGruposContainer.TabIndex = 0;
            // 
            // dockPantallas
            // 
            this.dockPantallas.Controls.Add(this.dockPantallasContainer);
            this.dockPantallas.Dock = DevExpress.XtraBars.Docking.DockingStyle.Fill;
            this.dockPantallas.ID = new Guid("3c1f6a2e-0007-4000-8000-000000000007");
            this.dockPantallas.Location = new Point(4, 52);
            this.dockPantallas.Name = "dockPantallas";
            this.dockPantallas.OriginalSize = new Size(193, 413);
            this.dockPantallas.Size = new Size(193, 413);
            this.dockPantallas.Text = "Pantallas";
            // 
            // dockPantallasContainer
            // 
            this.dockPantallasContainer.Location = new Point(0, 0);
            this.dockPantallasContainer.Name = "dockPantallasContainer";
            this.dockPantallasContainer.Size = new Size(193, 413);
            this.dockPantallasContainer.TabIndex = 0;
            // 
            // dockFormulario
            // 
            this.dockFormulario.Controls.Add(this.dockFormularioContainer);
            this.dockFormulario.Dock = DevExpress.XtraBars.Docking.DockingStyle.Fill;
            this.dockFormulario.ID = new Guid("3c1f6a2e-0008-4000-8000-000000000008");
            this.dockFormulario.Location = new Point(200, 0);
            this.dockFormulario.Name = "dockFormulario";
            this.dockFormulario.OriginalSize = new Size(200, 200);
            this.dockFormulario.Size = new Size(598, 468);
            this.dockFormulario.Text = "Formulario";
            // 
            // dockFormularioContainer
            // 
            this.dockFormularioContainer.Controls.Add(this.scrollFormulario);
            this.dockFormularioContainer.Location = new Point(3, 26);
            this.dockFormularioContainer.Name = "dockFormularioContainer";
            this.dockFormularioContainer.Size = new Size(592, 438);
            this.dockFormularioContainer.TabIndex = 0;
            // 
            // scrollFormulario
            // 
            this.scrollFormulario.Dock = DockStyle.Fill;
            this.scrollFormulario.Location = new Point(0, 0);
            this.scrollFormulario.Name = "scrollFormulario";
            this.scrollFormulario.Size = new Size(592, 438);
            this.scrollFormulario.TabIndex = 0;
            // 
            // FrmConfiguradorForms
            // 
            this.AccessibleName = "FrmConfiguradorForms";
            this.AutoScaleDimensions = new SizeF(96F, 96F);
            this.AutoScaleMode = AutoScaleMode.Dpi;
            this.ClientSize = new Size(998, 668);
            this.Controls.Add(this.dockFormulario);
            this.Controls.Add(this.panelDerecho);
            this.Controls.Add(this.panelIzquierdo);
            this.Controls.Add(this.dockCodigo);
            this.Controls.Add(this.barDockControlLeft);
            this.Controls.Add(this.barDockControlRight);
            this.Controls.Add(this.barDockControlBottom);
            this.Controls.Add(this.barDockControlTop);
            this.Name = "FrmConfiguradorForms";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "FrmConfiguradorForms";
            this.FormClosing += new FormClosingEventHandler(this.FrmConfiguradorForms_FormClosing);
            ((System.ComponentModel.ISupportInitialize)(this.dockManager)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.barManager)).EndInit();
            this.dockCodigo.ResumeLayout(false);
            this.panelIzquierdo.ResumeLayout(false);
            this.dockArbol.ResumeLayout(false);
            this.dockArbolContainer.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.arbolControles)).EndInit();
            this.dockPropiedades.ResumeLayout(false);
            this.dockPropiedadesContainer.ResumeLayout(false);
            this.panelDerecho.ResumeLayout(false);
            this.dockGrupos.ResumeLayout(false);
            this.dockPantallas.ResumeLayout(false);
            this.dockFormulario.ResumeLayout(false);
            this.dockFormularioContainer.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
