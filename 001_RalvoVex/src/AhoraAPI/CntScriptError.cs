using RalvoVex;

namespace AhoraAPI
{
    /// <summary>
    /// The failure of a script compile or run, as CntScriptControl.Error hands it out: where
    /// (Line, Column, Source) and why (Description, Text, Number).
    /// </summary>
    public class CntScriptError : ICntScriptError
    {
        public CntScriptError(int line, int column, string description, string text, string source, int number)
        {
            Line = line;
            Column = column;
            Description = description;
            Text = text;
            Source = source;
            Number = number;
        }

        public int Line { get; }

        public int Column { get; }

        public string Description { get; }

        public string Text { get; }

        public string Source { get; }

        public int Number { get; }
    }
}
