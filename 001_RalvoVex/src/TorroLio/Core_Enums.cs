/*
 * Enums with explicit values. OtrosDatos uses -1 for CliOtros. PAlbRenum and PAlbDirectoRenum
 * repeat the same three names with the same values 0 to 2. TGenerarActualizarAP numbers its
 * members from 1 to 25.
 */
namespace TorroLio
{
    #region Enums
    public enum OtrosDatos
    {
        CliEconomicos = 0, CliComerciales = 1, CliOtros = -1
    }

    public enum TModoPedido
    {
        MPedido = 0, MFactura = 1, MAlbaran = 2
    }

    public enum PAlbRenum
    {
        AlbPesos = 0, AlbBultos = 1, AlbAmbos = 2
    }
    public enum PAlbDirectoRenum
    {
        AlbPesos = 0, AlbBultos = 1, AlbAmbos = 2
    }

    /// <summary>
    /// Values start at 1 rather than 0, so default(TGenerarActualizarAP) is 0, which matches no
    /// named member.
    /// </summary>
    public enum TGenerarActualizarAP
    {
        gaapIdAlbaran = 1,
        gaapIdPedido = 2,
        gaapIdEmpresa = 3,
        gaapAñoNum = 4,
        gaapFechaAlbaran = 5,
        gaapIdAlbaranProveedor = 6,
        gaapIdContactoA = 7,
        gaapDescripcionAlb = 8,
        gaapEmbalaje = 9,
        gaapIdEmpleado = 10,
        gaapIdDepartamento = 11,
        gaapIdTransportista = 12,
        gaapIdMoneda = 13,
        gaapCambioEuros = 14,
        gaapCambioBloqueado = 15,
        gaapIdPortes = 16,
        gaapBultos = 17,
        gaapObservaciones = 18,
        gaapPortesPesetas = 19,
        gaapPortesEuros = 20,
        gaapPesoNeto = 21,
        gaapPesoBruto = 22,
        gaapSerieAlbaran = 23,
        gaapNumAlbaran = 24,
        gaapFechaActualizacion = 25
    }


    #endregion
}
