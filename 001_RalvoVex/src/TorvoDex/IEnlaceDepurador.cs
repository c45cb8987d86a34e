/*
 * Declares the link to a debugger: methods start debugging a form, a DDA item, a script with its
 * editor or the whole project, and FinalizarDepuracion ends it. IniciaDepuracion and
 * FinalizaDepuracion are events, and Origen, ItemOrigen and ClaveOrigen describe the source being
 * debugged.
 */
using RalvoVex;
using System;

namespace TorvoDex
{
    public interface IEnlaceDepurador
    {
        ESeguimientoFicherosDepuracion Seguimiento { set; get; }
        void DepurarForm(string libreria, string clase, string codigo);
        void FinalizarDepuracion();
        bool ActualizaScript(string nameSpace, string libreria, string clase, string codigo);
        void MostrarDepurador();
        event EventHandler IniciaDepuracion;
        event EventHandler FinalizaDepuracion;

        void DepurarDDA(IItem dda);
        void DepurarScript(IItem script, ICntSyntaxEditor editor);
        void DepurarProyecto();
        EOrigenCodigoDepurador Origen { get; }
        IItem ItemOrigen { get; }
        string ClaveOrigen { get; }
    }
}
