namespace RalvoVex
{
    /// <summary>
    /// States of a colour rule as a grid evaluates it per cell.
    /// </summary>
    public enum EAplicacionReglaColor
    {
        NoAplica,         // Aun no se ejecuto para alguna celda
        Aplicando,        // Ya se ejecuto al menos una vez en una celda
        Aplicada        // Al menos una celda cayo en la condicion
    }
}
