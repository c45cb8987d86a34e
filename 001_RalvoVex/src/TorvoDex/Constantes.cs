/*
 * Defines the enums the TorvoDex interfaces share: licence kind and product, menu bits, menu event
 * codes, trace fields, field data types and two permission bit sets.
 */
using System;

namespace TorvoDex
{
    /// <summary>
    /// Numbering starts at 1, so default(ETipoLicencia) is 0, which matches no named member.
    /// </summary>
    public enum ETipoLicencia
    {
        eTipoLicenciaConfiguracion = 1,
        eTipoLicenciaEvaluacion = 2,
        eTipoLicenciaProduccion = 3
    }

    public enum EProductoLicencia
    {
        eProductoLicenciaERP = 0,
        eProductoLicenciaSensei = 1,
        eProductoLicenciaVerifactu = 2,
        eProductoLicenciaNoVerifactu = 3
    }

    /// <summary>
    /// Each non-zero value is a single bit, so values combine with OR: eMenuVer | eMenuBorrar is
    /// 17, and eMenusTodos is 255, which is 1+2+4+8+16+32+64+128.
    /// </summary>
    public enum EMenu
    {
        eMenuNinguno = 0,
        eMenuVer = 1,
        eMenuVer2 = 2,
        eMenuRefrescar = 4,
        eMenuAñadir = 8,
        eMenuBorrar = 16,
        eMenuImprimir = 32,
        eMenuEnviar = 64,
        eMenuGuardar = 128,
        eMenusTodos = 255
    }

    /// <summary>
    /// Members take implicit values 0 to 20 in declaration order, so inserting a member shifts
    /// every value after it.
    /// </summary>
    public enum EEvtMenuObj
    {
        eMnuVer,
        eMnuVerNueva,
        eMnuNuevo,
        eMnuRefrescar,
        eMnuEliminar,
        eMnuImprimir,
        eMnuEnviarCorreo,
        eMnuEnviarWindows,
        eMnuAsociarDoc,
        eMnuGenerarDDA,
        eMnuObjeto,
        eMnuFiltroObj,
        eMnuBuscar,
        eMnuFiltrarSel,
        eMnuFiltrarExc,
        eMnuFiltrarQuitar,
        eMnuFiltrarPor,
        eMnuEnviarFavoritos,
        eMnuEnviarArbol,
        eMnuEnviarPestañas,
        eMnuEnviarEscritorio
    }

    public enum CamposSqlTraceEnum
    {
        CSQLTrace_Fecha = 0,
        CSQLTrace_Tiempo,
        CSQLTrace_Tipo,
        CSQLTrace_Descrip,
        CSQLTrace_Detalles
    }

    /// <summary>
    /// ETipoNinguno is 0 and so is the default value; ICampoClave.Datos uses it when no type is
    /// given.
    /// </summary>
    public enum EICampoTipo
    {
        ETipoNinguno,
        ETipoBooleano,
        ETipoNumeroEntero,
        ETipoNumeroDecimal,
        ETipoFechaHora,
        ETipoString,
        ETipoObjeto,
        ETipoOtros
    }

    /// <summary>
    /// ePerm_All is 7, that is 1 | 2 | 4, the bits of ePerm_Change, ePerm_Show and ePerm_Del.
    /// </summary>
    public enum EPerms
    {
        ePerm_Nothing = 0,
        ePerm_Change = 1,
        ePerm_Show = 2,
        ePerm_Del = 4,
        ePerm_Add = 8,
        ePerm_All = 7
    }

    /// <summary>
    /// Because of [Flags], a combination such as ePerm_NotShow | ePerm_NotAdd, value 10, formats as
    /// both names, and ePerm_N_All, value 0, means no restriction bit is set.
    /// </summary>
    [Flags]
    public enum EPermUsu
    {
        ePerm_N_All = 0,
        ePerm_NotChange = 1,
        ePerm_NotShow = 2,
        ePerm_NotAdd = 8,
        ePerm_NotDel = 16
    }
}
