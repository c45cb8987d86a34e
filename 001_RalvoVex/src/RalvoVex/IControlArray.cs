using DraviVex; //de aquí sé que es visibles los tipos de datos de lo que vengan ligados al control
using System;


namespace RalvoVex
{
    /// <summary>
    /// Control-array membership; Index is this control's position between LBound and UBound.
    /// </summary>
    public interface IControlArray
    {
        int Index { get; }

        int LBound { get; }
        int UBound { get; }
        int Count { get; }
    }
}
