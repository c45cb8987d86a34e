/*
 * Declares the report-viewer form contract, with a settable orientation, a Carga that takes a file
 * or SQL with print, mail and PDF options, and a CargaReport that takes an already built report.
 */
using DraviVex;

namespace BelroLor
{
    using RalvoVex;
    
    public interface IFrmVisorInforme : DraviVex.IForm, DraviVex.IControl, IControlTraducible
    {
        int Orientacion
        {
            get;
            set;
        }
    
        /// <summary>
        /// aFileNamePDF is passed by reference, so a PDF file name can come back to the caller;
        /// aOtrosAdjuntos defaults to null and aConAdjuntos to false.
        /// </summary>
        void Carga(string aFile, string aSql, bool aPrevisualizar, int aNumeroCopias, bool aMail, TorvoDex.IItemColeccion aObj, bool aCrearReport, DraviVex.IForm aPropietario, string aTitulo, int aIdDocListado, bool aSoloGeneraPdf, ref string aFileNamePDF, string[] aOtrosAdjuntos = null, bool aConAdjuntos = false);

        void CargaReport(Renravia.CrystalReports.ICRReport aReport, bool aPrevisualizar, string aTitulo = "");
    }
}
