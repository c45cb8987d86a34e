using System;
using System.Windows.Forms;
using DraviVex;
using LorlaRo;

namespace RalvoVex 
{
	
	public partial class CntGridUsuario : DevExpress.XtraEditors.XtraUserControl, ICntGridUsuario, DraviVex.IControl, IControlResizable, IControlScriptable, IControlArray, DraviVex.IControlFont
	{
		/// <summary>
		/// Settings for one filter field: its value, the object type and the collection. The
		/// properties are plain setters with no checks, so any of them can be null.
		/// </summary>
		protected class ConfCampoFiltro
		{
			public DraviVex.Valor Valor { get; set; }
			public String TipoObjeto { get; set; }
			public String Coleccion { get; set; }

		}
		/// <summary>
		/// Obtiene o establece el índice de la pestaña.
		/// </summary>
		int DraviVex.IControl.TabIndex { get => this.TabIndex; set => this.TabIndex = value; }
		/// <summary>
		/// Obtiene o establece un valor que indica si el control puede obtener el foco a través de la tecla TAB.
		/// </summary>
		bool DraviVex.IControl.TabStop { get => this.TabStop; set => this.TabStop = value; }
		/// <summary>
		/// Obtiene o establece el control primario que contiene a este control.
		/// </summary>
		Control DraviVex.IControl.Parent { get => this.Parent; set => this.Parent = value; }
		/// <summary>
		/// Recupera el formulario que contiene directa o indirectamente el control especificado.
		/// </summary>
		/// <returns></returns>
		System.Windows.Forms.Form DraviVex.IControl.FindForm() => this.FindForm();
		/// <summary>
		/// Lleva el control a la parte superior del orden z del control padre
		/// </summary>
		void DraviVex.IControl.BringToFront() => this.BringToFront();
		/// <summary>
		/// Envía el control a la parte posterior del orden z del control primario
		/// </summary>
		void DraviVex.IControl.SendToBack() => this.SendToBack();
		/// <summary>
		/// Se produce cuando se hace clic en el control. (Heredado de Control)
		/// </summary>
		event EventHandler DraviVex.IControl.Click
		{
			// Each interface event forwards to the matching inherited Control event. A handler
			// added through DraviVex.IControl is the same one the control raises, and it must be
			// removed through either path with the same delegate instance.
			add { this.Click += value; }
			remove { this.Click -= value; }
		}
		/// <summary>
		/// Se produce cuando se hace doble clic en un control. (Heredado de Control)
		/// </summary>
		event EventHandler DraviVex.IControl.DoubleClick
		{
			add { this.DoubleClick += value; }
			remove { this.DoubleClick -= value; }
		}
		/// <summary>
		/// Se produce cuando el control recibe el foco de entrada. (Heredado de Control)
		/// </summary>
		event EventHandler DraviVex.IControl.Enter
		{
			add { this.Enter += value; }
			remove { this.Enter -= value; }
		}
		/// <summary>
		/// Se produce cuando el control pierde el foco de entrada (Heredado de Control)
		/// </summary>
		event EventHandler DraviVex.IControl.Leave
		{
			add { this.Leave += value; }
			remove { this.Leave -= value; }
		}
		/// <summary>
		/// Ocurre cuando el control pierde el foco. (Heredado de Control)
		/// </summary>
		event EventHandler DraviVex.IControl.LostFocus
		{
			add { this.LostFocus += value; }
			remove { this.LostFocus -= value; }
		}
		/// <summary>
		/// Se produce cuando se realiza una pulsación de tecla mientras el control tiene el foco. (Heredado de System.Windows.Forms.Control)
		/// </summary>
		event KeyEventHandler DraviVex.IControl.KeyDown
		{
			add { this.KeyDown += value; }
			remove { this.KeyDown -= value; }
		}
		/// <summary>
		/// Se produce cuando se realiza una pulsación de tecla mientras el control tiene el foco. (Heredado de System.Windows.Forms.Control)
		/// </summary>
		event KeyPressEventHandler DraviVex.IControl.KeyPress
		{
			add { this.KeyPress += value; }
			remove { this.KeyPress -= value; }
		}
		/// <summary>
		/// Se produce cuando se suelta una tecla mientras el control tiene el foco. (Heredado de System.Windows.Forms.Control)
		/// </summary>
		event KeyEventHandler DraviVex.IControl.KeyUp
		{
			add { this.KeyUp += value; }
			remove { this.KeyUp -= value; }
		}
		/// <summary>
		/// Se produce cuando se realiza una pulsación  de cualquier botón. (Heredado de System.Windows.Forms.Control)
		/// </summary>
		event MouseEventHandler DraviVex.IControl.MouseDown
		{
			add { this.MouseDown += value; }
			remove { this.MouseDown -= value; }
		}
		/// <summary>
		/// Se produce cuando el cursor del mouse se desplaza sobre el control. (Heredado de System.Windows.Forms.Control)
		/// </summary>
		event MouseEventHandler DraviVex.IControl.MouseMove
		{
			add { this.MouseMove += value; }
			remove { this.MouseMove -= value; }
		}
		/// <summary>
		/// Se produce cuando se suelta un botón del mouse sobre el control. (Heredado de System.Windows.Forms.Control)
		/// </summary>
		event MouseEventHandler DraviVex.IControl.MouseUp
		{
			add { this.MouseUp += value; }
			remove { this.MouseUp -= value; }
		}
		/// <summary>
		/// Se produce cuando cambia el tamaño del control
		/// </summary>
		event EventHandler DraviVex.IControl.Resize
		{
			// Subscribers added here also run when the control is resized through
			// IControlResizable or by its parent's layout, since they all go through the one
			// Resize event.
			add { this.Resize += value; }
			remove { this.Resize -= value; }
		}
		/// <summary>
		/// Activa el control (Heredado de System.Windows.Forms.Control)
		/// </summary>
		void DraviVex.IControl.Select() => this.Select();
		/// <summary>
		/// Runs after the focus has moved and selects the newly focused row, so the focused row
		/// always ends up selected as well. Only this method adds to the selection, so focus
		/// changes keep it following the focused row.
		/// </summary>
		void OnFocusedRowChanged(object x, DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventArgs y)
		{
			// The handle comes from the event as given, with no check that it points to a data
			// row.
			this.gridView.SelectRow(y.FocusedRowHandle);
		}
		/// <summary>
		/// Runs before the focus moves and unselects the row handle carried by the event. Together
		/// with OnFocusedRowChanged this keeps the selection tied to focus, and the order matters:
		/// unselect while changing, select once changed.
		/// </summary>
		void OnFocusedRowChanging(object x, DevExpress.XtraGrid.Views.Base.FocusedRowChangingEventArgs y)
		{
			this.gridView.UnselectRow(y.PrevFocusedRowHandle);
		}
    }
}
