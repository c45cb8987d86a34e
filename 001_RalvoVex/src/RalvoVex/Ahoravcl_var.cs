using DevExpress.XtraLayout;
using System.Drawing.Printing;
using System.Drawing.Drawing2D;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraBars;
using System.ComponentModel.Design;
using Microsoft.VisualBasic;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraTab;
using DevExpress.Utils;
using System;
using DevExpress.XtraGrid.Repository;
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
using DevExpress.XtraBars.Navigation;
using DevExpress.Utils.Win;
using TorvoDex;
using LorlaRo;
using DraviVex;

namespace RalvoVex;

    public partial class CntMenuFormulario
    {
        /// <summary>
        /// Set when the theme selector is added and cleared on the first look and feel change after
        /// that.
        /// </summary>
        private bool AxpSkin = false;
    }

    /// <summary>
    /// Arguments for a menu tool click. Handlers can set Handled so that the default action is not
    /// run.
    /// </summary>
    public class ToolClickEventArgs : EventArgs
    {
        private IAhoraTool _Tool;
        /// <summary>
        /// The tool that was clicked.
        /// </summary>
        public IAhoraTool ATool
        {
            get
            {
                return this._Tool;
            }
            // Private setter: the tool is fixed when the arguments are built.
            private set
            {
                this._Tool = value;
            }
        }
        private bool _Handled = false;

        public bool Handled
        {
            get
            {
                return this._Handled;
            }
            set
            {
                this._Handled = value;
            }
        }
        /// <summary>
        /// The tool is kept as given, and a null is not rejected.
        /// </summary>
        public ToolClickEventArgs(IAhoraTool atool)
        {
            this.ATool = atool;
        }
    }
