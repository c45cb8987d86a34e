/*
 * Builds and drives a context popup menu for one item or collection, the object stored in
 * Instancia. Setting Instancia runs ActualizarMenu, which enables or hides buttons from permission
 * flags, rebuilds the "Gestión" submenu from related object types, and shows the Cuaderno 19 and
 * Pedidos submenus only for two line types. Every click goes to ItemClicked, which dispatches
 * first on the item's Name, then on its Tag. The static lObjSel list is shared state:
 * SumarLineasCuaderno19 writes a selection entry, ActualizarMenu reads it to choose the Pedidos
 * buttons, and ProcesaPedidoProveedor consumes and clears it. Instancia must be set before the
 * popup is shown, because the handlers dereference it.
 */
using RalvoVex;
using TorvoDex;
using LorlaRo;

using DevExpress.XtraBars;
using DevExpress.XtraBars.Utils;
using DevExpress.Utils.Svg;

using AhoraObjLinks;
using TelmeTro;
using JalsaVel;
using System.Linq;

using static DraviVex.VBA.Interaction;
using static DraviVex.VBA.Conversion;
using static AhoraLenguaje.General;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using DraviVex.VBA;


//Nombre: FrmMenu que controla el menu e implenta el manejador de eventos de menu.
//Nombre: FrmMenu Interfaz que communica los eventos de formularios relacionados con el menu.
namespace DraviVex
{
	/// <summary>
	/// Hosts a BarManager and its popup menu inside a form and exposes them through IFrmMenu.
	/// </summary>
	public class FrmMenu: RalvoVex.Form, IFrmMenu
	{
        /// <summary>
        /// Name of the popup menu; PopupMenu only opens the menu when it receives exactly this
        /// name.
        /// </summary>
        private const string VBMenu = "vbBarMenu";
        /// <summary>
        /// Each of these strings is the Name assigned to a bar item in InitializeComponent.
        /// ItemClicked compares ev.Item.Name against them and ActualizarMenu indexes
        /// barManager1.Items by them, so both sides must change together.
        /// </summary>
        private const string vbmnuGeneralVer = "vbmnuGeneralVer";
        private const string vbmnuGeneralNueva = "vbmnuGeneralNueva";
        private const string vbmnuGeneralRefrescar = "vbmnuGeneralRefrescar";
        private const string vbmnuGeneralNuevo = "vbmnuGeneralNuevo";
        private const string vbmnuGeneralEliminar = "vbmnuGeneralEliminar";
        private const string vbmnuGeneralImprimir = "vbmnuGeneralImprimir";
        private const string vbmnuGeneralConfigurar = "vbmnuGeneralConfigurar";
        private const string vbmnuGeneralEjecutar = "vbmnuGeneralEjecutar";
        /// <summary>
        /// These two names are given to submenus; ItemClicked does not test them, so clicks on the
        /// submenus themselves fall through to the Tag checks.
        /// </summary>
        private const string vbmnuAcciones = "Acciones";
        private const string vbmnuProcesos = "Procesos";
        private const string vbmnuCuaderno19Informes = "vbmnuCuaderno19Informes";
        private const string vbmnuAvisosAvisos = "vbmnuAvisosAvisos";
        private const string vbmnuAccesoDirecto = "vbmnuAccesoDirecto";
        private const string vbmnuEnviarAccesoDirecto = "vbmnuEnviarAccesoDirecto";
        private const string vbmnuOCXConta = "barMnuOCXConta";
        private const string vbmnuDocAsociados = "barMnuPedidosProveedoresDocAsociados";
        private const string vbmnuAccionesConfigurar = "vbmnuAccionesConfigurar";
        private const string vbmnuCuaderno19 = "barMnuComprobar";
        private const string vbmnuCuaderno19SumarLineas = "vbmnuCuaderno19SumarLineas";
        private const string vbmnuCuaderno19RestarLineas = "vbmnuCuaderno19RestarLineas";
        private const string vbmnuPedidos = "barMnuPedidos";
        private const string vbmnuPedidosSumar = "barBtnEntrada";
        private const string vbmnuPedidosRestar = "barBtnSalida";
        private const string vbmnuRelacionados = "barG4";
        /// <summary>
        /// Starting caption of both subtract buttons; ActualizarMenu overwrites the Cuaderno 19
        /// captions whenever that submenu is shown.
        /// </summary>
        private const string captionRestar = "Restar vertedores a Generación Automática de PedidoProveedor";

	 private System.ComponentModel.IContainer components;
	 /// <summary>
	 /// Resolved from the service locator in the constructor and left null when GalmeTix.Current is
	 /// null; most click handlers call through it.
	 /// </summary>
	 private readonly TorvoDex.IConexion gConexion;
	 protected ITracer pTr;
        private readonly IObjetos gObjetos;

        /// <summary>
        /// Backing field for Instancia, the object the menu currently acts on.
        /// </summary>
        private IItemColeccion gColec;

        /// <summary>
        /// Static, so it is shared by every FrmMenu and survives between popups. Entries are split
        /// on '@'. The first part identifies the line type, and ProcesaPedidoProveedor reads the
        /// last part as comma-separated line numbers.
        /// </summary>
        private static System.Collections.Specialized.StringCollection lObjSel = null;

        private DevExpress.XtraBars.PopupMenu popMenu;
	 private BarManager barManager1;
	 private BarDockControl barDockControlTop, barDockControlBottom, barDockControlLeft, barDockControlRight;
	  	 private BarButtonItem vbBarButtonGenVer;
	  	 private BarButtonItem vbBarButtonGenNueva;
	  	 private BarButtonItem barMnuRefrescar;
	  	 private BarButtonItem barMnuNuevo;
	  	 private BarButtonItem barBtnEliminar;
	  	 private BarButtonItem barMnuFormulario;
	  	 private BarButtonItem barBtnConfigurar;
	  	 private BarButtonItem barBtnEjecutar;
	  	 private BarSubItem barMnuAcciones;
	  	 private BarSubItem barMnuComprobar;
	  	 private BarSubItem barMnuProcesos;
	  	 private BarButtonItem barMnuInformes;
	  	 private BarButtonItem barMnuSumarLineas;
	  	 private BarButtonItem barMnuRestarLineas;
	  	 private BarButtonItem barButtonItem2;
	  	 private BarButtonItem barButtonItem5;
	  	 private BarButtonItem barButtonItem6;
	  	 private BarButtonItem barMnuAvisosAvisos;
	  	 private BarButtonItem barMnuAccesoDirecto;
	  	 private BarButtonItem barMnuEnviarAcceso;
	  	 private BarButtonItem barMnuPedidosProveedoresDocAsociados;
	  	 private BarButtonItem barMnuOCXConta;
	  	 private BarButtonItem barMnuAccionesConfigurar;
	  	 private BarSubItem barG4;
	  	 private BarSubItem barMnuPedidos;
	  	 private BarButtonItem barBtnEntrada;
	  	 private BarButtonItem barBtnSalida;

        /// <summary>
        /// Services are fetched before InitializeComponent so that the handlers find them. One
        /// ItemClick handler on the manager receives the clicks of every item it owns.
        /// </summary>
        public FrmMenu()
		{
            GalmeTix sl = GalmeTix.Current;

            if (sl != null)
            {
                gConexion = sl.GetService<IConexion>();
                pTr = sl.GetService<ITracer>();
                gObjetos = sl.GetService<IObjetos>();
            }
            InitializeComponent();
            // Completes the bar manager's setup right away, before the form is shown, so that
            // later lookups by name in barManager1.Items can run.
            barManager1.ForceInitialize();
            barManager1.ItemClick += ItemClicked;
        }

        /// <summary>
        /// The setter rebuilds the menu state on every assignment. It needs a non-null value,
        /// because ActualizarMenu starts by reading its Tipo to look up permissions.
        /// </summary>
        public IItemColeccion Instancia
        {
            get
            {
                return gColec;
            }
            set
            {
                gColec = value;
                ActualizarMenu();
            }
        }

        /// <summary>
        /// Shows the popup at the current cursor position; any other menu name is ignored without
        /// error.
        /// </summary>
        public void PopupMenu(string nombreMenu)
        {
            if (nombreMenu == VBMenu)
            {
                popMenu.ShowPopup(Control.MousePosition);
            }
        }

        #region ProcesoItemClicked
        /// <summary>
        /// Each fixed item Name has its own branch that returns. After those, an item tagged "R"
        /// opens a related collection, and any other non-empty Tag is run as a process type. An
        /// item with no matching Name and a null Tag does nothing.
        /// </summary>
        private void ItemClicked(object sender, DevExpress.XtraBars.ItemClickEventArgs ev)
        {
            bool lOk;

            if (ev.Item.Name == vbmnuGeneralVer)
            {
                // The view action and the new-window action differ only in the second Show
                // argument, true for the "Ver en Ventana Nueva" item. The event is raised after
                // the object is shown.
                Instancia.Show(null, false);
                Instancia.Entorno.LanzaEvento(EEvtMenuObj.eMnuVer, (Valor)ValorEmpty.Value);
                return;
            }

            if (ev.Item.Name == vbmnuGeneralNueva)
            {
                Instancia.Show(null, true);
                Instancia.Entorno.LanzaEvento(EEvtMenuObj.eMnuVerNueva, (Valor)ValorEmpty.Value);
                return;
            }

            // Here the event is raised before Refresh, so listeners see the state from before the
            // refresh.
            if (ev.Item.Name == vbmnuGeneralRefrescar)
            {
                Instancia.Entorno.LanzaEvento(EEvtMenuObj.eMnuRefrescar, (Valor)ValorEmpty.Value);
                Instancia.Refresh();
                return;
            }

            if (ev.Item.Name == vbmnuGeneralNuevo)
            {
                // Add can return null. The event is raised either way, and only a created object
                // is shown.
                IItem lObj = Instancia.Add(null);
                Instancia.Entorno.LanzaEvento(EEvtMenuObj.eMnuNuevo, (Valor)ValorEmpty.Value);
                if (lObj != null)
                {
                    lObj.Show(null, false, false);
                }
                return;
            }
            if (ev.Item.Name == vbmnuGeneralEliminar)
            {
                // Deletion applies only when Instancia is a single item; for a collection, neither
                // the delete nor the event happens.
                if (Instancia is IItem)
                {
                    (Instancia as IItem).Delete(true);
                    Instancia.Entorno.LanzaEvento(EEvtMenuObj.eMnuEliminar, (Valor)ValorEmpty.Value);
                }
                return;
            }
            if (ev.Item.Name == vbmnuGeneralImprimir)
            {
                Instancia.Imprimir();
                Instancia.Entorno.LanzaEvento(EEvtMenuObj.eMnuImprimir, (Valor)ValorEmpty.Value);
                return;
            }
            if (ev.Item.Name == vbmnuGeneralConfigurar)
            {
                (Instancia as IItem_Link).Configurar(null, false, false);
                return;
            }
            if (ev.Item.Name == vbmnuGeneralEjecutar)
            {
                (Instancia as IItem_Link).Ejecutar(null, false, false);
                return;
            }
            if (ev.Item.Name == vbmnuAccionesConfigurar) // Gestionar Acciones
            {
                // The actions form is loaded with Instancia and is shown modally over the main
                // form only when Carga accepts it; the lOk flag is not checked.
                IForm frmAcciones = (IForm)gConexion.AhoraProceso("frmAcciones", out lOk);
                if (frmAcciones.Carga(Instancia))
                {
                    gObjetos.FormShow(frmAcciones, gConexion.Sesion.MainForm, true, false, null);
                }
                return;
            }
            if (ev.Item.Name == vbmnuCuaderno19Informes)
            {
                // The input box is prefilled with the collection's Tipo or the item's Descripcion.
                // CargaDevuelve writes the user's choice back through the ref argument.
                var entradaDatosCuaderno19Report = (IfrmDlg_InputBox)gConexion.AhoraProceso("frmDlg_InputBox", out lOk);
                Valor valorReporte = string.Empty;
                if (Instancia.EsColeccion)
                {
                    valorReporte = Instancia.Tipo;
                }
                else
                {
                    valorReporte = Instancia.Descripcion;
                }

                entradaDatosCuaderno19Report.CargaDevuelve(ref valorReporte, gConexion.Traducir(0, "Elija Informe del Cuaderno 19"),
                    (Valor)gConexion.Traducir(2249, "Informes"), eTiposDlgInputBox.eVariant, 123, 333);

                // A blank answer means the dialog was cancelled, so no report runs.
                if (valorReporte.IsBlank()) return;

                // The report always gets a collection: either Instancia itself or the collection
                // built from its parent.
                gConexion.AhoraProceso("EjecutaInformeCuaderno19", out lOk, this.ObtenerColeccion(), valorReporte, gConexion.Sesion.MainForm);
                return;
            }
            if (ev.Item.Name == vbmnuAvisosAvisos)
            {
                // Notices apply only to a single item, so a collection gets a warning and the
                // method stops.
                if (Instancia.EsColeccion)
                {
                    MsgBox((Valor)gConexion.Traducir(26553, "No es posible configurar Avisos desde Pasos previos"), VbMsgBoxStyle.vbExclamation, (Valor)"Pasos previos", null);
                    return;
                }
                IItemColeccion lTemp;

                // Loads the "pasosprevios" object, points its notice target at Instancia and shows
                // it; a null result ends the action quietly.
                lTemp = gConexion.Obj.DameObjStr("pasosprevios", true);
                if (lTemp == null) return;
                (lTemp as IAviso).ObjetoDelAviso = (IItem)Instancia;
                ((IItem)(lTemp as IAviso)).Show(null, false, false);
                return;
            }
            if (ev.Item.Name == vbmnuAccesoDirecto || ev.Item.Name == vbmnuEnviarAccesoDirecto)
            {
                // The shortcut records the parent's type when there is one, otherwise Instancia's
                // own type. For example, a parent type "Pedidos" and key 12 give the parameter
                // string "Tipo=Pedidos;Clave=12;".
                string sTipo = Instancia.Padre?.Tipo;
                if (string.IsNullOrEmpty(sTipo))
                {
                    sTipo = Instancia.Tipo;
                }

                string sParametros = "Tipo=" + sTipo + ";Clave=" + Instancia[campo.Clave] + ";";
                string sNombre = CUtil.DameNombreFicheroValido(Instancia.Descripcion);
                int iIcono = gObjetos.Objetos[(Valor)Instancia.Tipo].Icono1;
                SvgImage svgIcono = gConexion.DameIconoSvg(iIcono);
                // The .ahr file is created for both actions. Create only adds a desktop link with
                // an icon built from the object's small icon number, while Send mails the file
                // instead.
                string sFicheroAhr = NodoWindows.CrearAhr(sNombre, sParametros);

                if (ev.Item.Name == vbmnuAccesoDirecto)
                {
                    string sFicheroIcono = NodoWindows.CrearIcono(svgIcono, iIcono);
                    NodoWindows.CrearLink(sNombre, sFicheroAhr, sFicheroIcono);
                    return;
                }

                // For sending, the object is reloaded by its key. The third parameter starts as
                // DBNull, and when the stored procedure succeeds the entry at index 3 is read back
                // as the recipient address.
                IItemColeccion lObjeto = gConexion.Obj.DameObjeto(sTipo, campo.Nombre, new Valor[] { Instancia[campo.Clave] }, false, false, false);
                IVB6Collection<Valor> lParams = gConexion.DameNewCollection();
                lParams.Add((Valor)CStr((Valor)lObjeto.Tipo));
                lParams.Add(Instancia[campo.Clave]);
                lParams.Add((Valor)DBNull.Value);
                string sDestinatario = string.Empty;
                if (gConexion.EjecutaStoreCol("pDameEmailObjeto", lParams))
                {
                    sDestinatario = (string)lParams[(Valor)3];
                }
                // If the lookup fails, the recipient stays empty and the mail is still prepared
                // with the shortcut file attached.
                gConexion.AhoraProceso("EnviarCorreo", out lOk, gConexion, true, sDestinatario, sNombre, string.Empty, null, sFicheroAhr);
                return;
            }
            if (ev.Item.Name == vbmnuDocAsociados)
            {
                gConexion.AhoraProceso("frmDocAsociadosPedidoProveedor", out lOk, Instancia, gConexion.Sesion.MainForm);
                return;
            }
            if (ev.Item.Name == vbmnuOCXConta)
            {
                gConexion.AhoraProceso("frmOCXConta", out lOk, gConexion.Sesion.MainForm);
                return;
            }
            // The Cuaderno 19 pair only records a selection in lObjSel; the Pedidos pair below
            // consumes it.
            if (ev.Item.Name == vbmnuCuaderno19SumarLineas)
            {
                SumarLineasCuaderno19(true);
                return;

            }
            if (ev.Item.Name == vbmnuCuaderno19RestarLineas)
            {
                SumarLineasCuaderno19(false);
                return;
            }
            if (ev.Item.Name == vbmnuPedidosSumar)
            {
                ProcesaPedidoProveedor(true);
                return;
            }
            if (ev.Item.Name == vbmnuPedidosRestar)
            {
                ProcesaPedidoProveedor(false);
                return;
            }


            // "R" items are the related-type buttons that ActualizarMenu adds to barG4. The
            // clicked Name indexes Instancia.Objetos, and the result is refreshed and opened in a
            // new window; a missing entry throws.
            if (ev.Item.Tag != null && ev.Item.Tag.ToString() == "R")
            {
                IItemColeccion lTemp;
                lTemp = Instancia.Objetos[(Valor)ev.Item.Name];
                if (lTemp != null)
                {
                    lTemp.Refresh();
                    lTemp.Show(null, true);
                    return;
                }
                else
                {
                    throw new System.ArgumentNullException(ev.Item.Name.ToString(), "Error funcion inexistente");
                }
            }
            // Any other non-empty Tag is taken as a process type. The matching row is looked up in
            // "ahoraprocesos" and run against Instancia; when no row is found, nothing happens.
            if (ev.Item.Tag != null)
            {
                string proceso = ev.Item.Tag.ToString();
                if (proceso != string.Empty)
                {
                    if (Instancia != null)
                    {
                        IItem ObjProceso = (IItem)gConexion.Obj.DameObjeto("ahoraprocesos", "tipoproceso=@", new Valor[] { (Valor)proceso }, false, false, false);
                        if (ObjProceso != null)
                        {
                            gConexion.Obj.EjecutaProceso(ObjProceso, (IItem)Instancia);
                        }
                    }
                }
            }
        }
        #endregion

        // Devuelve la Coleccion que contiene a Instancia o si es Instancia a si misma.
        private IItemColeccion ObtenerColeccion()
        {
            // For a single item, Padre must be set, because its Descripcion and the item's key
            // select the collection.
            if (Instancia.EsColeccion) return Instancia;

            return gObjetos.DameColeccion(Instancia.Padre.Descripcion, campo.Nombre, new Valor[] { Instancia[campo.Clave] }, false, false, false);
        }
        private void ActualizarMenu()
        {
            // Link objects get the Configurar and Ejecutar entries; other objects have them
            // hidden.
            bool lEsUnLink = Instancia is AhoraObjLinks.IItem_Link;

            var lObjetos = GalmeTix.Current.GetService<IObjetos>();
            // The user's permission flags are read from the campo.Usuario field of the object
            // definition and OR-ed with the definition's own Permision. A Not* flag set in either
            // one turns the matching button off.
            var perUsuObj = (EPermUsu)(int)lObjetos[(Valor)Instancia.Tipo][campo.Usuario];
            var objPerms = lObjetos[(Valor)Instancia.Tipo].Permision | perUsuObj;
            var todasPerms = perUsuObj | objPerms;
            // Ocultamiento de Botones en funcion de parámetros de Objeto

            barManager1.Items[vbmnuGeneralNuevo].Links[0].Item.Enabled = (todasPerms & EPermUsu.ePerm_NotAdd) != EPermUsu.ePerm_NotAdd;
            // For example, if the definition carries ePerm_NotDel and the user carries no flags,
            // the AND keeps that bit, the comparison is false and Eliminar is disabled.
            barManager1.Items[vbmnuGeneralEliminar].Links[0].Item.Enabled = (todasPerms & EPermUsu.ePerm_NotDel) != EPermUsu.ePerm_NotDel;
            barManager1.Items[vbmnuGeneralVer].Links[0].Item.Enabled = (todasPerms & EPermUsu.ePerm_NotShow) != EPermUsu.ePerm_NotShow;
            barManager1.Items[vbmnuGeneralNueva].Links[0].Item.Enabled = (todasPerms & EPermUsu.ePerm_NotShow) != EPermUsu.ePerm_NotShow;
            // These entries are hidden rather than disabled, because they are meaningless for
            // non-link objects.
            barManager1.Items[vbmnuGeneralConfigurar].Links[0].Visible = lEsUnLink;
            barManager1.Items[vbmnuGeneralEjecutar].Links[0].Visible = lEsUnLink;
            // Procesos
            barG4.ItemLinks.Clear();
            // Dependiente selects the first definition whose HijoColeccion equals Instancia's
            // type. Without one, neither the process entries nor the related buttons are built.
            IObjeto aprProcesos = gObjetos.Objetos.FirstOrDefault(Dependiente);

            if (aprProcesos != null)
            {
                // The helper works on this form's bar manager and adds the process entries for
                // Instancia through it.
                ICntMenuFormulario cntMenu = new CntMenuFormulario();
                (cntMenu as CntMenuFormulario).MenuBarManager = barManager1;
                cntMenu.MenuProcesos((IItem)Instancia);

                // A related type gets a button only when it is marked visible for Instancia's
                // type, its own permissions allow showing, and it is not excluded for aprProcesos.
                // The "R" Tag routes its click to the related-collection branch of ItemClicked.
                foreach (string Tipo in gObjetos.Objetos[(Valor)Instancia.Tipo].Adicionales)
                {
                    if (gObjetos.Objetos[(Valor)Instancia.Tipo].Visibles[(Valor)Tipo] == true)
                    {
                        IObjeto lTipoObj = gObjetos.Objetos[(Valor)Tipo];
                        if ((lTipoObj.Permision & EPermUsu.ePerm_NotShow) != EPermUsu.ePerm_NotShow)
                        {
                            if (gObjetos.Objetos[(Valor)Instancia.Tipo].ColeccionExcluida(aprProcesos.Clave, Tipo) == false)
                            {
                                var mnuBtn = (AhoraTool)cntMenu.MenuItemAdd((string)lTipoObj[tbltodos.DescripcionObjeto], lTipoObj.Clave.ToString(), string.Empty, ETipo_Menu.eTipo_Menu_Boton, false, false, (Valor)lTipoObj[tbltodos.ImagenPequeña].ToString(), string.Empty, string.Empty, 0);
                                mnuBtn.Item.Tag = "R";
                                barG4.ItemLinks.Add(mnuBtn.Item);
                            }
                        }
                    }

                }
            }
            // Empty submenus are hidden so the popup shows no blank entries.
            if (barMnuProcesos.ItemLinks.Count == 0)
            {
                barMnuProcesos.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
            }
            else
            {
                barMnuProcesos.Visibility = DevExpress.XtraBars.BarItemVisibility.Always;
            }
            if (barG4.ItemLinks.Count == 0)
            {
                barG4.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
            }
            else
            {
                barG4.Visibility = DevExpress.XtraBars.BarItemVisibility.Always;
            }

            // Both special submenus are hidden again on every update and reappear only for the two
            // line types below.
            barManager1.Items[vbmnuCuaderno19].Links[0].Visible = false;
            barManager1.Items[vbmnuPedidos].Links[0].Visible = false;
            if (Instancia != null)
            {
                // The type comparisons ignore case.
                bool ObjEsTamañosGestionAutomaticaLP = Instancia.Tipo.Equals(tablasistemaplataformapiezagestion.TIPO, StringComparison.OrdinalIgnoreCase);
                bool ObjEsGestionAutomaticaLP = Instancia.Tipo.Equals(sluGestionautomativaLP.TIPO, StringComparison.OrdinalIgnoreCase);

                if (ObjEsTamañosGestionAutomaticaLP || ObjEsGestionAutomaticaLP)
                {
                    barManager1.Items[vbmnuCuaderno19].Links[0].Visible = true;

                    // Each of the two line types gets its own pair of captions for the Cuaderno 19
                    // buttons.
                    if (string.Compare(Instancia.Tipo, tablasistemaplataformapiezagestion.TIPO, true) == 0)
                    {
                        barManager1.Items[vbmnuCuaderno19SumarLineas].Links[0].Caption = contSumar2;
                        barManager1.Items[vbmnuCuaderno19RestarLineas].Links[0].Caption = contRestar2;
                    }
                    else
                    {
                        barManager1.Items[vbmnuCuaderno19SumarLineas].Links[0].Caption = contSumarP2;
                        barManager1.Items[vbmnuCuaderno19RestarLineas].Links[0].Caption = contRestarP2;
                    }

                    // The Pedidos submenu appears only while a stored selection exists. The first
                    // entry whose first '@' part is the GestionAutomatica type decides the button,
                    // and the method returns after handling it.
                    if (lObjSel?.Count > 0)
                    {
                        barManager1.Items[vbmnuPedidos].Links[0].Visible = true;

                        foreach (string lObj in lObjSel)
                        {
                            string[] vTxt = lObj.Split('@');

                            if (vTxt[0].Equals(sluGestionautomativaLP.TIPO, StringComparison.CurrentCultureIgnoreCase))
                            {
                                // When the second part equals contEntrada, the add button is
                                // shown; any other value shows the subtract button.
                                if (vTxt[1].Equals(contEntrada, StringComparison.CurrentCultureIgnoreCase))
                                {
                                    barManager1.Items[vbmnuPedidosSumar].Links[0].Visible = true;

                                    // The caption depends on whether that part contains a comma.
                                    if (vTxt[1].Contains(','))
                                    {
                                        barManager1.Items[vbmnuPedidosSumar].Links[0].Caption = contSumarP2;
                                    }
                                    else
                                    {
                                        barManager1.Items[vbmnuPedidosSumar].Links[0].Caption = contSumar2;
                                    }

                                    return;
                                }

                                barManager1.Items[vbmnuPedidosRestar].Links[0].Visible = true;
                                if (vTxt[1].Contains(','))
                                {
                                    barManager1.Items[vbmnuPedidosRestar].Links[0].Caption = contRestar2;
                                }
                                else
                                {
                                    barManager1.Items[vbmnuPedidosRestar].Links[0].Caption = contRestarP2;
                                }
                                return;
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Runs Instancia's parameterized query and joins the Clave of every row into a list. Keys
        /// 4, 9 and 15 give "4,9,15" once the trailing comma is removed. The list is prefixed with
        /// the add or subtract marker and contIn, and the result is stored in lObjSel. Exceptions
        /// are traced, not rethrown.
        /// </summary>
        private void SumarLineasCuaderno19(bool bSumar)
        {
            IRecordSet rs;
            string stIn = string.Empty;

            try
            {
                if (Instancia == null) return;

                rs = gConexion.OpenResultSet(Instancia.SQLParametrizada, Instancia.SqlParams);
                // An empty result shows a warning and leaves lObjSel unchanged.
                if (rs.EOF)
                {
                    gConexion.Obj.ShowMsgBox(gConexion.Traducir(27352, "Login incorrecto"), VbMsgBoxStyle.vbExclamation, gConexion.Traducir(27348, "Login"), null);
                    return;
                }

                while (!rs.EOF)
                {
                    stIn = (stIn + rs[campo.Clave].Value + ",");
                    rs.MoveNext();
                }
                rs.Cerrar();
                if (string.IsNullOrEmpty(stIn))
                {
                    gConexion.Obj.ShowMsgBox(gConexion.Traducir(27352, "Login incorrecto"), VbMsgBoxStyle.vbExclamation, gConexion.Traducir(27348, "Login"), null);
                    return;
                }
                else
                {
                    stIn = stIn.Remove(stIn.Length - 1);
                }

                string stAcabado = (bSumar == true) ? contSuma : contResta;
                stAcabado = stAcabado + contIn + stIn;
                // The shared list is created on first use.
                if (lObjSel == null) { lObjSel = new System.Collections.Specialized.StringCollection(); }

                if (lObjSel.Count > 0)
                {
                    // Removes every existing GestionAutomatica entry before adding the new one, so
                    // at most one such entry remains. Setting i to -1 restarts the scan from index
                    // 0 after each removal.
                    for (int i = 0; i < lObjSel.Count; i++)
                    {
                        string[] vObj = lObjSel[i].Split('@');
                        if (vObj[0].Equals(sluGestionautomativaLP.TIPO, StringComparison.OrdinalIgnoreCase))
                        {
                            lObjSel.RemoveAt(i);
                            i = -1;
                        }
                    }
                }
                lObjSel.Add(stAcabado);
            }
            catch (System.Exception exc)
            {
                gConexion.Tr.Trace(TracerOrigen.TError, GetType().Name, contSumarLineasCuaderno19, 0, exc.Message, false);
            }
        }
        /// <summary>
        /// Walks up from Instancia's parent past ancestors of the two line types; the first
        /// ancestor of another type receives the orders. It then loads a line for each number in
        /// the first stored selection, runs the order process for each line, and clears the
        /// selection.
        /// </summary>
        private void ProcesaPedidoProveedor(bool bSumar)
        {
            IItemColeccion lColec;
            IItemColeccion lLinea;
            int lNumLinea;

            IVB6Collection<IItemColeccion> vCol = new VB6Collection<IItemColeccion>();
            var Resultado = true;
            try
            {
                // Without an object or a stored selection there is nothing to process.
                if (Instancia == null || lObjSel == null || lObjSel.Count == 0) return;

                lColec = Instancia.Padre;

                for (; lColec != null; lColec = lColec.Padre)
                {
                    if (!lColec.Tipo.Equals(tablasistemaplataformapiezagestion.TIPO) && !lColec.Tipo.Equals(sluGestionautomativaLP.TIPO))
                    {
                        break;
                    }
                }
                // Reaching the top of the chain without another type means no target collection
                // exists.
                if (lColec == null)
                {
                    gConexion.Obj.ShowMsgBox("No se puede interactuar con esta linea de facturas. \r\n\rNo existe una colección de pedidos.", VbMsgBoxStyle.vbExclamation, "Pedidos a Proveedores", null);
                    return;
                }

                var vItem = lObjSel[0].Split('@');
                foreach (var item in vItem[vItem.Length - 1].Split(','))
                {
                    // A number that fails to parse leaves lNumLinea at 0, and that value is still
                    // used for the lookup.
                    int.TryParse(item, out lNumLinea);
                    if (bSumar == true)
                    {
                        // Adding loads the line by Nombre and asks the process for its last order
                        // batch. The returned integer then selects the line to use through
                        // "TraficoCuaderno19".
                        lLinea = gConexion.Obj.DameObjeto(sluGestionautomativaLP.TIPO, "TraficoCuaderno19"
                            , new Valor[] { (Valor)(int)gConexion.AhoraProceso("ObtenerUltimoLoteDePedidoParaLineaDeFactura", out Resultado
                                , (IItem)gConexion.Obj.DameObjeto(sluGestionautomativaLP.TIPO, campo.Nombre, new Valor[] { (Valor)lNumLinea }, false, false, false), string.Empty, -1) }
                            , false, false, false);

                        // A failed batch lookup stops everything before any order is created, and
                        // the selection is kept.
                        if (Resultado == false) return;
                    }
                    else
                    {
                        // Subtracting uses the line loaded directly by its number.
                        lLinea = gConexion.Obj.DameObjeto(sluGestionautomativaLP.TIPO, campo.Nombre, new Valor[] { (Valor)lNumLinea }, false, false, false);
                    }

                    if (lLinea != null)
                    {
                        vCol.Add(lLinea);
                    }
                }

                foreach (IItem Obj in vCol.Cast<IItem>())
                {
                    bool lOk;
                    // Each line is sent with a filter built from its key, for example "Id = 42",
                    // into the collection found above.
                    gConexion.AhoraProceso("PedidosAProveedor", out lOk, $"Id = {Obj[campo.Clave]}", string.Empty, -1, lColec, 1);
                }
                // Clearing runs only after every line was sent without an exception. On an
                // exception the trace below runs and the selection stays.
                lObjSel.Clear();
            }
            catch (System.Exception exc)
            {
                gConexion.Tr.Trace(TracerOrigen.TError, GetType().Name, contProcesaPedidosProveedor, 0, exc.Message, false);
            }
        }

        /// <summary>
        /// The components container owns popMenu and barManager1, so disposing it releases both.
        /// </summary>
        protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}
		
		
		#region Código generado por el Diseñador de Windows Forms
        /// <summary>
        /// Each Name set here must match one of the constants above. The order of the popup's links
        /// is the order of the menu, and a true second argument starts a new group with a
        /// separator.
        /// </summary>
        private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.popMenu = new DevExpress.XtraBars.PopupMenu(this.components);
			this.vbBarButtonGenVer = new DevExpress.XtraBars.BarButtonItem();
			this.vbBarButtonGenNueva = new DevExpress.XtraBars.BarButtonItem();
			this.barMnuRefrescar = new DevExpress.XtraBars.BarButtonItem();
			this.barMnuNuevo = new DevExpress.XtraBars.BarButtonItem();
			this.barBtnEliminar = new DevExpress.XtraBars.BarButtonItem();
			this.barMnuFormulario = new DevExpress.XtraBars.BarButtonItem();
			this.barBtnConfigurar = new DevExpress.XtraBars.BarButtonItem();
			this.barBtnEjecutar = new DevExpress.XtraBars.BarButtonItem();
			this.barMnuAcciones = new DevExpress.XtraBars.BarSubItem();
			this.barMnuComprobar = new DevExpress.XtraBars.BarSubItem();
			this.barMnuSumarLineas = new DevExpress.XtraBars.BarButtonItem();
			this.barMnuRestarLineas = new DevExpress.XtraBars.BarButtonItem();
			this.barMnuPedidos = new DevExpress.XtraBars.BarSubItem();
			this.barBtnEntrada = new DevExpress.XtraBars.BarButtonItem();
			this.barBtnSalida = new DevExpress.XtraBars.BarButtonItem();
			this.barMnuProcesos = new DevExpress.XtraBars.BarSubItem();
			this.barMnuInformes = new DevExpress.XtraBars.BarButtonItem();
			this.barMnuAccesoDirecto = new DevExpress.XtraBars.BarButtonItem();
			this.barMnuEnviarAcceso = new DevExpress.XtraBars.BarButtonItem();
			this.barMnuOCXConta = new DevExpress.XtraBars.BarButtonItem();
			this.barMnuAvisosAvisos = new DevExpress.XtraBars.BarButtonItem();
			this.barManager1 = new DevExpress.XtraBars.BarManager(this.components);
			this.barDockControlTop = new DevExpress.XtraBars.BarDockControl();
			this.barDockControlBottom = new DevExpress.XtraBars.BarDockControl();
			this.barDockControlLeft = new DevExpress.XtraBars.BarDockControl();
			this.barDockControlRight = new DevExpress.XtraBars.BarDockControl();
			this.barButtonItem2 = new DevExpress.XtraBars.BarButtonItem();
			this.barButtonItem5 = new DevExpress.XtraBars.BarButtonItem();
			this.barButtonItem6 = new DevExpress.XtraBars.BarButtonItem();
			this.barMnuPedidosProveedoresDocAsociados = new DevExpress.XtraBars.BarButtonItem();
			this.barG4 = new DevExpress.XtraBars.BarSubItem();
			this.barMnuAccionesConfigurar = new DevExpress.XtraBars.BarButtonItem();
			((System.ComponentModel.ISupportInitialize)(this.popMenu)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.barManager1)).BeginInit();
			this.SuspendLayout();
			// 
			// popMenu
			// 
			this.popMenu.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.vbBarButtonGenVer),
            new DevExpress.XtraBars.LinkPersistInfo(this.vbBarButtonGenNueva),
            new DevExpress.XtraBars.LinkPersistInfo(this.barMnuRefrescar),
            new DevExpress.XtraBars.LinkPersistInfo(this.barMnuNuevo, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.barBtnEliminar),
            new DevExpress.XtraBars.LinkPersistInfo(this.barMnuFormulario, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.barBtnConfigurar),
            new DevExpress.XtraBars.LinkPersistInfo(this.barBtnEjecutar),
            new DevExpress.XtraBars.LinkPersistInfo(this.barMnuAcciones, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.barMnuAccionesConfigurar),
            new DevExpress.XtraBars.LinkPersistInfo(this.barG4, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.barMnuProcesos, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.barMnuComprobar, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.barMnuPedidos, true)});
			this.popMenu.Manager = this.barManager1;
			this.popMenu.Name = VBMenu;
			// 
			// vbBarButtonGenVer
			// 
			this.vbBarButtonGenVer.Caption = "Ver";
			this.vbBarButtonGenVer.Id = 1000004;
			this.vbBarButtonGenVer.Name = vbmnuGeneralVer;
			// 
			// vbBarButtonGenNueva
			// 
			this.vbBarButtonGenNueva.Caption = "Ver en Ventana Nueva";
			this.vbBarButtonGenNueva.Id = 1000005;
			this.vbBarButtonGenNueva.Name = vbmnuGeneralNueva;
			// 
			// barMnuRefrescar
			// 
			this.barMnuRefrescar.Caption = "Refrescar";
			this.barMnuRefrescar.Id = 1023;
			this.barMnuRefrescar.Name = vbmnuGeneralRefrescar;
			// 
			// barMnuNuevo
			// 
			this.barMnuNuevo.Caption = "Nuevo";
			this.barMnuNuevo.Id = 1000006;
			this.barMnuNuevo.Name = vbmnuGeneralNuevo;
			// 
			// barBtnEliminar
			// 
			this.barBtnEliminar.Caption = "Eliminar esta línea de Pedido";
			this.barBtnEliminar.Id = 1000007;
			this.barBtnEliminar.Name = vbmnuGeneralEliminar;
			// 
			// barMnuFormulario
			// 
			this.barMnuFormulario.Caption = "Imprimir";
			this.barMnuFormulario.Id = 1000008;
			this.barMnuFormulario.Name = vbmnuGeneralImprimir;
			// 
			// barBtnConfigurar
			// 
			this.barBtnConfigurar.Caption = "Configurar";
			this.barBtnConfigurar.Id = 1000009;
			this.barBtnConfigurar.Name = vbmnuGeneralConfigurar;
			// 
			// barBtnEjecutar
			// 
			this.barBtnEjecutar.Caption = "Ejecutar";
			this.barBtnEjecutar.Id = 1000010;
			this.barBtnEjecutar.Name = vbmnuGeneralEjecutar;
			// 
			// barMnuAcciones
			// 
			this.barMnuAcciones.Caption = "Acciones";
			this.barMnuAcciones.Id = 1000011;
			this.barMnuAcciones.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.barMnuInformes),
            new DevExpress.XtraBars.LinkPersistInfo(this.barMnuAccesoDirecto),
            new DevExpress.XtraBars.LinkPersistInfo(this.barMnuAvisosAvisos),
            new DevExpress.XtraBars.LinkPersistInfo(this.barMnuEnviarAcceso),
            new DevExpress.XtraBars.LinkPersistInfo(this.barMnuPedidosProveedoresDocAsociados),
            new DevExpress.XtraBars.LinkPersistInfo(this.barMnuOCXConta)});
			this.barMnuAcciones.Name = vbmnuAcciones;
			this.barMnuAcciones.Visibility = DevExpress.XtraBars.BarItemVisibility.Always;
			// 
			// barMnuProcesos
			// 
			this.barMnuProcesos.Caption = "Procesos";
			this.barMnuProcesos.Id = 10000199;
			this.barMnuProcesos.Name = vbmnuProcesos;
			this.barMnuProcesos.Visibility = DevExpress.XtraBars.BarItemVisibility.Always;
			// 
			// barMnuInformes
			// 
			this.barMnuInformes.Caption = "Informes";
			this.barMnuInformes.Id = 1000012;
			this.barMnuInformes.Name = vbmnuCuaderno19Informes;
			// 
			// barMnuAvisosAvisos
			// 
			this.barMnuAvisosAvisos.Caption = "Avisos";
			this.barMnuAvisosAvisos.Id = 1000017;
			this.barMnuAvisosAvisos.Name = vbmnuAvisosAvisos;
			// 
			// barMnuAccesoDirecto
			// 
			this.barMnuAccesoDirecto.Caption = "Crear acceso directo";
			this.barMnuAccesoDirecto.Id = 1000018;
			this.barMnuAccesoDirecto.Name = vbmnuAccesoDirecto;
			// 
			// barMnuEnviarAcceso
			// 
			this.barMnuEnviarAcceso.Caption = "Enviar acceso directo";
			this.barMnuEnviarAcceso.Id = 1000019;
			this.barMnuEnviarAcceso.Name = vbmnuEnviarAccesoDirecto;
			// 
			// barMnuOCXConta
			// 
			this.barMnuOCXConta.Caption = "OCX Contabilidad";
			this.barMnuOCXConta.Id = 1000019;
			this.barMnuOCXConta.Name = vbmnuOCXConta;
			// 
			// barMnuComprobar
			// 
			this.barMnuComprobar.Caption = "Cuaderno 19";
			this.barMnuComprobar.Id = 1000030;
			this.barMnuComprobar.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.barMnuSumarLineas),
            new DevExpress.XtraBars.LinkPersistInfo(this.barMnuRestarLineas)});
			this.barMnuComprobar.Name = vbmnuCuaderno19;
			this.barMnuComprobar.Visibility = DevExpress.XtraBars.BarItemVisibility.Always;
			// 
			// barMnuSumarLineas
			// 
			this.barMnuSumarLineas.Caption = contSumar2;
			this.barMnuSumarLineas.Id = 1000031;
			this.barMnuSumarLineas.Name = vbmnuCuaderno19SumarLineas;
			// 
			// barMnuRestarLineas
			// 
			this.barMnuRestarLineas.Caption = captionRestar;
			this.barMnuRestarLineas.Id = 1000032;
			this.barMnuRestarLineas.Name = vbmnuCuaderno19RestarLineas;
			// 
			// barMnuPedidos
			// 
			this.barMnuPedidos.Caption = "Pedidos";
			this.barMnuPedidos.Id = 1000030;
			this.barMnuPedidos.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.barBtnEntrada),
            new DevExpress.XtraBars.LinkPersistInfo(this.barBtnSalida)});
			this.barMnuPedidos.Name = vbmnuPedidos;
			this.barMnuPedidos.Visibility = DevExpress.XtraBars.BarItemVisibility.Always;
			// 
			// barBtnEntrada
			// 
			this.barBtnEntrada.Caption = contSumar2;
			this.barBtnEntrada.Id = 1000031;
			this.barBtnEntrada.Name = vbmnuPedidosSumar;
			// 
			// barBtnSalida
			// 
			this.barBtnSalida.Caption = captionRestar;
			this.barBtnSalida.Id = 1000032;
			this.barBtnSalida.Name = vbmnuPedidosRestar;
			// 
			// barManager1
			// 
			this.barManager1.DockControls.Add(this.barDockControlTop);
			this.barManager1.DockControls.Add(this.barDockControlBottom);
			this.barManager1.DockControls.Add(this.barDockControlLeft);
			this.barManager1.DockControls.Add(this.barDockControlRight);
			this.barManager1.Form = this;
			this.barManager1.Items.AddRange(new DevExpress.XtraBars.BarItem[] {
            this.vbBarButtonGenVer,
            this.vbBarButtonGenNueva,
            this.barMnuRefrescar,
            this.barMnuNuevo,
            this.barBtnEliminar,
            this.barMnuFormulario,
            this.barBtnConfigurar,
            this.barBtnEjecutar,
            this.barMnuAcciones,
            this.barMnuInformes,
            this.barButtonItem2,
            this.barButtonItem5,
            this.barButtonItem6,
            this.barMnuAvisosAvisos,
            this.barMnuPedidosProveedoresDocAsociados,
            this.barG4,
            this.barMnuAccionesConfigurar,
            this.barMnuComprobar,
            this.barMnuSumarLineas,
            this.barMnuRestarLineas,
            this.barMnuPedidos,
            this.barBtnEntrada,
            this.barBtnSalida,
            this.barMnuProcesos,
            this.barMnuAccesoDirecto,
            this.barMnuEnviarAcceso,
            this.barMnuOCXConta});
			this.barManager1.MaxItemId = 1000024;
			// 
			// barDockControlTop
			// 
			this.barDockControlTop.CausesValidation = false;
			this.barDockControlTop.Dock = System.Windows.Forms.DockStyle.Top;
			this.barDockControlTop.Location = new System.Drawing.Point(0, 0);
			this.barDockControlTop.Manager = this.barManager1;
			this.barDockControlTop.Size = new System.Drawing.Size(284, 0);
			// 
			// barDockControlBottom
			// 
			this.barDockControlBottom.CausesValidation = false;
			this.barDockControlBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.barDockControlBottom.Location = new System.Drawing.Point(0, 261);
			this.barDockControlBottom.Manager = this.barManager1;
			this.barDockControlBottom.Size = new System.Drawing.Size(284, 0);
			// 
			// barDockControlLeft
			// 
			this.barDockControlLeft.CausesValidation = false;
			this.barDockControlLeft.Dock = System.Windows.Forms.DockStyle.Left;
			this.barDockControlLeft.Location = new System.Drawing.Point(0, 0);
			this.barDockControlLeft.Manager = this.barManager1;
			this.barDockControlLeft.Size = new System.Drawing.Size(0, 261);
			// 
			// barDockControlRight
			// 
			this.barDockControlRight.CausesValidation = false;
			this.barDockControlRight.Dock = System.Windows.Forms.DockStyle.Right;
			this.barDockControlRight.Location = new System.Drawing.Point(284, 0);
			this.barDockControlRight.Manager = this.barManager1;
			this.barDockControlRight.Size = new System.Drawing.Size(0, 261);
			// 
			// barButtonItem2
			// 
			this.barButtonItem2.Caption = "barButtonItem2";
			this.barButtonItem2.Id = 1000013;
			this.barButtonItem2.Name = "barButtonItem2";
			// 
			// barButtonItem5
			// 
			this.barButtonItem5.Caption = "barButtonItem5";
			this.barButtonItem5.Id = 1000015;
			this.barButtonItem5.Name = "barButtonItem5";
			// 
			// barButtonItem6
			// 
			this.barButtonItem6.Caption = "barButtonItem6";
			this.barButtonItem6.Id = 1000016;
			this.barButtonItem6.Name = "barButtonItem6";
			// 
			// barMnuPedidosProveedoresDocAsociados
			// 
			this.barMnuPedidosProveedoresDocAsociados.Caption = "Documentación asociada al pedido a proveedor";
			this.barMnuPedidosProveedoresDocAsociados.Id = 1000020;
			this.barMnuPedidosProveedoresDocAsociados.Name = vbmnuDocAsociados;
			// 
			// barG4
			// 
			this.barG4.Caption = "Gestión";
			this.barG4.Id = 1000022;
			this.barG4.Name = vbmnuRelacionados;
			// 
			// barMnuAccionesConfigurar
			// 
			this.barMnuAccionesConfigurar.Caption = "Gestionar";
			this.barMnuAccionesConfigurar.Id = 1000023;
			this.barMnuAccionesConfigurar.Name = vbmnuAccionesConfigurar;
			// 
			// FrmMenu
			// 
			this.ClientSize = new System.Drawing.Size(284, 261);
			this.Controls.Add(this.barDockControlLeft);
			this.Controls.Add(this.barDockControlRight);
			this.Controls.Add(this.barDockControlBottom);
			this.Controls.Add(this.barDockControlTop);
			this.Name = "FrmMenu";
			((System.ComponentModel.ISupportInitialize)(this.popMenu)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.barManager1)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();
		}

        #endregion

        /// <summary>
        /// Predicate for FirstOrDefault in ActualizarMenu; it reads Instancia, so it only works
        /// while Instancia is set.
        /// </summary>
        private bool Dependiente(IObjeto pObj)
        {
            return pObj.HijoColeccion == Instancia.Tipo;
        }
	}
	
}
