/*
 * Holds one record of a business object whose fields live in a main table and, optionally, a
 * second table. Setting Tipo, usually through Inicializa, loads the object's metadata from pObj
 * and its field definitions from the connection. Data or the indexer then fill the values, and the
 * indexer flags Modificado when a value changes. Update and Delete check permissions, raise
 * cancellable Before events, persist through either a stored SQL object or the connection's
 * generic calls, then raise After events. Update also passes a named event up the parent chain
 * through EventRaise. Most methods trace exceptions and return false or null instead of throwing.
 */
using DraviVex;
using BridaLor;
using RalvoVex;
using LorlaRo;
using Microsoft.Extensions.DependencyInjection;
using System;
using System.Collections;
using System.Data;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;
using System.Windows.Forms;

namespace TorvoDex {
	/// <summary>
	/// Acts as an item, as a node that child collections can point to as their parent, and as a
	/// capture link. EsColeccion is fixed at false.
	/// </summary>
	public class Item: IItem, IItemColeccion, ICapturador {
		/* Clases C# */
		public event IItem.PropertyChangedEventHandler PropertyChanged;
		public event IItem.BeforeUpdateEventHandler BeforeUpdate;
		public event System.EventHandler AfterUpdate;
		public event IItem.BeforeDeleteEventHandler BeforeDelete;
		public event System.EventHandler AfterDelete;

		public event ICapturador.CapturadorDamePadreHandler DamePadre;

		public event ICapturador.CapturadorEventRaisedHandler EventRaised;

		protected readonly IConexion pCn;
		protected readonly IObjetos pObj;
		protected readonly ITracer pTr;
		private readonly IObEntorno pEntorno;
		protected readonly IMainForm pMainForm;
		/// <summary>
		/// Fields of the main table, keyed by name. Entries flagged Where make up the record key
		/// used by Key, AsignaClaves and the WHERE builders.
		/// </summary>
		protected readonly ICampoClaveCollection pPropiedades;
		/// <summary>
		/// Fields of the second table. They are loaded only when TablaOtra is not empty.
		/// </summary>
		protected readonly ICampoClaveCollection pOtrasPropiedades;
		/// <summary>
		/// Set by the Padre setter or by Data. Readers go through Padre, which resolves it with
		/// GetContainer.
		/// </summary>
		protected ICapturador? pPadre;
		protected readonly DraviVex.IVB6Collection<IItemColeccion> pObjetosAsociados;
		private bool pNuevo;
		/// <summary>
		/// Passed to CargaPropiedades when Tipo is set, so it has to be set before Tipo. Inicializa
		/// does this for existing records.
		/// </summary>
		protected bool pNoCargarDefaults;
		private bool pModificado;
		protected bool pUltimoNivel;
		protected string pTipo;
		protected string pPadreTipo;
		protected string pClave;
		protected string pTabla;
		protected string pTablaOtra;
		protected string pLastError;
		/// <summary>
		/// Cache flag for Objetos. Update clears it after an insert so the child collections are
		/// rebuilt.
		/// </summary>
		private bool pObjetosDisponibles;
		private bool pDisponible;
		/// <summary>
		/// Re-entrancy guard for Add. It stops a derived Add method that calls back into Add from
		/// being invoked again.
		/// </summary>
		protected bool pIgnoraMetodoExterno;
		protected DraviVex.IForm pForm;
		public Item(IConexion conexion, IObjetos objetos, ITracer tracer, IObEntorno entorno, IMainForm mainForm) {
			pCn = conexion;
			pObj = objetos;
			pTr = tracer;
			pEntorno = entorno;
			pMainForm = mainForm;
			// New instances count as unsaved until Data or a successful insert in Update clears
			// the flag.
			Nuevo = true;
			pPropiedades = new CampoClaveCollection();
			pOtrasPropiedades = new CampoClaveCollection();
			pObjetosAsociados = new VB6Collection<IItemColeccion>();
		}
		[System.Runtime.CompilerServices.IndexerName("ewr")]
		public virtual Valor this[string Cual] {
			// Looks in the main fields, then the other fields, then three computed names matched
			// in lower case. Any other name is traced and returns null.
			get {
				if (pPropiedades.ContainsKey(Cual)) {
					return pPropiedades[Cual].Value;
				}
				if (pOtrasPropiedades.ContainsKey(Cual)) {
					return pOtrasPropiedades[Cual].Value;
				}
				// Only the computed-name fallback is case-insensitive here. The two collection
				// lookups use Cual exactly as passed.
				string cualMin = Cual.ToLower();
				if (cualMin == aou.atu.qF()) {
					return Descripcion;
				} else if (cualMin == aou.atu.aFn()) {
					return Modificado;
				} else if (cualMin == aou.atu.aFO()) {
					return Nuevo;
				}
				pTr.Trace(TracerOrigen.TError, aou.atu.Gz(), aou.atu.pw(), 0, string.Format(aou.atu.aFo(), Cual, pTipo), false);
				return null;
			}
			set {
				// This local shadows the string field pClave. It holds the main-table field, not
				// the item's generated key.
				ICampoClave pClave = null;
				ICampoClave pOtraProp = null;
				if (pPropiedades.ContainsKey(Cual)) {
					pClave = pPropiedades[Cual];
				}
				if (pOtrasPropiedades.ContainsKey(Cual)) {
					pOtraProp = pOtrasPropiedades[Cual];
				}
				if (pClave == null && pOtraProp == null) {
					pTr.Trace(TracerOrigen.TError, aou.atu.Gz(), aou.atu.pw(), 0, string.Format(aou.atu.aFo(), Cual, pTipo), false);
					return;
				}
				// When a name exists in both collections, both values are updated but
				// PropertyChanged fires once, for the main field. A value that compares equal with
				// != leaves Modificado untouched.
				if (pClave != null && value != pClave.Value) {
					Modificado = true;
					pClave.Value = value;
					this.OnPropertyChange(pClave);
				}
				if (pOtraProp != null && value != pOtraProp.Value) {
					Modificado = true;
					pOtraProp.Value = value;
					if (pClave == null) {
						OnPropertyChange(pOtraProp);
					}
				}
			}
		}
		protected void OnPropertyChange(ICampoClave propiedad) {
			if (this.PropertyChanged != null) {
				this.PropertyChanged(this, new PropertyChangedEventArgs(propiedad));
			}
		}
		public virtual bool Nuevo {
			get {
				return pNuevo;
			}
			set {
				pNuevo = value;
			}
		}
		public virtual bool Modificado {
			get {
				return pModificado;
			}
			set {
				pModificado = value;
			}
		}
		public bool Disponible {
			get {
				return pDisponible;
			}
			set {
				pDisponible = value;
			}
		}
		public bool UltimoNivel {
			get {
				return pUltimoNivel;
			}
			set {
				pUltimoNivel = value;
			}
		}
		public bool EsColeccion {
			get { return false; }
		}
		public bool ObjetosDisp {
			get {
				return pObjetosDisponibles;
			}
			set {
				pObjetosDisponibles = value;
			}
		}
		public virtual string Tabla {
			get {
				return pTabla;
			}
		}
		public string TablaOtra {
			get {
				return pTablaOtra;
			}
		}
		/// <summary>
		/// Reads SQLParametrizada first, which also resets SqlParams, then substitutes each
		/// parameter's SQL literal in place of its numbered placeholder.
		/// </summary>
		public virtual string SQL {
			get {
				String sSQL = SQLParametrizada;
				if (SqlParams != null) {
					// Runs from the highest index down. With 11 parameters, placeholder 10 is
					// replaced before placeholder 1, so the pattern for 1 cannot eat the start of
					// 10.
					for (int i = SqlParams.Length - 1; i >= 0; i--) {
						sSQL = Regex.Replace(sSQL, aou.atu.ll() + i, SqlParams[i].ToSqlString(), RegexOptions.IgnoreCase);
					}
				}
				return sSQL;
			}
			set {
				throw new InvalidOperationException(aou.atu.acK());
			}
		}
		public virtual string SQLParametrizada {
			get {
				string sSQL;
				// A saved, modified item is matched by a single named field. Every other case
				// builds the WHERE from all main fields through MontaWhere. Each read overwrites
				// SqlParams.
				if (Modificado && !Nuevo) { // Cuidado que tiene que estar guardado para que funcione el valor de pClaves en el WHERE y que detelle la clave
					SqlParams = new Valor[] { this[aou.atu.Bb()] };
					sSQL = CUtil.AñadeWhere(pObj[pTipo].SQL, aou.atu.aFP());
				} else {
					Valor[] SqlP = null;
					String sWhere;
					sWhere = pObj.MontaWhere(pPropiedades, out SqlP, null, null, null);
					SqlParams = SqlP;
					sSQL = CUtil.AñadeWhere(pObj[pTipo].SQL, sWhere);
				}
				return sSQL;
			}
			set {
				throw new InvalidOperationException(aou.atu.acK());
			}
		}
		public virtual string Clave {
			get { return pClave; }
		}
		public virtual string Descripcion {
			get { return pObj.GeneraDescripcion(this); }
		}
		/// <summary>
		/// Built lazily from the collections pObj lists for this Tipo, keyed by each collection's
		/// Tipo, with this item set as their parent. The list is reused until ObjetosDisp is
		/// cleared.
		/// </summary>
		public virtual IVB6Collection<IItemColeccion> Objetos {
			get {
				if (!ObjetosDisp) {
					pObjetosAsociados.Clear();
					foreach (IItemColeccion Col in pObj.Coleccion(Tipo)) {
						pObjetosAsociados.Add(Col, Col.Tipo);
						Col.Padre = this;
					}
					ObjetosDisp = true;
				}
				return pObjetosAsociados;
			}
		}
		public ICampoClaveCollection Claves {
			get { return pPropiedades; }
		}
		/// <summary>
		/// Values of the Where-flagged main fields, in collection order.
		/// </summary>
		public Valor[] Key => pPropiedades.Where(c => c.Where).Select(c => c.Value).ToArray();
		public ICampoClaveCollection OtrasPropiedades {
			get { return pOtrasPropiedades; }
		}

		public virtual DraviVex.IForm Form {
			get { return pForm; }
		}
		public IObEntorno Entorno {
			get { return pEntorno; }
		}
		public virtual IItemColeccion Padre {
			get {
				if (pPadre == null) {
					return null;
				}
				// Goes through GetContainer, so a capture link can hand back its containing
				// collection instead of itself.
				return (IItemColeccion)pPadre.GetContainer();
			}
			set {
				pPadre = value;
				pPadreTipo = aou.atu.c();
				if (pPadre != null) {
					// Reads through the Padre getter, so the recorded type is that of the
					// container GetContainer returns.
					pPadreTipo = Padre.Tipo;
				}
			}
		}
		public virtual string Tipo {
			get { return pTipo; }
			// Each assignment makes a new Clave from the type, a separator and a fresh Guid. It
			// then loads the environment and the table names, and reloads the field definitions.
			// That load replaces any values set earlier.
			set {
				pTipo = value;
				pClave = pTipo + aou.atu.UY() +
							   ((Guid)Guid.NewGuid()).ToString();
				pEntorno.Carga(pTipo);
				pTabla = pObj[pTipo].Tabla;
				pTablaOtra = pObj[pTipo].TablaOtra;
				pCn.CargaPropiedades(pPropiedades, pTabla, false, pNoCargarDefaults);
				if (!string.IsNullOrEmpty(pTablaOtra)) {
					pCn.CargaPropiedades(pOtrasPropiedades, pTablaOtra, false, pNoCargarDefaults);
				}
			}
		}
		public string LastError {
			get { return pLastError; }
		}
		/// <summary>
		/// Written by SQLParametrizada and Refresh. Read by SQL and CargaObjAdicionales, which use
		/// whatever the last writer left.
		/// </summary>
		public Valor[] SqlParams { get; set; }

		/// <summary>
		/// Ignores the passed item and creates a fresh one.
		/// </summary>
		IItem IItemColeccion.Add(IItem c = null) {
			return Add();
		}
		public virtual IItem Add() {
			/* Añade en la colección actual */
			try {
				// When the runtime type is not the fixed base name and declares its own public
				// instance method with the Add name (case-insensitive), that method runs instead.
				// The flag makes a nested call fall through to the base logic, and finally resets
				// it even if the method throws.
				if (this.GetType().Name != aou.atu.Gz()) {
					System.Reflection.MethodInfo dynMethod = this.GetType().GetMethod(aou.atu.Iv(), System.Reflection.BindingFlags.Public | BindingFlags.IgnoreCase | BindingFlags.DeclaredOnly | BindingFlags.Instance);
					if (dynMethod != null) {
						if (pIgnoraMetodoExterno == false) {
							pIgnoraMetodoExterno = true;
							try {
								var retSub = dynMethod.Invoke(this, new Object[] { });
								return (IItem)retSub;
							} finally {
								pIgnoraMetodoExterno = false;
							}
						}
					}
				}
				// Otherwise asks pObj for a new object of the same Tipo. The object gets this
				// item's parent and copies of the parent's key fields.
				var pItem = (IItem)pObj.DameObjStr(Tipo, true);
				var peCol = Padre;
				if (peCol != null) {
					pItem.Padre = peCol;
					pItem.AsignaClaves(peCol.Claves);
				}
				return pItem;
			} catch (System.Exception Err) {
				pTr.Trace(TracerOrigen.TError, aou.atu.Gz(), aou.atu.Iv(), 0, Err.Message, false);
				return null;
			}
		}
		/// <summary>
		/// Copies only Where-flagged fields that also exist in this item's main fields. An
		/// exception stops the loop, but fields already copied keep their new values.
		/// </summary>
		public virtual void AsignaClaves(ICampoClaveCollection claves) {
			try {
				IEnumerator E = claves.GetEnumerator();
				while (E.MoveNext()) {
					ICampoClave pcClave = (ICampoClave)E.Current;
					if (pcClave.Where & pPropiedades.ContainsKey(pcClave.Key)) {
						pPropiedades[pcClave.Key].Values = claves[pcClave.Key].Value;
					}
				}
			} catch (System.Exception Err) {
				pTr.Trace(TracerOrigen.TError, aou.atu.Gz(), aou.atu.aFp(), 0, Err.Message, false);
			}
		}
		/// <summary>
		/// Main fields win over other fields with the same name. A name found in neither returns
		/// null.
		/// </summary>
		public virtual ICampoClave Campos(String campo) {
			if (pPropiedades.ContainsKey(campo)) {
				return pPropiedades[campo];
			}
			if (pOtrasPropiedades.ContainsKey(campo)) {
				return pOtrasPropiedades[campo];
			}
			return null;
		}
		/// <summary>
		/// Copies values only for names present in both collections. It resets the Nuevo and
		/// Modificado flags, then loads second-table values for existing records only.
		/// </summary>
		public virtual void Data(ICapturador padre, ICampoClaveCollection propiedades, bool nuevo = false) {
			String strWhere;
			String strSQL;
			Valor[] SqlP = null;
			try {
				foreach (ICampoClave c in pPropiedades) {
					if (propiedades.ContainsKey(c.Key)) {
						c.Values = propiedades[c.Key].Value;
					}
				}
				Nuevo = nuevo;
				Modificado = false;
				if (pTablaOtra != null) {
					if (pTablaOtra.Length > 0) {
						if (nuevo == false) {
							strWhere = pObj.MontaWhere(pPropiedades, out SqlP, pTipo, pTabla);
							strSQL = string.Format(aou.atu.aFQ(), pTablaOtra, strWhere);
							pCn.CargaPropAdicionales(strSQL, SqlP, OtrasPropiedades);
						}
					}
				}
				// Bypasses the Padre setter. When the resolved Padre is null, pPadreTipo keeps its
				// previous value.
				pPadre = padre;
				if (Padre != null) {
					pPadreTipo = Padre.Tipo;
				}
				// Reached only when nothing above threw, so Disponible stays unchanged after a
				// failure.
				Disponible = true;
			} catch (System.Exception Err) {
				pTr.Trace(TracerOrigen.TError, aou.atu.Gz(), aou.atu.pS(), 0, Err.Message, false);
			}
		}
		public virtual bool Delete(bool verbose = true) {
			/* Ojo: No sirve para objetos Colección */
			try {
				// verbose only controls tracing. LastError receives the message either way.
				if (pEntorno.Permiso(this, EPerms.ePerm_Del, false) == false) {
					string mensaje = CUtil.Sprintf(pCn.Traducir(18942, aou.atu.aFq()), pTipo);
					if (verbose == true) {
						pTr.Trace(TracerOrigen.TError, aou.atu.Gz(), aou.atu.ib(), 0, mensaje, false);
					}
					pLastError = mensaje;
					return false;
				}
				bool bRes = false;
				var oe = new CancelEventArgs();
				if (BeforeDelete != null) {
					BeforeDelete(this, oe);
				}
				// A BeforeDelete cancel returns false without touching LastError.
				if (!oe.Cancel) {
					// A stored SQL object named after the table selects pObj.Borrado. Otherwise
					// the connection's generic Delete runs.
					if (pCn.ExisteSqlObj(aou.atu.MV() + pTabla + aou.atu.Mv())) {
						if (pObj.Borrado(this, pTabla, pPropiedades, false, verbose, true)) {
							bRes = true;
						}
					} else {
						if (pCn.Delete(pTabla, pPropiedades, false)) {
							bRes = true;
						}
					}
				}
				/* Antes de resgistrarse en El Log los after deben de saber que ya se ha cargado el objeto */
				if (bRes) {
					if (AfterDelete != null) {
						AfterDelete(this, new EventArgs());
					}
				}
				return bRes;
			} catch (System.Exception Err) {
				pTr.Trace(TracerOrigen.TError, aou.atu.Gz(), aou.atu.ib(), 0, Err.Message, false);
				return false;
			}
		}
		/// <summary>
		/// The base state is fixed at active. Listados and Procesos filter by this value.
		/// </summary>
		public virtual int Estado() {
			return (int)(EOB_Estado.en_Activo);
		}
		public virtual void Imprimir() {
			pEntorno.Imprimir(this, null, true, null);
		}
		/// <summary>
		/// Sets the defaults flag and Nuevo before Tipo, because assigning Tipo loads the field
		/// definitions at once. With nuevo true, pNoCargarDefaults keeps whatever value it already
		/// had.
		/// </summary>
		public void Inicializa(string tipoObjeto, bool nuevo) {
			if (nuevo == false) {
				pNoCargarDefaults = true;
			}
			Nuevo = nuevo;
			Tipo = tipoObjeto;
		}
		public virtual void Menu() {
			try {
				IFrmMenu frmMenu = GalmeTix.Current.GetScopedService<IFrmMenu>();
				frmMenu.Instancia = this;
				frmMenu.PopupMenu(aou.atu.tm());
			} catch (System.Exception Err) {
				pTr.Trace(TracerOrigen.TError, aou.atu.Gz(), aou.atu.Iv(), 0, Err.Message, false);
			}
		}
		/// <summary>
		/// A call with no arguments binds to this overload, so it passes false. The true default on
		/// the other overload is only used when callers name that overload's parameter.
		/// </summary>
		public virtual void Refresh() {
			this.Refresh(false);
		}
		/// <summary>
		/// Reloads the main fields, then the second-table fields with a WHERE built against
		/// pEntorno.Tabla. Modificado is cleared only when no step threw.
		/// </summary>
		public virtual void Refresh(bool ignorarPantallaError = true) {
			String strWhere = string.Empty;
			String strSQL;
			Valor[] Params;
			try {
				pCn.RefrescaObjeto(this, ignorarPantallaError);
				if (!string.IsNullOrEmpty(TablaOtra)) {
					Params = null;
					strWhere = pObj.MontaWhere(pPropiedades, out Params, pTipo, pEntorno.Tabla);
					SqlParams = Params;
					strSQL = aou.atu.Qe() + TablaOtra + aou.atu.D() + strWhere;
					pCn.RefrescaObjetoOtras(this, strSQL, false);
				}
				Modificado = false;
			} catch (System.Exception Err) {
				pTr.Trace(TracerOrigen.TError, aou.atu.Gz(), aou.atu.JD(), 0, Err.Message, false);
			}
		}

		public virtual void Show(DraviVex.IForm propietario = null, bool ventanaNueva = false) {
			this.Show(propietario, ventanaNueva, false);
		}

		/// <summary>
		/// Does nothing when the item already has an open form. Without show permission it traces
		/// and returns.
		/// </summary>
		public virtual void Show(DraviVex.IForm propietario = null,bool ventanaNueva = false, bool modal = false) {
			if (pEntorno.Permiso(this, EPerms.ePerm_Show, false) == false) {
				pTr.Trace(TracerOrigen.TError, pTipo, aou.atu.abu(), 0, pCn.Traducir(18944, aou.atu.aFR()) + pTipo, false);
				return;
			}
			if (pForm == null) {
				// A positive metadata value selects a configured screen built by FormularioDDA.
				if ((int)pObj[pTipo][aou.atu.Nh()] > 0) {
					pForm = pCn.FormularioDDA(pTipo);
					if (pForm == null) {
						pTr.Trace(TracerOrigen.TError, pTipo, aou.atu.abu(), 0, aou.atu.aFr() + pTipo + aou.atu.O(), false);
						return;
					}
					pForm.FormClosed += new FormClosedEventHandler(this.pForm_FormClosed);
					// An owner showing the same screen, without a new window being requested,
					// loads this item itself. Otherwise the new form loads it.
					if (!ventanaNueva && propietario is not null && propietario is IfrmDDA_Pantalla pantallaPropietario && pForm is IfrmDDA_Pantalla pantallaForm && pantallaPropietario.NombreForm == pantallaForm.NombreForm) {
						pantallaPropietario.Carga(this, propietario, modal);
					}
					else {
						((IfrmDDA_Pantalla)pForm).Carga(this, propietario, modal);
					}

				} else {
					// When the parent is a collection and the environment's associated form
					// matches the fixed value, the parent collection is shown instead of an item
					// form.
					if (pPadre is IColecciones && pEntorno.FormAsociado == aou.atu.qi()) {
						if (pPadre is IColecciones pcPad && pcPad is not null) {
							pcPad.Show(pCn.Sesion.MainForm, true, true);

						}
					} else {


						pForm = pObj.PantallaObjeto(this, ventanaNueva, false);
						
						if (pForm != null) {
							pForm.FormClosed += new FormClosedEventHandler(this.pForm_FormClosed);
							// Runs on the main form's thread. Finds a public method by name on the
							// form and passes the item, then the owner, then null, according to
							// its parameter count.
							pMainForm.Invoca(new MethodInvoker(() =>
								   {
									   var m = pForm.GetType().GetMethod(aou.atu.aBj(), BindingFlags.Public | BindingFlags.IgnoreCase | BindingFlags.DeclaredOnly | BindingFlags.Instance);
									   bool showed = false;
									   // A parameter count other than 1, 2 or 3 leaves showed
									   // false, so the form is not displayed.
									   switch (m.GetParameters().Length) {
										   case 1:
											   // A void method counts as shown. Otherwise its bool
											   // result decides.
											   if (m.ReturnType == typeof(void)) {
												   m.Invoke(pForm, new object[] { this });
												   showed = true;
											   } else {
												   showed = (bool)m.Invoke(pForm, new object[] { this });
											   }
											   break;
										   case 2:
											   if (m.ReturnType == typeof(void)) {
												   m.Invoke(pForm, new object[] { this, propietario });
												   showed = true;
											   } else {
												   showed = (bool)m.Invoke(pForm, new object[] { this, propietario });
											   }
											   break;
										   case 3:
											   if (m.ReturnType == typeof(void)) {
												   m.Invoke(pForm, new object[] { this, propietario, null });
												   showed = true;
											   } else {
												   showed = (bool)m.Invoke(pForm, new object[] { this, propietario, null });
											   }
											   break;
									   }
									   if (showed) {
										   // Already visible forms are left as they are.
										   if (pForm != null && !pForm.Visible) {
											   pForm.WindowState = FormWindowState.Normal;
											   pObj.FormShow(pForm, propietario, modal, false);
										   }
									   }
								   }
							   ));
						}
					}
				}
			}
		}
		/// <summary>
		/// Clearing pForm lets the next Show build a fresh form. Removing a new delegate works
		/// because delegates compare equal by target and method.
		/// </summary>
		private void pForm_FormClosed(Object sender, FormClosedEventArgs e) {
			pForm.FormClosed -= new FormClosedEventHandler(this.pForm_FormClosed);
			pForm = null;
		}
		public virtual bool Update(bool mostrarError = false, bool Refrescar = true) {
			IColecciones pCol;
			try {
				var oe = new CancelEventArgs();
				if (BeforeUpdate != null) {
					BeforeUpdate(this, oe);
				}
				// A BeforeUpdate cancel skips all saving but still reaches return true.
				if (!oe.Cancel) {
					string strRegistraLog = null;
					if (Nuevo) {
						if (!pEntorno.Permiso(this, EPerms.ePerm_Add, false)) {
							String mensaje = CUtil.Sprintf(pCn.Traducir(20373, aou.atu.aFS()), pTipo);
							if (mostrarError) {
								pTr.Trace(TracerOrigen.TError, aou.atu.Gz(), aou.atu.Na(), 0, mensaje, false);
							}
							pLastError = mensaje;
							return false;
						}
						// The item joins the parent collection before the insert runs.
						pCol = (IColecciones)Padre;
						if (pCol != null) {
							pCol.Add(this);
						}
						if (pCn.ExisteSqlObj(aou.atu.MV() + pTabla + aou.atu.Mx())) {
							if (!pCn.EjecutaInsert(pTabla, pPropiedades, null, true, false, false, false)) {
								pLastError = pCn.DameTodosLosErrores();
								return false;
							}
						} else {
							// The generic insert path reads back server-generated key values and
							// refreshes the whole object. The stored SQL object path does neither.
							if (!pCn.Insert(pTabla, pPropiedades, false, false, null, null)) {
								pLastError = pCn.DameTodosLosErrores();
								return false;
							}
							RefrescaPkEnBD();
							pCn.RefrescaObjeto(this, false);
						}
						if (!string.IsNullOrEmpty(TablaOtra)) { // Tenemos alguna propiedad en la otra tabla
							if (!pCn.GuardaOtrasProp(pObj.MontaWhere(pPropiedades, pTipo, pTabla), pOtrasPropiedades, pTablaOtra)) {
								pLastError = pCn.DameTodosLosErrores();
								return false;
							}
						}
						Nuevo = false;
						ObjetosDisp = false; // Siempre tenemos que ir a por los objetos de al menos el primer nivel
						strRegistraLog = aou.atu.mj(); // marca en el Log como Item Añadido
						if (Refrescar) pObj.RefreshForms(this, null, null, true);
					} else {
						if (!pEntorno.Permiso(this, EPerms.ePerm_Change, false)) {
							String mensaje = CUtil.Sprintf(pCn.Traducir(18943, aou.atu.aFs()), pTipo);
							if (mostrarError)
								pTr.Trace(TracerOrigen.TError, aou.atu.Gz(), aou.atu.Na(), 0, mensaje, false);
							pLastError = mensaje;
							return false;
						}
						// An unmodified existing item persists nothing. AfterUpdate and the parent
						// event still run, with an empty log tag.
						if (Modificado) {
							if (pCn.ExisteSqlObj(aou.atu.MV() + pTabla + aou.atu.md())) {
								if (!pCn.EjecutaUpdate(pTabla, pPropiedades, null, true, false, false)) {
									pLastError = pCn.DameTodosLosErrores();
									return false;
								}
							} else {
								if (!pCn.Update(pTabla, pPropiedades, false)) {
									pLastError = pCn.DameTodosLosErrores();
									return false;
								}
								pCn.RefrescaObjeto(this, false);
							}
							if (pTablaOtra != null && pTablaOtra.Length > 0) { // Tenemos alguna propiedad en la otra tabla
								if (!pCn.GuardaOtrasProp(pObj.MontaWhere(pPropiedades, pTipo, pTabla), pOtrasPropiedades, pTablaOtra)) {
									pLastError = pCn.DameTodosLosErrores();
									return false;
								}
							}
							strRegistraLog = aou.atu.Na(); // marca en el Log como Item Modificado
							if (Refrescar) pObj.RefreshForms(this, null, null, false);
						}
					}
					Modificado = false;
					if (AfterUpdate != null) {
						/* Siempre se notifica se haya actualizado o no ya que vale a modo de notificación de fin del proceso antes de registrarlo en el log*/
						AfterUpdate(this, new EventArgs());
					}
					if (Padre != null) { // El código siguiente tiene que ir dentro del Try
						// The event name is Tipo, a separator, and the log tag for insert or
						// change. A null tag adds nothing.
						Padre.EventRaise(Tipo + aou.atu.M() + strRegistraLog, this);
					}
				}
				return true;
			} catch (System.Exception Err) {
				pTr.Trace(TracerOrigen.TError, pTipo, aou.atu.Na(), 0, pCn.Traducir(0, aou.atu.aFT()) + Err.Message, false);
			}
			/* Debe de ser posible llamar a un objeto desde su Update ya que lo usa por las mias por ejemplo el de fotos lo llama y tambien el
			 * objeto de las líneas de así es como genera el número de línea */
			return true;
		}
		/// <summary>
		/// With a Where-flagged field of the fixed key name, it selects by a fixed WHERE with the
		/// current user as parameter. Otherwise it uses the item's own WHERE. It copies four named
		/// columns from the first row, and does nothing when there is no row.
		/// </summary>
		private void RefrescaPkEnBD() {
			/* Para casos que haya default en el campo PK */
			String strWhere2;
			Valor[] SqlP;
			if (pPropiedades.Where(c => c.Where && c.Key.Equals(aou.atu.Bb(), StringComparison.OrdinalIgnoreCase)).Any()) {
				strWhere2 = aou.atu.aFt();
				SqlP = new Valor[] { pCn.UsuarioActual };
			} else {
				strWhere2 = pObj.MontaWhere(pPropiedades, out SqlP, pTipo, pEntorno.Tabla);
			}
			String strSQL2 = aou.atu.aFU() + pEntorno.Tabla + aou.atu.D() + strWhere2 + aou.atu.aFu();
			IRecordSet rs2 = pCn.OpenResultSet(strSQL2, SqlP);
			if (!rs2.EOF) {
				pPropiedades[aou.atu.Bb()].Value = rs2[aou.atu.Bb()].Value;
				pPropiedades[aou.atu.MW()].Value = rs2[aou.atu.MW()].Value;
				pPropiedades[aou.atu.MY()].Value = rs2[aou.atu.MY()].Value;
				pPropiedades[aou.atu.Mw()].Value = rs2[aou.atu.Mw()].Value;
			}
		}
		/// <summary>
		/// Existing records only. It uses the configured extra WHERE for the child type when
		/// metadata has one. A null objAdicional throws, is traced, and returns false.
		/// </summary>
		public virtual bool CargaObjAdicionales(int cual, IItemColeccion objAdicional = null) {
			String strWhere;
			try {
				if (!Nuevo) {
					if (pObj[pTipo].WHEREAdicionales.ContainsKey(objAdicional.Tipo)) {
						strWhere = pObj.MontaWhere(pPropiedades, objAdicional.Tipo, Tipo, pObj[Tipo].WHEREAdicionales[objAdicional.Tipo]);
					} else {
						strWhere = pObj.MontaWhere(pPropiedades, objAdicional.Tipo, Tipo);
					}
					((IColecciones)objAdicional).Load(SqlParams, strWhere);
				}
				return true;
			} catch (System.Exception Err) {
				pTr.Trace(TracerOrigen.TError, aou.atu.Gz(), aou.atu.aFV(), 0, Err.Message, false);
				return false;
			}
		}
		/// <summary>
		/// Filters the session cache by Tipo and Estado. A row is removed when the event cache is
		/// absent or has matching rows for it and the current user.
		/// </summary>
		public DataView Listados() {
			DataTable cache = (DataTable)pCn.CacheSesion(aou.atu.act());
			if (cache != null) {
				var d = new DataView(cache, string.Format(aou.atu.acU(), Tipo, Estado()), aou.atu.acu(), DataViewRowState.CurrentRows);
				foreach (DataRowView rv in d) {
					bool Mostrar = true;
					var e = (DataTable)pCn.CacheAplicacion(aou.atu.acV()); // EventosPantalla
					if (e != null) {
						DataView v = new DataView(e, string.Format(aou.atu.acv(), Tipo, rv[aou.atu.pz()].ToString(), pCn.UsuarioActual), aou.atu.c(), DataViewRowState.CurrentRows);
						if (v.Count == 0) {
							Mostrar = false;
						}
					}
					// Removal acts on the cached table itself, not only on the returned view.
					if (Mostrar) d.Table.Rows.Remove(rv.Row);
				}
				return d;
			} else {
				return null;
			}
		}
		public DataView Procesos() {
			return ((IEntorno)pObj[Tipo]).Procesos(Tipo, Estado());
		}
		/// <summary>
		/// An item is its own container, so children whose parent is an Item get that Item back
		/// from Padre.
		/// </summary>
		public ICapturador GetContainer() {
			return this;
		}
		/// <summary>
		/// Forwards the event up through each parent. An item without a parent drops it.
		/// </summary>
		public void EventRaise(String EventName, ICapturador sender) {
			if (Padre != null) {
				if (Padre != null) {
					Padre.EventRaise(EventName, sender);
				}
			}
		}
	}
}
