using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;
using DevExpress.XtraEditors;
using DevExpress.XtraBars;
using DevExpress.Utils.Text;
using System.Drawing.Drawing2D;
using DevExpress.Skins;
using DevExpress.LookAndFeel;
using DevExpress.Utils.Svg;
using WelveRia;
using DraviVex;
using TorvoDex;
using DrariNo;
using BridaLor;

namespace RalvoVex
{
    partial class EnlaceObjetos
    {
        #region Navegación
        private RecordSet cTABLAS;
        #endregion
        #region Auto generados
        /// <summary>
        /// Variable del diseñador requerida.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        #region Dispose
        /// <summary> 
        /// Limpiar los recursos que se estén utilizando.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion

        #region Código generado por el Diseñador de componentes

        /// <summary> 
        /// Método necesario para admitir el Diseñador. No se puede modificar
        /// el contenido del método con el editor de código.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.lblCaptionControl = new DevExpress.XtraEditors.LabelControl();
            this.picIcono = new DevExpress.XtraEditors.PictureEdit();
            this.cmdFlecha3 = new DevExpress.XtraEditors.SimpleButton();
            this.cmdFlecha2 = new DevExpress.XtraEditors.SimpleButton();
            this.cmdFlecha1 = new DevExpress.XtraEditors.SimpleButton();
            this.cmdFlecha4 = new DevExpress.XtraEditors.SimpleButton();
            this.barManager = new DevExpress.XtraBars.BarManager(this.components);
            this.barDockControlTop = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlBottom = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlLeft = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlRight = new DevExpress.XtraBars.BarDockControl();
            this.lineaHorizontal = new DevExpress.XtraEditors.LabelControl();
            this.barLabelDesign = new DevExpress.XtraEditors.LabelControl();
            this.bDSWorker = new System.ComponentModel.BackgroundWorker();
            ((System.ComponentModel.ISupportInitialize)(this.picIcono.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.barManager)).BeginInit();
            this.SuspendLayout();
            // 
            // lblCaptionControl
            // 
            this.lblCaptionControl.Appearance.Options.UseTextOptions = true;
            this.lblCaptionControl.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.lblCaptionControl.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.lblCaptionControl.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.NoWrap;
            this.lblCaptionControl.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Horizontal;
            this.lblCaptionControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblCaptionControl.Location = new System.Drawing.Point(0, 0);
            this.lblCaptionControl.Name = "lblCaptionControl";
            this.lblCaptionControl.Size = new System.Drawing.Size(415, 40);
            this.lblCaptionControl.TabIndex = 1;
            // 
            // picIcono
            // 
            this.picIcono.Location = new System.Drawing.Point(28, 4);
            this.picIcono.Name = "picIcono";
            this.picIcono.Properties.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.picIcono.Properties.Appearance.Options.UseBackColor = true;
            this.picIcono.Size = new System.Drawing.Size(27, 30);
            this.picIcono.TabIndex = 2;
            // 
            // cmdFlecha3
            // 
            this.cmdFlecha3.AccessibleName = "cmdFlecha3";
            this.cmdFlecha3.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.cmdFlecha3.Location = new System.Drawing.Point(293, 7);
            this.cmdFlecha3.Name = "cmdFlecha3";
            this.cmdFlecha3.Size = new System.Drawing.Size(21, 23);
            this.cmdFlecha3.TabIndex = 0;
            // 
            // cmdFlecha2
            // 
            this.cmdFlecha2.AccessibleName = "cmdFlecha2";
            this.cmdFlecha2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.cmdFlecha2.Location = new System.Drawing.Point(316, 7);
            this.cmdFlecha2.Name = "cmdFlecha2";
            this.cmdFlecha2.Size = new System.Drawing.Size(21, 23);
            this.cmdFlecha2.TabIndex = 0;
            // 
            // cmdFlecha1
            // 
            this.cmdFlecha1.AccessibleName = "cmdFlecha1";
            this.cmdFlecha1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.cmdFlecha1.Location = new System.Drawing.Point(338, 7);
            this.cmdFlecha1.Name = "cmdFlecha1";
            this.cmdFlecha1.Size = new System.Drawing.Size(21, 23);
            this.cmdFlecha1.TabIndex = 0;
            // 
            // cmdFlecha4
            // 
            this.cmdFlecha4.AccessibleName = "cmdFlecha4";
            this.cmdFlecha4.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.cmdFlecha4.Location = new System.Drawing.Point(361, 7);
            this.cmdFlecha4.Name = "cmdFlecha4";
            this.cmdFlecha4.Size = new System.Drawing.Size(21, 23);
            this.cmdFlecha4.TabIndex = 0;
            // 
            // barManager
            // 
            this.barManager.AllowCustomization = false;
            this.barManager.AllowQuickCustomization = false;
            this.barManager.DockControls.Add(this.barDockControlTop);
            this.barManager.DockControls.Add(this.barDockControlBottom);
            this.barManager.DockControls.Add(this.barDockControlLeft);
            this.barManager.DockControls.Add(this.barDockControlRight);
            this.barManager.Form = this;
            this.barManager.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barManager_ItemClick);
            // 
            // barDockControlTop
            // 
            this.barDockControlTop.CausesValidation = false;
            this.barDockControlTop.Dock = System.Windows.Forms.DockStyle.Top;
            this.barDockControlTop.Location = new System.Drawing.Point(0, 0);
            this.barDockControlTop.Manager = this.barManager;
            this.barDockControlTop.Size = new System.Drawing.Size(415, 0);
            // 
            // barDockControlBottom
            // 
            this.barDockControlBottom.CausesValidation = false;
            this.barDockControlBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.barDockControlBottom.Location = new System.Drawing.Point(0, 40);
            this.barDockControlBottom.Manager = this.barManager;
            this.barDockControlBottom.Size = new System.Drawing.Size(415, 0);
            // 
            // barDockControlLeft
            // 
            this.barDockControlLeft.CausesValidation = false;
            this.barDockControlLeft.Dock = System.Windows.Forms.DockStyle.Left;
            this.barDockControlLeft.Location = new System.Drawing.Point(0, 0);
            this.barDockControlLeft.Manager = this.barManager;
            this.barDockControlLeft.Size = new System.Drawing.Size(0, 40);
            // 
            // barDockControlRight
            // 
            this.barDockControlRight.CausesValidation = false;
            this.barDockControlRight.Dock = System.Windows.Forms.DockStyle.Right;
            this.barDockControlRight.Location = new System.Drawing.Point(415, 0);
            this.barDockControlRight.Manager = this.barManager;
            this.barDockControlRight.Size = new System.Drawing.Size(0, 40);
            // 
            // lineaHorizontal
            // 
            this.lineaHorizontal.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Horizontal;
            this.lineaHorizontal.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.lineaHorizontal.LineColor = System.Drawing.Color.Black;
            this.lineaHorizontal.LineLocation = DevExpress.XtraEditors.LineLocation.Center;
            this.lineaHorizontal.LineOrientation = DevExpress.XtraEditors.LabelLineOrientation.Horizontal;
            this.lineaHorizontal.LineVisible = true;
            this.lineaHorizontal.Location = new System.Drawing.Point(0, 37);
            this.lineaHorizontal.Name = "lineaHorizontal";
            this.lineaHorizontal.Size = new System.Drawing.Size(415, 3);
            this.lineaHorizontal.TabIndex = 7;
            // 
            // barLabelDesign
            // 
            this.barLabelDesign.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.barLabelDesign.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.barLabelDesign.Appearance.Font = new System.Drawing.Font("Microsoft Sans Serif", 8F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point);
            this.barLabelDesign.Appearance.ForeColor = System.Drawing.Color.Red;
            this.barLabelDesign.Appearance.Options.UseBackColor = true;
            this.barLabelDesign.Appearance.Options.UseFont = true;
            this.barLabelDesign.Appearance.Options.UseForeColor = true;
            this.barLabelDesign.Appearance.Options.UseTextOptions = true;
            this.barLabelDesign.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.barLabelDesign.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.barLabelDesign.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.NoWrap;
            this.barLabelDesign.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Horizontal;
            this.barLabelDesign.Location = new System.Drawing.Point(384, 7);
            this.barLabelDesign.Name = "barLabelDesign";
            this.barLabelDesign.Size = new System.Drawing.Size(20, 21);
            this.barLabelDesign.TabIndex = 12;
            this.barLabelDesign.Text = "SCRIPTS DESACTIVADOS";
            this.barLabelDesign.Visible = false;
            // 
            // bDSWorker
            // 
            this.bDSWorker.DoWork += new System.ComponentModel.DoWorkEventHandler(this.bDSWorker_DoWork);
            this.bDSWorker.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.bDSWorker_RunWorkerCompleted);
            // 
            // EnlaceObjetos
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.Controls.Add(this.barLabelDesign);
            this.Controls.Add(this.picIcono);
            this.Controls.Add(this.cmdFlecha3);
            this.Controls.Add(this.cmdFlecha2);
            this.Controls.Add(this.cmdFlecha4);
            this.Controls.Add(this.cmdFlecha1);
            this.Controls.Add(this.lineaHorizontal);
            this.Controls.Add(this.lblCaptionControl);
            this.Controls.Add(this.barDockControlLeft);
            this.Controls.Add(this.barDockControlRight);
            this.Controls.Add(this.barDockControlBottom);
            this.Controls.Add(this.barDockControlTop);
            this.Name = "EnlaceObjetos";
            this.Size = new System.Drawing.Size(415, 40);
            ((System.ComponentModel.ISupportInitialize)(this.picIcono.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.barManager)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion
        #endregion
        #region restauracionautogenerados
        #region Variables generadas
        private LabelControl lblCaptionControl;
        private PictureEdit picIcono;
        private SimpleButton cmdFlecha3;
        private SimpleButton cmdFlecha2;
        private SimpleButton cmdFlecha1;
        private SimpleButton cmdFlecha4;
        private BarManager barManager;
        private BarDockControl barDockControlTop;
        private BarDockControl barDockControlBottom;
        private BarDockControl barDockControlLeft;
        private BarDockControl barDockControlRight;
        private LabelControl lineaHorizontal;
        private LabelControl barLabelDesign;
        private System.ComponentModel.BackgroundWorker bDSWorker;
        #endregion
        #endregion
    }
}
