using System;
using DraviVex;
using DraviVex.VBA;
using WelveRia;
using TorvoDex;
using LorlaRo;

namespace RalvoVex
{
    public class FrmConfiguradorPantallas : Form
    {
        public enum EFrmConfPantGrid
        {
            eTabIndex = 0,
            eNombreEnGrid = 1,
            eNombre = 2,
            eindice = 3,
            eTabStop = 4,
            eObligatorio = 5,
            eIndexInForm = 6,
            eIndiceControlNuevo = 7,
            eContainer = 8,
            eNivel = 9,
            eClase = 10,
        }

        public delegate void frmConfiguradorPantallasControlModificadoEventHandler(object sender, frmConfiguradorPantallasControlModificadoEventArgs args);
        
        private System.ComponentModel.IContainer components;

        // The connection every screen holds (RalvoVex.Form), under the name this file reaches it by.
        private IConexion ebw => connection;

        public CntBotonera BotoneraTabulaciones;

        public CntGridUsuario gridCampos;

        public CntTab tabDatos;

        public EnlaceObjetos Titulo;

        public AhoraTab tabDatosTabPage_0;

        private const string cNombreForm = "frmConfiguradorPantallas";

        private IForm m_objetoModificado;

        private IXArrayDB _gridFucionDatos;

        private bool m_bSelecionandoControl;

        /// <summary>
        /// Limpiar los recursos que se estén utilizando.
        /// </summary>
        /// <param name="disposing">true si los recursos administrados se deben desechar; false en caso contrario.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        private void InitializeComponent()
        {
            BotoneraTabulaciones = new CntBotonera();
            gridCampos = new CntGridUsuario();
            tabDatos = new CntTab();
            tabDatosTabPage_0 = new AhoraTab();
            Titulo = new EnlaceObjetos();
            ((System.ComponentModel.ISupportInitialize)tabDatos).BeginInit();
            ((System.Windows.Forms.Control)tabDatos).SuspendLayout();
            ((System.Windows.Forms.Control)tabDatosTabPage_0).SuspendLayout();
            base.SuspendLayout();
            ((System.Windows.Forms.Control)BotoneraTabulaciones).AccessibleName = aou.atu.aJh();
            BotoneraTabulaciones.BotAsociados = true;
            ((System.Windows.Forms.Control)BotoneraTabulaciones).Dock = System.Windows.Forms.DockStyle.Bottom;
            ((System.Windows.Forms.Control)BotoneraTabulaciones).Location = new System.Drawing.Point(0, 427);
            ((System.Windows.Forms.Control)BotoneraTabulaciones).Name = aou.atu.aJh();
            BotoneraTabulaciones.ResizeV = 1000;
            ((System.Windows.Forms.Control)BotoneraTabulaciones).Size = new System.Drawing.Size(682, 27);
            ((System.Windows.Forms.Control)BotoneraTabulaciones).TabIndex = 3;
            BotoneraTabulaciones.ToolClicked += new ICntBotonera.ToolClickedHandler(BotoneraTabulaciones_ToolClicked);

            ((System.Windows.Forms.Control)gridCampos).AccessibleName = aou.atu.aJI();
            gridCampos.Agregar = true;
            ((System.Windows.Forms.Control)gridCampos).Dock = System.Windows.Forms.DockStyle.Fill;
            gridCampos.Editar = true;
            gridCampos.Eliminar = true;
            ((System.Windows.Forms.Control)gridCampos).Location = new System.Drawing.Point(0, 0);
            ((System.Windows.Forms.Control)gridCampos).Name = aou.atu.aJI();
            gridCampos.ResizeV = 2;
            ((System.Windows.Forms.Control)gridCampos).Size = new System.Drawing.Size(680, 392);
            ((System.Windows.Forms.Control)gridCampos).TabIndex = 2;
            gridCampos.GridRowColChange += new ICntGridUsuario.GridRowColChangeHandler(gridCampos_GridRowColChange);
            gridCampos.GridAfterColUpdate += new ICntGridUsuario.GridAfterColUpdateHandler(gridCampos_GridAfterColUpdate);
            ((System.Windows.Forms.Control)tabDatos).AccessibleName = aou.atu.aJi();
            ((System.Windows.Forms.Control)tabDatos).Dock = System.Windows.Forms.DockStyle.Fill;
            ((System.Windows.Forms.Control)tabDatos).Location = new System.Drawing.Point(0, 37);
            tabDatos.MultiLine = DevExpress.Utils.DefaultBoolean.True;
            ((System.Windows.Forms.Control)tabDatos).Name = aou.atu.aJi();
            tabDatos.ResizeV = 2;
            tabDatos.SelectedTabPage = (DevExpress.XtraTab.XtraTabPage)tabDatosTabPage_0;
            ((System.Windows.Forms.Control)tabDatos).Size = new System.Drawing.Size(682, 417);
            ((System.Windows.Forms.Control)tabDatos).TabIndex = 1;
            tabDatos.TabPages.AddRange(new AhoraTab[1] { tabDatosTabPage_0 });
            ((System.Windows.Forms.Control)tabDatosTabPage_0).AccessibleName = aou.atu.aJJ();
            ((System.Windows.Forms.Control)tabDatosTabPage_0).Controls.Add((System.Windows.Forms.Control)gridCampos);
            tabDatosTabPage_0.Index = 0;
            ((System.Windows.Forms.Control)tabDatosTabPage_0).Name = aou.atu.aJJ();
            tabDatosTabPage_0.Size = new System.Drawing.Size(680, 392);
            
            ((System.Windows.Forms.Control)tabDatosTabPage_0).Text = aou.atu.th();
            ((System.Windows.Forms.Control)Titulo).AccessibleName = aou.atu.aDO();
            ((System.Windows.Forms.Control)Titulo).AllowDrop = true;
            ((System.Windows.Forms.Control)Titulo).Dock = System.Windows.Forms.DockStyle.Top;
            ((System.Windows.Forms.Control)Titulo).Location = new System.Drawing.Point(0, 0);
            Titulo.MuestraIcono = false;
            ((System.Windows.Forms.Control)Titulo).Name = aou.atu.aDO();
            Titulo.ResizeV = 1;
            ((System.Windows.Forms.Control)Titulo).Size = new System.Drawing.Size(682, 37);
            ((System.Windows.Forms.Control)Titulo).TabIndex = 0;
            ((System.Windows.Forms.Control)Titulo).TabStop = false;
            ((System.Windows.Forms.Control)Titulo).Text = aou.atu.aJj();
            
            base.AccessibleName = aou.atu.aJK();
            ((System.Windows.Forms.Form)this).AutoScaleDimensions = new System.Drawing.SizeF(96f, 96f);
            CaptionIdRecurso = 10443;
            ((System.Windows.Forms.Form)this).ClientSize = new System.Drawing.Size(682, 454);
            base.Controls.Add((System.Windows.Forms.Control)BotoneraTabulaciones);
            base.Controls.Add((System.Windows.Forms.Control)tabDatos);
            base.Controls.Add((System.Windows.Forms.Control)Titulo);
            ((System.Windows.Forms.Form)this).FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            base.Name = aou.atu.aJk();
            ((System.Windows.Forms.Control)this).Text = aou.atu.aJL();
            ((System.ComponentModel.ISupportInitialize)tabDatos).EndInit();
            ((System.Windows.Forms.Control)tabDatos).ResumeLayout(performLayout: false);
            ((System.Windows.Forms.Control)tabDatosTabPage_0).ResumeLayout(performLayout: false);
            base.ResumeLayout(performLayout: false);
        }
        private string sDllForm = aou.atu.c();

        private string gsModulo = aou.atu.c();

        private string gsForm = aou.atu.c();

        public FrmConfiguradorPantallas()
        {
            try
            {
                InitializeComponent();
                Prepara();
            }
            catch (Exception)
            {
                throw;
            }
        }

        public Valor Carga(string aIdModulo, IForm aObjeto, Form aFormCentral, System.Data.DataTable aControles, IControl aControl = null)
        {
            Valor result = (Valor)ValorEmpty.Value;
            try
            {
                if (aObjeto != null)
                {
                    gsForm = aObjeto.Name;
                    if (aObjeto is INombreForm)
                    {
                        gsForm = (aObjeto as INombreForm).NombreForm;
                    }
                    sDllForm = aObjeto.GetType().Assembly.GetName().Name + aou.atu.M() + gsForm;
                    m_objetoModificado = aObjeto;
                    gsModulo = aIdModulo;
                    ((System.Windows.Forms.Control)Titulo).Text = aou.atu.aJl() + gsForm;
                    m_preparaGrid();
                }
                marcaControl(aControl);
            }
            catch (Exception)
            {
                throw;
            }
            return result;
        }

        private bool m_preparaGrid()
        {
            bool result = false;
            IRecordSet recordSet = null;
            int num = 0;
            int num2 = 0;
            int tabIndex = 0;
            try
            {
                _gridFucionDatos = null;
                _gridFucionDatos = GalmeTix.Current.GetScopedService<IXArrayDB>();
                _gridFucionDatos.ReDim(0, -1, 0, 10);
                num = 90000;
                tabIndex = 0;
                foreach (IControl control in m_objetoModificado.Controls)
                {
                    DraviVex.VBA.Information.TypeName(control);
                    if (control != null && control is not CntTab && control is not AhoraTab && control is not CntPanel)
                    {
                        m_rellenaGridConControl(control, (Valor)tabIndex);
                        tabIndex++;
                    }
                }
                _gridFucionDatos.QuickSort(_gridFucionDatos.LowerBound(1), _gridFucionDatos.UpperBound(1), 2, XORDER.XORDER_ASCEND, XTYPE.XTYPE_STRING, 3, XORDER.XORDER_DESCEND, XTYPE.XTYPE_LONG);
                if (ebw.CuentaRegistros(aou.atu.aJM(), new Valor[3]
                {
                (Valor)ebw.IdEmpleado,
                (Valor)gsModulo,
                (Valor)gsForm
                }, true) == 0)
                {
                    recordSet = ebw.OpenResultSet(aou.atu.aJm(), new Valor[3]
                    {
                    (Valor)(-1),
                    (Valor)gsModulo,
                    (Valor)gsForm
                    });
                }
                else
                {
                    recordSet = ebw.OpenResultSet(aou.atu.aJm(), new Valor[3]
                    {
                    (Valor)ebw.IdEmpleado,
                    (Valor)gsModulo,
                    (Valor)gsForm
                    });
                }
                if (!recordSet.EOF)
                {
                    for (int i = _gridFucionDatos.LowerBound(1); i <= _gridFucionDatos.UpperBound(1); i++)
                    {
                        _gridFucionDatos[i, 0] = (Valor)num;
                        num++;
                    }
                    while (!recordSet.EOF)
                    {
                        num = _gridFucionDatos.Find(_gridFucionDatos.LowerBound(1), 2, recordSet.Campos[(Valor)aou.atu.MD()].Value, XORDER.XORDER_ASCEND, XCOMP.XCOMP_DEFAULT, XTYPE.XTYPE_DEFAULT);
                        if (num > -1)
                        {
                            num2 = _gridFucionDatos.Find(num, 3, recordSet.Campos[(Valor)aou.atu.FT()].Value, XORDER.XORDER_ASCEND, XCOMP.XCOMP_DEFAULT, XTYPE.XTYPE_LONG);
                            if (num2 > -1)
                            {
                                num = num2;
                            }
                            _gridFucionDatos[num, 0] = recordSet.Campos[(Valor)aou.atu.fy()].Value;
                            _gridFucionDatos[num, 3] = (Valor)Interaction.IIf(recordSet.Campos[(Valor)aou.atu.FT()].Value == -1, aou.atu.c(), recordSet.Campos[(Valor)aou.atu.FT()].Value);
                            _gridFucionDatos[num, 4] = (Valor)(bool)recordSet.Campos[(Valor)aou.atu.aCe()].Value;
                            _gridFucionDatos[num, 5] = (Valor)(bool)recordSet.Campos[(Valor)aou.atu.aCF()].Value;
                        }
                        recordSet.MoveNext();
                    }
                }
                recordSet.Cerrar();
                _gridFucionDatos.QuickSort(_gridFucionDatos.LowerBound(1), _gridFucionDatos.UpperBound(1), 4, XORDER.XORDER_ASCEND, XTYPE.XTYPE_BOOLEAN, 0, XORDER.XORDER_ASCEND, XTYPE.XTYPE_LONG, 1, XORDER.XORDER_ASCEND, XTYPE.XTYPE_STRING);
                _gridFucionDatos.QuickSort(_gridFucionDatos.LowerBound(1), _gridFucionDatos.UpperBound(1), 0, XORDER.XORDER_ASCEND, XTYPE.XTYPE_LONG);
                if (!gridCampos.Preparada)
                {
                    gridCampos.Configurable = false;
                    gridCampos.Agregar = false;
                    gridCampos.Editar = true;
                    gridCampos.Eliminar = false;
                    gridCampos.MuestraCaption = false;
                    gridCampos.ConcatenaCaption = false;
                    gridCampos.AgregaColumna(aou.atu.sB(), 67, aou.atu.aJN(), true, aou.atu.c(), false, Constantes.cFmt_Num0, false, aou.atu.c(), false, null, false, null, null);
                    gridCampos.AgregaColumna(aou.atu.aJn(), 67, aou.atu.FS(), true, aou.atu.c(), false, aou.atu.c(), false, aou.atu.c(), false, null, false, null, null);
                    gridCampos.AgregaColumna(aou.atu.FM(), 0, aou.atu.FM(), true, aou.atu.c(), false, aou.atu.c(), false, aou.atu.c(), false, null, false, null, null);
                    gridCampos.AgregaColumna(aou.atu.FT(), 0, aou.atu.FT(), true, aou.atu.c(), false, Constantes.cFmt_Num0, false, aou.atu.c(), false, null, false, null, null);
                    gridCampos.AgregaColumna(aou.atu.aCe(), 67, aou.atu.aJO(), false, aou.atu.c(), false, aou.atu.c(), false, aou.atu.c(), false, null, false, null, null);
                    gridCampos.Campo(aou.atu.aCe()).Booleano = true;
                    gridCampos.AgregaColumna(aou.atu.aCF(), 0, aou.atu.aCF(), true, aou.atu.c(), false, aou.atu.c(), false, aou.atu.c(), false, null, false, null, null);
                    gridCampos.Campo(aou.atu.aCF()).Booleano = true;
                    gridCampos.AgregaColumna(aou.atu.aJo(), 0, aou.atu.aJo(), true, aou.atu.c(), false, Constantes.cFmt_Num0, false, aou.atu.c(), false, null, false, null, null);
                    gridCampos.ColumnaEscalada = aou.atu.aJn();
                    gridCampos.SoloArray = true;
                }
                gridCampos.ArrayDb = _gridFucionDatos;
            }
            catch (Exception ex)
            {
                ebw.MsgError(Name, aou.atu.aEr(), ex.Message, Information.Err().Number, VbMsgBoxStyle.vbCritical);
            }
            return result;
        }

        private bool m_eliminaConfiguracionUsuario(int iUsrConf)
        {
            bool result = false;
            string text = aou.atu.c();
            string msg = aou.atu.c();
            int num = 0;
            string text2 = aou.atu.c();
            int value = 0;
            int value2 = 0;
            try
            {
                text = LorlaRo.CUtil.Sprintf(aou.atu.aJP(), new Valor[] { (Valor)iUsrConf, (Valor)(gsModulo?.Replace("'", "''")), (Valor)(gsForm?.Replace("'", "''")) });
                for (int i = 0; i <= gridCampos.RowCount - 1; i++)
                {
                    num = (int)LorlaRo.CUtil.VGetNumber(gridCampos.Array[i, gridCampos.ColIndex(aou.atu.FT())]);
                    text2 = (string)gridCampos.Array[i, gridCampos.ColIndex(aou.atu.FM())];
                    value = (int)LorlaRo.CUtil.VGetNumber(gridCampos.Array[i, gridCampos.ColIndex(aou.atu.aCe())]);
                    value2 = (int)LorlaRo.CUtil.VGetNumber(gridCampos.Array[i, gridCampos.ColIndex(aou.atu.aCF())]);
                    text += LorlaRo.CUtil.Sprintf(aou.atu.aJp(), new Valor[] { (Valor)iUsrConf, (Valor)LorlaRo.CUtil.SqlString((Valor)gsModulo, true), (Valor)LorlaRo.CUtil.SqlString((Valor)gsForm, true), (Valor)LorlaRo.CUtil.SqlString((Valor)text2, true), (Valor)num, (Valor)i, (Valor)value, (Valor)value2 });
                }
                if (!ebw.ExecuteSql(text, System.Array.Empty<Valor>(), out msg))
                {
                    Interaction.MsgBox((Valor)(aou.atu.aJQ() + msg), VbMsgBoxStyle.vbCritical, (Valor)aou.atu.aJq(), null);
                }
                else
                {
                    result = true;
                    Interaction.MsgBox((Valor)ebw.Traducir(19555, aou.atu.aJR()), VbMsgBoxStyle.vbOKOnly, (Valor)ebw.Traducir(2253, aou.atu.aJr()), null);
                }
            }
            catch (Exception ex)
            {
                ebw.MsgError(Name, aou.atu.aJS(), ex.Message, Information.Err().Number, VbMsgBoxStyle.vbCritical);
            }
            return result;
        }

        private void m_resetConfiguracionUsuario()
        {
            try
            {
                if (ebw.CuentaRegistros(aou.atu.aJs(), new Valor[2]
                {
                (Valor)gsModulo,
                (Valor)gsForm
                }, true) == 0)
                {
                    Interaction.MsgBox((Valor)ebw.Traducir(19587, aou.atu.aJT()), VbMsgBoxStyle.vbOKOnly, null, null);
                    return;
                }
                string cmd = aou.atu.aJt();
                ebw.ExecuteSql(cmd, new Valor[] { (Valor)ebw.IdEmpleado, (Valor)gsModulo, (Valor)gsForm });
                Interaction.MsgBox((Valor)ebw.Traducir(19597, aou.atu.aJU()), VbMsgBoxStyle.vbOKOnly, null, null);
                m_preparaGrid();
            }
            catch (Exception ex)
            {
                ebw.Tr.Trace(TracerOrigen.TError, aou.atu.aJK(), aou.atu.aJu(), 0, ex.Message, false);
            }
        }

        private void Prepara()
        {
            try
            {
                BotoneraTabulaciones.SeguridadObjeto = EMenu.eMenuNinguno;
                BotoneraTabulaciones.BotonesMantenimiento = EBotonesMant.eBotMant_Ninguno;
                BotoneraTabulaciones.BotonAdd(aou.atu.c(), aou.atu.aJV(), aou.atu.c(), ETipo_Menu.eTipo_Menu_Boton, false, (Valor)465, aou.atu.c(), 0, aou.atu.c(), aou.atu.c());
                BotoneraTabulaciones.BotonAdd(aou.atu.c(), aou.atu.aJv(), aou.atu.c(), ETipo_Menu.eTipo_Menu_Boton, false, (Valor)466, aou.atu.c(), 0, aou.atu.c(), aou.atu.c());
                BotoneraTabulaciones.BotonAdd(ebw.Traducir(1887, aou.atu.VZ()), aou.atu.aJW(), aou.atu.c(), ETipo_Menu.eTipo_Menu_Boton, false, null, aou.atu.c(), 0, aou.atu.c(), aou.atu.c());
                BotoneraTabulaciones.BotonAdd(ebw.Traducir(19536, aou.atu.aJw()), aou.atu.aJX(), aou.atu.c(), ETipo_Menu.eTipo_Menu_Boton, false, null, aou.atu.c(), 0, aou.atu.c(), aou.atu.c());
                BotoneraTabulaciones.BotonAdd(ebw.Traducir(19517, aou.atu.aJx()), aou.atu.aJY(), aou.atu.c(), ETipo_Menu.eTipo_Menu_Boton, false, null, aou.atu.c(), 0, aou.atu.c(), aou.atu.c());
                BotoneraTabulaciones.BotonAdd(aou.atu.aJy(), aou.atu.aJZ(), aou.atu.c(), ETipo_Menu.eTipo_Menu_Boton, false, null, aou.atu.c(), 0, aou.atu.c(), aou.atu.c());
                BotoneraTabulaciones.HabilitaBotones(false);
                gridCampos.SelectorRegistros = false;
                Icon = ebw.DameIcono(123, EIcoSize.eIcoSize_32);
            }
            catch (Exception)
            {
                throw;
            }
        }

        private void BotoneraTabulaciones_ToolClicked(object sender, ToolClickedEventArgs e)
        {
            try
            {
                string name = e.ATool.Name;
                if (name == aou.atu.aJW())
                {
                    m_eliminaConfiguracionUsuario(ebw.IdEmpleado);
                }
                else if (name == aou.atu.aJX())
                {
                    m_eliminaConfiguracionUsuario(-1);
                }
                else if (name == aou.atu.aJY())
                {
                    m_resetConfiguracionUsuario();
                }
                else if (name == aou.atu.aJZ())
                {
                    m_ordenCampos();
                }
                else if (name == aou.atu.aJv())
                {
                    m_subirCaption();
                }
                else if (name == aou.atu.aJV())
                {
                    m_bajarCaption();
                }
            }
            catch (Exception)
            {
                throw;
            }
        }

        private void gridCampos_GridAfterColUpdate(object sender, GridAfterColUpdateEventArgs e)
        {
            if (e.ColIndex == gridCampos.ColIndex(aou.atu.aCe()))
            {
                gridCampos.Update();
            }
        }

        private void gridCampos_GridRowColChange(object sender, GridRowColChangeEventArgs e)
        {
            try
            {
                if (gridCampos.RowCount == 0)
                {
                    return;
                }
                if (!m_bSelecionandoControl)
                {
                    gridCampos.GetValue(aou.atu.FM());
                    gridCampos.GetValue(aou.atu.FT());
                    DameControlMadre(m_objetoModificado.Controls[LorlaRo.CUtil.VGetNumber(gridCampos.GetValue(aou.atu.aJo()))]);
                }
                Select();
                ((System.Windows.Forms.Control)gridCampos).Select();
            }
            catch (Exception ex)
            {
                ebw.Tr.Trace(TracerOrigen.TError, Information.TypeName(this), aou.atu.aJz(), 0, ex.Message, false);
            }
        }

        public void marcaControl(IControl aControl)
        {
            int num = 0;
            string msg = aou.atu.c();
            int num2 = 0;
            try
            {
                if (aControl != null)
                {
                    m_bSelecionandoControl = true;
                    num2 = -1;
                    num2 = ((IControlArray)aControl).Index;
                    msg = aControl.Name + ((num2 > -1) ? LorlaRo.CUtil.Sprintf(aou.atu.ajA(), new Valor[] { (Valor)num2 }) : aou.atu.c());
                    num = (int)LorlaRo.CUtil.VGetNumber(gridCampos.ArrayBuscar(aou.atu.aJn(), (Valor)msg));
                    if (num != -1)
                    {
                        gridCampos.Bookmark = (Valor)num;
                    }
                }
                m_bSelecionandoControl = false;
            }
            catch (Exception)
            {
                throw;
            }
        }

        private void m_rellenaGridConControl(IControl oCtrl, Valor vIndice)
        {
            int num = 0;
            try
            {
                num = _gridFucionDatos.UpperBound(1) + 1;
                _gridFucionDatos.AppendRows(1);
                _gridFucionDatos[num, 0] = (Valor)oCtrl.TabIndex;
                _gridFucionDatos[num, 2] = (Valor)oCtrl.Name;
                _gridFucionDatos[num, 4] = (Valor)(oCtrl as System.Windows.Forms.Control).TabStop;
                _gridFucionDatos[num, 5] = (Valor)((oCtrl is IControlEnlazable) ? (oCtrl as IControlEnlazable).Necesario : false);
                _gridFucionDatos[num, 3] = (Valor)0;
                _gridFucionDatos[num, 6] = vIndice;
                _gridFucionDatos[num, 1] = (Valor)oCtrl.Name;
                if (string.Equals(oCtrl.Parent.Name, m_objetoModificado.Name, StringComparison.Ordinal))
                {
                    _gridFucionDatos[num, 8] = (Valor)aou.atu.c();
                    _gridFucionDatos[num, 9] = (Valor)1;
                }
                else
                {
                    _gridFucionDatos[num, 8] = (Valor)oCtrl.Parent.Name;
                    _gridFucionDatos[num, 9] = (Valor)DameNivel(oCtrl, 1);
                }
                _gridFucionDatos[num, 10] = (Valor)Information.TypeName(oCtrl);
            }
            catch (Exception)
            {
                throw;
            }
        }

        public int DameNivel(IControl x, int aNivel)
        {
            int result = 0;
            int num = 0;
            try
            {
                if (x.Parent == null)
                {
                    return 0;
                }
                num = aNivel;
                if (!string.Equals(x.Parent.Name, m_objetoModificado.Name, StringComparison.Ordinal))
                {
                    System.Windows.Forms.Control control;
                    for (control = x.Parent; !(control is IControl); control = control.Parent)
                    {
                    }
                    num = DameNivel((IControl)control, aNivel + 1);
                }
                result = num;
            }
            catch (Exception)
            {
                throw;
            }
            return result;
        }

        private IControl DameControlMadre(IControl x)
        {
            IControl result = null;
            IControl oCtrl = null;
            try
            {
                result = object.ReferenceEquals(oCtrl, null) ? x : oCtrl;
            }
            catch (Exception)
            {
                throw;
            }
            return result;
        }

        private void m_ordenCampos()
        {
            string sBins = aou.atu.c();
            string msg = aou.atu.c();
            int num = 0;
            int num2 = 0;
            IXArrayDB iXArrayDB = null;
            try
            {
                iXArrayDB = GalmeTix.Current.GetScopedService<IXArrayDB>();
                iXArrayDB.ReDim(_gridFucionDatos.LowerBound(1), _gridFucionDatos.UpperBound(1), 0, 10);
                for (int k = _gridFucionDatos.LowerBound(1); k <= _gridFucionDatos.UpperBound(1); k++)
                {
                    for (int c = 0; c <= 10; c++)
                    {
                        iXArrayDB[k, c] = _gridFucionDatos[k, c];
                    }
                }
                num2 = 0;
                msg = LorlaRo.CUtil.Sprintf(aou.atu.aja(), new Valor[] { (Valor)sDllForm }) + aou.atu.BD();
                for (int i = 0; i <= gridCampos.RowCount - 1; i++)
                {
                    msg = msg + gridCampos.Array[i, gridCampos.ColIndex(aou.atu.aJn())] + aou.atu.lm() + Conversion.CStr((Valor)num2) + aou.atu.BD();
                    num = iXArrayDB.Find(iXArrayDB.LowerBound(1), 1, gridCampos.Array[i, gridCampos.ColIndex(aou.atu.aJn())], XORDER.XORDER_ASCEND, XCOMP.XCOMP_DEFAULT, XTYPE.XTYPE_DEFAULT);
                    if (num > -1)
                    {
                        iXArrayDB.DeleteRows(num, 1);
                    }
                    num2++;
                }
                if (iXArrayDB.UpperBound(1) != 0)
                {
                    for (int j = iXArrayDB.LowerBound(1); j <= iXArrayDB.UpperBound(1); j++)
                    {
                        if (!LorlaRo.CUtil.IsBlank(iXArrayDB[j, 1]))
                        {
                            msg = msg + iXArrayDB[j, 1] + aou.atu.lm() + Conversion.CStr((Valor)num2) + aou.atu.BD();
                            num2++;
                        }
                    }
                }
                sBins = LorlaRo.CUtil.GetTempFileName(null, true);
                LorlaRo.CUtil.GuardaFichero(sBins, msg, false, null);
                LorlaRo.CUtil.RenombrarFichero(sBins, sBins + aou.atu.ER());
                WinApi.ShellExecute(0, aou.atu.ha(), sBins + aou.atu.ER(), Conversion.CStr((Valor)0), Conversion.CStr((Valor)0), 3);
            }
            catch (Exception ex)
            {
                ebw.MsgError(Name, aou.atu.ajB(), ex.Message, Information.Err().Number, VbMsgBoxStyle.vbCritical);
            }
        }

        private void m_bajarCaption()
        {
            int num = 0;
            int num2 = 0;
            int num3 = 0;
            int num4 = 0;
            string text = aou.atu.c();
            bool flag = false;
            bool flag2 = false;
            int num5 = 0;
            int num6 = 0;
            string text2 = aou.atu.c();
            string container = aou.atu.c();
            int num7 = 0;
            try
            {
                if (LorlaRo.CUtil.IsBlank(gridCampos.Bookmark))
                {
                    return;
                }
                num3 = (int)LorlaRo.CUtil.VGetNumber(gridCampos.Bookmark);
                num = gridCampos.Row;
                num2 = (int)gridCampos.FirstRow;
                if (num3 > 0)
                {
                    num4 = (int)gridCampos.Array[num3, 0];
                    text = (string)gridCampos.Array[num3, 2];
                    flag = (bool)gridCampos.Array[num3, 4];
                    flag2 = (bool)gridCampos.Array[num3, 5];
                    num5 = (int)gridCampos.Array[num3, 3];
                    num6 = (int)gridCampos.Array[num3, 6];
                    text2 = (string)gridCampos.Array[num3, 1];
                    container = (string)gridCampos.Array[num3, 8];
                    num7 = (int)gridCampos.Array[num3, 9];
                    gridCampos.Array[num3, 0] = gridCampos.Array[num3 - 1, 0];
                    gridCampos.Array[num3, 2] = gridCampos.Array[num3 - 1, 2];
                    gridCampos.Array[num3, 4] = gridCampos.Array[num3 - 1, 4];
                    gridCampos.Array[num3, 5] = gridCampos.Array[num3 - 1, 5];
                    gridCampos.Array[num3, 3] = gridCampos.Array[num3 - 1, 3];
                    gridCampos.Array[num3, 6] = gridCampos.Array[num3 - 1, 6];
                    gridCampos.Array[num3, 1] = gridCampos.Array[num3 - 1, 1];
                    gridCampos.Array[num3, 8] = gridCampos.Array[num3 - 1, 8];
                    gridCampos.Array[num3, 9] = gridCampos.Array[num3 - 1, 9];
                    gridCampos.Array[num3 - 1, 0] = (Valor)num4;
                    gridCampos.Array[num3 - 1, 2] = (Valor)text;
                    gridCampos.Array[num3 - 1, 4] = (Valor)flag;
                    gridCampos.Array[num3 - 1, 5] = (Valor)flag2;
                    gridCampos.Array[num3 - 1, 3] = (Valor)num5;
                    gridCampos.Array[num3 - 1, 6] = (Valor)num6;
                    gridCampos.Array[num3 - 1, 1] = (Valor)text2;
                    gridCampos.Array[num3 - 1, 8] = (Valor)container;
                    gridCampos.Array[num3 - 1, 9] = (Valor)num7;
                }
                gridCampos.ReBind();
                gridCampos.FirstRow = (Valor)num2;
                gridCampos.Row = num - 1;
            }
            catch (Exception ex)
            {
                ebw.Tr.Trace(TracerOrigen.TError, Name, aou.atu.ajb(), Information.Err().Number, ex.Message, false);
            }
        }

        private void m_subirCaption()
        {
            int num = 0;
            int num2 = 0;
            int num3 = 0;
            int num4 = 0;
            string text = aou.atu.c();
            bool flag = false;
            bool flag2 = false;
            int num5 = 0;
            int num6 = 0;
            string text2 = aou.atu.c();
            string container = aou.atu.c();
            int num7 = 0;
            try
            {
                if (LorlaRo.CUtil.IsBlank(gridCampos.Bookmark))
                {
                    return;
                }
                num3 = (int)LorlaRo.CUtil.VGetNumber(gridCampos.Bookmark);
                num = gridCampos.Row;
                num2 = (int)gridCampos.FirstRow;
                if (num3 < gridCampos.RowCount - 1)
                {
                    num4 = (int)gridCampos.Array[num3, 0];
                    text = (string)gridCampos.Array[num3, 2];
                    flag = (bool)gridCampos.Array[num3, 4];
                    flag2 = (bool)gridCampos.Array[num3, 5];
                    num5 = (int)gridCampos.Array[num3, 3];
                    num6 = (int)gridCampos.Array[num3, 6];
                    text2 = (string)gridCampos.Array[num3, 1];
                    container = (string)gridCampos.Array[num3, 8];
                    num7 = (int)gridCampos.Array[num3, 9];
                    gridCampos.Array[num3, 0] = gridCampos.Array[num3 + 1, 0];
                    gridCampos.Array[num3, 2] = gridCampos.Array[num3 + 1, 2];
                    gridCampos.Array[num3, 4] = gridCampos.Array[num3 + 1, 4];
                    gridCampos.Array[num3, 5] = gridCampos.Array[num3 + 1, 5];
                    gridCampos.Array[num3, 3] = gridCampos.Array[num3 + 1, 3];
                    gridCampos.Array[num3, 6] = gridCampos.Array[num3 + 1, 6];
                    gridCampos.Array[num3, 1] = gridCampos.Array[num3 + 1, 1];
                    gridCampos.Array[num3, 8] = gridCampos.Array[num3 + 1, 8];
                    gridCampos.Array[num3, 9] = gridCampos.Array[num3 + 1, 9];
                    gridCampos.Array[num3 + 1, 0] = (Valor)num4;
                    gridCampos.Array[num3 + 1, 2] = (Valor)text;
                    gridCampos.Array[num3 + 1, 4] = (Valor)flag;
                    gridCampos.Array[num3 + 1, 5] = (Valor)flag2;
                    gridCampos.Array[num3 + 1, 3] = (Valor)num5;
                    gridCampos.Array[num3 + 1, 6] = (Valor)num6;
                    gridCampos.Array[num3 + 1, 1] = (Valor)text2;
                    gridCampos.Array[num3 + 1, 8] = (Valor)container;
                    gridCampos.Array[num3 + 1, 9] = (Valor)num7;
                }
                gridCampos.ReBind();
                gridCampos.FirstRow = (Valor)num2;
                gridCampos.Row = num + 1;
            }
            catch (Exception ex)
            {
                ebw.Tr.Trace(TracerOrigen.TError, Name, aou.atu.ajC(), Information.Err().Number, ex.Message, false);
            }
        }
    }
}
