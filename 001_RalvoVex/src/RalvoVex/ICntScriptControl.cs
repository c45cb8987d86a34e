/*
 * Declares a disposable script host. Code and named objects go in through AddCode and AddObject.
 * Eval takes an expression and Run takes a procedure name; each accepts params arguments and
 * returns a Valor. Test reports errors through an out string.
 */
using DraviVex;

using System;

namespace RalvoVex;

public interface ICntScriptControl : IDisposable
{
  void AddCode(string code);

  void AddObject(string name, object reference, bool addMembers = false);

  bool AllowUI { get; set; }

  ICntScriptError Error { get; }

  Valor Eval(string expression, params object[] parameters);

  string Language { get; set; }

  void Reset();

  ICntScriptProcedures Procedures { get; }

  Valor Run(string procedureName, params object[] parameters);

  int Timeout { get; set; }

  bool Test(out string errors);
}
