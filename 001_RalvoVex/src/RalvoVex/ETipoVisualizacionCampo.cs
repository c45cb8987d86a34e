namespace RalvoVex
{
    /// <summary>
    /// How a grid column shows its value: the general display rules, or a personalized editor and
    /// drawing (CntGridUsuario.CompruebaCustom*). A column with neither keeps the grid's own.
    /// </summary>
    public enum ETipoVisualizacionCampo
    {
        eTipoVisualizacionGeneral = 1,
        eTipoVisualizacionPersonalizado = 2,
    }
}
