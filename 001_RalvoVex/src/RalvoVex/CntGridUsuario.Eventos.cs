using DraviVex;
using DevExpress.Utils.Internal;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Controls;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Base.ViewInfo;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using DevExpress.XtraPrinting;
using System;
using System.Windows.Forms;

namespace RalvoVex
{
    public partial class CntGridUsuario : DevExpress.XtraEditors.XtraUserControl, ICntGridUsuario, DraviVex.IControl, IControlResizable, IControlScriptable, IControlArray, DraviVex.IControlFont
    {
        /// <summary>
        /// Every event here uses an explicit accessor that only adds to or removes from a private
        /// delegate field. Raising, ordering and null checks therefore happen wherever those fields
        /// are invoked, not in these accessors.
        /// </summary>
        public event ICntGridUsuario.GridComboSelectHandler GridComboSelect 
        {
            add { crs += value; }
            remove { crs -= value; }
        }
        public event ICntGridUsuario.GridComboCloseHandler GridComboClose
        {
            add { crt += value; }
            remove { crt -= value; }
        }
        public event EventHandler GridDblClick
        {
            add { cru += value; }
            remove { cru -= value; }
        }
        public event ICntGridUsuario.GridFetchCellStyleHandler GridFetchCellStyle
        {
            add {crv += value;}
            remove{crv -= value;}
        }
        public event ICntGridUsuario.GridFetchCellTipsHandler GridFetchCellTips
        {
            add { crw += value; }
            remove { crw -= value; }
        }
        public event ICntGridUsuario.GridFetchRowStyleHandler GridFetchRowStyle
        {
            add { crx += value; }
            remove { crx -= value; }
        }
        public event EventHandler GridGotFocus
        {
            add { cry += value; }
            remove { cry -= value; }
        }
        public event ICntGridUsuario.GridHeadClickHandler GridHeadClick
        {
            add { crz += value; }
            remove { crz -= value; }
        }
        public event KeyEventHandler GridKeyDown
        {
            add { csa += value; }
            remove { csa -= value; }
        }
        public event ICntGridUsuario.GridKeyPressHandler GridKeyPress
        {
            add { csb += value; }
            remove { csb -= value; }
        }
        public event EventHandler GridLoad
        {
            add { csc += value; }
            remove { csc -= value; }
        }
        public event EventHandler GridLostFocus
        {
            add { csd += value; }
            remove { csd -= value; }
        }
        /// <summary>
        /// Removing a handler that was never added leaves the field unchanged, as with any delegate
        /// subtraction, so forms can unsubscribe unconditionally when they close.
        /// </summary>
        public event ICntGridUsuario.GridMouseDownHandler GridMouseDown
        {
            add { cse += value; }
            remove { cse -= value; }
           
        }
        public event EventHandler GridOnAddNew
        {
            add { csf += value; }
            remove { csf -= value; }
        }
        public event ICntGridUsuario.GridRowColChangeHandler GridRowColChange
        {
            add { csg += value; }
            remove { csg -= value; }
        }
        public event ICntGridUsuario.GridRowChangeHandler GridRowChange
        {
            add { csh += value; }
            remove { csh -= value; }
        }
        public event EventHandler GridSelChange
        {
            add { csi += value; }
            remove { csi -= value; }
        }
        public event ICntGridUsuario.PropiedadValorHandler PropiedadValor
        {
            add { csj += value; }
            remove { csj -= value; }
        }
        /// <summary>
        /// BeforeGridLoad is stored in a different field from GridLoad. A form that needs both the
        /// before and after steps of a load must subscribe to each event separately.
        /// </summary>
        public event ICntGridUsuario.BeforeGridLoadHandler BeforeGridLoad
        {
            add { csk += value; }
            remove { csk -= value; }
        }
        public event ICntGridUsuario.DropDownOpenHandler DropDownOpen
        {
            add { csl += value; }
            remove { csl -= value; }
        }
        public event ICntGridUsuario.GridComboSelChangeHandler GridComboSelChange
        {
            add { csm += value; }
            remove { csm -= value; }
        }
        /// <summary>
        /// This BeforeShowMenu is separate from MenuPersonalizado.BeforeShowMenu and has its own
        /// handler type. Subscribing to one does not subscribe to the other.
        /// </summary>
        public event ICntGridUsuario.GridBeforeShowMenuEventHandler BeforeShowMenu
        {
            add { csn += value; }
            remove { csn -= value; }
        }
        /// <summary>
        /// This MenuClick is separate from MenuPersonalizado.MenuClick and uses
        /// GridMenuClickEventHandler, so handlers attached to one are not called by the other.
        /// </summary>
        public event ICntGridUsuario.GridMenuClickEventHandler MenuClick
        {
            add { cso += value; }
            remove { cso -= value; }
        }
        public event ICntGridUsuario.CntGridUsuarioOLEStartDragEventHandler GridOLEStartDrag
        {
            add { csp += value; }
            remove { csp -= value; }
        }
        public event ICntGridUsuario.CntGridUsuarioOLEDragOverEventHandler OLEDragOver
        {
            add { csq += value; }
            remove { csq -= value; }
        }
    }
}
