/*
 * Declares a report-generator contract. SQL, title, field and grouping arrays, paper orientation
 * and left and top margins are settable properties, and Genera is the operation that produces
 * output. Report, Campos and Agrupaciones are read-only views, the last two as DataTable.
 */
namespace BelroLor
{
    using Renravia.CrystalReports;
    using System.Data;
    
    public interface IGeneradorListados
    {
        ICRReport Report
        {
            get; }

        string Sql
        {
            get;
            set;
        }

        string TituloReport
        {
            get;
            set;
        }

        DraviVex.IXArrayDB ArrayCampos
        {
            get;
            set;
        }

        DraviVex.IXArrayDB ArrayAgrupaciones
        {
            get;
            set;
        }


        CRPaperOrientation PaperOrientation
        {
            get;
            set;
        }

        int MargenIzquierdo
        {
            get;
            set;
        }

        int MargenSuperior
        {
            get;
            set;
        }

        void Genera();

        /// <summary>
        /// Unlike Genera, this takes the report application and the SQL as arguments and returns
        /// the report; aTitle defaults to an empty string.
        /// </summary>
        ICRReport CreaReportDeSql(ICRApplication application, string sql, string aTitle = "");

        DataTable Campos
        {
            get; }

        DataTable Agrupaciones
        {
            get; }
    }
}
