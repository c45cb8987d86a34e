using RalvoVex;
using TorvoDex;
using DraviVex;
using System;
using System.Windows.Forms;

namespace JalsaVel {
	#region Eventos PropertyChange+Interface
	/// <summary>
	/// Cancel is the only member and is settable, so it is the only way a handler can answer back.
	/// </summary>
	public class IFormularioBeforeCloseEventArgs : EventArgs {

		private bool aCancel;
		public bool Cancel {
			get { return aCancel; }
			set { aCancel = value; }
		}

		public IFormularioBeforeCloseEventArgs(				bool cCancel)
		{
			Cancel = cCancel;
		}

	}
	#endregion

	#region Eventos PropertyChange+Interface
	/// <summary>
	/// The form is settable, so a handler may supply or replace it; a null given to the constructor
	/// is kept.
	/// </summary>
	public class IFormularioGetFormEventArgs : EventArgs {

		private IForm _aForm;
		public IForm aForm {
			get { return _aForm; }
			set { _aForm = value; }
		}

		public IFormularioGetFormEventArgs(				IForm caForm)
		{
			aForm = caForm;
		}
	}
	#endregion

    /// <summary>
    /// Argumentos propios de la clase para usarse en eventos del tipo 'GrdButtonClick'
    /// </summary>
    public class GrdButtonClickEventArgs : EventArgs {
        
        /// <summary>
        /// Both members are readonly and set only in the constructor; handlers can read them but
        /// not change them.
        /// </summary>
        private readonly int aColIndex;
        public int ColIndex {
            get { return aColIndex; }
        }
        
        private readonly ICntGridUsuario aGrid;
        public ICntGridUsuario AGrid {
            get { return aGrid; }
        }
        
        /// <summary>
        /// Constructor de los Parámetros a acompañar al evento 'GrdButtonClick'
        /// </summary>
        /// <param name="colindex">.Columna en que se ha producido la pulsación de un botón</param>
        /// <param name="grid">.Grid del mantenimiento en el que se ha producido el cambio</param>
        public GrdButtonClickEventArgs(		ICntGridUsuario grid,		int colindex)
        {
            // The constructor takes the grid before the column index, the reverse of the member
            // order.
            this.aGrid = grid;
            this.aColIndex = colindex;
        }
        
    }
    
    #region Eventos PropertyChange+Grid
    /// <summary>
    /// Argumentos propios de la clase para usarse en eventos del tipo 'GrdAfterColUpdate'
    /// </summary>
    public class GrdAfterColUpdateEventArgs : EventArgs {
        
        private readonly int aColIndex;
        public int ColIndex {
            get { return aColIndex; }
        }
        
        private readonly int aGridIndex;
        public int GridIndex {
            get { return aGridIndex; }
        }
        
        /// <summary>
        /// Constructor de los Parámetros a acompañar al evento 'GrdAfterColUpdate'
        /// </summary>
        /// <param name="gridindex">.Grid en que se ha producido el evento en caso de tratarse de un mantenimiento con gráfico y tabla de líneas</param>
        /// <param name="colindex">.Columna de la tabla o grid (columna #) donde ha cambiado el valor</param>
        public GrdAfterColUpdateEventArgs(        int gridindex,        int colindex)
        {
            // Both parameters are int, so swapping grid and column at a call site still compiles
            // and goes unnoticed.
            this.aGridIndex = gridindex;
            this.aColIndex = colindex;
        }
        
    }
    #endregion

	#region Eventos BeforeEdit+Grid
	
    /// <summary>
    /// Argumentos propios de la clase para usarse en eventos del tipo 'GrdBeforeColEdit'
    /// </summary>
    public class GrdBeforeColEditEventArgs : EventArgs {
        
        private readonly int aColIndex;
        public int ColIndex {
            get { return aColIndex; }
        }
        
        /// <summary>
        /// KeyAscii is readonly; a handler cannot change the key, only act on Cancel.
        /// </summary>
        private readonly int aKeyAscii;
        public int KeyAscii {
            get { return aKeyAscii; }
        }
        
        /// <summary>
        /// Cancel is an int here, not a bool as in IFormularioBeforeCloseEventArgs; this class
        /// stores whatever number is assigned and gives it no meaning.
        /// </summary>
        private int aCancel;
        public int Cancel {
            get { return aCancel; }
            set { aCancel = value; }
        }
        
        private readonly int aGridIndex;
        public int GridIndex {
            get { return aGridIndex; }
        }
        
        /// <summary>
        /// Constructor de los Parámetros a acompañar al evento 'GrdBeforeColEdit'
        /// </summary>
        /// <param name="gridindex">.Grid en que se ha producido el evento en caso de tratarse de un mantenimiento con gráfico y tabla de líneas</param>
        /// <param name="colindex">.Columna de la tabla o grid (columna #) donde ha cambiado el valor</param>
        /// <param name="keyascii">.Valor asciiKEY de lo que se desea cambiar</param>
        /// <param name="cancel">.Cancela los posibles cambios a la modificación por parte del código que lanza el evento</param>
        /// <remarks>Evento COMPLETO, contiene los 4 argumentos en lugar del típico 1 argumento y el XXXEventArgs</remarks>
        public GrdBeforeColEditEventArgs(        int gridindex,        int colindex,        Valor keyascii,        int cancel)
        {
            this.aGridIndex = gridindex;
            this.aColIndex = colindex;
            // Uses the explicit conversion defined by Valor; the int is taken once here, so later
            // changes to that Valor never reach KeyAscii, and any failure of the conversion
            // happens during construction.
            this.aKeyAscii = (int)keyascii;
            Cancel = cancel;
        }
        
    }
    
	#endregion
	
	#region Eventos BeforeUpdate+Grid
	/// <summary>
	/// Argumentos propios de la clase para usarse en eventos del tipo 'GrdBeforeColUpdate'
	/// </summary>
	public class GrdBeforeColUpdateEventArgs : EventArgs {
        
        private readonly int aGridIndex;
        public int GridIndex {
            get { return aGridIndex; }
        }

        private readonly int aColIndex;
        public int ColIndex {
            get { return aColIndex; }
        }

        /// <summary>
        /// Readonly, so only Cancel can be set; a handler cannot swap the old value.
        /// </summary>
        private readonly Valor aOldValue;
        public Valor OldValue {
            get { return aOldValue; }
        }
        
        private int aCancel;
        public int Cancel {
            get { return aCancel; }
            set { aCancel = value; }
        }

        /// <summary>
        /// Constructor de los Parámetros a acompañar al evento 'GrdBeforeColUpdate'
        /// </summary>
        /// <param name="gridindex">.Grid en que se ha producido el evento en caso de tratarse de un mantenimiento con gráfico y tabla de líneas</param>
        /// <param name="colindex">.Columna de la tabla o grid (columna #) donde ha cambiado el valor</param>
        /// <param name="oldvalue">.Valor que había entes de producirse la modificación</param>
        /// <param name="cancel">.Cancela los posibles cambios a la modificación por parte del código que lanza el evento</param>
        /// <remarks>Evento COMPLETO, contiene los 4 argumentos en lugar del típico 1 argumento y el XXXEventArgs</remarks>
        public GrdBeforeColUpdateEventArgs(        int gridindex,        int colindex,        Valor oldvalue,        int cancel)
        {
            this.aGridIndex = gridindex;
            this.aColIndex = colindex;
            aOldValue = oldvalue;
            Cancel = cancel;
        }
        
	}
	#endregion
	
	#region Eventos PropertyChange+Grid
	/// <summary>
	/// Argumentos propios de la clase para usarse en eventos del tipo 'GrdRowColChange'
	/// </summary>
	public class GrdRowColChangeEventArgs : EventArgs {
        
        /// <summary>
        /// LastRow is a Valor while LastCol is a plain int.
        /// </summary>
        private readonly Valor aLastRow;
        public Valor LastRow {
            get { return aLastRow; }
        }

        private readonly int aLastCol;
        public int LastCol {
            get { return aLastCol; }
        }

        private readonly int aGridIndex;
        public int GridIndex {
            get { return aGridIndex; }
        }

        /// <summary>
        /// Constructor de los Parámetros a acompañar al evento 'GrdRowColChange'
        /// </summary>
        /// <param name="gridindex">.Grid en que se ha producido el evento en caso de tratarse de un mantenimiento con gráfico y tabla de líneas</param>
        /// <param name="lastrow">.Línea anterior en la que se encontraba la colección</param>
        /// <param name="lastcol">.Columna anterior en la que se encontraba la colección</param>
        public GrdRowColChangeEventArgs(        int gridindex,        Valor lastrow,        int lastcol)
        {
            // Order is grid, row, column; row and column have different types, so those two cannot
            // be swapped by mistake.
            this.aGridIndex = gridindex;
            this.aLastRow = lastrow;
            this.aLastCol = lastcol;
        }
        
	}
	#endregion
	
	#region Eventos KeyPress+Grid
	
    /// <summary>
    /// Argumentos propios de la clase para usarse en eventos del tipo 'GrdKeyDown'
    /// </summary>
    public class GrdKeyDownEventArgs : EventArgs {
        
        private readonly int aGridIndex;
        public int GridIndex {
            get { return aGridIndex; }
        }
        
        private readonly int aKeyCode;
        public int KeyCode {
            get { return aKeyCode; }
        }

        /// <summary>
        /// Holds the modifier code as passed; this class does not combine it with KeyCode.
        /// </summary>
        private readonly int aShift;
        public int Shift {
            get { return aShift; }
        }
        
        /// <summary>
        /// Constructor de los Parámetros a acompañar al evento 'GrdKeyDown'
        /// </summary>
        /// <param name="gridindex">.Grid en que se ha producido el evento en caso de tratarse de un mantenimiento con gráfico y tabla de líneas</param>
        /// <param name="keycode">.Código de la tecla pulsada</param>
        /// <param name="shift">.Código seguido de SHIFT, CTRL o ALT en caso de haber pulsado la tecla junto con alguno de los otros botones de función</param>
        public GrdKeyDownEventArgs(        int gridindex,        int keycode,        int shift)
        {
            // All three parameters are int, so passing them in the wrong order still compiles.
            this.aGridIndex = gridindex;
            this.aKeyCode = keycode;
            this.aShift = shift;
        }
        
	}
	#endregion
	
 #region Eventos FetchRowStyle+Grid

    /// <summary>
    /// Argumentos propios de la clase para usarse en eventos del tipo 'GrdFetchCellStyle'
    /// </summary>
    public class GrdFetchCellStyleEventArgs : EventArgs {
        
        private readonly int aGridIndex;
        public int GridIndex {
            get { return aGridIndex; }
        }

        private readonly int aCondition;
        public int Condition {
            get { return aCondition; }
        }

        private readonly int aSplit;
        public int Split {
            get { return aSplit; }
        }

        private readonly Valor aBookmark;
        public Valor Bookmark {
            get { return aBookmark; }
        }

        private readonly int aCol;
        public int Col {
            get { return aCol; }
        }

        /// <summary>
        /// The member is readonly, but the IStyleDisp object it refers to is shared, so changes a
        /// handler makes on that object are seen by whoever else holds it.
        /// </summary>
        private readonly IStyleDisp aCellStyle;
        public IStyleDisp CellStyle {
            get { return aCellStyle; }
        }
        
        /// <summary>
        /// Constructor de los Parámetros a acompañar al evento 'GrdFetchCellStyle'
        /// </summary>
        /// <param name="gridindex">.Grid en que se ha producido el evento en caso de tratarse de un mantenimiento con gráfico y tabla de líneas</param>
        /// <param name="condition">.No utilizado</param>
        /// <param name="split">.No utilizado</param>
        /// <param name="bookmark">.No utilizado</param>
        /// <param name="col">.Columna de la tabla o grid (columna #) donde ha cambiado el valor</param>
        /// <param name="cellstyle">.Estilo que se aplica a la celda seleccionada</param>
        /// <remarks>Evento COMPLETO, contiene los 6 argumentos en lugar del típico 1 argumento y el XXXEventArgs</remarks>
        public GrdFetchCellStyleEventArgs(        int gridindex,        int condition,        int split,        Valor bookmark,        int col,        IStyleDisp cellstyle)
        {
            // Six parameters, four of them int; the order gridindex, condition, split, bookmark,
            // col, cellstyle must be kept at every call, since a swap among the ints compiles.
            this.aGridIndex = gridindex;
            this.aCondition = condition;
            this.aSplit = split;
            this.aBookmark = bookmark;
            this.aCol = col;
            this.aCellStyle = cellstyle;
        }
        
    }
    #endregion
	
	#region Eventos MenuClick+Mantenimiento
	
    /// <summary>
    /// Argumentos propios de la clase para usarse en eventos de tipo 'IMantenimientoMenuClick'
    /// </summary>
    public class IMantenimientoMenuClickEventArgs : EventArgs {
        
        /// <summary>
        /// Both members are readonly; the handler learns which tool was clicked and in which grid
        /// but cannot alter either.
        /// </summary>
        private readonly IAhoraTool aMenu;
        public IAhoraTool AMenu {
            get { return aMenu; }
        }
        
        private readonly int aGridIndex;
        public int GridIndex {
            get { return aGridIndex; }
        }
        
        /// <summary>
        /// Constructor de los Parámetros acompañar al evento 'IMantenimiento_MenuClick'
        /// </summary>
        /// <param name="gridindex">.Grid en que se ha producido el evento en caso de tratarse de un mantenimiento con gráfico y tabla de líneas</param>
        /// <param name="amenu">.Menú que ha lanzado el evento</param>
        public IMantenimientoMenuClickEventArgs(        int gridindex,        IAhoraTool amenu)
        {
            this.aGridIndex = gridindex;
            this.aMenu = amenu;
        }
        
	}
	#endregion
	
	#region Eventos PropertyChange+Interface
	public class BotonPulsadoEventArgs : EventArgs {

		private readonly IAhoraTool aTool;
		/// <summary>
		/// Unlike IMantenimientoMenuClickEventArgs, no grid index comes with the tool.
		/// </summary>
		public IAhoraTool Tool {
			get { return aTool; }
		}

		/// <summary>
		/// The constructor overwrites this initializer, so the cancel argument alone sets the
		/// starting value.
		/// </summary>
		private bool aCancel = false;
		public bool ACancel {
			get { return aCancel; }
			set { aCancel = value; }
		}

		public BotonPulsadoEventArgs(			IAhoraTool tool,			bool cancel)
		{
			aTool = tool;
			ACancel = cancel;
		}

	}
	#endregion
	
	#region Eventos PropertyChange+Grid
    /// <summary>
    /// Argumentos propios de la clase para usarse en eventos del tipo 'GrdPropiedadValor'
    /// </summary>
    public class GrdPropiedadValorEventArgs : EventArgs {
        
        
        /// <summary>
        /// Only AValor is settable; a handler may replace the value but not the property name,
        /// array or row.
        /// </summary>
        private readonly string aAPropiedad;
        public string APropiedad {
            get { return aAPropiedad; }
        }
        
        private Valor aValor;
        public Valor AValor {
            get { return aValor; }
            set { aValor = value; }
        }
        
        /// <summary>
        /// Held by reference; readonly only stops replacing the array, not calling members on it.
        /// </summary>
        private readonly IXArrayDB aAArray;
        public IXArrayDB AArray {
            get { return aAArray; }
        }
        
        /// <summary>
        /// A line within AArray; nothing here checks that it is in range.
        /// </summary>
        private readonly int aARow;
        public int ARow {
            get { return aARow; }
        }

        private readonly int aGridIndex;
        public int GridIndex {
            get { return aGridIndex; }
        }

        /// <summary>
        /// Constructor de los Parámetros a acompañar al evento 'GrdPropiedadValor'
        /// </summary>
        /// <param name="gridindex">.Grid en que se ha producido el evento en caso de tratarse de un mantenimiento con gráfico y tabla de líneas</param>
        /// <param name="apropiedad">.Datos a valorar</param>
        /// <param name="avalor">.Parámetros a acompañar al evento 'GrdPropiedadValor'</param>
        /// <param name="aarray">.Colección de variables que contiene toda la información del mantenimiento en memoria</param>
        /// <param name="arow">.Línea a la que pertenece la variable modificada</param>
        public GrdPropiedadValorEventArgs(        int gridindex,        string apropiedad,        Valor avalor,        IXArrayDB aarray,        int arow)
        {
            this.aGridIndex = gridindex;
            this.aAPropiedad = apropiedad;
            AValor = avalor;
            this.aAArray = aarray;
            this.aARow = arow;
        }
        
	}
	#endregion
}
