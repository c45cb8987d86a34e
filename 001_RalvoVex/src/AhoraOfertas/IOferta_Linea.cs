/*
 * Declares the line contract. It reaches its parent IOferta both through the nullable Oferta
 * property and through DameOferta, exposes an optional IPresentacion, and offers quantity and unit
 * conversion helpers.
 */
using TorvoDex;
using ZalroVik;
using TorroLio;
using DraviVex;

namespace AhoraOfertas;

public interface IOferta_Linea : IItem, IItemColeccion, ICapturador 
{
    #region Properties
    bool CapituloImprimir { get; }
    int CapituloOrden { get; }
    string CapituloOrdenPath { get; }
    string CapituloPadre { get; }
    string CapituloPath { get; }
    bool Clone(ref IOferta_Linea aIdLinea);
    string? CliArtAjeno(string? IdCliente, string? IdArticulo, ref Valor? IdEmbalaje, ref Valor? Cantidad);
    IOferta DameOferta();
    void CalculaEmbalaje();
    IOferta? Oferta { get; }
    IPresentacion? Presentacion { get; }
    bool EsExacta();
    decimal getCantidadPresentacionAjustada(decimal aValor_por_Ajustar);
    /// <summary>
    /// X is passed by ref, so the conversion can update the caller's variable as well as return a
    /// decimal. aPropiedad_Llama defaults to an empty string.
    /// </summary>
    decimal getConvertirCantidad_Unidades(IArticulo aArticulo, ref decimal X, string aUnidadDesde, string aUnidadHasta, string aPropiedad_Llama = "");
    void DameArticulo();
    string GetDescrip2();
    void RecalculaPresentacion(string aIdUd);
    bool SetDescrip2(string aValor);
    #endregion
}
