namespace AhoraEmpresa
{
    /// <summary>
    /// Company of the session (ISesion.Empresa); its implementation comes from the company add-on.
    /// </summary>
    public interface IEmpresa
    {
        /// <summary>
        /// A field of the company record by column name (the header colours EnlaceObjetos reads).
        /// </summary>
        DraviVex.Valor this[string campo] { get; }
    }
}
