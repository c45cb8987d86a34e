/*
 * Declares form contracts that load from an IOferta or an IItem, each extending IForm, IControl
 * and IControlTraducible. It also declares IfrmOferta_IdOfertaRevision, a plain pair of int
 * properties.
 */
using System.Net.NetworkInformation;
using System.Windows.Forms;
using TorroLio;
using DraviVex;
using TelmeTro;
using ZalroVik;
using RalvoVex;
using AhoraProduccion;
using AhoraProyectos;
using TorvoDex;
using LorlaRo;
using DevExpress.Spreadsheet;

namespace AhoraOfertas;

public interface IfrmOfertas : IForm, IControl, IControlTraducible 
{
    #region Functions
    bool Carga(IOferta elObjeto, IForm Propietario = null, bool aCliente_ActualizarDatosCliente = false);
    void RecargaGrids(bool aReajustarPrecios = true);
    #endregion 
}

public interface IfrmOfertasDiseño : IForm, IControl, IControlTraducible 
{
    #region Functions
    /// <summary>
    /// aShowForm and aSuperponer default to true, and aCliente_ActualizarDatosCliente defaults to
    /// false.
    /// </summary>
    bool Carga(IOferta elObjeto, IForm Propietario = null, bool aShowForm = true, bool aCliente_ActualizarDatosCliente = false, bool aSuperponer = true);
    #endregion 
}

public interface IfrmOferta_IdOfertaRevision
{
    #region Properties
    int IdOferta {
        get; set;
    }
    int Revision {
        get; set;
    }
    #endregion
}

public interface IfrmOferta_Tarifa_Listas_Deleg : IForm, IControl, IControlTraducible 
{
    #region Functions
    /// <summary>
    /// Carga and CargaConFiltro share one signature. aIdDocs is ref, so either method can change
    /// the caller's string.
    /// </summary>
    bool Carga(IItem elObjeto, ref string aIdDocs, IForm Propietario = null);
    bool CargaConFiltro(IItem elObjeto, ref string aIdDocs, IForm Propietario = null);
    #endregion 
}

public interface IfrmOferta_Tarifa_ModListas : IForm, IControl, IControlTraducible 
{
    #region Functions
    bool Carga(int aTipo, ref string aIdDocs, IItem elObjeto, IForm Propietario = null);
    #endregion 
}
