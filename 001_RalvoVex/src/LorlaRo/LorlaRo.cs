/*
 * Shared enumerations for currencies, albarán de envío kinds, creditor and debtor invoice kinds,
 * customer kinds, effect states, effect operations and actions, and accounting journal processes.
 * The file holds only types and no logic, and every value is an int. Members with explicit numbers
 * keep their numbers when reordered. Members without them, as in EMonedas, are numbered by
 * position.
 */
using DraviVex;
using RalvoVex;

namespace LorlaRo
{
    /// <summary>
    /// No values are given, so EPeseta is 0 and EEuro is 1. default(EMonedas) and any unset field
    /// are therefore EPeseta, and inserting a member before EEuro would change its number.
    /// </summary>
    public enum EMonedas
    {
        EPeseta,
        EEuro
    }

    
    /// <summary>
    /// The values run explicitly from 0 to 6; the comma after the last member is legal and adds
    /// nothing.
    /// </summary>
    public enum EAlbaranEnvioTipos 
    {
        EAlbaranEnvioTipoAlmacenes = 0,
        EAlbaranEnvioTipoEnvioClientes = 1,
        EAlbaranEnvioTipoRecepcionClientes = 2,
        EAlbaranEnvioTipoEnvioProveedores = 3,
        EAlbaranEnvioTipoRecepcionProveedores = 4,
        EAlbaranEnvioTipoEnvioEnTransito = 5,
        EAlbaranEnvioTipoRecepcionEnTransito = 6,
    }

    // Tipos de facturas
    public enum ETFactura_Acreedor
    {
        faeTNormal = 0,
        faeGastosImpagado = 1,
        faeGastosComisionesRemesa = 2,
        faeFacturaAsientoModelo = 3
    }
    
    /// <summary>
    /// The debtor kinds are numbered on their own, so fdeAnticipo (1) and faeGastosImpagado (1) are
    /// equal only as ints and cannot stand in for each other as enum values.
    /// </summary>
    public enum ETFactura_Deudor 
    {
        fdeTNormal = 0,
        fdeAnticipo = 1
    }

    // Tipos de clientes
    public enum ETCliente
    {
        /// <summary>
        /// EtcPotencial is -1, so default(ETCliente), being 0, is EtcNacional and not EtcPotencial.
        /// </summary>
        EtcPotencial = -1,
        EtcNacional = 0,
        EtcComunitario = 1,
        EtcExtranjero = 2
    }

    // Estados de los efectos.
    public enum EEfectos_Estados
    {
        NOIndicada = -1,      // Cuando se pida un estado que no existe
        /// <summary>
        /// Several names share a value: Recibido, Negociado and Aceptado are all 1, and Cobrado and
        /// Pagado are both 4. They compare equal, a switch can carry only one case label for each
        /// value, and ToString on a value of 1 returns just one of the three names.
        /// default(EEfectos_Estados) is Generado.
        /// </summary>
        Generado = 0,
        Recibido = 1,
        Negociado = 1,
        Aceptado = 1,
        aRemesa = 2,
        Remesado = 3,
        Cobrado = 4,
        Pagado = 4,
        Impagado = 5,
        Sustituido = 6,
        DudosoCobro = 7,
        Deteriorado = 8,
        Incobrable = 9
    }
    
    /// <summary>
    /// The values run from 0 to 33 without gaps, and eoSinDefinir (0) is the default of an unset
    /// field.
    /// </summary>
    public enum EEfecto_Operacion 
    {
        eoSinDefinir = 0,
        eoAceptar = 1,
        eoRecibir = 2,
        eoAsignarRemesa = 3,
        eoRemesar = 4,
        eoCobrarRemesado = 5,
        eoEntrarImpagado = 6,
        eoCobrar = 7,
        eoCobrarImpagado = 8,
        eoPagar = 9,
        eoEntradaManual = 10,
        eoSustituirImpagado = 11,
        eoSustituirEfecto = 12,
        eoRemesarGastos = 13,
        eoAltaDudosoCobro = 14,
        eoCobrarDudosoCobro = 15,
        eoSustituirDudosoCobro = 16,
        eoCobrarGenerado = 17,
        eoPagarGenerado = 18,
        eoGenerarAnticipo = 19,
        eoActualizarCambioMoneda = 20,
        eoGenerarFianza = 21,
        eoDevolverFianza = 22,
        eoDevolverAnticipo = 23,
        eoDeshacerRemesadoActualizado = 24,
        eoDeteriorarDudosoCobro = 25,
        eoDeteriorarImpagado = 26,
        eoDeshacerDeterioro = 27,
        eoPasarIncobrableDudosoCobro = 28,
        eoPasarIncobrableImpagado = 29,
        eoPasarIncobrableDeteriorado = 30,
        eoDeshacerPaseIncobrable = 31,
        eoCobrarDeteriorado = 32,
        eoCobrarIncobrable = 33
    }
    
    /// <summary>
    /// The actions run from 0 to 28; efacobrar keeps its lowercase spelling in code that refers to
    /// it by name.
    /// </summary>
    public enum EEfecto_Acciones 
    {
        efaGenerar = 0,
        efaRecibir = 1,
        efaRecibirDeshacer = 2,
        efacobrar = 3,
        efaCobrarDeshacer = 4,
        efaImpagar = 5,
        efaImpagarDeshacer = 6,
        efaSustituir = 7,
        efaSustituirDeshacer = 8,
        efaSustituirVerHistorico = 9,
        efaAltaDudosoCobro = 10,
        efaVerHistoricoCambioMoneda = 11,
        efaVerFacturaProvGenerada = 12,
        efaVerCambiosEstado = 13,
        efaVerApuntes = 14,
        efaCobrarRemesado = 15,
        efaRemesadoActualizadoDeshacer = 16,
        efaCambiarDelegacion = 17,
        efaAgruparEfectos = 18,
        efaCobroAutomatico = 19,
        efaCompensarPagos = 20,
        efaAsignarRemesa = 21,
        efaDesasignarRemesa = 22,
        efaDeteriorar = 23,
        efaDeteriorarDeshacer = 24,
        efaIncobrable = 25,
        efaIncobrableDeshacer = 26,
        efaCompensarPagosDeshacer = 27,
        efaAsignarImportesFacturas = 28
    }
    
    /// <summary>
    /// This numbering is separate from EEfecto_Acciones. For example, 3 is efpaPagar here but
    /// efacobrar there, so casting one enum to the other through its int maps actions wrongly.
    /// </summary>
    public enum EEfectoProv_Acciones 
    {
        efpaGenerar = 0,
        efpaAceptar = 1,
        efpaAceptarDeshacer = 2,
        efpaPagar = 3,
        efpaPagarDeshacer = 4,
        efpaSustituir = 5,
        efpaSustituirDeshacer = 6,
        efpaSustituirVerHistorico = 7,
        efpaVerHistoricoCambioMoneda = 8,
        efpaVerCambiosEstado = 9,
        efpaVerApuntes = 10,
        efpaCambiarDelegacion = 11,
        efpaCompensarCobros = 12,
        efpaAsignarRemesa = 13,
        efpaDesasignarRemesa = 14
    }
    
    /// <summary>
    /// Every value is explicit and starts at 5, with gaps (no 12, 22, 23, 32, 33, and so on).
    /// Casting an unlisted int such as 12 gives a value that matches no member and that
    /// Enum.IsDefined rejects. default(EContProcDiarios) is 0, which also names no member, so a new
    /// member needs an explicit, unused number.
    /// </summary>
    public enum EContProcDiarios 
    { 
        Albaran = 5, 
        AlbaranProv = 6, 
        Amortizaciones_Amortizar = 7, 
        Amortizaciones_Baja = 8, 
        Amortizaciones_Baja_Deshacer = 9, 
        Amortizaciones_CambiarNaturaleza = 10, 
        Amortizaciones_Desamortizar = 11, 
        Amortizaciones_GenerarCuadro = 13, 
        Anticipo_Cliente = 14, 
        Anticipos_Cli_DesActualizar = 15, 
        Anticipos_Cli_Devolver = 16, 
        Anticipo_Prov = 17, 
        Anticipos_Prov_DesActualizar = 18, 
        Anticipos_Prov_Devolver = 19, 
        Asiento_AjustarDescuadre = 20, 
        Caja_Cierre = 21, 
        Clientes_Efectos_AltaDudosoCobro = 24, 
        Clientes_Efectos_CobrarCliente = 25, 
        Clientes_Efectos_CobrarClienteDeshacer = 26, 
        Clientes_Efectos_CobrarRemesado = 27, 
        Clientes_Efectos_Deteriorar = 28, 
        Clientes_Efectos_DeteriorarDeshacer = 29, 
        Clientes_Efectos_Generar = 30, 
        Clientes_Efectos_GenerarImpagado = 31,
        Clientes_Efectos_PasarIncobrable= 34, 
        Clientes_Efectos_PasarIncobrableDeshacer = 35, 
        Clientes_Efectos_RecibirCliente = 36, 
        Clientes_Efectos_RemesarActualizarDeshacer = 38, 
        Clientes_Efectos_Sustituir=39, 
        ConciliacionBancaria_Casar = 41, 
        /// <summary>
        /// This member is declared before the 44 to 46 members; the order of declaration has no
        /// effect on explicit values.
        /// </summary>
        Documento_Impagado_Actualizar = 47, 
        Conta_Ejercicio_Apertura = 44, 
        Conta_Ejercicio_Cierre = 45, 
        Conta_Ejercicio_Regularizacion = 46, 
        Factura_Acre = 49, 
        Factura = 50,
        Factura_Deu = 51, 
        FacturaProv = 52,
        Fianza_Cliente = 53, 
        Fianzas_Cli_Convertir = 54, 
        Fianzas_Cli_Devolver = 56, 
        Periodificacion_Periodificar = 59, 
        Prov_Efectos_Aceptar = 60, 
        Prov_Efectos_Generar = 62, 
        Prov_Efectos_Pagar = 63, 
        Prov_Efectos_PagarDeshacer = 64, 
        Prov_Efectos_Sustituir = 65, 
        Remesa_Actualizar = 67, 
        Remesa_ActualizarGastos = 68, 
        Remesa_Prov_ActualizarGastos = 71, 
        TiposGastos_Lineas_Actualizar = 73, 
        TiposGastos_Lineas_Reclasificacion = 74, 
        Efectos_Compensacion_Directa_Generar = 75, 
        Efectos_Compensacion_Directa_Deshacer = 80, 
        Modelos_Contabilizar_liquidacion = 81, 
        Asientos_Modelo = 84 ,
        Asientos_Manuales = 85,
        /// <summary>
        /// 86 is the highest value. The semicolon after the closing brace is legal and changes
        /// nothing.
        /// </summary>
        AlbaranEnvio = 86
    };
}
