/*
 * Declares the enumerations that the control contracts use, such as DockingDirection for
 * CreatePane, DragConstants for ICntColeccion.Drag, ETipo_Menu for toolbar tools, and
 * EFormatoCampo with ETipoDato for grid assistant fields. Several of these sets spell out bit
 * combinations as named members, and some start at 1, so the zero value that C# gives an unset
 * field has no name in those. The using directive is there for the Description attributes on
 * EFormatoCampo.
 */
using System.ComponentModel;

namespace RalvoVex
{
    /// <summary>
    /// CreatePane takes one of these together with an optional neighbour pane.
    /// </summary>
    public enum DockingDirection
    {
        DockLeftOf = 0,
        DockRightOf = 1,
        DockTopOf = 2,
        DockBottomOf = 3,
    }

    /// <summary>
    /// PaneEnabled (3) is PaneEnableClient (1) plus PaneEnableActions (2), and PaneDisabled is the
    /// zero value.
    /// </summary>
    public enum DockingPaneEnableOptions
    {
        PaneDisabled = 0,
        PaneEnableClient = 1,
        PaneEnableActions = 2,
        PaneEnabled = 3,
    }

    public enum DragConstants
    {
        vbCancelDrag = 0,
        vbBeginDrag = 1,
        vbEndDrag = 2,
    }

    /// <summary>
    /// Numbering starts at 1, so 0, which is the default of an unset field, matches no member.
    /// EBotonFiltro, EBotonMant, EPrinterOrientationConstants, ESeguimientoFicherosDepuracion,
    /// ETipoBot and ETiposCampoDefProd start at 1 in the same way.
    /// </summary>
    public enum EAccionCD
    {
        CDAbrirFichero = 1,
        CDGuardarComo = 2,
        CDColor = 3,
        CDFuente = 4,
        CDImprimir = 5,
        CDNada = 6,
    }

    public enum EAccionTrasAgruparColumnaGrid
    {
        EDefecto = 0,
        EExpandeTodosGrupos = 1,
        EColapsaTodosGrupos = 2,
    }

    public enum EAlineacion
    {
        EAlineacionHorizontal = 0,
        EAlineacionVertical = 1,
    }

    public enum EAperturaFormularioAyuda
    {
        EDerecha = 0,
        EIzquierda = 1,
        EFlotante = 2,
    }

    public enum EBorderStyles
    {
        NoBorder = 0,
        Simple = 1,
        Flat = 2,
        HotFlat = 3,
        UltraFlat = 4,
        Style3D = 5,
        Office2003 = 6,
        Default = 7,
    }

    public enum EBotonFiltro
    {
        EBotonFiltroFiltrar = 1,
        EBotonFiltroLimpiar = 2,
        EBotonFiltroFiltrarLimpiar = 3,
    }

    /// <summary>
    /// Each value is a sum of Aceptar 1, Cancelar 2 and Cerrar 4, and all three together give 7.
    /// </summary>
    public enum EBotonMant
    {
        EBotonMantAceptar = 1,
        EBotonMantCancelar = 2,
        EBotonMantAceptarCancelar = 3,
        EBotonMantCerrar = 4,
        EBotonMantAceptarCerrar = 5,
        EBotonMantCancelarCerrar = 6,
        EBotonMantAceptarCancelarCerrar = 7,
    }

    /// <summary>
    /// Adds Ver as bit 8 on top of the Aceptar/Cancelar/Cerrar bits, with Ninguno as zero. For
    /// example, VerCerrarCancelar is 14 = 8 + 4 + 2, and VerAceptarCancelarCerrar (15) sets every
    /// bit.
    /// </summary>
    public enum EBotonesMant
    {
        eBotMant_Ninguno = 0,
        eBotMant_Aceptar = 1,
        eBotMant_Cancelar = 2,
        eBotMant_AceptarCancelar = 3,
        eBotMant_Cerrar = 4,
        eBotMant_AceptarCerrar = 5,
        eBotMant_CancelarCerrar = 6,
        eBotMant_AceptarCancelarCerrar = 7,
        eBotMant_Ver = 8,
        eBotMant_VerAceptar = 9,
        eBotMant_VerCancelar = 10,
        eBotMant_VerAceptarCancelar = 11,
        eBotMant_VerCerrar = 12,
        eBotMant_VerAceptarCerrar = 13,
        eBotMant_VerCerrarCancelar = 14,
        eBotMant_VerAceptarCancelarCerrar = 15,
    }

    public enum ECaptionPosition
    {
        eCaptionPositionLeft = 0,
        eCaptionPositionTop = 1,
        eCaptionPositionRight = 2,
    }

    public enum EDocking_Menu
    {
        eDocking_Menu_Top = 0,
        eDocking_Menu_Bottom = 1,
        eDocking_Menu_Left = 2,
        eDocking_Menu_Right = 3,
        eDocking_Menu_Floating = 4,
    }

    public enum EEstilo_Panel
    {
        eEst_Panel_Recuadro = 0,
        eEst_Panel_LineaSup = 1,
        eEst_Panel_Sinlineas = 2,
        eEst_Panel_Titulo = 3,
    }

    /// <summary>
    /// The values are one below the decimal counts in the names: Con1decimal is 0 and Con6decimales
    /// is 5. Only some members carry a System.ComponentModel Description text. NoEstablecido (-1)
    /// is what ICampoGrid.AssistAddField passes when no format is given.
    /// </summary>
    public enum EFormatoCampo
    {
        NoEstablecido = -1,
        Con1decimal = 0,
        [Description("Con 2 decimales")]
        Con2decimales = 1,
        [Description("Con 3 decimales")]
        Con3decimales = 2,
        [Description("Con 4 decimales")]
        Con4decimales = 3,
        [Description("Con 5 decimales")]
        Con5decimales = 4,
        [Description("Con 6 decimales")]
        Con6decimales = 5,
        [Description("Euros")]
        Euros = 6,
        [Description("Fecha Año Completo -  31/12/1988")]
        FechaAnyoCompleto = 7,
        [Description("Fecha Corta -  31/12/88")]
        FechaCorta = 8,
        FechaMediana = 9,
        [Description("Hora Corta -  17:30")]
        HoraCorta = 10,
        HoraLarga = 11,
        LetraDelante = 12,
        LetraDetras = 13,
        Mayusculas = 14,
        [Description("Mayusculas y Minusculas")]
        MayusculasyMinusculas = 15,
        Pesetas = 16,
        [Description("Sin decimales")]
        SinDecimales = 17,
    }

    public enum ENavBotones
    {
        eBotIzquierdaFin = 0,
        eBotIzquierda = 1,
        eBotDerecha = 2,
        eBotDerechaFin = 3,
    }

    public enum ENodeSelectionStyle
    {
        ssatNodeSelectSingle = 0,
        ssatNodeSelectMulti = 1,
        ssatNodeSelectRange = 2,
    }

    public enum EOLEDragMode
    {
        OLEDragManual = 0,
        OLEDragAutomatic = 1,
    }

    public enum EOLEDropMode
    {
        OLEDropNone = 0,
        OLEDropManual = 1,
    }

    public enum EOrigenCodigoDepurador
    {
        EOrigenNoEspecificado = 0,
        EOrigenProyecto = 1,
        EOrigenControl = 2,
        EOrigenScript = 3,
        EOrigenDDA = 4,
    }

    public enum EPrinterOrientationConstants
    {
        cdlPortrait = 1,
        cdlLandscape = 2,
    }

    public enum ESeguimientoFicherosDepuracion
    {
        SinSeguimiento = 1,
        PorArchivo = 2,
        PorSesion = 3,
        AutoGuardado = 4,
    }

    public enum ESeguridadFormulario
    {
        ESeguridadFormularioCompleto = 0,
        ESeguridadFormularioSoloLectura = 1,
        ESeguridadFormularioDenegado = 2,
    }

    public enum ESortedTree
    {
        ssatSortNone = 0,
        ssatSortAscending = 1,
        ssatSortDescending = 2,
    }

    public enum ETipoBot
    {
        eTipoBot_Boton = 1,
        eTipoBot_Menu = 2,
        eTipoBot_Lista = 3,
        eTipoBot_Edit = 4,
        eTipoBot_Label = 5,
    }

    public enum ETipoBusquedaCampo
    {
        eLiteralCompleto = 0,
        eComienzanPor = 1,
        eContienen = 2,
    }

    public enum ETipoBusquedaCombos
    {
        EBusquedaContiene = 0,
        EBusquedaEmpiezaPor = 1,
    }

    /// <summary>
    /// NoEstablecido is -1, which leaves Numeric at the zero value. ICampoGrid.AssistAddField
    /// defaults to String (3).
    /// </summary>
    public enum ETipoDato
    {
        NoEstablecido = -1,
        Numeric = 0,
        Moneda = 1,
        Date = 2,
        String = 3,
        NIF = 4,
    }

    /// <summary>
    /// The values are not contiguous: 1, 9, 10, 12 to 16, 18 and 19 have no member, so casting
    /// arbitrary ints can produce unnamed values.
    /// </summary>
    public enum ETipoDatoColumnaCombo
    {
        Variant = 0,
        Entero = 2,
        Long = 3,
        Simple = 4,
        Doble = 5,
        Moneda = 6,
        Fecha = 7,
        Texto = 8,
        Boolean = 11,
        Byte = 17,
        Numerico = 20,
        Monetario = 21,
        Numerico2Dec = 22,
    }

    public enum ETipoEObjeto
    {
        eTipoEObjetoPrincipal = 0,
        eTipoEObjetoPrincipalySecundario = 1,
        eTipoEObjetoSecundario = 2,
    }

    public enum ETipo_Estilo
    {
        eTipo_Estilo_Caption = 0,
        eTipo_Estilo_Image = 1,
        eTipo_Estilo_CaptionImage = 2,
    }

    /// <summary>
    /// IAhoraTool.Tipo returns one of these, and ICntBotonera.BotonAdd defaults to
    /// eTipo_Menu_Boton, the zero member.
    /// </summary>
    public enum ETipo_Menu
    {
        eTipo_Menu_Boton = 0,
        eTipo_Menu_Menu = 1,
        eTipo_Menu_Check = 2,
        eTipo_Menu_Edit = 3,
        eTipo_Menu_Combo = 4,
    }

    public enum ETipo_StatusPanel
    {
        EEstPan_Caption = 0,
        EEstPan_Value = 1,
    }

    public enum ETiposCampoDefProd
    {
        eTipoCampo_Long = 1,
        eTipoCampo_Double = 2,
        eTipoCampo_String = 3,
        eTipoCampo_Fecha = 4,
        eTipoCampo_Bool = 5,
    }

    public enum ETreeNodeRelationship
    {
        tnrFirst = 0,
        tnrLast = 1,
        tnrNext = 2,
        tnrPrevious = 3,
        tnrChild = 4,
    }

    /// <summary>
    /// The members are not in numeric order and include one negative value, cdlDialogFailure at
    /// -32768, so code using them cannot assume they are sorted or positive.
    /// </summary>
    public enum ErrorConstants
    {
        cdlInvalidPropertyValue = 380,
        cdlGetNotSupported = 394,
        cdlSetNotSupported = 383,
        cdlAlloc = 32752,
        cdlCancel = 32755,
        cdlDialogFailure = -32768,
        cdlFindResFailure = 32761,
        cdlHelp = 32751,
        cdlInitialization = 32765,
        cdlLoadResFailure = 32760,
        cdlLoadStrFailure = 32762,
        cdlLockResFailure = 32759,
        cdlMemAllocFailure = 32758,
        cdlMemLockFailure = 32757,
        cdlNoFonts = 24574,
        cdlBufferTooSmall = 20476,
        cdlInvalidFileName = 20477,
        cdlSubclassFailure = 20478,
        cdlCreateICFailure = 28661,
        cdlDndmMismatch = 28662,
        cdlGetDevModeFail = 28666,
        cdlInitFailure = 28665,
        cdlLoadDrvFailure = 28667,
        cdlNoDefaultPrn = 28663,
        cdlNoDevices = 28664,
        cdlParseFailure = 28669,
        cdlPrinterCodes = 28671,
        cdlPrinterNotFound = 28660,
        cdlRetDefFailure = 28668,
        cdlSetupFailure = 28670,
        cdlNoTemplate = 32764,
        cdlNoInstance = 32763,
        cdlInvalidSafeModeProcCall = 680,
    }

    /// <summary>
    /// Every member is a distinct power of two, from 1 up to 524288, so any set of them can be
    /// combined with bitwise OR without bits overlapping.
    /// </summary>
    public enum FileOpenConstants
    {
        cdlCCFullOpen = 2,
        cdlCCRGBInit = 1,
        cdlOFNAllowMultiselect = 512,
        cdlOFNExplorer = 524288,
        cdlOFNHideReadOnly = 4,
        cdlPDPrintSetup = 64,
        cdlOFNFileMustExist = 4096,
        cdlOFNPathMustExist = 2048,
        cdlOFNNoChangeDir = 8,
        cdlOFNNoValidate = 256,
    }

    public enum IAwkErrorSettings
    {
        aerNone = 0,
        aerCantOpen = 1,
        aerLineTooLong = 2,
        aerFieldTooLong = 3,
        aerBadFieldGet = 4,
        aerBadFieldSet = 5,
        aerSyntax = 6,
        aerBadToken = 7,
        aerBalance = 8,
        aerDivBy0 = 9,
        aerDomain = 10,
        aerSingularity = 11,
        aerOverflow = 12,
        aerPartialLoss = 13,
        aerTotalLoss = 14,
        aerUnderflow = 15,
    }
}
