/*
 * Declares two contracts for spreadsheet import. IModeloImportXlsSeccionLin describes one field:
 * its import, section and line ids, a row and column, a name, a length, a format mask, a decimal
 * count and a data type. IItemImportXlsRegistro is a record tied to the same three ids plus an
 * execution id and a target table name. It collects values through addCampoValor and returns
 * insert SQL text, whole or as header and data parts.
 */
#pragma warning disable 1591

using DraviVex;

namespace AhoraImpExcel
{
    public interface IItemImportXlsRegistro
    {
        int IdEjecucion
        {
            get;
            set;
        }

        int IdLinea
        {
            get;
            set;
        }

        int IdImportacion
        {
            get;
            set;
        }

        int IdSeccion
        {
            get;
            set;
        }

        string TablaDestino
        {
            get;
            set;
        }

        string getSqlInsert();

        string getSqlInsertHeader();

        string getSqlInsertData();

        /// <summary>
        /// Each value is passed together with its field description, not on its own.
        /// </summary>
        void addCampoValor(IModeloImportXlsSeccionLin aModelo, Valor aValor);

        bool esVacio();
    }

    public interface IModeloImportXlsSeccionLin
    {
        int Longitud
        {
            get;
            set;
        }

        string MascaraFormato
        {
            get;
            set;
        }

        string NombreCampo
        {
            get;
            set;
        }

        int NumeroDecimales
        {
            get;
            set;
        }

        int TipoDato
        {
            get;
            set;
        }

        int IdImportacion
        {
            get;
            set;
        }

        int IdSeccion
        {
            get;
            set;
        }

        int IdLinea
        {
            get;
            set;
        }

        int Fila
        {
            get;
            set;
        }

        string Columna
        {
            get;
            set;
        }
    }
}
#pragma warning restore 1591
