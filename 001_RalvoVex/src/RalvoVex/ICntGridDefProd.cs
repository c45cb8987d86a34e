/*
 * Declares a grid control that displays and edits product definition values for an article, set by
 * IdArticulo and exposed through Articulo. ConfigurarGrid maps the grid's columns onto data
 * fields, and Array gives the data behind it. Update saves the changes, with BeforeUpdate and
 * AfterUpdate raised around it, and DataChanged and Modificado report edits. Alias, From, Where,
 * TablaObjeto and Refresca are query settings that it shares with the user grid.
 */
using System;
using DraviVex;
using TorvoDex;
using TorroLio;

namespace RalvoVex
{
    public interface ICntGridDefProd : IControl, IControlResizable, IControlScriptable
    {


        /// <summary>
        /// The new modifier declares this event as its own member, separate from any member of the
        /// same name in the base interfaces. Callers that hold a base-interface reference do not
        /// reach this event.
        /// </summary>
        new event BeforeUpdateHandler BeforeUpdate;
        public delegate void BeforeUpdateHandler(object sender, BeforeUpdateEventArgs args);


        new event EventHandler AfterUpdate;


        /// <summary>
        /// Only the label field is required. Every other field name defaults to an empty string
        /// when the caller omits it.
        /// </summary>
        void ConfigurarGrid(string aCampoEtiqueta,
            string aCampoValor = "",
            string aCampoValorStr = "",
            string aIdDefProd = "",
            string aCampoIdTipoDato = "",
            string aCampoFormato = "",
            string aCampoModificable = "",
            string aCampoSqlOrigen = "",
            string aCampoFormula = "",
            string aCampoValores = "",
            string aCampoValueItems = "");
        void GridClear();


        new bool DataChanged { get; }



        bool FormatoPorDefecto { get; set; }



        IXArrayDB Array { get; }



        /// <summary>
        /// Write-only: the label width can be set but not read back.
        /// </summary>
        int AnchuraEtiqueta { set; }



        /// <summary>
        /// A nested collection of string collections, one inner collection per dependent-field
        /// group.
        /// </summary>
        IVB6Collection<IVB6Collection<string>> ColCamposDep { get; }



        void ReBind();



        IArticulo Articulo { get; }



        string IdArticulo { get; set; }



        /// <summary>
        /// Returns a bool result. aVerbose defaults to true when the caller omits it.
        /// </summary>
        new bool Update(bool aVerbose = true);


        new bool Modificado { get; set; }


        bool MuestraDescrip { get; set; }


        bool Desactivar { get; set; }


        string FromAlt { get; set; }


        /// <summary>
        /// The reader takes the property key as a Valor, while SetPropiedades takes it as a string.
        /// </summary>
        Valor Propiedades(Valor aPropiedad);


        void SetPropiedades(string aPropiedad, Valor aValue);






        string Alias { get; set; }


        string From { get; set; }


        string TablaObjeto { get; set; }


        bool Refresca { get; set; }


        string Where { get; set; }


        bool Preparada { get; }
        void AgregarColumnaBooleana(string nombre, string caption);


    
        ICntGridUsuarioColumns Columns { get;}


        /// <summary>
        /// Returns the source SQL for the row identified by the given integer bookmark.
        /// </summary>
        string ObtenerSqlOrigen(int aBookMark);

    }

}
