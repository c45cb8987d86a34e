/*
 * Combines several ComboUsuario controls, laid side by side, into one control. Key 0 is the
 * principal combo, whose properties and events the outer control exposes; AgregaCombo adds the
 * others. When any combo is updated, its value is pushed into every combo. ActualizaDependientes
 * then recomputes the other combos: descriptions with parameters are rewritten and reloaded, and
 * substitution texts with parameters are evaluated through the connection and assigned, which can
 * set off further updates. SustituyeParametros and DameValorFormateado fill each parameter with
 * the text of the combo it refers to, formatted for that combo's column type, while ColocaCombos
 * places the combos left to right and stretches one of them to fill the remaining width.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using DraviVex;
using TorvoDex;
using RalvoVex;

namespace RalvoVex
{
	public class ComboUsuarioMult : DevExpress.XtraEditors.XtraUserControl, IComboUsuarioMult, IControlEnlazable, DraviVex.IControl, IControlTraducible, DraviVex.IControlFont, IControlArray, IControlScriptable
	{
		/// <summary>
		/// Service fields are set only when a service locator exists at construction; otherwise
		/// they stay null, and any evaluated substitution would then fail at the connection call.
		/// </summary>
		private readonly IConexion conexion;
		private readonly ITracer tracer;
		private readonly IObjetos objetos;

		public event EventHandler AfterUpdate;
		public event IComboUsuarioMult.ComboUsuarioMultNotInListEventHandler NotInList;
		public event IControlEnlazable.BeforeUpdateEventHandler BeforeUpdate;
		public event IComboUsuarioMult.MuestraObjetoEventHandler MuestraObjeto;
		public event IControlEnlazable.CaptionClickEventHandler CaptionClick;
		/// <summary>
		/// Combos keyed by position, with key 0 the principal; AgregaCombo keeps the keys
		/// contiguous from 0, and every loop here reads combos[i] for i below Count, so that layout
		/// must hold.
		/// </summary>
		private readonly Dictionary<int, ComboUsuario> combos = new Dictionary<int, ComboUsuario>();
		/// <summary>
		/// Only descriptions that contain '@' are stored here, per combo index; descriptions
		/// without parameters are never recomputed.
		/// </summary>
		private readonly Dictionary<int, string> descripciones = new Dictionary<int, string>();
		/// <summary>
		/// Substitution text per combo index, evaluated by ActualizaDependientes to produce that
		/// combo's value when another combo changes.
		/// </summary>
		private readonly Dictionary<int, string> sustituciones = new Dictionary<int, string>();
		/// <summary>
		/// Declared here, so it hides the base Resize; the base event is handled in
		/// InitializeComponent, and this one is raised only after ColocaCombos has laid the combos
		/// out.
		/// </summary>
		public event EventHandler Resize;
		/// <summary>
		/// Index of the combo that absorbs the leftover width in ColocaCombos; -1 means the last
		/// combo.
		/// </summary>
		private int columnaEscalada;
		private int captionIdRecurso;
		/// <summary>
		/// Copied into every combo each time Recargar runs.
		/// </summary>
		private bool fuerzaInicializacionEnRecarga = false;
		private System.ComponentModel.IContainer components;
		private ComboUsuario comboPrincipal;
		/// <summary>
		/// InitializeComponent must run first because InicializaCombos adds the comboPrincipal it
		/// creates.
		/// </summary>
		public ComboUsuarioMult()
		{
			InitializeComponent();
			DraviVex.GalmeTix locator;
			locator = DraviVex.GalmeTix.Current;
			if (locator != null)
			{
				conexion = locator.GetService<IConexion>();
				tracer = locator.GetService<ITracer>();
				objetos = locator.GetService<IObjetos>();
			}
			InicializaCombos();
		}
		/// <summary>
		/// Registers the principal under key 0 and makes it the only child control. Clear relies on
		/// this to reset the control.
		/// </summary>
		private void InicializaCombos()
		{
			combos.Add(0, comboPrincipal);
			// Resets scaling to the last combo, so any index set earlier does not outlive a Clear.
			ColumnaEscalada = -1;
			bool hayControles;
			hayControles = Controls.Count > 0;
			if (hayControles)
			{
				Controls.Clear();
			}
			Controls.Add(combos[0]);
			// Both the constructor and Clear reach this with the same comboPrincipal, so
			// SuscribeEventos must tolerate being called twice on one combo.
			SuscribeEventos(combos[0]);
		}
		/// <summary>
		/// Drops every added combo, leaving only the principal at key 0.
		/// </summary>
		public void Clear()
		{
			combos.Clear();
			InicializaCombos();
		}
		/// <summary>
		/// Each handler is removed before it is added, so repeated calls on the same combo leave
		/// exactly one subscription per event instead of firing handlers twice.
		/// </summary>
		private void SuscribeEventos(ComboUsuario combo)
		{
			combo.AfterUpdate -= Combo_AfterUpdate;
			combo.NotInList -= Combo_NotInList;
			combo.BeforeUpdate -= Combo_BeforeUpdate;
			combo.MuestraObjeto -= Combo_MuestraObjeto;
			combo.CaptionClick -= Combo_CaptionClick;
			combo.Click -= new EventHandler(Combo_Click);
			combo.DoubleClick -= new EventHandler(Combo_DoubleClick);
			combo.AfterUpdate += Combo_AfterUpdate;
			combo.NotInList += Combo_NotInList;
			combo.BeforeUpdate += Combo_BeforeUpdate;
			combo.MuestraObjeto += Combo_MuestraObjeto;
			combo.CaptionClick += Combo_CaptionClick;
			combo.Click += new EventHandler(Combo_Click);
			combo.DoubleClick += new EventHandler(Combo_DoubleClick);
		}
		/// <summary>
		/// Central update handler, reached both from user edits on any combo and from
		/// ActualizaDependientes when a dependent combo receives a new value.
		/// </summary>
		private void Combo_AfterUpdate(object sender, EventArgs e)
		{
			ComboUsuario combo;
			combo = sender as ComboUsuario;
			if (combo == null)
			{
				return;
			}
			// Pushes the sender's value into all combos, the sender included, before dependents
			// are recomputed.
			Inicializa = combo.ValorCombo;
			bool textoVacio;
			textoVacio = combo.Text.ToString().Length == 0;
			// With an empty text on the sender, the other combos get their Text set to a fixed
			// value and no dependent is recomputed; otherwise the change propagates.
			if (textoVacio)
			{
				int i;
				i = 0;
				for (; i < combos.Count; i++)
				{
					if (i != combo.indiceEnMult)
					{
						combos[i].Text = (Valor)aou.atu.c();
					}
				}
			}
			else
			{
				// May call back into this handler for dependents whose value changes, so a chain
				// of combos updates in cascade until values stop changing.
				ActualizaDependientes(combo.indiceEnMult);
			}
			// Raised once for each combo handled, so a cascade raises this event several times.
			AfterUpdate?.Invoke(this, e);
		}
		/// <summary>
		/// Only the principal's NotInList reaches subscribers, and the sender passed on is the
		/// inner combo, not this control.
		/// </summary>
		private void Combo_NotInList(object sender, NotInListEventArgs e)
		{
			ComboUsuario combo;
			combo = sender as ComboUsuario;
			if (combo == null)
			{
				return;
			}
			bool esPrincipal;
			esPrincipal = combo.indiceEnMult == 0;
			if (esPrincipal)
			{
				NotInList?.Invoke(combo, e);
			}
		}
		private void Combo_BeforeUpdate(object sender, BeforeUpdateEventArgs e)
		{
			ComboUsuario combo;
			combo = sender as ComboUsuario;
			if (combo == null)
			{
				return;
			}
			bool esPrincipal;
			esPrincipal = combo.indiceEnMult == 0;
			if (esPrincipal)
			{
				BeforeUpdate?.Invoke(combo, e);
			}
		}
		/// <summary>
		/// Builds new event args from the principal combo; the original event args are not passed
		/// on.
		/// </summary>
		private void Combo_MuestraObjeto(object sender, MuestraObjetoEventArgs e)
		{
			ComboUsuario combo;
			combo = sender as ComboUsuario;
			if (combo == null)
			{
				return;
			}
			bool esPrincipal;
			esPrincipal = combo.indiceEnMult == 0;
			if (esPrincipal)
			{
				MuestraObjetoComboUsuarioMultEventArgs args;
				args = new MuestraObjetoComboUsuarioMultEventArgs();
				// Always 0 here, because only the principal gets this far.
				args.AComboIndex = combo.indiceEnMult;
				args.AObj = combo.objetoAsociado;
				MuestraObjeto?.Invoke(combo, args);
			}
		}
		private void Combo_CaptionClick(object sender, CaptionClickEventArgs e)
		{
			ComboUsuario combo;
			combo = sender as ComboUsuario;
			if (combo == null)
			{
				return;
			}
			bool esPrincipal;
			esPrincipal = combo.indiceEnMult == 0;
			if (esPrincipal)
			{
				CaptionClick?.Invoke(combo, e);
			}
		}
		/// <summary>
		/// Click and DoubleClick from any combo are re-raised as this control's own events,
		/// reaching handlers attached through the IControl event accessors.
		/// </summary>
		private void Combo_Click(object sender, EventArgs e)
		{
			OnClick(e);
		}
		private void Combo_DoubleClick(object sender, EventArgs e)
		{
			OnDoubleClick(e);
		}
		/// <summary>
		/// Recomputes every combo except the one at indiceOrigen. First it refreshes its
		/// parameterized description, then it evaluates its substitution.
		/// </summary>
		private void ActualizaDependientes(int indiceOrigen)
		{
			string texto;
			texto = aou.atu.c();
			for (int i = 0; i < combos.Count; i++)
			{
				bool esOtro;
				esOtro = i != indiceOrigen;
				if (esOtro)
				{
					bool tieneDescripcion;
					tieneDescripcion = descripciones.ContainsKey(i);
					if (tieneDescripcion)
					{
						bool descripcionNoNula;
						descripcionNoNula = descripciones[i] != null;
						if (descripcionNoNula)
						{
							bool descripcionConTexto;
							descripcionConTexto = descripciones[i].Length > 0;
							if (descripcionConTexto)
							{
								bool descripcionConParametros;
								// Descriptions are substituted without evaluation: the parameters
								// are filled into the text, which then becomes the combo's new
								// Descripcion.
								descripcionConParametros = descripciones[i].Contains('@');
								if (descripcionConParametros)
								{
									texto = aou.atu.c();
									texto = (string)SustituyeParametros(descripciones[i], false);
									bool descripcionCambiada;
									// Reloads only when the text actually changed, so an update
									// that leaves the parameters alone does not requery the list.
									descripcionCambiada = texto != combos[i].Descripcion;
									if (descripcionCambiada)
									{
										combos[i].Descripcion = texto;
										combos[i].Recargar();
									}
								}
							}
						}
					}
					bool tieneSustitucion;
					tieneSustitucion = sustituciones.ContainsKey(i);
					// The substitution step runs whether or not the description step above
					// applied.
					if (tieneSustitucion)
					{
						bool sustitucionNoNula;
						sustitucionNoNula = sustituciones[i] != null;
						if (sustitucionNoNula)
						{
							bool sustitucionConTexto;
							var cnt = sustituciones[i].Count();
							sustitucionConTexto = cnt > 0;
							if (sustitucionConTexto)
							{
								for (int j = 0; j < sustituciones.Count(); j++)
								{
									Valor valor;
									texto = aou.atu.c();
									texto = sustituciones[i].ToString();
									bool sustitucionConParametros;
									// Only a substitution text holding '@' somewhere after its
									// first character is evaluated; other texts are left
									// unchanged.
									sustitucionConParametros = texto.Length > 0 && texto.IndexOf('@') > 0;
									if (sustitucionConParametros)
									{
										// Set on the dependent combo for the duration of the
										// assignment below and cleared afterwards.
										combos[i].g_ = true;
										// Unlike descriptions, substitutions are evaluated: the
										// filled text goes through conexion.DameValorCampo to
										// produce the value.
										valor = SustituyeParametros(texto, true);
										bool valorVacio;
										// An empty result is assigned without raising
										// Combo_AfterUpdate, so the cascade stops at this combo.
										valorVacio = valor.ToString().Length == 0;
										if (valorVacio)
										{
											combos[i].Inicializa = valor;
										}
										else
										{
											bool valorDistinto;
											// Assigns only when the value differs from the
											// dependent's current Text, or that Text is null while
											// the value is not empty; this check is what ends a
											// cascade.
											valorDistinto = valor != combos[i].Text || (combos[i].Text is null && valor.ToString().Length > 0);
											if (valorDistinto)
											{
												combos[i].Inicializa = valor;
												// Recursion: the dependent's own update pushes its
												// value and recomputes the combos that depend on it.
												Combo_AfterUpdate(combos[i], new EventArgs());
											}
										}
										combos[i].g_ = false;
									}
								}
							}
						}
					}
				}
			}
		}
		/// <summary>
		/// Scans for '@' followed by one digit naming a combo index and swaps each parameter for
		/// that combo's formatted text. It then either evaluates the result through the connection
		/// or returns the text as it is.
		/// </summary>
		private Valor SustituyeParametros(string consulta, bool evaluar = true)
		{
			string resultado;
			resultado = consulta;
			string valor;
			valor = aou.atu.c();
			int posicion;
			posicion = 0;
			// IndexOf gives -1 when there is no '@', making posicion 0 and ending the loop;
			// otherwise posicion points at the character after '@'.
			posicion = resultado.IndexOf('@') + 1;
			while (posicion > 0)
			{
				int indice;
				// Example: if the character after '@' is '2', indice is 2 and combo 2's text is
				// used. Only one digit is read, so only combos 0 to 9 can be referenced. A
				// non-digit makes Convert.ToInt32 throw FormatException, and an '@' at the end of
				// the text makes Substring throw.
				indice = Convert.ToInt32(resultado.Substring(posicion, 1));
				valor = DameValorFormateado(indice);
				bool valorVacio;
				valorVacio = valor.Length == 0;
				// An empty formatted value is replaced by a fixed string before insertion.
				if (valorVacio)
				{
					valor = aou.atu.at();
				}
				// Replaces every occurrence of a fixed prefix followed by the index, so repeated
				// references to one combo are filled in a single pass; the loop needs this to
				// remove the '@' just found.
				resultado = resultado.Replace(aou.atu.n() + indice, valor);
				posicion = resultado.IndexOf('@') + 1;
			}
			bool debeEvaluar;
			debeEvaluar = evaluar;
			if (debeEvaluar)
			{
				return conexion.DameValorCampo(resultado, null);
			}
			return resultado;
		}
		/// <summary>
		/// Formats combo indice's current text by the data type of its active column. Empty
		/// numbers, dates and booleans give an empty string, and text that does not parse as its
		/// type throws. A missing index throws KeyNotFoundException.
		/// </summary>
		private string DameValorFormateado(int indice)
		{
			string texto;
			texto = aou.atu.c();
			texto = (string)combos[indice].Text;
			ETipoDatoColumnaCombo tipo;
			tipo = combos[indice].TipoDatoColumna(combos[indice].CActiva);
			switch (tipo)
			{
				case ETipoDatoColumnaCombo.Simple:
				case ETipoDatoColumnaCombo.Doble:
				case ETipoDatoColumnaCombo.Moneda:
					// double.Parse and ToString use the current culture, and one fixed string is
					// then replaced by another in the result.
					return string.IsNullOrEmpty(texto) ? string.Empty : double.Parse(texto).ToString().Replace(aou.atu.ad(), aou.atu.M());
				case ETipoDatoColumnaCombo.Fecha:
					return string.IsNullOrEmpty(texto) ? string.Empty : DateTime.Parse(texto).ToString(aou.atu.hk());
				case ETipoDatoColumnaCombo.Boolean:
					return string.IsNullOrEmpty(texto) ? string.Empty : bool.Parse(texto).ToString();
				case ETipoDatoColumnaCombo.Texto:
					// Text columns, and any type not listed, are wrapped in quote marks by
					// Entrecomilla.
					return Entrecomilla(texto);
				case ETipoDatoColumnaCombo.Variant:
					// Variant values are inserted exactly as typed, with no quoting or parsing.
					return texto;
				case ETipoDatoColumnaCombo.Entero:
				case ETipoDatoColumnaCombo.Long:
				case ETipoDatoColumnaCombo.Byte:
					return string.IsNullOrEmpty(texto) ? string.Empty : long.Parse(texto).ToString();
				default:
					return Entrecomilla(texto);
			}
		}
		/// <summary>
		/// Wraps the text in a fixed quote string and doubles each quote already inside it. For
		/// example, a text holding one quote comes back holding two, plus one at each end. If the
		/// quote string is empty or the text is null, only concatenation is done.
		/// </summary>
		private static string Entrecomilla(string texto)
		{
			string comilla;
			comilla = aou.atu.O();
			if (string.IsNullOrEmpty(comilla) || texto == null)
			{
				return comilla + texto + comilla;
			}
			return comilla + texto.Replace(comilla, comilla + comilla) + comilla;
		}
		/// <summary>
		/// Sets up combo comboIndex from parallel arrays. tipos and anchos must be at least as long
		/// as campos. columnaActiva is 1-based, and descripcion must not be null, since it is
		/// searched for '@'.
		/// </summary>
		public void Configura(int comboIndex, string[] campos, ETipoDatoColumnaCombo[] tipos, int[] anchos, int columnaActiva, string descripcion, string sustitucion = "")
		{
			ComboUsuario combo;
			combo = combos[comboIndex];
			int columnas;
			columnas = 0;
			// Every field counts toward NColumnas, but only the first three are mapped to the C1
			// to C3 properties.
			for (int i = 0; i < campos.Length; i++)
			{
				columnas++;
				switch (columnas)
				{
					case 1:
						combo.C1Nombre = campos[i];
						combo.C1TipoDato = tipos[i];
						combo.C1Anchura = anchos[i];
						// The combo's width is taken from the first column only, plus the caption
						// width when the caption is visible. For example, 120 with a visible
						// caption of 47 gives 167.
						combo.Width = anchos[i] + (combo.CaptionVisible ? combo.CaptionWidth : 0);
						break;
					case 2:
						combo.C2Nombre = campos[i];
						combo.C2TipoDato = tipos[i];
						combo.C2Anchura = anchos[i];
						break;
					case 3:
						combo.C3Nombre = campos[i];
						combo.C3TipoDato = tipos[i];
						combo.C3Anchura = anchos[i];
						break;
				}
				bool esActiva;
				esActiva = columnas == columnaActiva;
				if (esActiva)
				{
					// The field of the active column becomes the combo's DatoCampoDependiente.
					combo.DatoCampoDependiente = campos[i];
				}
			}
			combo.NColumnas = columnas;
			combo.CActiva = columnaActiva;
			combo.Descripcion = descripcion;
			bool tieneParametros;
			// Stored for recomputation only when it has parameters; a description that Configura
			// sets without '@' does not replace an entry already stored for this index.
			tieneParametros = descripcion.Contains('@');
			if (tieneParametros)
			{
				descripciones[comboIndex] = descripcion;
			}
			bool tieneSustitucion;
			var cnt = sustitucion.Count();
			tieneSustitucion = cnt > 0;
			// An empty sustitucion, the default, stores nothing, so the combo gets no
			// substitution.
			if (tieneSustitucion)
			{
				AgregaSustitucion(comboIndex, sustitucion);
			}
		}
		public int AgregaCombo(string[] campos, ETipoDatoColumnaCombo[] tipos, int[] anchos, int columnaActiva, string descripcion, string sustitucion = "")
		{
			ComboUsuario combo;
			combo = new ComboUsuario();
			int indice;
			// Count equals the next key only while keys stay contiguous from 0.
			indice = combos.Count();
			combo.indiceEnMult = indice;
			// Subscribed before it is added, so the combo raises into this control from its first
			// update.
			SuscribeEventos(combo);
			combos.Add(indice, combo);
			combos[indice].Visible = true;
			// Added combos never show a caption; only the principal's caption is taken into
			// account.
			combos[indice].CaptionVisible = false;
			combos[indice].ActivarScripts = combos[indice].ActivarScripts;
			Configura(indice, campos, tipos, anchos, columnaActiva, descripcion, sustitucion);
			Controls.Add(combo);
			// Relayout is needed because the new combo changes which combo is last and therefore
			// which one is stretched by default.
			ColocaCombos();
			return indice;
		}
		public void AgregaSustitucion(int comboIndex, string sustitucion)
		{
			sustituciones[comboIndex] = sustitucion;
		}
		/// <summary>
		/// Handler attached to the base Resize in InitializeComponent.
		/// </summary>
		private void comboUsuarioMult_Resize(object sender, EventArgs e)
		{
			ColocaCombos();
			Resize?.Invoke(this, e);
		}
		/// <summary>
		/// Places combos left to right at the top edge and makes each as tall as this control. The
		/// stretched combo gets whatever width the others leave. Example: a width of 400 with
		/// combos of 100 and 80 and ColumnaEscalada -1 puts combo 0 at x=0, width 100, and combo 1
		/// at x=100, width 300 minus its caption width when that caption is visible.
		/// </summary>
		private void ColocaCombos()
		{
			int indiceEscalado;
			int anchoRestante;
			anchoRestante = 0;
			int posicion;
			posicion = 0;
			bool sinColumnaEscalada;
			sinColumnaEscalada = ColumnaEscalada == -1;
			if (sinColumnaEscalada)
			{
				indiceEscalado = combos.Count() - 1;
			}
			else
			{
				indiceEscalado = ColumnaEscalada;
			}
			for (int i = 0; i < combos.Count(); i++)
			{
				bool noEscalado;
				noEscalado = i != indiceEscalado;
				if (noEscalado)
				{
					anchoRestante += combos[i].Width;
				}
			}
			// Can come out negative when the fixed combos are wider than the control.
			anchoRestante = base.ClientSize.Width - anchoRestante;
			for (int j = 0; j < combos.Count(); j++)
			{
				combos[j].Location = new System.Drawing.Point(posicion, 0);
				combos[j].Height = Height;
				bool esEscalado;
				esEscalado = j == indiceEscalado;
				if (esEscalado)
				{
					combos[j].Width = anchoRestante - (combos[j].CaptionVisible ? combos[j].CaptionWidth : 0);
				}
				posicion += combos[j].Width;
				// Style is reapplied to every combo after it is moved.
				combos[j].AplicaEstilo();
			}
		}
		/// <summary>
		/// This control's Text is the principal combo's value, not the base control's string.
		/// </summary>
		[Browsable(false)]
		[DefaultValue(null)]
		public Valor Text
		{
			get
			{
				return combos[0].Text;
			}
			set
			{
				combos[0].Text = value;
			}
		}
		[Browsable(false)]
		public int ListCount
		{
			get
			{
				return combos[0].ListCount;
			}
		}
		[Browsable(false)]
		public int ColumnaEscalada
		{
			get
			{
				return columnaEscalada;
			}
			set
			{
				columnaEscalada = value;
			}
		}
		[DefaultValue(false)]
		[Category("Ahora")]
		[Description("Determina si se pueden agregar registros")]
		public bool Agregar
		{
			get
			{
				return combos[0].Agregar;
			}
			set
			{
				combos[0].Agregar = value;
			}
		}
		/// <summary>
		/// Switching this on also switches on Agregar; switching it off leaves Agregar as it is.
		/// </summary>
		[Browsable(false)]
		public bool AgregarFueraDeLista
		{
			get
			{
				return combos[0].AgregarFueraDeLista;
			}
			set
			{
				combos[0].AgregarFueraDeLista = value;
				bool activar;
				activar = value;
				if (activar)
				{
					Agregar = true;
				}
			}
		}
		[DefaultValue("")]
		[Category("Ahora")]
		[Description("Colección del control")]
		public string Coleccion
		{
			get
			{
				return combos[0].Coleccion;
			}
			set
			{
				combos[0].Coleccion = value;
			}
		}
		[DefaultValue("")]
		[Category("Ahora")]
		[Description("Condición que se aplicará al WHERE de la consulta de la coleccíón")]
		public string ColeccionWhere
		{
			get
			{
				return combos[0].ColeccionWhere;
			}
			set
			{
				combos[0].ColeccionWhere = value;
			}
		}
		[DefaultValue("")]
		[Category("Ahora")]
		[Description("Objeto origen que se usará para enlazar el control")]
		public string ObjOrigen
		{
			get
			{
				return combos[0].ObjOrigen;
			}
			set
			{
				combos[0].ObjOrigen = value;
			}
		}
		[DefaultValue("")]
		[Category("Ahora")]
		[Description("Nombre de la propiedad del objeto origen (ObjOrigen) que se usará para enlazar el control")]
		public string ObjPOrigen
		{
			get
			{
				return combos[0].ObjPOrigen;
			}
			set
			{
				combos[0].ObjPOrigen = value;
			}
		}
		[Browsable(false)]
		public bool Modificado
		{
			get
			{
				return combos[0].Modificado;
			}
			set
			{
				combos[0].Modificado = value;
			}
		}
		[DefaultValue(false)]
		[Category("Ahora")]
		[Description("Determina si el campo es de sólo lectura")]
		public bool ReadOnly
		{
			// The getter reads the principal, but the setter locks or unlocks every combo.
			get
			{
				return combos[0].ReadOnly;
			}
			set
			{
				for (int i = 0; i < combos.Count; i++)
				{
					combos[i].ReadOnly = value;
				}
			}
		}
		/// <summary>
		/// Write-only; it assigns the value to every combo without raising AfterUpdate or
		/// recomputing dependents.
		/// </summary>
		[Browsable(false)]
		public Valor Inicializa
		{
			set
			{
				for (int i = 0; i < combos.Count; i++)
				{
					combos[i].Inicializa = value;
				}
			}
		}
		[DefaultValue(null)]
		[Browsable(false)]
		public string TablaOrigen
		{
			get
			{
				return combos[0].TablaOrigen;
			}
			set
			{
				combos[0].TablaOrigen = value;
			}
		}
		[DefaultValue(null)]
		[Browsable(false)]
		public string TablaCOrigen
		{
			get
			{
				return combos[0].TablaCOrigen;
			}
			set
			{
				combos[0].TablaCOrigen = value;
			}
		}
		[DefaultValue(ETipoDato.String)]
		[Category("Ahora")]
		[Description("Determina el tipo de dato del control")]
		public ETipoDato TipoDato
		{
			get
			{
				return combos[0].TipoDato;
			}
			set
			{
				combos[0].TipoDato = value;
			}
		}
		[DefaultValue(EFormatoCampo.MayusculasyMinusculas)]
		[Category("Ahora")]
		[Description("Determina el formato del control")]
		public EFormatoCampo Formato
		{
			get
			{
				return combos[0].Formato;
			}
			set
			{
				combos[0].Formato = value;
			}
		}
		[DefaultValue(EFormatoCampo.MayusculasyMinusculas)]
		[Browsable(false)]
		public EFormatoCampo Presentacion
		{
			get
			{
				return combos[0].Presentacion;
			}
			set
			{
				combos[0].Presentacion = value;
			}
		}
		[DefaultValue(false)]
		[Category("Ahora")]
		[Description("Determina si es un campo que deba tener valor a la hora de guardar los datos")]
		public bool Necesario
		{
			get
			{
				return combos[0].Necesario;
			}
			set
			{
				combos[0].Necesario = value;
			}
		}
		/// <summary>
		/// Kept in this control only; it is not passed to any combo.
		/// </summary>
		[DefaultValue(0)]
		[Category("Ahora")]
		[Description("Identificador del recurso para el texto de la etiqueta")]
		public int CaptionIdRecurso
		{
			get
			{
				return captionIdRecurso;
			}
			set
			{
				captionIdRecurso = value;
			}
		}
		[DefaultValue(true)]
		[Browsable(false)]
		public bool Actualizable
		{
			get
			{
				return combos[0].Actualizable;
			}
			set
			{
				combos[0].Actualizable = value;
			}
		}
		/// <summary>
		/// Used when a bound object pushes a value: every combo is set, the principal is marked as
		/// changed, and AfterUpdate is raised once. Dependents are not recomputed here.
		/// </summary>
		[Browsable(false)]
		public Valor EObjetoValue
		{
			set
			{
				Inicializa = value;
				combos[0].MarcaEnlaceModificado();
				AfterUpdate?.Invoke(this, new EventArgs());
			}
		}
		[DefaultValue("")]
		[Category("Ahora")]
		[Description("Texto que se mostrará en la etiqueta del control. Debe estar CaptionVisible activa")]
		public string CaptionControl
		{
			get
			{
				return combos[0].CaptionControl;
			}
			set
			{
				combos[0].CaptionControl = value;
			}
		}
		[DefaultValue(false)]
		[Category("Ahora")]
		[Description("Si está activo se mostrará una etiqueta con el texto establecido en CaptionControl")]
		public bool CaptionVisible
		{
			get
			{
				return combos[0].CaptionVisible;
			}
			// The caption changes the principal's share of the width, so the layout is redone.
			set
			{
				combos[0].CaptionVisible = value;
				ColocaCombos();
			}
		}
		[DefaultValue(false)]
		[Category("Ahora")]
		[Description("Si está activo se podrá hacer click en la etiqueta")]
		public bool CaptionLink
		{
			get
			{
				return combos[0].CaptionLink;
			}
			set
			{
				combos[0].CaptionLink = value;
			}
		}
		[DefaultValue(true)]
		[Category("Ahora")]
		[Description("Si está activo se podrá hacer click en la etiqueta del control aunque esté marcado como ReadOnly (sólo lectura)")]
		public bool CaptionLinkOnLocked
		{
			get
			{
				return combos[0].CaptionLinkOnLocked;
			}
			set
			{
				combos[0].CaptionLinkOnLocked = value;
			}
		}
		[DefaultValue(47)]
		[Category("Ahora")]
		[Description("Establece el ancho de la etiqueta del control. Debe estar CaptionVisible activo")]
		public int CaptionWidth
		{
			get
			{
				return combos[0].CaptionWidth;
			}
			set
			{
				// The caption width changes the principal's share of the width, so the layout is
				// redone.
				combos[0].CaptionWidth = value;
				ColocaCombos();
			}
		}
		[DefaultValue(AlignmentConstants.vbLeftJustify)]
		[Category("Ahora")]
		[Description("Determina la alineación del texto de la etiqueta del control. Debe estar CaptionVisible activo")]
		public AlignmentConstants CaptionAlign
		{
			get
			{
				return combos[0].CaptionAlign;
			}
			set
			{
				combos[0].CaptionAlign = value;
			}
		}
		[DefaultValue(ECaptionPosition.eCaptionPositionLeft)]
		[Category("Ahora")]
		[Description("Determina la posición de la etiqueta del control. Debe estar CaptionVisible activo")]
		public ECaptionPosition CaptionPosition
		{
			get
			{
				return combos[0].CaptionPosition;
			}
			// AplicaEstilo restyles only the principal.
			set
			{
				combos[0].CaptionPosition = value;
				AplicaEstilo();
			}
		}
		[DefaultValue("")]
		[Category("Ahora")]
		[Description("Determina el texto emergente de ayuda al posicionar el ratón encima")]
		public string ToolTipText
		{
			get
			{
				return combos[0].ToolTipText;
			}
			set
			{
				combos[0].ToolTipText = value;
			}
		}
		public string Caption()
		{
			return (string)combos[0].Caption;
		}
		/// <summary>
		/// Alias of Text.
		/// </summary>
		[Browsable(false)]
		public Valor Value
		{
			get
			{
				return Text;
			}
			set
			{
				Text = value;
			}
		}
		public void ActualizaObjeto()
		{
			combos[0].ActualizaObjeto();
		}
		public void AplicaEstilo()
		{
			combos[0].AplicaEstilo();
		}
		[Browsable(false)]
		public Valor ObjetoSincrono
		{
			get
			{
				return combos[0].ObjetoSincrono;
			}
		}
		[DefaultValue("Tahoma")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		public string FontName
		{
			get
			{
				return combos[0].FontName;
			}
			set
			{
				combos[0].FontName = value;
			}
		}
		[DefaultValue(8.25)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		public decimal FontSize
		{
			get
			{
				return combos[0].FontSize;
			}
			set
			{
				combos[0].FontSize = value;
			}
		}
		[DefaultValue(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		public bool FontItalic
		{
			get
			{
				return combos[0].FontItalic;
			}
			set
			{
				combos[0].FontItalic = value;
			}
		}
		[DefaultValue(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		public bool FontStrikethru
		{
			get
			{
				return combos[0].FontStrikethru;
			}
			set
			{
				combos[0].FontStrikethru = value;
			}
		}
		[DefaultValue(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		public bool FontUnderline
		{
			get
			{
				return combos[0].FontUnderline;
			}
			set
			{
				combos[0].FontUnderline = value;
			}
		}
		[DefaultValue(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		public bool FontBold
		{
			get
			{
				return combos[0].FontBold;
			}
			set
			{
				combos[0].FontBold = value;
			}
		}
		[Browsable(false)]
		public int Index
		{
			get
			{
				return this.GetIndex();
			}
		}
		[Browsable(false)]
		public int LBound
		{
			get
			{
				return this.GetLBound();
			}
		}
		[Browsable(false)]
		public int UBound
		{
			get
			{
				return this.GetUBound();
			}
		}
		[Browsable(false)]
		int IControlArray.Count
		{
			get
			{
				return this.GetCount();
			}
		}
		[Browsable(false)]
		public ICntLabel ControlLabel
		{
			get
			{
				return combos[0].ControlLabel;
			}
		}
		[DefaultValue(EBorderStyles.Default)]
		[Category("Ahora")]
		[Description("Determina el formato del borde del control")]
		EBorderStyles IControlEnlazable.BorderStyle
		{
			get
			{
				return combos[0].BorderStyle;
			}
			set
			{
				combos[0].BorderStyle = value;
			}
		}
		[DefaultValue("")]
		[Category("Ahora")]
		[Description("Texto del control")]
		Valor IControlEnlazable.Text
		{
			get
			{
				return combos[0].Text;
			}
			set
			{
				combos[0].Text = value;
			}
		}
		[DefaultValue("")]
		[Category("Ahora")]
		[Description("Consulta SQL que se usará para obtener la información a mostrar en el combo")]
		string IControlEnlazable.Descripcion
		{
			get
			{
				return combos[0].Descripcion;
			}
			set
			{
				combos[0].Descripcion = value;
			}
		}
		[DefaultValue("")]
		[Category("Ahora")]
		[Description("Información adicional del control")]
		string DraviVex.IControl.Tag
		{
			get
			{
				return combos[0].Tag;
			}
			set
			{
				combos[0].Tag = value;
			}
		}
		[Browsable(false)]
		public bool Resized
		{
			get
			{
				return combos[0].Resized;
			}
			set
			{
				combos[0].Resized = value;
			}
		}
		public bool ActivarScripts
		{
			get
			{
				return combos[0].ActivarScripts = true;
			}
			set
			{
				combos[0].ActivarScripts = value;
			}
		}
		/// <summary>
		/// Standard designer disposal: components is disposed when set, then the base control.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}
		/// <summary>
		/// Creates the principal with index 0 and hooks the base Resize. Adding it to Controls is
		/// left to InicializaCombos.
		/// </summary>
		private void InitializeComponent()
		{
			SuspendLayout();
			comboPrincipal = new ComboUsuario();
			comboPrincipal.Name = aou.atu.agu();
			comboPrincipal.indiceEnMult = 0;
			AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
			AutoScaleMode = AutoScaleMode.Dpi;
			Name = aou.atu.agV();
			base.Resize += new EventHandler(comboUsuarioMult_Resize);
			ResumeLayout(false);
		}
		void IComboUsuarioMult.PerformLayout()
		{
			PerformLayout();
		}
		/// <summary>
		/// The IControl members forward to the outer control's own members, so position, size and
		/// focus apply to the container rather than to the inner combos.
		/// </summary>
		int DraviVex.IControl.Left
		{
			get
			{
				return base.Left;
			}
			set
			{
				Left = value;
			}
		}
		string DraviVex.IControl.Name
		{
			get
			{
				return base.Name;
			}
		}
		int DraviVex.IControl.Top
		{
			get
			{
				return Top;
			}
			set
			{
				Top = value;
			}
		}
		int DraviVex.IControl.Width
		{
			get
			{
				return Width;
			}
			set
			{
				Width = value;
			}
		}
		int DraviVex.IControl.Height
		{
			get
			{
				return Height;
			}
			set
			{
				Height = value;
			}
		}
		void DraviVex.IControl.SetBounds(int x, int y, int width = 0, int height = 0)
		{
			SetBounds(x, y, width, height);
		}
		bool DraviVex.IControl.Enabled
		{
			get
			{
				return Enabled;
			}
			set
			{
				Enabled = value;
			}
		}
		bool DraviVex.IControl.Visible
		{
			get
			{
				return Visible;
			}
			set
			{
				Visible = value;
			}
		}
		int DraviVex.IControl.TabIndex
		{
			get
			{
				return TabIndex;
			}
			set
			{
				TabIndex = value;
			}
		}
		bool DraviVex.IControl.TabStop
		{
			get
			{
				return TabStop;
			}
			set
			{
				TabStop = value;
			}
		}
		Control DraviVex.IControl.Parent
		{
			get
			{
				return base.Parent;
			}
			set
			{
				base.Parent = value;
			}
		}
		System.Windows.Forms.Form DraviVex.IControl.FindForm()
		{
			return FindForm();
		}
		void DraviVex.IControl.BringToFront()
		{
			BringToFront();
		}
		void DraviVex.IControl.SendToBack()
		{
			SendToBack();
		}
		/// <summary>
		/// These events attach to this control itself; Click and DoubleClick on inner combos still
		/// reach them through Combo_Click and Combo_DoubleClick.
		/// </summary>
		event EventHandler DraviVex.IControl.Click
		{
			add
			{
				base.Click += value;
			}
			remove
			{
				base.Click -= value;
			}
		}
		event EventHandler DraviVex.IControl.DoubleClick
		{
			add
			{
				base.DoubleClick += value;
			}
			remove
			{
				base.DoubleClick -= value;
			}
		}
		event EventHandler DraviVex.IControl.Enter
		{
			add
			{
				base.Enter += value;
			}
			remove
			{
				base.Enter -= value;
			}
		}
		event EventHandler DraviVex.IControl.Leave
		{
			add
			{
				base.Leave += value;
			}
			remove
			{
				base.Leave -= value;
			}
		}
		event EventHandler DraviVex.IControl.LostFocus
		{
			add
			{
				base.LostFocus += value;
			}
			remove
			{
				base.LostFocus -= value;
			}
		}
		event KeyEventHandler DraviVex.IControl.KeyDown
		{
			add
			{
				base.KeyDown += value;
			}
			remove
			{
				base.KeyDown -= value;
			}
		}
		event KeyPressEventHandler DraviVex.IControl.KeyPress
		{
			add
			{
				base.KeyPress += value;
			}
			remove
			{
				base.KeyPress -= value;
			}
		}
		event KeyEventHandler DraviVex.IControl.KeyUp
		{
			add
			{
				base.KeyUp += value;
			}
			remove
			{
				base.KeyUp -= value;
			}
		}
		event MouseEventHandler DraviVex.IControl.MouseDown
		{
			add
			{
				base.MouseDown += value;
			}
			remove
			{
				base.MouseDown -= value;
			}
		}
		event MouseEventHandler DraviVex.IControl.MouseMove
		{
			add
			{
				base.MouseMove += value;
			}
			remove
			{
				base.MouseMove -= value;
			}
		}
		event MouseEventHandler DraviVex.IControl.MouseUp
		{
			add
			{
				base.MouseUp += value;
			}
			remove
			{
				base.MouseUp -= value;
			}
		}
		void DraviVex.IControl.Select()
		{
			Select();
		}
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		public bool FuerzaInicializacionEnRecarga
		{
			get
			{
				return fuerzaInicializacionEnRecarga;
			}
			set
			{
				fuerzaInicializacionEnRecarga = value;
			}
		}
		/// <summary>
		/// Throws KeyNotFoundException for an index that AgregaCombo never returned.
		/// </summary>
		public IComboUsuario DameComboUsuario(int comboIndex)
		{
			return combos[comboIndex];
		}
		public string Descripcion(int comboIndex)
		{
			return combos[comboIndex].Descripcion;
		}
		public bool EsTipoString()
		{
			return combos[0].EsTipoString();
		}
		/// <summary>
		/// Reloads combos in key order, principal first, after giving each one the current
		/// FuerzaInicializacionEnRecarga.
		/// </summary>
		public void Recargar()
		{
			for (int i = 0; i < combos.Count; i++)
			{
				combos[i].fuerzaInicializacionEnRecarga = FuerzaInicializacionEnRecarga;
				combos[i].Recargar();
			}
		}
	}
}
