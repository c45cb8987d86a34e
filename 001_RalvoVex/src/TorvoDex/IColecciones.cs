/*
 * Declares a list of items tied to a table that is also an IItemColeccion and ICapturador, the
 * same pair IItem inherits. Load or LoadFromDataTable fill Coleccion, and GetItem fetches an
 * entry. Update, Delete and Remove take an IItem that defaults to null. SQL text, filters and
 * ordering are exposed through Where, DameSQL, CambiaWhere, CambiaSql and DameOrden/GuardaOrden,
 * and Show and the Seleccionar methods present the list in a form.
 */
using System;
using System.Data;
using DraviVex;
using WelveRia;

namespace TorvoDex
{
    public interface IColecciones : IItemColeccion, ICapturador
    {
        /// <summary>
        /// A single Valor parameter accepts either a key or an index.
        /// </summary>
        IItemColeccion GetItem(Valor keyOrIndex);
        void Remove(IItem objeto = null);
        /// <summary>
        /// cuentaSql defaults to true here, and consultaSql defaults to true in QuickCount.
        /// </summary>
        int Count(bool cuentaSql = true);
        /// <summary>
        /// The attribute raises a compiler warning that points to the Valor[] overload. This form
        /// takes the where clause as raw text and keeps the obsoleto and nousar flags.
        /// </summary>
        [Obsolete("Usar en su lugar la sobrecarga que utiliza consultas parametrizadas")]
        void Load(string whereSql = null, string selectSql = null, bool obsoleto = false,
            bool omiteFiltros = false, bool nousar = false, bool sinOrden = false);
        /// <summary>
        /// sqlParams is required and comes first, so the compiler tells this overload apart from
        /// the obsolete one, whose first parameter is a string.
        /// </summary>
        void Load(Valor[] sqlParams, string whereSql = null, string selectSql = null,
            bool omiteFiltros = false, bool sinOrden = false);
        void LoadFromDataTable(DataTable table);
        IVB6Collection<IItemColeccion> Coleccion { get; }
        bool Delete(IItem objeto = null);
        string Descripcion { get; set; }
        bool Update(IItem objeto = null);
        bool UltimoNivel { get; }
        bool Invisible { get; set; }
        bool AltaDirecta { get; }
        string TablaOrig { get; }
        void Refresh(bool expandir = true, bool refreshForms = true);
        bool FormularioAsociado { get; set; }
        void Show(IForm propietario = null, bool ventanaNueva = false, bool siempreFormColeccion = false);
        IItem Seleccionar(IForm propietario = null, bool ventanaNueva = false);
        /// <summary>
        /// When omitted, orderBy is an empty string and width is 800.
        /// </summary>
        IItem SeleccionarConFrmMant(IForm propietario = null, string orderBy = "", int width = 800);
        void EstablecePantalla(IForm formulario);
        void Imprimir(string listado = null, bool ver = true);
        /// <summary>
        /// tabla defaults to null and añadirTabla to true.
        /// </summary>
        string Where(string tabla = null, bool añadirTabla = true);
        IItem BuscarObjeto(string propiedad, Valor valor);
        string DameSQL(bool conOrdenBy = true, bool parametrizada = false);
        IBelbeRia DameIconoHijo(int numero = 1);
        string CadenaDescripcion();
        void CambiaWhere(string where);
        void CambiaSql(string sql, IVB6Collection<IDataParameter> parametros = null);
        int Estado();
        bool Expandible { get; }
        bool CargarFiltros { set; get; }
        bool SoyFiltro { set; get; }
        bool TieneFiltros();
        int QuickCount(bool consultaSql = true);
        IColecciones DameDescripciones();
        IColecciones DameDescripciones_Empleado();
        bool Exportar(int tipoExportacion);
        bool ConfiguraDescripciones(IForm propietario);
        IItem AhoraConsulta { get; set; }
        string DameOrden();
        void GuardaOrden(string orden);
        string SqlAdicional { get; set; }
    }
}
