/*
 * Declares icon and resource identifier enums and an image contract that yields either a bitmap or
 * an SVG image.
 */
namespace WelveRia
{
    /// <summary>
    /// The values are fixed identifiers, not positions, so gaps are expected. The order is not
    /// ascending: EIcoAyuda (7000) follows EIcoExportar (7001), and the last five (449 to 453) fall
    /// between EIcoHoja (448) and EIcoGrdAsc (459).
    /// </summary>
    public enum EIconos
    {
        EIcoLupa = 99,
        EIcoObjetoGenerico = 101,
        EIcoChecked = 104,
        EIcoUnChecked = 105,
        EIcoAhora = 123,
        EIcoAutofacturas = 132,
        EIcoPuntPedProv = 133,
        EIcoPuntAlbProv = 134,
        EIcoContacto = 150,
        EIcoCliente = 216,
        EIcoDoc = 260,
        EIcoPetPedProv = 367,
        EIcoRechazosProv = 369,
        EIcoLibro = 372,
        EIcoProyecto = 410,
        EIcoEjecutar = 414,
        EIcoSeguimiento = 425,
        EIcoMailing = 427,
        EIcoAviso = 431,
        EIcoCarpetaCerrada = 446,
        EIcoCarpetaAbierta = 447,
        EIcoHoja = 448,
        EIcoGrdAsc = 459,
        EIcoGrdDesc = 460,
        EIcoRowUp = 465,
        EIcoRowDown = 466,
        EIcoRowRight = 467,
        EIcoRowLeft = 468,
        EIcoCheckedControl = 469,
        EIcoFiltrar = 470,
        EIcoFiltrarSel = 471,
        EIcoFiltrarQuitar = 472,
        EIcoGrupoTarea = 475,
        EIcoSeguridad = 476,
        EIcoArbol = 477,
        EIcoRefrescar = 478,
        EIcoFavoritos = 479,
        EIcoFavoritosAgregar = 480,
        EIcoVer = 481,
        EIcoVerNueva = 482,
        EIcoGrupoUsuario = 483,
        EIcoUsuario = 484,
        EIcoEscritorio = 485,
        EIcoVisualStudio = 529,
        EIcoCerrar = 1031,
        EIcoAceptar = 1032,
        EIcoCancelar = 1033,
        EIcoNuevo = 1034,
        EIcoGuardar = 1035,
        EIcoEliminar = 1036,
        EIcoImprimir = 1037,
        EIcoBuscar = 1038,
        EIcoWindows = 1071,
        EIcoFiltrarPor = 1087,
        EIcoCorreoEnviar = 1138,
        EIcoCorreoNuevo = 1139,
        EIcoCorreoReenviar = 1140,
        EIcoCorreoResponder = 1141,
        EIcoTextoNegrita = 1142,
        EIcoTextoItalica = 1143,
        EIcoTextoSubrayado = 1144,
        EIcoEdicionCortar = 1145,
        EIcoEdicionCopiar = 1146,
        EIcoEdicionPegar = 1147,
        EIcoFlechaComboGrid = 1148,
        EIcoExportar = 7001,
        EIcoAyuda = 7000,
        EIcoAgenteIA = 8027,
        EIcoPelotaAmarilla = 449,
        EIcoPelotaVerde = 450,
        EIcoPelotaRoja = 451,
        EIcoPelotaAzul = 452,
        EIcoPelotaNegra = 453
    }

    /// <summary>
    /// 1, 2 and 4 are separate bits, and eTipoCualquiera is 7, which equals 1 | 2 | 4, so it
    /// combines all three.
    /// </summary>
    public enum ETipoIcono
    {
        eTipoBmp = 1,
        eTipoIco = 2,
        eTipoCur = 4,
        eTipoCualquiera = 7
    }

    /// <summary>
    /// ToBitmap returns a System.Drawing.Image and ToSvg returns a DevExpress SvgImage; IsSvg is a
    /// read-only flag beside them.
    /// </summary>
    public interface IBelbeRia
    {
        System.Drawing.Image ToBitmap();

        bool IsSvg
        {
            get;
        }

        DevExpress.Utils.Svg.SvgImage ToSvg();
    }

    public enum eBitmaps
    {
        eBmpAsistente = 107
    }

    /// <summary>
    /// Resource kinds numbered 0 to 2.
    /// </summary>
    public enum eResTipo
    {
        eResTipo_Custom = 0,
        eResTipo_Icon = 1,
        eResTipo_BMP = 2
    }
}
