/*
 * Enumerates report actions numbered 0 to 6; CRImprimir is 0, so it is the default.
 */
using DraviVex;

namespace Renravia.CrystalReports
{
	public enum JSONCrystalReportAction
	{
		CRImprimir = 0,
		CRExportar = 1,
		CRObtenerDatos = 2,
		CRGenerar = 3,
		CREscanear = 4,
		ComunicacionWACOM = 5,
		CRCambiarOrigen = 6,
	}
}
