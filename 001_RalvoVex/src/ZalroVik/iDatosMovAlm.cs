/*
 * Declares the contract for one warehouse movement built around a business object. Carga binds it
 * to an IItem with a movement type. Articulos holds the per-article IDatosMovAlmArt entries.
 * Comprobar and the bono checks validate the movement, and RealizaMovimientos or
 * Haz_MovimientoAlmacen record it. Read-only flags report whether warehouse, location, lot,
 * packaging and serial data apply. Source and target table and WHERE text are exposed, and lots
 * and series have temporary collections. A PropertyChange event, JSON export and reload from a
 * temporary table complete it.
 */
namespace ZalroVik
{
    using TorvoDex;
    using LorlaRo;
    using DraviVex;
    using System.Text.Json.Nodes;

    /// <summary>
    /// Handlers receive the sender and a DatosMovAlmPropertyChangeEventArgs.
    /// </summary>
    public delegate void DatosMovAlmPropertyChangeEventHandler(object sender, DatosMovAlmPropertyChangeEventArgs args);
    
    public interface IDatosMovAlm
    {
        event DatosMovAlmPropertyChangeEventHandler PropertyChange;

        /// <summary>
        /// aDatosOLD defaults to null and lets a previous movement be passed in; aVerbose and
        /// aHacerMovs default to false.
        /// </summary>
        bool ComprobarGuardarUbicsParte(bool aVerbose = false, IDatosMovAlm aDatosOLD = null, bool aHacerMovs = false);

        IItem Objeto
        {
            get;
        }

        ETipoMov IdMovimiento
        {
            get;
            set;
        }

        string DescripMov
        {
            get;
            set;
        }

        System.DateTime FechaValor
        {
            get;
            set;
        }

        /// <summary>
        /// aTipoMov defaults to ETipoMov.ETipoBonSal, and aTranActiva and aParteCabecera default to
        /// false.
        /// </summary>
        bool Carga(IItem aObj, bool aView, ETipoMov aTipoMov = ETipoMov.ETipoBonSal, bool aTranActiva = false, bool aParteCabecera = false);

        int Efecto
        {
            get;
        }

        bool Entrada
        {
            get;
        }

        bool Salida
        {
            get;
        }

        /// <summary>
        /// aModal is a FormShowConstants value rather than a bool, and aDestinoAlmacen defaults to
        /// false.
        /// </summary>
        void Show(DraviVex.IForm aPropietario, FormShowConstants aModal, bool aDestinoAlmacen = false);

        /// <summary>
        /// aRsp is passed by reference, so the check can hand a response back besides its returned
        /// bool.
        /// </summary>
        bool Comprobar(bool aVerbose, ref bool aRsp, bool aNoReadOnly = false, bool aCheckStock = false);

        /// <summary>
        /// Typed as a VbMsgBoxResult.
        /// </summary>
        VbMsgBoxResult Respuesta
        {
            get;
        }

        /// <summary>
        /// TablaDesde, WhereDesde, TablaHasta and WhereHasta are read-only text pairs for the
        /// source and target side.
        /// </summary>
        string TablaDesde
        {
            get;
        }

        string WhereDesde
        {
            get;
        }

        string TablaHasta
        {
            get;
        }

        string WhereHasta
        {
            get;
        }

        /// <summary>
        /// Each element is an IDatosMovAlmArt, which links back to this contract through its Dato
        /// property.
        /// </summary>
        IVB6Collection<IDatosMovAlmArt> Articulos
        {
            get;
        }

        bool ConAlmacen
        {
            get;
        }

        bool ConUbicacion
        {
            get;
        }

        bool ConLote
        {
            get;
        }

        bool ConEmbalaje
        {
            get;
        }

        bool ConNumSerie
        {
            get;
        }

        int NuevoIdDoc
        {
            get;
        }

        /// <summary>
        /// Same optional pair as ComprobarGuardarUbicsParte: aVerbose false and aDatosOLD null.
        /// </summary>
        bool RealizaMovimientos(bool aVerbose = false, IDatosMovAlm aDatosOLD = null);

        string MovimientoRespuesta
        {
            get;
        }

        bool ConPasos
        {
            get;
        }

        /// <summary>
        /// The only settable flag in this contract; the other bool properties are read-only.
        /// </summary>
        bool TransaccionActiva
        {
            get;
            set;
        }

        bool QuitaLotesSeries();

        /// <summary>
        /// aError, aLote, aNSerie and aMov are passed by reference, so an error text, lot, serial
        /// and history record can come back. The last four parameters are optional, defaulting to
        /// 0, empty, empty and 0.
        /// </summary>
        bool Haz_MovimientoAlmacen(ref string aError, int aIdAlmacen, string aIdUbicacion, string aIdArticulo, ref string aLote, ref string aNSerie, string aIdEmbalaje, IDatosMovAlmItmPrp aPropiedad, int aTipoMovimiento, decimal aCantidad, decimal aUdsStock, string aDescrip, System.DateTime aFecha, decimal aPrecioEur, int aIdParte, string aIdCliente, bool aEstadisticas, ref IAlmacen_Historico aMov, int aIdAlbaranEnvio = 0, string aIdProveedor = "", string aObjeto = "", int aIdDocObjeto = 0);

        /// <summary>
        /// aError is passed by reference for an error message; none of the five parameters has a
        /// default.
        /// </summary>
        bool RealizaMovimientosParte_Salida(int aTipoMov, bool aGestionReservas, string aCliente, bool aVerbose, ref string aError);

        /// <summary>
        /// ColLotes and ColSeries are read-only collections of Valor, and AgregaLoteTemp and
        /// AgregaSerieTemp each take a single string.
        /// </summary>
        IVB6Collection<Valor> ColLotes
        {
            get;
        }

        IVB6Collection<Valor> ColSeries
        {
            get;
        }

        void AgregaLoteTemp(string aLote);

        void AgregaSerieTemp(string aSerie);

        bool ParteCabecera
        {
            get;
        }

        string IdCliente
        {
            get;
        }

        string Informacion
        {
            get;
            set;
        }

        string PatronNSeries
        {
            get;
        }

        // metodo creado para compatibilidad
        void Liberar();

        /// <summary>
        /// aErrorDescrip is passed by reference; the movement type comes from LorlaRo.ETipoMov.
        /// </summary>
        bool ComprobarBono(LorlaRo.ETipoMov aTipoMovimiento, IDatosMovAlmArt aDar, bool aVerbose, ref string aErrorDescrip);

        /// <summary>
        /// Like ComprobarBono but without a movement type argument.
        /// </summary>
        bool ComprobarBonoConsumo(IDatosMovAlmArt aDar, bool aVerbose, ref string aErrorDescrip);

        // permite acceder al objeto, ya sea a un item o una coleccion para realizar consulats de informacion extendida del objeto,
        // asi como efectar cambios 
        TorvoDex.ICapturador ContainerSubObject { get; }

        // exporta los datos de un objeto IDatosMovAlm a un objeto JSON
        JsonObject ToJSON();

        // Vuelca los datos de una tabla temporal dentro a los objetos IDatosMov
    
        void RecargarDesdeTablaTemporal(string idFormulario);
    }
}
