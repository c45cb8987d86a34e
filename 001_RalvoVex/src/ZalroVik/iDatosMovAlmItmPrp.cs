/*
 * Declares three contracts around stock properties. IDatosMovAlmItmPrp holds ten string slots, P1
 * to P10, also reachable through a string indexer. It can be filled from a grid, a record set or a
 * source table and WHERE clause, and it produces SQL WHERE, UPDATE and INSERT fragments.
 * IDefinicionProd is a business object with a collection of IDefinicionProd_Campo. Each field
 * carries label, format, formula, validation, source SQL, order and the stock property it maps to.
 */
namespace ZalroVik
{
    using RalvoVex;
    using TorvoDex;
    using DraviVex;

    public interface IDatosMovAlmItmPrp
    {
        string P1
        {
            get; set;
        }

        string P2
        {
            get; set;
        }

        string P3
        {
            get; set;
        }

        string P4
        {
            get; set;
        }

        string P5
        {
            get; set;
        }

        string P6
        {
            get; set;
        }

        string P7
        {
            get; set;
        }

        string P8
        {
            get; set;
        }

        string P9
        {
            get; set;
        }

        string P10
        {
            get; set;
        }

        /// <summary>
        /// Gives access to the same values by a string key.
        /// </summary>
        string this[string aPrp]
        {
            get; set;
        }

        /// <summary>
        /// aBkm selects a row in the grid's array, while VuelcaValoresGrid takes no row argument.
        /// </summary>
        bool VuelcaValoresArray(ICntGridUsuario aGrd, int aBkm, IDatosMovAlmArt aDat);

        bool VuelcaValoresGrid(ICntGridUsuario aGrd, IDatosMovAlmArt aDat);

        /// <summary>
        /// aIgnoraNulos defaults to true.
        /// </summary>
        string SqlWhere(bool aIgnoraNulos = true);

        /// <summary>
        /// SqlUpdate, SqlInsertFlds and SqlInsertVals are read-only text; the last two are separate
        /// field and value lists for an INSERT.
        /// </summary>
        string SqlUpdate
        {
            get;
        }

        string SqlInsertFlds
        {
            get;
        }

        string SqlInsertVals
        {
            get;
        }

        bool CargaPropiedades_Fases(string aP1);
        bool CargaPropiedades(string aIdArticulo, IRecordSet aRdo, string aTabla, string aWhere);
        /// <summary>
        /// Same as the overload above, plus an array of Valor parameters for aWhere.
        /// </summary>
        bool CargaPropiedades(string aIdArticulo, IRecordSet aRdo, string aTabla, string aWhere, Valor[] aWhereParams);
        /// <summary>
        /// Takes another property set as the source.
        /// </summary>
        void Copia(IDatosMovAlmItmPrp aPrp);

        Valor CargaPropiedadesUbic(string aIdArticulo, IRecordSet aRdo);
    }

    public interface IDefinicionProd : IItem, IItemColeccion, ICapturador
    {
        /// <summary>
        /// Each element is an IDefinicionProd_Campo.
        /// </summary>
        IVB6Collection<IDefinicionProd_Campo> ColCamposProd { get; }

        bool TieneCamposAsociados();
    }

    public interface IDefinicionProd_Campo
    {
        string CampoAsociado
        {
            get; set;
        }

        /// <summary>
        /// ColCamposDep and ColCamposValDep are both read-only collections of Valor.
        /// </summary>
        IVB6Collection<Valor> ColCamposDep { get; }

        IVB6Collection<Valor> ColCamposValDep { get; }

        bool DependenciaStock
        {
            get; set;
        }

        string Etiqueta
        {
            get; set;
        }

        string Formato
        {
            get; set;
        }

        string Formula
        {
            get; set;
        }

        int IdCampo
        {
            get; set;
        }

        string IdDefProd
        {
            get; set;
        }

        string IdTipoCampo
        {
            get; set;
        }

        bool Modificable
        {
            get; set;
        }

        bool Obligatorio
        {
            get; set;
        }

        /// <summary>
        /// aIdArticulo defaults to an empty string; SqlOrigen is also available as a settable
        /// property.
        /// </summary>
        string ObtenerSqlOrigen(string aIdArticulo = ""); 

        int Orden
        {
            get; set;
        }

        string PropiedadStock
        {
            get; set;
        }

        string SqlOrigen
        {
            get; set;
        }

        string TipoCampo
        {
            get; set;
        }

        string Validacion
        {
            get; set;
        }

        string Valores
        {
            get; set;
        }

        string ValueItems
        {
            get; set;
        }
    }
}
