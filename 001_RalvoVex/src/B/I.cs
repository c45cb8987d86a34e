using DraviVex;

namespace B
{
    /// <summary>
    /// The columns of a grid combo (d.o), keyed by field name.
    /// </summary>
    internal class I : VB6Collection<ICntGridUsuarioComboColumn>, ICntGridUsuarioComboColumns
    {
    }
}
