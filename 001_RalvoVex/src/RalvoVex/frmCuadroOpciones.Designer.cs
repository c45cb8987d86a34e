using DevExpress.XtraReports.UI;
using DraviVex;
using LorlaRo;
using TorvoDex;
using WelveRia;
using DevExpress.XtraEditors;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Diagnostics;
using DevExpress.XtraLayout;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using DevExpress.XtraEditors.ViewInfo;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraTab;
using DevExpress.XtraBars;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Nodes;
using RalvoVex;




namespace RalvoVex
{
[global::Microsoft.VisualBasic.CompilerServices.DesignerGenerated()]partial class frmCuadroOpciones : Form
{
	
	//Form overrides dispose to clean up the component list.
	[DebuggerNonUserCode()]protected override void Dispose(bool disposing)
	{
		if (disposing && components != null)
		{
			components.Dispose();
		}
		base.Dispose(disposing);
	}
	
	private System.ComponentModel.IContainer components;
	
	public CntBotonMant Aceptar;
	public CntBotonOpcion Opciones_0;
	public CntPanel Panel;
	public TextoUsuario txtCuadro;
	
	[DebuggerStepThrough()]private void InitializeComponent()
	{
		Aceptar = new CntBotonMant();
		Opciones_0 = new CntBotonOpcion();
		Panel = new CntPanel();
		txtCuadro = new TextoUsuario();
		((System.ComponentModel.ISupportInitialize) Panel).BeginInit();
		((System.Windows.Forms.Control) Panel).SuspendLayout();
		SuspendLayout();
		//
		//Aceptar
		//
		Aceptar.AccessibleName = "Reconocimiento:ocx";
		Aceptar.Botones = EBotonMant.EBotonMantAceptar;
		Aceptar.Location = new System.Drawing.Point(13, 62);
		Aceptar.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
		Aceptar.Name = "Aceptar";
		Aceptar.Resized = false;
		Aceptar.Size = new System.Drawing.Size(289, 25);
		Aceptar.TabIndex = 3;
		Aceptar.Click += new ICntBotonMant.BotonMantClickHandler(Aceptar_Click);
		//
		//Opciones_0
		//
		Opciones_0.AccessibleName = "Reconocimiento:ocx";
		Opciones_0.Caption = "Opción 1";
		Opciones_0.CaptionIdRecurso = 1582;
		Opciones_0.Location = new System.Drawing.Point(12, 28);
		Opciones_0.Name = "Opciones_0";
		Opciones_0.Size = new System.Drawing.Size(253, 19);
		Opciones_0.TabIndex = 0;
		Opciones_0.Visible = false;
		//
		//Panel
		//
		Panel.AccessibleName = "CntPanel:ocx";
		Panel.Controls.Add(Opciones_0);
		Panel.Location = new System.Drawing.Point(12, 2);
		Panel.Name = "Panel";
		Panel.ResizeV = 2;
		Panel.Size = new System.Drawing.Size(289, 54);
		Panel.TabIndex = 2;
		Panel.Text = "Opciones";
		//
		//txtCuadro
		//
		txtCuadro.AccessibleName = "TextoUsuario:ocx";
		txtCuadro.Location = new System.Drawing.Point(12, 15);
		txtCuadro.Name = "txtCuadro";
		txtCuadro.ReadOnly = true;
		txtCuadro.Size = new System.Drawing.Size(0, 0);
		txtCuadro.TabIndex = 1;
		txtCuadro.TabStop = false;
		//
		//frmCuadroOpciones
		//
		AccessibleName = "Microsoft Visual Basic Client Window";
		AutoScaleDimensions = new System.Drawing.SizeF(96f, 96f);
		ClientSize = new System.Drawing.Size(312, 101);
		Controls.Add(Aceptar);
		Controls.Add(Panel);
		Controls.Add(txtCuadro);
		FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
		Name = "frmCuadroOpciones";
		((System.ComponentModel.ISupportInitialize) Panel).EndInit();
		((System.Windows.Forms.Control) Panel).ResumeLayout(false);
		ResumeLayout(false);
		
	}
}
}
