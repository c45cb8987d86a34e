namespace RalvoVex
{
    /// <summary>
    /// Marks the form-template designer window; controls test for it to know they sit in design.
    /// </summary>
    public interface IFrmPlantillaFormulario
    {
    }
}
