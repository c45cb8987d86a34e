/*
 * Exposes a fixed set of strings as static properties of AppNames and its two nested classes, each
 * read through ewp and ewq from aou.atu. This directive is what lets the bodies name ewp and ewq
 * without qualification. Each property indexes ewp with its own slot number. A non-null entry is
 * returned directly; a null one sends the same number, together with 243576 and 0, to ewq.
 * AppNames itself keeps nothing, so every read repeats that lookup.
 */
using static aou.atu;

namespace TorvoDex;

// Hidden strings reached as AppNames.X: each member reads its own slot of the vault (aou/atu.3.cs), which throws while
// its byte block is empty.
internal static class AppNames {
    /// <summary>
    /// Slots run from 5558 here up to 5627 in AppNames.obj.F, one higher per member in the order
    /// written, so no two of those members share an index. Renumbering them would make existing
    /// names read different entries.
    /// </summary>
    public static string _campo => ewp[5558] ?? ewq(5558, 243576, 0);
    /// <summary>
    /// A second run, 6113 to 6119, is mixed in by name among the others. ahoraProceso,
    /// campoDuplicado, camposDuplicados, claseRemota, metodoRemoto, procesos and valorDuplicado
    /// take those seven slots.
    /// </summary>
    public static string ahoraProceso => ewp[6113] ?? ewq(6113, 243576, 0);
    /// <summary>
    /// For example, reading AppNames.campo evaluates ewp[5559]. If that entry is null, the value is
    /// whatever ewq(5559, 243576, 0) returns, on that read and on any later read that still finds
    /// null.
    /// </summary>
    public static string campo => ewp[5559] ?? ewq(5559, 243576, 0);
    public static string campoDuplicado => ewp[6114] ?? ewq(6114, 243576, 0);
    public static string camposDuplicados => ewp[6115] ?? ewq(6115, 243576, 0);
    /// <summary>
    /// Despite its sentence-like name, this is one more slot read, 5560. The property builds no
    /// message and takes no arguments.
    /// </summary>
    public static string cannotAssignAValueToSQLPropertyDirectlyTheSQLIsAlreadyAssignedByTheField => ewp[5560] ?? ewq(5560, 243576, 0);
    public static string ccoste => ewp[5561] ?? ewq(5561, 243576, 0);
    public static string claseRemota => ewp[6116] ?? ewq(6116, 243576, 0);
    public static string clave => ewp[5562] ?? ewq(5562, 243576, 0);
    public static string clave1 => ewp[5563] ?? ewq(5563, 243576, 0);
    public static string cojfedera => ewp[5564] ?? ewq(5564, 243576, 0);
    public static string cotiparIGIC => ewp[5565] ?? ewq(5565, 243576, 0);
    public static string cSQL => ewp[5566] ?? ewq(5566, 243576, 0);
    public static string Descripcion => ewp[5567] ?? ewq(5567, 243576, 0);
    public static string Detalle => ewp[5568] ?? ewq(5568, 243576, 0);
    public static string empresa => ewp[5569] ?? ewq(5569, 243576, 0);
    public static string empresaClasifRel => ewp[5570] ?? ewq(5570, 243576, 0);
    public static string EstadoActivo => ewp[5571] ?? ewq(5571, 243576, 0);
    public static string FiltroFijo => ewp[5572] ?? ewq(5572, 243576, 0);
    public static string fld => ewp[5573] ?? ewq(5573, 243576, 0);
    public static string FormularioPropio => ewp[5574] ?? ewq(5574, 243576, 0);
    public static string Icono2 => ewp[5575] ?? ewq(5575, 243576, 0);
    public static string iconoarbol => ewp[5576] ?? ewq(5576, 243576, 0);
    public static string IdDefecto => ewp[5577] ?? ewq(5577, 243576, 0);
    public static string ImagenFondo => ewp[5578] ?? ewq(5578, 243576, 0);
    public static string ListaSQL => ewp[5579] ?? ewq(5579, 243576, 0);
    public static string lNuevaReferencia => ewp[5580] ?? ewq(5580, 243576, 0);
    public static string lTab => ewp[5581] ?? ewq(5581, 243576, 0);
    public static string lTabAsistente => ewp[5582] ?? ewq(5582, 243576, 0);
    public static string metodoRemoto => ewp[6117] ?? ewq(6117, 243576, 0);
    public static string Modo => ewp[5583] ?? ewq(5583, 243576, 0);
    /// <summary>
    /// Nombre and nombre differ only in case and read separate slots, 5584 and 5585. C# keeps them
    /// apart, so a caller must use the exact casing.
    /// </summary>
    public static string Nombre => ewp[5584] ?? ewq(5584, 243576, 0);
    public static string nombre => ewp[5585] ?? ewq(5585, 243576, 0);
    public static string NombreCampoOrigen => ewp[5586] ?? ewq(5586, 243576, 0);
    public static string ObjcategVarios => ewp[5587] ?? ewq(5587, 243576, 0);
    public static string objexcluido => ewp[5588] ?? ewq(5588, 243576, 0);
    public static string OrdenJerarquias => ewp[5589] ?? ewq(5589, 243576, 0);
    public static string OrdenUsuario => ewp[5590] ?? ewq(5590, 243576, 0);
    public static string OrderByBD => ewp[5591] ?? ewq(5591, 243576, 0);
    public static string origen => ewp[5592] ?? ewq(5592, 243576, 0);
    public static string Parametro => ewp[5593] ?? ewq(5593, 243576, 0);
    public static string Permiso => ewp[5594] ?? ewq(5594, 243576, 0);
    public static string person => ewp[5595] ?? ewq(5595, 243576, 0);
    public static string PorEjercicio => ewp[5596] ?? ewq(5596, 243576, 0);
    public static string procesos => ewp[6118] ?? ewq(6118, 243576, 0);
    public static string rcarac => ewp[5597] ?? ewq(5597, 243576, 0);
    public static string rcconta => ewp[5598] ?? ewq(5598, 243576, 0);
    public static string rClav => ewp[5599] ?? ewq(5599, 243576, 0);
    public static string rcobjexcluido => ewp[5600] ?? ewq(5600, 243576, 0);
    public static string rdenmodCampo => ewp[5601] ?? ewq(5601, 243576, 0);
    public static string rdenmodTipo => ewp[5602] ?? ewq(5602, 243576, 0);
    public static string rdenmodVisible => ewp[5603] ?? ewq(5603, 243576, 0);
    public static string rdenren => ewp[5604] ?? ewq(5604, 243576, 0);
    public static string rejptoC => ewp[5605] ?? ewq(5605, 243576, 0);
    public static string rejVerAhoraUsuarios => ewp[5606] ?? ewq(5606, 243576, 0);
    public static string rel => ewp[5607] ?? ewq(5607, 243576, 0);
    public static string relaciones => ewp[5608] ?? ewq(5608, 243576, 0);
    public static string s => ewp[5609] ?? ewq(5609, 243576, 0);
    public static string Seudonimo => ewp[5610] ?? ewq(5610, 243576, 0);
    public static string SQLWHERE => ewp[5611] ?? ewq(5611, 243576, 0);
    public static string Tabla => ewp[5612] ?? ewq(5612, 243576, 0);
    public static string TablaPropia => ewp[5613] ?? ewq(5613, 243576, 0);
    public static string TablaRelativa => ewp[5614] ?? ewq(5614, 243576, 0);
    public static string tempcol => ewp[5615] ?? ewq(5615, 243576, 0);
    public static string TieneHistorico => ewp[5616] ?? ewq(5616, 243576, 0);
    public static string TieneRelaciones => ewp[5617] ?? ewq(5617, 243576, 0);
    public static string tipoOtra => ewp[5618] ?? ewq(5618, 243576, 0);
    public static string tobj => ewp[5619] ?? ewq(5619, 243576, 0);
    public static string tobjFiltro => ewp[5620] ?? ewq(5620, 243576, 0);
    public static string TorroLioiProvClean => ewp[5621] ?? ewq(5621, 243576, 0);
    public static string unexpectedErrorLookForSupportOnTheCatalogue => ewp[5622] ?? ewq(5622, 243576, 0);
    public static string UsernameSQL => ewp[5623] ?? ewq(5623, 243576, 0);
    public static string Usuario => ewp[5624] ?? ewq(5624, 243576, 0);
    public static string valorDuplicado => ewp[6119] ?? ewq(6119, 243576, 0);
    /// <summary>
    /// In C#, where is only a contextual keyword, so it serves here as an ordinary property name.
    /// </summary>
    public static string where => ewp[5625] ?? ewq(5625, 243576, 0);
    /// <summary>
    /// The nested classes continue the same numbering: AppNames.Cts.ObjectsSessionCached reads slot
    /// 5626 and AppNames.obj.F reads slot 5627.
    /// </summary>
    public static class Cts {
        public static string ObjectsSessionCached => ewp[5626] ?? ewq(5626, 243576, 0);
    }
    public static class obj {
        public static string F => ewp[5627] ?? ewq(5627, 243576, 0);
    }
}
