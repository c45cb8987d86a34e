using DraviVex;

namespace B
{
    /// <summary>
    /// The columns of a grid combo (RepositoryItemComboGrid), keyed by field name.
    /// </summary>
    internal class GridUsuarioComboColumns : VB6Collection<ICntGridUsuarioComboColumn>, ICntGridUsuarioComboColumns
    {
    }
}
