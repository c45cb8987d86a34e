namespace LorlaRo; 
/* Almacen de constantes de formato de la aplicacion */
public static partial class  Constantes 
{
    public const string cFmt_DateInt = "yyyyMMdd";          // => Formato para la conversion de campos Date a campos int, y para nombres de parametros

    		// => Gestion de fechas y horas
    public const string cHoraInicio = " 00:00:00";            // => Hora a incluir en la construccion de una fecha a partir de una fecha y una hora. Marca el inicio del día
    /// <summary>
    /// This is appended as text to a date string, so it keeps its leading space to separate the
    /// date from the time.
    /// </summary>
    public const string cHoraFin = " 23:59:00";               // => Hora a incluir en la construccion de una fecha a partir de una fecha y una hora. Marca el fin del día
    
                // => Gestion de campos
    public const string cPrefCampo = "D_";                  // => Prefijo para campos que son Dimensiones (hacen referencia a tablas de datos maestros que permiten agrupar los datos de negocio)

                // => Miscelania
    public const decimal cCambioEuroPta = 166.386M;         // => Cambio del euro a peseta
    /// <summary>
    /// The &lt;FICHERO&gt; token must be replaced with the workbook path before the string is used.
    /// The rest of the string is passed to the OLE DB provider as written.
    /// </summary>
    public const string cCadenaConexionExcel = "Provider = Microsoft.ACE.OLEDB.12.0; Data Source =<FICHERO>; Extended Properties = Excel 12.0"; // => Cadena de conexion para abrir un Excel
    public const string cEmbalajeDefecto = "0";             // => Indica el valor por defecto para el embalaje de un articulo, si este no estuviera informado

#pragma warning disable CA1822 // Mark members as static
    /// <summary>
    /// These are properties, not const, so their value is produced on each read and cannot be used
    /// where a compile-time constant is required.
    /// </summary>
    public static string cFmt_Num0 { get {  return LorlaRo.aou.atu.aE(); } }       // => Formato numerico con 0 decimales
    public static string cFmt_Num1 { get {  return LorlaRo.aou.atu.ae(); } }       // => Formato numerico con 1 decimales
    public static string cFmt_Num2 { get {  return LorlaRo.aou.atu.aF(); } }       // => Formato numerico con 2 decimales
    public static string cFmt_Num3 { get {  return LorlaRo.aou.atu.af(); } }       // => Formato numerico con 3 decimales
    public static string cFmt_Num4 { get {  return LorlaRo.aou.atu.aG(); } }       // => Formato numerico con 4 decimales
    public static string cFmt_Num5 { get {  return LorlaRo.aou.atu.ag(); } }       // => Formato numerico con 5 decimales
    public static string cFmt_Num6 { get {  return LorlaRo.aou.atu.aH(); } }       // => Formato numerico con 6 decimales
    public static string cFmt_Num7 { get {  return LorlaRo.aou.atu.ah(); } }       // => Formato numerico con 7 decimales
    public static string cFmt_Num8 { get {  return LorlaRo.aou.atu.aI(); } }       // => Formato numerico con 8 decimales
    public static string cFmt_Num9 { get {  return LorlaRo.aou.atu.ai(); } }       // => Formato numerico con 9 decimales
    public static string cFmt_Num10 { get {  return LorlaRo.aou.atu.aJ(); } }      // => Formato numerico con 10 decimales
    public static string cFmt_Num11 { get {  return LorlaRo.aou.atu.aj(); } }      // => Formato numerico con 11 decimales
    public static string cFmt_Num12 { get {  return LorlaRo.aou.atu.aK(); } }      // => Formato numerico con 12 decimales
    /// <summary>
    /// The following members are aliases of the numeric formats. Changing cFmt_Num2 also changes
    /// cFmt_NumStd, cFmt_Pts and cFmt_TotalEur, and changing cFmt_Num4 changes cFmt_Eur.
    /// </summary>
    public static string cFmt_NumStd { get {  return cFmt_Num2; } }                   // => Formato numerico estandar
    public static string cFmt_Pts { get {  return cFmt_Num2; } }                     // => Formato puntos
    public static string cFmt_Eur { get {  return cFmt_Num4; } }                     // => Formato euros
    public static string cFmt_Eur5 { get {  return cFmt_Num5; } }                    // => Formato euros con 5 decimales
    public static string cFmt_TotalPts { get {  return cFmt_Num0; } }                // => Formato totales en puntos
    public static string cFmt_TotalEur { get {  return cFmt_Num2; } }                // => Formato totales en euros

    // => El formato de las fechas, debe cogerse del pais y la cultura activa en el equipo
    public static string cFmt_Date { get {  return System.Globalization.CultureInfo.CurrentCulture.DateTimeFormat.ShortDatePattern; } }   // => Formato abreviado de fecha (dd/MM/yyyy)
    /// <summary>
    /// This is derived from the current culture's short date pattern by a text replacement. If the
    /// pattern does not contain the searched text, it is returned unchanged.
    /// </summary>
    public static string cFmt_DateCorto { get {  return System.Globalization.CultureInfo.CurrentCulture.DateTimeFormat.ShortDatePattern.Replace(aou.atu.ak(), aou.atu.aL()); } }   // => Formato corto de fecha (dd/MM/yy)
    public static string cFmt_DateM { get {  return LorlaRo.aou.atu.al(); } }   // => Formato de fecha con desplegado de nombre del mes
    /// <summary>
    /// Date, separator and hour are joined on every read, so the result follows the culture active
    /// at that moment, not the one at startup.
    /// </summary>
    public static string cFmt_DateHHMM { get {  return $"{cFmt_Date}{LorlaRo.aou.atu.D()}{cFmt_Hora}"; } }   // => Formato abreviado de fecha (dd/MM/yyyy HH:mm)
    public static string cFmt_DateCortoHHMM { get {  return $"{cFmt_DateCorto}{LorlaRo.aou.atu.D()}{cFmt_Hora}"; } }   // => Formato corto de fecha (dd/MM/yy HH:mm)

    public static string cFrm_DateLargoHHMMSS { get {  return LorlaRo.aou.atu.aM(); } }     // => Formato de Texto de fecha con hora hasta segundos
    public static string cFrm_DateLargoM_HHMMSS { get {  return LorlaRo.aou.atu.am(); } }        // => Formato de Texto de fecha con hora hasta segundos y el mes desplegado como un texto descriptivo
    public static string cFrm_DateLargoHHMMSSFFFTT { get {  return LorlaRo.aou.atu.aN(); } }     // => Formato de texto de fecha para incorporar al nombre de los ficheros de respaldo de la BD, que ordene correctamente
    public static string cFmt_Hora { get {  return LorlaRo.aou.atu.an(); } }       // => Formato hora corta

    /// <summary>
    /// This comes from the current culture, so its content, such as seconds or AM/PM, varies by
    /// machine, unlike cFmt_HoraLargaHHMMSS.
    /// </summary>
    public static string cFmt_HoraLarga { get {  return System.Globalization.CultureInfo.CurrentCulture.DateTimeFormat.LongTimePattern; } }     // => Formato de hora larga
    public static string cFmt_HoraLargaHHMMSS { get {  return LorlaRo.aou.atu.aO(); } }    // => Formato de hora solo hasta el segundo
#pragma warning restore CA1822 // Mark members as static

}
