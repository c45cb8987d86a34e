namespace RalvoVex
{
    /// <summary>
    /// Determina la interface (contrato) de un control de usuario que es susceptible de Traducirse
    /// </summary>
    public interface IControlTraducible
    {
        /// <summary>
        /// CaptionIdRecurso is a resource id used to translate CaptionControl.
        /// </summary>
        int CaptionIdRecurso { get; }

        string CaptionControl { get; set; }
    }
}
