using System;
using DraviVex;

namespace Renravia.ADO{
///<summary>
/// Interface Ado Stream modelo ADO
///</summary>
[Obsolete]
public interface IADOStream {
  /// <summary>
  /// The stream type decides which members apply: Charset may only be changed while this is
  /// adTypeText.
  /// </summary>
  StreamTypeEnum Type {
    get;
    set;
  }
  /// <summary>
	/// Opens a Stream.
	/// </summary>
  void Open();
  /// <summary>
	/// Reads the contents of the Filename refernced file into memory .
  /// To use Stream object methods the Stream object must be Opened
	/// </summary>
  /// <remarks>If the Stream contains data prior to the operation, an
	/// error occurs.</remarks>
  void LoadFromFile( string filename);
  /// <summary>
	/// Reads the Open contents of a Stream.
	/// </summary>
  Valor Read();
  /// <summary>
	/// Closes a stream object and any dependent objects.
	/// </summary>
  void Close();

  /// <summary>
  /// Generates a stream file for the store procedure.
  /// </summary>
  void Write(string filename);

  /// <summary>
  /// Write any statement or sql command to the Stream memory
  /// </summary>
   void WriteText(string text);

   /// <summary>
   /// Saves the contents of the stream to a file.
   /// </summary>
   /// <param name="path"></param>
   /// <param name="saveOptions"></param>
   void SaveToFile(string path, SaveOptionsEnum saveOptions);

   /// <summary>
   /// Sets a string value, controlling the character set that is used when converting actual
   /// data from a stream's binary representation to a Unicode representation.
   /// </summary>
   /// <remarks>Charset can only be changed when Type is set to adTypeText</remarks>
   string Charset {
     get;
     set;
   }
}

/// <summary>
/// Values 1 and 2 select between creating a missing file and overwriting an existing one.
/// </summary>
[Obsolete]
public enum SaveOptionsEnum
{ 
  adSaveCreateNotExist =1,
  adSaveCreateOverWrite =2,
};

[Obsolete]
public enum StreamTypeEnum
{ 
  /// <summary>
  /// Binary is 1 and text is 2, following the ADO numbering.
  /// </summary>
  adTypeBinary = 1,
  adTypeText	= 2,
}

[Obsolete]
public enum CommandTypeEnum
{ 
  /// <summary>
  /// The -1 "unspecified" values in these enums are the defaults, not real modes.
  /// </summary>
  adCmdUnspecified	=-1,
  adCmdText			=1,
  adCmdTable		=2,
  adCmdStoredProc	=4,
  adCmdUnknown		=8,
  /// <summary>
  /// Values are powers of two (256, 512) past 8 and keep the ADO numbers.
  /// </summary>
  adCmdFile			=256,
  adCmdTableDirect	=512,
}

[Obsolete]
public enum LockTypeEnum
{ 
  adLockUnspecified	=-1,
  adLockReadOnly	=1,
  adLockPessimistic	=2,
  adLockOptimistic	=3,
  adLockBatchOptimistic	=4
}

[Obsolete]
public enum CursorTypeEnum
{
  adOpenUnspecified	=-1,
  /// <summary>
  /// Forward-only is 0, while the unspecified value is -1.
  /// </summary>
  adOpenForwardOnly	=0,
  adOpenKeyset		=1,
  adOpenDynamic		=2,
  adOpenStatic		=3
}
} // Fin de la namespace Ahora.ADO
