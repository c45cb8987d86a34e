/*
 * Describes one script procedure by name, by argument count and by whether it returns a value.
 */
namespace RalvoVex;

public interface ICntScriptProcedure
{
  string Name { get; }

  bool HasReturnValue { get; }

  int NumArgs { get; }
}
