using System;
using DraviVex;
using TorvoDex;

namespace AhoraProduccion
{
	#region Eventos PropertyChange+Objeto

	/// <summary>
	/// Parámetros a acompañar al evento PorcentajeCalculo
	/// </summary>
	public class EsquemaPorcentajeCalculoEventArgs : EventArgs
	{
        /// <summary>
        /// Stored as given with no bounds check, so negative values or values above 100 pass
        /// through unchanged.
        /// </summary>
        private int _aPorcentaje;
		public int aPorcentaje {
            get { return _aPorcentaje; }
            set { _aPorcentaje = value; }
        }

        /// <summary>
        /// Constructor de los Parámetros a acompañar al evento 'PorcentajeCalculo'
        /// </summary>
        public EsquemaPorcentajeCalculoEventArgs(        int caPorcentaje)
		{
			aPorcentaje = caPorcentaje;
		}
	}
	#endregion

	#region Eventos PropertyChange+Objeto

	/// <summary>
	/// Parámetros a acompañar al evento FaseFieldChange
	/// </summary>
	public class Esquema_FaseFieldChangeEventArgs : EventArgs
	{
		/// <summary>
		/// Identificador del elemento al que se le obliga a actualizar un valor
		/// </summary>
		private int _aIdElemento;
		/// <summary>
		/// All three members are settable, so one handler can change the target or the value before
		/// the next handler sees the same arguments.
		/// </summary>
		public int aIdElemento {
			get { return _aIdElemento; }
			set { _aIdElemento = value; }
		}

        /// <summary>
        /// Campo en el que se obliga a cambiar el valor
        /// </summary>
        private string _aField;
		public string aField {
			get { return _aField; }
			set { _aField = value; }
		}

        /// <summary>
        /// Valor a cambiar
        /// </summary>
        private Valor _aValue;
		public Valor aValue {
			get { return _aValue; }
			set { _aValue = value; }
		}

        /// <summary>
        /// Constructor de los Parámetros a acompañar al evento 'FaseFieldChange'
        /// </summary>
        public Esquema_FaseFieldChangeEventArgs(        int caIdElemento,        string caField,        Valor caValue)
		{
			aIdElemento = caIdElemento;
			aField = caField;
			aValue = caValue;
		}
	}
    
	#endregion

	#region Eventos PropertyChange+Objeto

	/// <summary>
	/// Parámetros a acompañar al evento FaseParameterChange
	/// </summary>
	public class Esquema_FaseParameterChangeEventArgs : EventArgs
	{
		/// <summary>
		/// Unlike the field-change arguments, no element id is carried here; the parameter name
		/// alone identifies what changes.
		/// </summary>
		private string _aParameter;
		public string aParameter {
			get { return _aParameter; }
			set { _aParameter = value; }
		}

		private Valor _aValue;
		public Valor aValue {
			get { return _aValue; }
			set { _aValue = value; }
		}

        /// <summary>
        /// Constructor de los Parámetros a acompañar al evento 'FaseParameterChange'
        /// </summary>
        public Esquema_FaseParameterChangeEventArgs(        string caParameter,        Valor caValue)
		{
			aParameter = caParameter;
			aValue = caValue;
		}
	}

	#endregion

	#region Eventos PropertyChange+Objeto

	/// <summary>
	/// Parámetros a acompañar al evento PorcentajeMercancia_Calculo
	/// </summary>
	public class Esquema_FasePorcentajeCalculoEventArgs : EventArgs
	{
        /// <summary>
        /// Same shape as EsquemaPorcentajeCalculoEventArgs but a separate type, so one cannot be
        /// passed where the other is expected; no bounds check either.
        /// </summary>
        private int _aPorcentaje;
		public int aPorcentaje {
            get { return _aPorcentaje; }
            set { _aPorcentaje = value; }
        }

        /// <summary>
        /// Constructor de los Parámetros a acompañar al evento 'FasePorcentajeCalculo'
        /// </summary>
        public Esquema_FasePorcentajeCalculoEventArgs(        int caPorcentaje)
		{
			aPorcentaje = caPorcentaje;
		}
	}
    
	#endregion

	#region Eventos PropertyChange+Objeto
	/// <summary>
	/// Argumentos propios de la clase para usarse en eventos de tipo 'Repaint'
	/// </summary>
	public class FaseRepaintEventArgs : EventArgs
	{
		
		/// <summary>
		/// aChilds and aChildren are set independently; nothing here requires aChildren to be
		/// present when aChilds is true, or empty when it is false.
		/// </summary>
		private bool _aChilds;
		public bool aChilds {
			get { return _aChilds; }
			set { _aChilds = value; }
		}
		
		/// <summary>
		/// The collection is held by reference, so changes made through it are seen by everyone
		/// holding the same instance.
		/// </summary>
		private IColecciones _aChildren;
		public IColecciones aChildren {
			get { return _aChildren; }
			set { _aChildren = value; }
		}
		
		
		/// <summary>
		/// Constructor de los Parámetros a acompañar al evento 'Fase_Repaint'
		/// </summary>
		/// <param name="caChilds">.Si es cierto, se deberán recalcular los valores de los hijos del elemento desde el que surge el evento y hacia abajo a pesar de no cambiar nada</param>
		public FaseRepaintEventArgs(		bool caChilds,		IColecciones caChildren)
		{
			aChilds = caChilds;
			aChildren = caChildren;
		}

	}
	#endregion

	#region Eventos PropertyChange+Texto
	/// <summary>
	/// Argumentos propios de la clase para usarse en eventos de tipo 'NuevoEscandallo'
	/// </summary>
	public class FaseNuevoEscandalloEventArgs : EventArgs
	{
		
		/// <summary>
		/// The article id is a string while the phase id is an int; the constructor takes the
		/// article first, then the phase.
		/// </summary>
		private string _aIdArticulo;
		public string aIdArticulo {
			get { return _aIdArticulo; }
			set { _aIdArticulo = value; }
		}
		
		private int _aIdFase;
		public int aIdFase {
			get { return _aIdFase; }
			set { _aIdFase = value; }
		}
		
		
		/// <summary>
		/// Constructor de los Parámetros a acompañar al evento 'Fase_NuevoEscandallo'
		/// </summary>
		/// <param name="caIdArticulo">.Identificador del Artículo donde se desencadena el evento</param>
		/// <param name="caIdFase">.Identificador de la Fase del Artículo donde se desencadena el evento</param>
		public FaseNuevoEscandalloEventArgs(		string caIdArticulo,		int caIdFase)
		{
			aIdArticulo = caIdArticulo;
			aIdFase = caIdFase;
		}

	}
	#endregion

	#region Eventos PropertyChange+Texto
	/// <summary>
	/// Argumentos propios de la clase para usarse en eventos de tipo 'NuevaFase'
	/// </summary>
	public class FaseNuevaFaseEventArgs : EventArgs
	{
		
		private int _aIdFase;
		public int aIdFase {
			get { return _aIdFase; }
			set { _aIdFase = value; }
		}
		
		
		/// <summary>
		/// Constructor de los Parámetros a acompañar al evento 'Fase_NuevaFase'
		/// </summary>
		/// <param name="caIdFase">.Identificador de la Fase del Artículo donde se desencadena el evento</param>
		public FaseNuevaFaseEventArgs(		int caIdFase)
		{
			aIdFase = caIdFase;
		}

	}
	#endregion

	#region Eventos PropertyChange+Texto
	/// <summary>
	/// Argumentos propios de la clase para usarse en eventos de tipo 'EliminaEscandallo'
	/// </summary>
	public class FaseEliminaEscandalloEventArgs : EventArgs
	{
		
		/// <summary>
		/// Same members and constructor order as FaseNuevoEscandalloEventArgs, but a distinct type,
		/// so the two are not interchangeable.
		/// </summary>
		private string _aIdArticulo;
		public string aIdArticulo {
			get { return _aIdArticulo; }
			set { _aIdArticulo = value; }
		}
		
		private int _aIdFase;
		public int aIdFase {
			get { return _aIdFase; }
			set { _aIdFase = value; }
		}
		
		
		/// <summary>
		/// Constructor de los Parámetros a acompañar al evento 'Fase_EliminaEscandallo'
		/// </summary>
		/// <param name="caIdArticulo">.Identificador del Artículo donde se desencadena el evento</param>
		/// <param name="caIdFase">.Identificador de la Fase del Artículo donde se desencadena el evento</param>
		public FaseEliminaEscandalloEventArgs(
			string caIdArticulo, 
			int caIdFase)
		{
			aIdArticulo = caIdArticulo;
			aIdFase = caIdFase;
		}
	}
	#endregion
	
    public class Produccion_Partes_TipoPropertyChangeEventArgs : EventArgs
	{
        /// <summary>
        /// Carries the ICampoClave object itself rather than a property name string, as the stock
        /// movement arguments use; stored as given, null included.
        /// </summary>
        private ICampoClave _aPropiedad;
		public ICampoClave aPropiedad {
            get { return _aPropiedad; }
            set { _aPropiedad = value; }
        }

        /// <summary>
        /// Constructor de los Parámetros a acompañar al evento 'Produccion_Partes_TipoPropertyChange'
        /// </summary>
        public Produccion_Partes_TipoPropertyChangeEventArgs(        ICampoClave caPropiedad)
		{
			aPropiedad = caPropiedad;
		}
	}
}
