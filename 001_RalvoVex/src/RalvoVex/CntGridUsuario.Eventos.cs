/*
 * Publishes the grid control's events as the members that ICntGridUsuario requires. Each event has
 * explicit add and remove accessors that do nothing but combine or remove the handler on a
 * delegate with the same name plus an Event suffix. No accessor raises the event or checks its
 * handler. Code that fires an event invokes that delegate, which stays null until the first
 * subscription.
 */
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
        /// Subscriptions go straight into GridComboSelectEvent. A handler added twice is called
        /// twice, and removing it takes out only its last occurrence. Removing a handler that was
        /// never added leaves the list unchanged.
        /// </summary>
        public event ICntGridUsuario.GridComboSelectHandler GridComboSelect 
        {
            // Adding null leaves GridComboSelectEvent as it was, because delegate combination
            // ignores a null operand.
            add { GridComboSelectEvent += value; }
            remove { GridComboSelectEvent -= value; }
        }
        public event ICntGridUsuario.GridComboCloseHandler GridComboClose
        {
            add { GridComboCloseEvent += value; }
            remove { GridComboCloseEvent -= value; }
        }
        /// <summary>
        /// Uses the plain EventHandler signature, so subscribers receive only the sender and an
        /// EventArgs, not grid-specific data.
        /// </summary>
        public event EventHandler GridDblClick
        {
            add { GridDblClickEvent += value; }
            remove { GridDblClickEvent -= value; }
        }
        public event ICntGridUsuario.GridFetchCellStyleHandler GridFetchCellStyle
        {
            add {GridFetchCellStyleEvent += value;}
            remove{GridFetchCellStyleEvent -= value;}
        }
        public event ICntGridUsuario.GridFetchCellTipsHandler GridFetchCellTips
        {
            add { GridFetchCellTipsEvent += value; }
            remove { GridFetchCellTipsEvent -= value; }
        }
        public event ICntGridUsuario.GridFetchRowStyleHandler GridFetchRowStyle
        {
            add { GridFetchRowStyleEvent += value; }
            remove { GridFetchRowStyleEvent -= value; }
        }
        /// <summary>
        /// GridGotFocus and GridLostFocus are kept in separate delegates. A subscriber that wants
        /// both must attach to each one.
        /// </summary>
        public event EventHandler GridGotFocus
        {
            add { GridGotFocusEvent += value; }
            remove { GridGotFocusEvent -= value; }
        }
        public event ICntGridUsuario.GridHeadClickHandler GridHeadClick
        {
            add { GridHeadClickEvent += value; }
            remove { GridHeadClickEvent -= value; }
        }
        /// <summary>
        /// Handlers receive the Windows Forms KeyEventArgs type rather than a grid-specific
        /// argument class.
        /// </summary>
        public event KeyEventHandler GridKeyDown
        {
            add { GridKeyDownEvent += value; }
            remove { GridKeyDownEvent -= value; }
        }
        public event ICntGridUsuario.GridKeyPressHandler GridKeyPress
        {
            add { GridKeyPressEvent += value; }
            remove { GridKeyPressEvent -= value; }
        }
        public event EventHandler GridLoad
        {
            add { GridLoadEvent += value; }
            remove { GridLoadEvent -= value; }
        }
        public event EventHandler GridLostFocus
        {
            add { GridLostFocusEvent += value; }
            remove { GridLostFocusEvent -= value; }
        }
        public event ICntGridUsuario.GridMouseDownHandler GridMouseDown
        {
            add { GridMouseDownEvent += value; }
            remove { GridMouseDownEvent -= value; }
           
        }
        public event EventHandler GridOnAddNew
        {
            add { GridOnAddNewEvent += value; }
            remove { GridOnAddNewEvent -= value; }
        }
        /// <summary>
        /// GridRowColChange and GridRowChange are distinct events with their own handler types and
        /// delegates. Subscribing to one does not deliver the other.
        /// </summary>
        public event ICntGridUsuario.GridRowColChangeHandler GridRowColChange
        {
            add { GridRowColChangeEvent += value; }
            remove { GridRowColChangeEvent -= value; }
        }
        public event ICntGridUsuario.GridRowChangeHandler GridRowChange
        {
            add { GridRowChangeEvent += value; }
            remove { GridRowChangeEvent -= value; }
        }
        public event EventHandler GridSelChange
        {
            add { GridSelChangeEvent += value; }
            remove { GridSelChangeEvent -= value; }
        }
        public event ICntGridUsuario.PropiedadValorHandler PropiedadValor
        {
            add { PropiedadValorEvent += value; }
            remove { PropiedadValorEvent -= value; }
        }
        public event ICntGridUsuario.BeforeGridLoadHandler BeforeGridLoad
        {
            add { BeforeGridLoadEvent += value; }
            remove { BeforeGridLoadEvent -= value; }
        }
        public event ICntGridUsuario.DropDownOpenHandler DropDownOpen
        {
            add { DropDownOpenEvent += value; }
            remove { DropDownOpenEvent -= value; }
        }
        public event ICntGridUsuario.GridComboSelChangeHandler GridComboSelChange
        {
            add { GridComboSelChangeEvent += value; }
            remove { GridComboSelChangeEvent -= value; }
        }
        /// <summary>
        /// Shares its name with the BeforeShowMenu event of MenuPersonalizado but uses the grid's
        /// own GridBeforeShowMenuEventHandler type. A delegate instance built for one cannot be
        /// added to the other.
        /// </summary>
        public event ICntGridUsuario.GridBeforeShowMenuEventHandler BeforeShowMenu
        {
            add { BeforeShowMenuEvent += value; }
            remove { BeforeShowMenuEvent -= value; }
        }
        /// <summary>
        /// Shares its name with the Action&lt;string&gt; MenuClick event of MenuPersonalizado, but
        /// its handler type is GridMenuClickEventHandler.
        /// </summary>
        public event ICntGridUsuario.GridMenuClickEventHandler MenuClick
        {
            add { MenuClickEvent += value; }
            remove { MenuClickEvent -= value; }
        }
        public event ICntGridUsuario.CntGridUsuarioOLEStartDragEventHandler GridOLEStartDrag
        {
            add { GridOLEStartDragEvent += value; }
            remove { GridOLEStartDragEvent -= value; }
        }
        /// <summary>
        /// Unlike GridOLEStartDrag, this event's public name has no Grid prefix, so subscribers
        /// must use OLEDragOver exactly. The backing OLEDragOverEvent follows the same naming.
        /// </summary>
        public event ICntGridUsuario.CntGridUsuarioOLEDragOverEventHandler OLEDragOver
        {
            add { OLEDragOverEvent += value; }
            remove { OLEDragOverEvent -= value; }
        }
    }
}
