/*
 * Drag-and-drop contract: a Files list of path strings that is enumerable, countable and
 * indexable, plus SetData, GetData and GetFormat keyed by a ClipBoardConstants format.
 */
using DraviVex;
using System.Collections.Generic;

namespace RalvoVex
{
    public interface IDataDragDropFiles : IEnumerable<string>
    {
        int Count { get; }
        string this[int index] { get; }

        void Add(string rutaFichero);
    }

    public interface IDataDragDrop
    {
        IDataDragDropFiles Files { get; }
        void Clear();
        void SetData(Valor value, ClipBoardConstants format);
        Valor GetData(ClipBoardConstants format);
        bool GetFormat(ClipBoardConstants format);

    }
}
