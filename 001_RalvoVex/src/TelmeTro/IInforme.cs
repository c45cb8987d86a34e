/*
 * Report generated in sections: GeneraSeccion takes a section id and SQL, ObtenerCamposSeccion
 * lists that section's fields, and RellenaSeccion fills a line from those fields and an IRecordSet
 * cursor, with errors returned through a ref Valor.
 */
using System;

using DraviVex;
using TorvoDex;

namespace TelmeTro
{
    public interface IInforme : IItem
    {
        bool CargarParametros(IForm aPropietario = null);
        IVB6Collection<Valor> ColParametros { get; set; }
        /// <summary>
        /// Defaults to a text file with an empty file name and a null encoding.
        /// </summary>
        string GeneraInforme(ref Valor aErroresGeneracion, EInforme_TiposFichero aTipo = EInforme_TiposFichero.ETipoFichero_Txt, string aFileName = "", System.Text.Encoding aCodificacion = null);
        string GeneraInforme_Txt(ref Valor aErroresGeneracion);
        string GeneraSeccion(int aIdSeccion, string aSql, ref Valor aErroresGeneracion);
        IVB6Collection<IInforme_Campo> ObtenerCamposSeccion(int aIdSeccion);
        string RellenaSeccion(IVB6Collection<IInforme_Campo> aColCampos, IRecordSet aCursor, ref Valor aErroresGeneracion, int aNumLinea);
        /// <summary>
        /// Calls to this overload draw a compiler warning; the overload below also returns a Valor
        /// array of parameters through out.
        /// </summary>
        [Obsolete]
        string RemplazarParametros(string aCadena);
        string RemplazarParametros(string aCadena, out Valor[] parametros);
        string Separador { get; }
        IVB6Collection<Valor> Variables(string aCadena);
    }
    public interface IInforme_Campo : IItem
    {
        string Substituir(string aValor, string aSubstitucion);
        string Valor(IRecordSet aCursor, ref DraviVex.Valor aCadenaErr, int aNumLinea, EInforme_TiposFichero aTipo);
    }
}

namespace TelmeTro
{
    /// <summary>
    /// Text is 0, the default GeneraInforme uses.
    /// </summary>
    public enum EInforme_TiposFichero
    {
        ETipoFichero_Txt = 0,
        ETipoFichero_Dbf = 1
    }

    public interface IObjeto_Aviso : IItem
    {
        /// <summary>
        /// Failures come back as a description and a number through the ref parameters.
        /// </summary>
        bool EnviaAviso(int aIdEmpleado, ref string aErrDescrip, ref int aErrNumber);
        bool IsLoaded(string frmName);
        IItem ObjetoDelAviso { get; set; }
    }
    public interface IPlantillaGenerica : IItem
    {
        bool SaveXMlString();
        string XMLString { get; }	
    }
}
