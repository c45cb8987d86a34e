/*
 * Declares the IOferta contract and the EEstadosLineaOferta line states. IOferta extends IItem,
 * IItemColeccion, ICapturador and INotas. It groups conversion to an IPedido, certification
 * methods that hand an IFactura back by ref, totals per aPath, and state changes such as Aceptar,
 * Rechazar and Bloquear. It also exposes related collections (Fianzas, OfertasProv, Partes,
 * Pedidos), each with a matching Ver* display method. Conversion is spread over ConvertirEnPedido,
 * ConvertirEnPedido_Preparar, ConvertirEnPedido_Ejecutar and a set of read-only ConvertirPedido_*
 * values.
 */
using TorroLio;
using DraviVex;
using TelmeTro;
using ZalroVik;
using AhoraProduccion;
using AhoraProyectos;
using TorvoDex;
using System.Runtime.Serialization.Formatters.Binary;
using System.Windows.Forms;
using System.Xml.Serialization;
using Microsoft.SqlServer.Management.SqlParser.SqlCodeDom;
using System.ComponentModel.Design;
using RalvoVex;

namespace AhoraOfertas
{
    public interface IOferta : IItem, IItemColeccion, ICapturador, INotas
    {
        #region Functions 
        bool ConvertirEnPedido(bool aFacturable = true, bool aPreguntarConvertirTodo = false, IForm aFormParent = null);
        /// <summary>
        /// Unlike ConvertirEnPedido and ConvertirEnPedido_Preparar, this method takes no form or
        /// prompt options. It returns error text through ref aError.
        /// </summary>
        bool ConvertirEnPedido_Ejecutar(bool aTransActiva, ref string aError);
        bool ConvertirEnPedido_Preparar(bool aFacturable = true, bool aPreguntarConvertirTodo = false, IForm aFormParent = null);
        bool CrearFianza(IForm aPropietario);
        bool CrearGrupo(bool aNuevo, string aCapitulo, int aIdLinea, int aIdParte);
        /// <summary>
        /// Fianzas, OfertasProv, Partes and Pedidos each default aLoad to true and return
        /// IColecciones. Only Fianzas adds an aIdEstado argument, which defaults to 0.
        /// </summary>
        IColecciones Fianzas(bool aLoad = true, int aIdEstado = 0);
        bool Formalizar();
        void GenerarOfertasProv();
        /// <summary>
        /// aIdParte is ref, so the caller's variable can carry an id both in and out.
        /// aGenerarLineas defaults to false.
        /// </summary>
        bool GenerarParte(string aIdCliente, ref Valor aIdParte, bool aGenerarLineas = false, string aIdArticuloParte = "");
        bool GenerarSolicitud();
        IColecciones OfertasProv(bool aLoad = true);
        bool HayLineas(int Estado, string Condicion);
        void Historico();
        /// <summary>
        /// aIdPlantilla and aUnidades are both ref, so either can be changed for the caller.
        /// aAbrirTran defaults to false.
        /// </summary>
        bool InsertarPlantilla(ref int aIdPlantilla, bool aNota, ref decimal aUnidades, bool aAbrirTran = false);
        IColecciones Partes(bool aLoad = true);
        IColecciones Pedidos(bool aLoad = true);
        void Ver_DatosTransporte();
        bool Ver_InfoPedidosRel();
        /// <summary>
        /// Returns an int where Ver_InfoPedidosRel returns a bool.
        /// </summary>
        int Ver_InfoPedidosRelEx();
        /// <summary>
        /// Here aIdEstado is a Valor defaulting to null, while Fianzas takes it as an int
        /// defaulting to 0.
        /// </summary>
        void VerFianzas(IForm aPropietario = null, Valor aIdEstado = null);
        void VerOfertasProv(IForm Propietario = null);
        void VerPartes(IForm Propietario = null);
        void VerPedidos(IForm Propietario = null);
        bool Aceptar();
        bool Activar();
        bool ActualizarMontaje_Lineas(IXArrayDB aArray);
        bool Add_CertifPathConcepto(int aIdConcepto, string aPath, decimal aPorcentaje, string aDescrip = "");
        string DameNombreCliente();
        bool ProcesarFechasEntrega();
        /// <summary>
        /// Takes aIVA and aTotalNserv by value, while TotalesCapitulo below takes all four totals
        /// by ref. A caller that needs IVA or Nserv totals back must use TotalesCapitulo.
        /// </summary>
        bool TotalCapituloF(string aPath, ref decimal aTotalCoste, ref decimal aTotalPVP, decimal aIVA, decimal aTotalNserv);
        bool TotalesCapitulo(string aPath, ref decimal aTotalCoste, ref decimal aTotalPVP, ref decimal aIVA, ref decimal aTotalNserv);
        bool DesmarcarPedido();
        /// <summary>
        /// aPulsaX is ref, so the result flag and this second flag both return to the caller.
        /// </summary>
        bool Anular_LineasPendientes(bool aAnular, ref bool aPulsaX);
        bool CambiarNumeracion(IDatosNumeracion aDatosNumeracion, bool aMostrarForm = false);
        bool Bloquear(bool aBloquear = true);
        /// <summary>
        /// Certificar and Certificar_Capitulo hand the invoice back through ref IFactura.
        /// Certificar_Lineas instead returns an int id and a Valor date by ref, and
        /// Certificar_Conceptos takes no arguments.
        /// </summary>
        bool Certificar(decimal aPorcentaje, ref IFactura aFactura);
        bool Certificar_Capitulo(decimal aPorcentaje, string[] aPaths, ref IFactura aFactura, Valor? AFechaFactura = null);
        bool Certificar_Conceptos();
        bool Certificar_Lineas(IXArrayDB aArray, ref int aIdFactura, ref Valor aFechaFacturacion);
        int GetNumCertificaciones();
        /// <summary>
        /// These conversion values are read-only and nullable Valor. ConvertirEnPedido_Pedido, by
        /// contrast, is a non-nullable IPedido.
        /// </summary>
        Valor? ConvertirPedido_IdAlmacen { get; }
        Valor? ConvertirPedido_IdCliente { get; }
        Valor? ConvertirPedido_IdEmpleado { get; }
        Valor? ConvertirPedido_IdRepresentante { get; }
        Valor? ConvertirPedido_NumPedido { get; }
        Valor? ConvertirPedido_Referencia { get; }
        Valor? ConvertirPedido_Serie { get; }
        IPedido ConvertirEnPedido_Pedido { get; }
        void CopiaDocumentosCabecera(IOferta aOferta);
        void CopiaDocumentosLinea(IOferta aOferta);
        /// <summary>
        /// Identifies the source by an id/revision pair, the same two ints that
        /// IfrmOferta_IdOfertaRevision exposes.
        /// </summary>
        bool CopiarOferta(int aIdOferta, int aRevision);
        bool DesAceptar();
        Valor? Dame_Referencia(Valor? aIdCliente);
        bool Descertificar_Completa();
        void Guarda_Referencia(string aIdCliente, Valor? aReferencia, int aIdPedido);
        bool TieneCertificaciones();
        int NuevaVersion();
        string UsuarioObj();
        /// <summary>
        /// aGrabaCoste is ref alongside the two decimal totals, so the method can report that flag
        /// back too.
        /// </summary>
        bool RecalculaCapitulo(string aPath, ref decimal aTotalCoste, ref decimal aTotalNserv, ref bool aGrabaCoste);
        bool RecalcularOfertaGuardando();
        bool Rechazar(bool aRechazar = true);
        bool PasarACertificada(bool aCertificar = true);
        /// <summary>
        /// Takes the same IXArrayDB shape as Certificar_Lineas and returns a decimal instead of a
        /// bool.
        /// </summary>
        decimal GetTotales_Certificar_Lineas(IXArrayDB aArray);
        bool MarcarPedido();
        #endregion
        #region Properties
        IOferta_Contrato OfertaContrato { get; }
        /// <summary>
        /// Both OfertaEjecucion_* methods take their list of paths as a single string,
        /// aListaPathCapitulos.
        /// </summary>
        bool OfertaEjecucion_AsociarParteXCapitulos(int aIdParte, string aListaPathCapitulos);
        bool OfertaEjecucion_GenerarParteXCapitulos(string aListaPathCapitulos);
        bool OfertaModificable { get; }
        bool OfertaMuestraCostes { get; }
        bool OfertaPorCostes { get; }
        EModoOferta OfertasModo { get; }
        #endregion
    }

    /// <summary>
    /// EOfertaLin_Anulada is -1 and the remaining values run from 0 to 2, so a test such as
    /// (int)estado &gt;= 0 keeps every non-annulled line.
    /// </summary>
    public enum EEstadosLineaOferta
    {
        EOfertaLin_Anulada = -1,
        EOfertaLin_Oferta = 0,
        EOfertaLin_MarcadaPedido = 1,
        EOfertaLin_Pedido = 2,
    }

}
