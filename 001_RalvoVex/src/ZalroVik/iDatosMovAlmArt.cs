/*
 * Declares the per-article entry of a movement. It holds article, warehouse, location, lot,
 * packaging, serial, quantity and stock units, and it has origin and destination collections of
 * IDatosMovAlmItm. It is filled either through Inicializa with explicit values or through
 * InicializaDesdeTabla from a DataRow and its origin and destination DataTables. Requirement
 * checks, quantity and lot, serial and property validation, presentation and double-unit data, and
 * a name-based indexer complete it.
 */
namespace ZalroVik
{
    using TorvoDex;
    using DraviVex;
    using System.Data;

    public interface IDatosMovAlmArt
    {
        /// <summary>
        /// Links back to the owning IDatosMovAlm.
        /// </summary>
        IDatosMovAlm Dato { get; }
        string IdArticulo { get; set; }
        string IdAlmacen { get; set; }
        string IdUbicacion { get; set; }
        string Lote { get; set; }
        string IdEmbalaje { get; set; }
        string NSerie { get; set; }
        decimal Cantidad { get; set; }
        decimal UnidadesStock { get; set; }
        int IdDoc { get; set; }
        Valor IdPaso { get; set; }
        /// <summary>
        /// Lot, packaging and serial come as Valor while the article, warehouse and location ids
        /// are strings; aIdPaso defaults to null.
        /// </summary>
        bool Inicializa(IDatosMovAlm aDat, string aIdArt, string aIdAlm, string aIdUbi, Valor aNLote, Valor aIdEmbalaje, Valor aNSerie, decimal aCantidad, decimal aUnidadesStock, int aIdDoc, Valor aIdPaso = null);
        /// <summary>
        /// Takes the parent movement, the row for this article, and separate origin and destination
        /// tables.
        /// </summary>
        bool InicializaDesdeTabla(IDatosMovAlm padre, DataRow dataRow,DataTable origen, DataTable destino);


        /// <summary>
        /// The string key selects a value and returns it as a Valor.
        /// </summary>
        Valor this[string aCual] { get; set; }

        IVB6Collection<IDatosMovAlmItm> Origen { get; }
        IVB6Collection<IDatosMovAlmItm> Destino { get; }

        /// <summary>
        /// aIdAlmacen defaults to null, and RequiereNSerie and RequierePropiedadesStock use the
        /// same optional parameter.
        /// </summary>
        bool RequiereLote(Valor aIdAlmacen = null);
        bool LotesXEmbalaje { get; } 

        bool RequiereNSerie(Valor aIdAlmacen = null);

        bool RequierePropiedadesStock(Valor aIdAlmacen = null);

        bool Ubicaciones { get; }

        bool ReadOnly { get; }

        bool CargaDatosAlmacen_Historico();

        int IdEstado { get; }

        decimal CantidadOrigen { get; }

        decimal CantidadDestino { get; }

        int NuevoIdDocOrigen { get; }

        int NuevoIdDocDestino { get; }

        /// <summary>
        /// PrimerOrigen and PrimerDestino each return a single item, while Origen and Destino
        /// return the full collections.
        /// </summary>
        IDatosMovAlmItm PrimerOrigen { get; }

        IDatosMovAlmItm PrimerDestino { get; }

        IVB6Collection<IDatosMovAlmItm> Cantidades { get; }

        string IdDefProd { get; }

        bool MultiPropiedad { get; }

        IDatosMovAlmItmPrp Propiedad { get; }

        IPresentacion Presentacion { get; }

        TorvoDex.IItem Articulo { get; }

        bool DobleUnidad { get; }

        /// <summary>
        /// Takes a decimal X and returns a Valor, mirroring IPresentacion.EvalSecundaria without
        /// the article argument.
        /// </summary>
        Valor EvalSecundaria(decimal X);
        IRecordSet DameLotesExcepcion(IItemColeccion aBonoLin, IRecordSet aCursor, string aIdArticulo);
        string PropiedadesaNull();

        // metodo creado para compatibilidad
        void Liberar();

        /// <summary>
        /// pDato has the same type as Dato.
        /// </summary>
        IDatosMovAlm pDato { get; }

        /// <summary>
        /// aCheckStock defaults to false, while aVerbose has no default.
        /// </summary>
        bool CompruebaCantidades(bool aVerbose , bool aCheckStock = false);
        bool CompruebaConLotes(bool aVerbose);
        bool CompruebaConNSeries(bool aVerbose);
        bool CompruebaPropiedades(bool aVerbose);

        // permite acceder al objeto, ya sea a un item o una coleccion para realizar consulats de informacion extendida del objeto,
        // asi como efectar cambios 
        ICapturador ContainerSubObject { get; }
    }
}
