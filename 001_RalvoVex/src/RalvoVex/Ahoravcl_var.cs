/*
 * Supplies CntMenuFormulario with the string properties its menu code reads and the skin flag
 * shared with its style-change handler, and defines ToolClickEventArgs, the event data for a
 * clicked menu tool. Each string property is evaluated again on every read. It yields the ewp
 * entry at its own index, and only when that entry is null does it use ewq with the same index.
 * Every property passes the same two trailing arguments.
 */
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
using static aou.atu;

namespace RalvoVex;

    public partial class CntMenuFormulario
    {
        /// <summary>
        /// Set to true by MenuFormulario when it adds the skin selector and subscribes to
        /// UserLookAndFeel.Default.StyleChanged. SkinProvider_RepaintHandler sets it back to false
        /// on the first style change, and later changes leave it false.
        /// </summary>
        private bool AxpSkin = false;

        // The AhoraVar names the menu reads (columns, cache sections, filters, trace names): hidden strings. Each reads
        // its own slot of the vault (aou/atu.3.cs), which throws while its byte block is empty.
        private static string ACV_MENU_PROC_10 => ewp[6029] ?? ewq(6029, 243576, 0);
        /// <summary>
        /// The indexes run from 6029 to 6066 in declaration order, not name order, so
        /// ACV_MENU_PROC_2 reads index 6038. Changing a number changes which entry that name reads.
        /// </summary>
        private static string ACV_MENU_PROC_11 => ewp[6030] ?? ewq(6030, 243576, 0);
        private static string ACV_MENU_PROC_12 => ewp[6031] ?? ewq(6031, 243576, 0);
        private static string ACV_MENU_PROC_13 => ewp[6032] ?? ewq(6032, 243576, 0);
        private static string ACV_MENU_PROC_15 => ewp[6033] ?? ewq(6033, 243576, 0);
        private static string ACV_MENU_PROC_16 => ewp[6034] ?? ewq(6034, 243576, 0);
        private static string ACV_MENU_PROC_17 => ewp[6035] ?? ewq(6035, 243576, 0);
        private static string ACV_MENU_PROC_18 => ewp[6036] ?? ewq(6036, 243576, 0);
        private static string ACV_MENU_PROC_19 => ewp[6037] ?? ewq(6037, 243576, 0);
        private static string ACV_MENU_PROC_2 => ewp[6038] ?? ewq(6038, 243576, 0);
        private static string ACV_MENU_PROC_21 => ewp[6039] ?? ewq(6039, 243576, 0);
        private static string ACV_MENU_PROC_22 => ewp[6040] ?? ewq(6040, 243576, 0);
        private static string ACV_MENU_PROC_23 => ewp[6041] ?? ewq(6041, 243576, 0);
        private static string ACV_MENU_PROC_24 => ewp[6042] ?? ewq(6042, 243576, 0);
        private static string ACV_MENU_PROC_25 => ewp[6043] ?? ewq(6043, 243576, 0);
        private static string ACV_MENU_PROC_26 => ewp[6044] ?? ewq(6044, 243576, 0);
        private static string ACV_MENU_PROC_27 => ewp[6045] ?? ewq(6045, 243576, 0);
        private static string ACV_MENU_PROC_28 => ewp[6046] ?? ewq(6046, 243576, 0);
        private static string ACV_MENU_PROC_29 => ewp[6047] ?? ewq(6047, 243576, 0);
        private static string ACV_MENU_PROC_3 => ewp[6048] ?? ewq(6048, 243576, 0);
        private static string ACV_MENU_PROC_4 => ewp[6049] ?? ewq(6049, 243576, 0);
        private static string ACV_MENU_PROC_9 => ewp[6050] ?? ewq(6050, 243576, 0);
        private static string CACHE_MENU_BOTONES => ewp[6051] ?? ewq(6051, 243576, 0);
        private static string CACHE_MENU_DATOS => ewp[6052] ?? ewq(6052, 243576, 0);
        private static string CDB_PERM_ANDGRP => ewp[6053] ?? ewq(6053, 243576, 0);
        private static string CDB_PERM_IDBUS => ewp[6054] ?? ewq(6054, 243576, 0);
        private static string CDB_PERM_IDPR => ewp[6055] ?? ewq(6055, 243576, 0);
        private static string CDB_PERM_ID_CULTURA => ewp[6056] ?? ewq(6056, 243576, 0);
        private static string CDB_PERM_SEGURIDAD => ewp[6057] ?? ewq(6057, 243576, 0);
        private static string CDB_PERM_TAG => ewp[6058] ?? ewq(6058, 243576, 0);
        private static string CDB_PERM_TAG2 => ewp[6059] ?? ewq(6059, 243576, 0);
        private static string CDB_PERM_TEXTO => ewp[6060] ?? ewq(6060, 243576, 0);
        private static string CDB_PERM_TIPOASPECTO => ewp[6061] ?? ewq(6061, 243576, 0);
        private static string CDB_PERM_TOOL => ewp[6062] ?? ewq(6062, 243576, 0);
        private static string CID_OBJETO => ewp[6063] ?? ewq(6063, 243576, 0);
        private static string CLF_NOM => ewp[6064] ?? ewq(6064, 243576, 0);
        /// <summary>
        /// Run as a script by the Ready setter on every assignment while ActivarScripts is on.
        /// </summary>
        private static string PROC_EVT_READY => ewp[6065] ?? ewq(6065, 243576, 0);
        /// <summary>
        /// Name of the process submenu that MenuProcesos creates and ActualizaVisibilidadProcesos
        /// shows or hides.
        /// </summary>
        private static string TORVODEX_PCC => ewp[6066] ?? ewq(6066, 243576, 0);
    }

    /// <summary>
    /// Carries the tool behind a click together with a flag that a handler can set to mark the
    /// click as dealt with.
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
            // The setter is private, so the tool is fixed once the constructor has stored it.
            private set
            {
                this._Tool = value;
            }
        }
        /// <summary>
        /// Starts false on every new instance and, unlike ATool, can be changed by handlers.
        /// </summary>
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
        /// The tool is stored exactly as passed, including null.
        /// </summary>
        public ToolClickEventArgs(IAhoraTool atool)
        {
            this.ATool = atool;
        }
    }
