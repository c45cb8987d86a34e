namespace RalvoVex.Extensions;

/// <summary>
/// The screen that points every report of a folder at the current database (RalvoVex/FrmCambiaCrystalDB.cs).
/// </summary>
public interface IFrmCambiaCrystalDB {
}
