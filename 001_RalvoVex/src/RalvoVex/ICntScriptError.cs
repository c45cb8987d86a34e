/*
 * Describes a script error by line, column, number, description, text and source.
 */
namespace RalvoVex;

public interface ICntScriptError
{
  int Line { get; }

  int Column { get; }

  string Description { get; }

  string Text { get; }

  string Source { get; }

  int Number { get; }
}
