/*
 * Declares the window contracts for search, collection and tracing screens, plus the data
 * contracts that describe one SQL filter. Each window contract extends IForm, IControl and
 * IControlTraducible and adds only a few load or select methods, or a pair of flags. ISQLCampo is
 * the hub of the filter contracts: it reaches ISQLCondicion and ISQLValor through its collections
 * and selected-item getters, and holds a settable back-reference to the IAhora_Consulta it belongs
 * to. ISQLJoin nests further joins through its own Campos collection. ISQLWhere keeps field,
 * condition, connector and values as plain strings.
 */
using System.Runtime.Serialization.Formatters.Binary;
using System.Windows.Forms;
using TorroLio;
using DraviVex;
using TelmeTro;
using ZalroVik;
using RalvoVex;
using AhoraProduccion;
using AhoraProyectos;
using TorvoDex;
using DevExpress.Data.Filtering;
using DevExpress.Spreadsheet.Functions;
using Microsoft.SqlServer.Management.SqlParser.SqlCodeDom;

namespace AhoraObjLinks;

/// <summary>
/// Offers two load paths. Carga starts from a query object and returns a bool, and is modal unless
/// aModal is false. Carga2 starts from a SQL string, makes the query object optional and returns a
/// string rather than a success flag.
/// </summary>
public interface IFrmBusquedas : IForm, IControl, IControlTraducible
{
    #region Functions
    bool Carga(IAhora_Consulta elObjeto, IForm aParent = null, bool aModal = true);
    string Carga2(string SQL, IAhora_Consulta elObjeto = null);
    bool ActualizaConsulta();
    #endregion
}

/// <summary>
/// Declares the same Carga and ActualizaConsulta signatures as IFrmBusquedas but no Carga2, so a
/// caller holding only this interface cannot start from a raw SQL string.
/// </summary>
public interface IFrmBusquedasListados : IForm, IControl, IControlTraducible 
{
    #region Functions
    bool Carga(IAhora_Consulta elObjeto, IForm aParent = null,  bool aModal = true);
    bool ActualizaConsulta();
    #endregion
}

/// <summary>
/// Carga returns nothing, unlike the search windows, and defaults to non-modal with aExpandir
/// false, so Carga(col) alone opens a non-modal, unexpanded view.
/// </summary>
public interface IFrmColExplorer : IForm, IControl, IControlTraducible 
{
    #region Functions
    void Carga(IColecciones aCol, IForm aPropietario = null, bool aModal = false, bool aExpandir = false);
    #endregion 
}

/// <summary>
/// Adds no methods beyond its bases; its only own members are these two read-write bool properties.
/// </summary>
public interface IFrmColMultiple_IE : IForm, IControl, IControlTraducible 
{
    #region Properties
    bool CargaEnFormIni {
        get; set;
    }
    bool pRecargarMenuModelos {
        get; set;
    }
    #endregion 
}

/// <summary>
/// Its Carga signature matches IFrmColExplorer parameter for parameter, but the two interfaces
/// share no base beyond IForm, IControl and IControlTraducible, so neither can be passed where the
/// other is expected.
/// </summary>
public interface IFrmColView : IForm, IControl, IControlTraducible 
{
    #region Functions
    void Carga(IColecciones aCol, IForm aPropietario = null, bool aModal = false, bool aExpandir = false);
    #endregion 
}

/// <summary>
/// Configurar and Ejecutar take the same three optional arguments, which default to no owner, no
/// new window and non-modal. Copiar returns a plain IItem, so a caller needs a cast to reach
/// IItem_Link members on the copy.
/// </summary>
public interface IItem_Link : IItem, IItemColeccion, ICapturador
{
    #region Functions
    void Configurar(IForm Propietario = null, bool ventanaNueva = false, bool aModal = false);
    void Ejecutar(IForm Propietario = null, bool ventanaNueva = false, bool aModal = false);
    IItem Copiar();
    #endregion
}

/// <summary>
/// Several members come as split get/set pairs. CondicionSeleccGet only reads the selected
/// ISQLCondicion, while the write-only CondicionSeleccSet takes an ECondicionesSQL value.
/// ValorSeleccGet likewise pairs with the two ValorSeleccSet overloads.
/// </summary>
public interface ISQLCampo {
    #region Properties
    bool Activo {
        get; set;
    }
    bool AsistenteDefecto {
        get; set;
    }
    bool AsistenteFiltro {
        get; set;
    }
    string Campo {
        get; set;
    }
    string CampoDes {
        get; set;
    }
    /// <summary>
    /// Get-only, so callers cannot swap in a different collection object; the same holds for
    /// Valores and ValoresRelacion.
    /// </summary>
    IVB6Collection<ISQLCondicion> Condiciones {
        get;
    }
    ISQLCondicion CondicionSeleccGet {
        get;
    }
    ECondicionesSQL Condicion {
        get;
    }
    ECondicionesSQL CondicionSeleccSet {
        set;
    }
    ETipoConector Conector {
        get; set;
    }
    string ConectorDesc {
        get;
    }
    bool Cargado {
        get;
    }
    string ConsultaTag {
        get; set;
    }
    int IdConsulta {
        get; set;
    }
    int IdLinea {
        get; set;
    }
    bool ParentesisAbre {
        get; set;
    }
    bool ParentesisCierra {
        get; set;
    }
    bool Relacionado {
        get; set;
    }
    bool RelacionadoMantGrande {
        get;
    }
    string RelacionadoSQL {
        get;
    }
    string RelCampo {
        get; set;
    }
    string RelTabla {
        get; set;
    }
    bool Seleccionado {
        get; set;
    }
    string Tabla {
        get; set;
    }
    string TablaAlias {
        get; set;
    }
    string TablaDes {
        get; set;
    }
    Valor TagVariant {
        get; set;
    }
    ETipoDatoSQL Tipo {
        get; set;
    }
    string TipoDescrip {
        get;
    }
    int TipoSQL {
        get; set;
    }
    string TipoValorCaracter {
        get;
    }
    IVB6Collection<ISQLValor> Valores {
        get;
    }
    IVB6Collection<ISQLValor> ValoresRelacion {
        get;
    }
    ISQLValor ValorSeleccGet {
        get;
    }
    bool InformeAgrupar {
        get; set;
    }
    string InformeFuncion {
        get; set;
    }
    /// <summary>
    /// Declared nullable, unlike TagVariant, so readers have to handle a missing filter value.
    /// </summary>
    Valor? ValorFiltro {
        get; set;
    }
    bool FiltrarTodos {
        get; set;
    }
    int InformeOrden {
        get; set;
    }
    string InformeFormato {
        get; set;
    }
    string InformeMostrarEn {
        get; set;
    }
    int InformeOrdenAgrupar {
        get; set;
    }
    int InformeAncho {
        get; set;
    }
    string Coleccion {
        get; set;
    }
    string ColeccionWhere {
        get; set;
    }
    string DescripSql {
        get; set;
    }
    IAhora_Consulta Consulta {
        get; set;
    }
    #endregion
    #region Functions
    /// <summary>
    /// Takes the table and field as Valor rather than string. When aObjetoStr is omitted it arrives
    /// as null.
    /// </summary>
    bool Carga(Valor aTabla, Valor aCampo, string aObjetoStr = null);
    string DameSqlCondiciones();
    /// <summary>
    /// aSQL is declared nullable, so callers may pass null here.
    /// </summary>
    string DameSQLSinOrder(string? aSQL);
    Valor RelacionadoShowMant(IForm aParent);
    /// <summary>
    /// One overload sets a single value and can carry a report record item. The next overload takes
    /// a from/to pair instead, matching ValorDesde and ValorHasta on ISQLValor.
    /// </summary>
    bool ValorSeleccSet(ETipoDatoSQL aTipoCampo, string aValorTag, string aValor, ICntReportRecordItem aItemSel = null);
    bool ValorSeleccSet(ETipoDatoSQL aTipoCampo, string aValorTag, string aValorDesde, string aValorHasta);
    #endregion
}

/// <summary>
/// Holds one comparison option in three forms: the enum value, a display string and a SQL string.
/// It also carries a Seleccionada flag.
/// </summary>
public interface ISQLCondicion {
    #region Properties
    ECondicionesSQL Condicion {
        get; set;
    }
    string CondicionMuestra {
        get; set;
    }
    string CondicionSQL {
        get; set;
    }
    bool Seleccionada {
        get; set;
    }
    #endregion
}

/// <summary>
/// Campos is get-only and typed as a collection of ISQLJoin, so joins can nest. AddCampos is the
/// only declared way to add a nested join, and it reports its outcome as a bool.
/// </summary>
public interface ISQLJoin {
    #region Properties
    string TablaPadre {
        get; set;
    }
    string CampoPadre {
        get; set;
    }
    string TablaHija {
        get; set;
    }
    string CampoHija {
        get; set;
    }
    string FromPadre {
        get; set;
    }
    string FromHija {
        get; set;
    }
    IVB6Collection<ISQLJoin> Campos {
        get;
    }
    #endregion

    #region Functions
    bool AddCampos(ISQLJoin aJoinCampos);
    #endregion

}

/// <summary>
/// Keeps a value both as a single Valor string and as a ValorDesde/ValorHasta pair. Separate
/// FuncCampoIni/Fin and FuncValorIni/Fin strings are kept for the field side and the value side.
/// </summary>
public interface ISQLValor {
    #region Properties
    ETipoValorAsistente Asistente {
        get; set;
    }
    string Descrip {
        get; set;
    }
    bool Editable {
        get; set;
    }
    bool Fijo {
        get; set;
    }
    string FuncCampoFin {
        get; set;
    }
    string FuncCampoIni {
        get; set;
    }
    string FuncValorFin {
        get; set;
    }
    string FuncValorIni {
        get; set;
    }
    bool Pregunta {
        get; set;
    }
    bool Seleccionado {
        get; set;
    }
    string Valor {
        get; set;
    }
    string ValorDesde {
        get; set;
    }
    string ValorHasta {
        get; set;
    }
    string ValorSQL {
        get; set;
    }
    string ValorTag {
        get; set;
    }
    #endregion

    #region Functions
    bool AplicaFormatoItem(ICntReportRecordItem aRRItem);
    #endregion
}

/// <summary>
/// Here Condicion is a string, not the ECondicionesSQL enum used by ISQLCampo and ISQLCondicion.
/// ConectorSQL has no setter, while Conector is read-write.
/// </summary>
public interface ISQLWhere {
    #region Properties
    string Campo {
        get; set;
    }
    string Condicion {
        get; set;
    }
    ETipoConector Conector {
        get; set;
    }
    string ConectorSQL {
        get;
    }
    string FuncCampoFin {
        get; set;
    }
    string FuncCampoIni {
        get; set;
    }
    bool ParentesisAbre {
        get; set;
    }
    bool ParentesisCierra {
        get; set;
    }
    string Tabla {
        get; set;
    }
    string Valor {
        get; set;
    }
    string ValorDesde {
        get; set;
    }
    string ValorHasta {
        get; set;
    }
    #endregion
}

/// <summary>
/// Carga returns nothing, so the read-only OK property is the only result this contract exposes.
/// </summary>
public interface IfrmConfigDesCol : IForm, IControl, IControlTraducible 
{
    #region Properties
    bool OK {
        get;
    }
    #endregion

    #region Functions
    void Carga(IColecciones aCol, IForm aPropietario = null);
    #endregion 

}

/// <summary>
/// Carga opens in eModo_Form and in non-selecting mode unless told otherwise. Seleccionar returns
/// the chosen IItemColeccion directly.
/// </summary>
public interface IfrmListaColeccion : IForm, IControl, IControlTraducible 
{
    #region Functions
    void Carga(IColecciones aCol, IForm aPropietario = null, bool aModoSeleccionar = false, eModo_Func aModoForm = eModo_Func.eModo_Form);
    IItemColeccion Seleccionar(IColecciones aObject, IForm aPropietario = null);
    #endregion 
}

public interface IfrmSqlTracer : IForm, IControl, IControlTraducible 
{
    #region Functions
    void Carga(IXArrayDB array);
    #endregion 
}

/// <summary>
/// Chooses between eModo_Form (0) and eModo_Incrustado (1) for IfrmListaColeccion.Carga, where
/// eModo_Form is the default.
/// </summary>
public enum eModo_Func
{
    eModo_Form         = 0,
    eModo_Incrustado   = 1
}
