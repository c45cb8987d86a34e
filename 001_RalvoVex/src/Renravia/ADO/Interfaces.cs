/*
 * Declares obsolete, ADO-style contracts for a connection, its errors, fields and record sets. A
 * record set opens from a source against an IADOConnection and then exposes that connection and
 * its command. IADOFields allows both enumeration and lookup by field name.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using DraviVex;

namespace Renravia.ADO {

[Obsolete]
public interface IADOConnection {
	void Open(string connectionString = null, string user = null, string password = null);
	void Close();
	/// <summary>
	/// affectedRows is passed by ref, so the implementation can write a Valor back into the
	/// caller's own variable.
	/// </summary>
	void Execute(string sql, ref Valor affectedRows  );

	IADOErrors Errors { get; }
	string ConnectionString { get; set; }
}

[Obsolete]
public interface IADOError {
	int Number { get; }
	string Description { get; }
}

[Obsolete]
public interface IADOField {
	string Name { get; }
	DataTypeEnum Type { get; }
}

[Obsolete]
public interface IADOFields : IEnumerable<IADOField> {
	IADOField this[string name] { get; }
}

[Obsolete]
public interface IADORecordSet {
	IADOCommand ActiveCommand { get; }
	IADOConnection ActiveConnection { get; }
	IADOFields Fields { get; }
	/// <summary>
	/// options defaults to adCmdUnspecified (-1) when the caller leaves it out.
	/// </summary>
	void Open(string source, IADOConnection connection, CursorTypeEnum type, LockTypeEnum lockType, CommandTypeEnum options = CommandTypeEnum.adCmdUnspecified);
}

} // Fin de la namespace Ahora.ADO
