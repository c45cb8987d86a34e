using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;
using System.ComponentModel;
using System.Windows.Forms;
using System.Security.Policy;
using DevExpress.XtraEditors;
using DevExpress.XtraTab;
using DevExpress.Utils;
using DevExpress.XtraLayout;
using System.Drawing.Printing;
using System.Drawing.Drawing2D;
using System.ComponentModel.Design;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Repository;
using DevExpress.XtraBars;
using DevExpress.XtraLayout.Customization;
using DevExpress.XtraTabbedMdi;
using DevExpress.LookAndFeel;
using DevExpress.XtraLayout.Converter;
using DevExpress.XtraLayout.Utils;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraBars.Localization;
using DevExpress.XtraVerticalGrid.Events;
using DevExpress.XtraBars.Docking2010;
using DevExpress.XtraBars.Docking2010.Customization;
using DevExpress.XtraBars.Docking2010.Views;
using System.Timers;
using DevExpress.Data.Extensions;
using DevExpress.XtraGrid.Printing;
using DevExpress.LookAndFeel.Helpers;
using DevExpress.XtraEditors.Frames;
using DevExpress.XtraLayout.Accessibility;
using DevExpress.Utils.Embedded;
using DevExpress.Utils.Controls;

namespace RalvoVex;

public partial class CntMenuFormulario : DraviVex.IControl, RalvoVex.IControlResizable, RalvoVex.IControlScriptable
{
    //UserControl overrides dispose to clean up the component list.
    protected override void Dispose(bool disposing)
    {
        if (disposing && components != null) 
        {
            components.Dispose();
        }
        base.Dispose(disposing);
    }
    //Required by the Windows Form Designer

    private System.ComponentModel.IContainer components;
    //NOTE: The following procedure is required by the Windows Form Designer
    //It can be modified using the Windows Form Designer.  
    //Do not modify it using the code editor.
    private void InitializeComponent()
    {
        System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CntMenuFormulario));
            this.SuspendLayout();
        this.ResumeLayout(false);

    }
}
