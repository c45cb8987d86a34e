namespace AhoraContratos
{
    /// <summary>
    /// Charge of a contract, handed back by IContrato.InsertarCAP and IContrato_Cuota.InsertarCAP; its
    /// implementation comes from the contracts add-on.
    /// </summary>
    public interface IContrato_Cargo
    {
    }
}
