namespace DraviVex
{
    // columnas para el combo integrado en grid IIntGridUsuario
    public interface ICntGridUsuarioComboColumn
    {
        int Width { get; set; }
        Valor Value { get; set; }
        /// <summary>
        /// DataField names the source field this column shows from the combo's data.
        /// </summary>
        string DataField { get; set; }
        void AutoSize();
        bool AllowSizing { get; set; }
        bool Visible { get; set; }
        IComboGrid Combo { get; set; }
    }
}
