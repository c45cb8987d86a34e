/*
 * Declares one origin or destination line of an article movement. It has a warehouse id (an int
 * here, a string on IDatosMovAlmArt), location, lot, serial, quantity, stock units, price, scrap
 * and a document id. It is filled by Inicializa with explicit values or by InicializaDesdeTabla
 * from a DataRow. It can copy its properties onto an IAlmacen_Historico record.
 */
namespace ZalroVik
{
    using System.Data;
    using DraviVex;

    public interface IDatosMovAlmItm
    {
        /// <summary>
        /// A free Valor attached to the line.
        /// </summary>
        Valor Tag
        {
            get; set;
        }

        IDatosMovAlmArt Dato {get; }
        int IdAlmacen
        {
            get; set;
        }
        string IdUbicacion
        {
            get; set;
        }

        string Lote
        {
            get; set;
        }

        /// <summary>
        /// The only read-only identifier here; it can be set only through Inicializa's aIdEmbalaje.
        /// </summary>
        string IdEmbalaje
        {
            get;
        }

        string NSerie
        {
            get; set;
        }

        decimal Cantidad
        {
            get; set;
        }

        decimal UnidadesStock
        {
            get; set;
        }

        decimal Precio
        {
            get; set;
        }

        decimal Scrap
        {
            get; set;
        }

        /// <summary>
        /// Unlike IDatosMovAlmArt.Inicializa, this takes the warehouse as an int and a property
        /// set, and returns nothing.
        /// </summary>
        void Inicializa(IDatosMovAlmArt aDat, int aIdAlm, string aIdUbi, Valor aNLote, Valor aIdEmbalaje, Valor aNSerie, IDatosMovAlmItmPrp aPropiedad, decimal aCantidad, decimal aUnidadesStock, int aIdDoc);

        void InicializaDesdeTabla(IDatosMovAlmArt padre, DataRow dataRow);

        int IdDoc
        {
            get; set;
        }
        IDatosMovAlmItmPrp Propiedad
        {
            get;
        }

        bool RellenaPropiedadesMovimiento(IAlmacen_Historico aMov);

        // metodo creado para compatibilidad
        void Liberar();

        /// <summary>
        /// pDart has the same type as Dato.
        /// </summary>
        IDatosMovAlmArt pDart
        {
            get;
        }
    }
}
