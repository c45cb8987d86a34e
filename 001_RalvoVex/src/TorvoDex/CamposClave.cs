/*
 * Declares one key-field record and a string-keyed collection of them. The record holds a name,
 * Where and Updatable flags, a length, a type, and current, default and previous values. IConexion
 * and IItem pass the collection around as a property set when rows are loaded, inserted, updated
 * or deleted.
 */
using DraviVex;

namespace TorvoDex
{
    public interface ICampoClave
    {
        string Key { set; get; }
        bool Where { set; get; }
        bool Updatable { set; get; }
        int Length { set; get; }
        bool Ignorar { set; get; }
        Valor Value { set; get; }
        Valor Values { set; }
        Valor Default { set; get; }
        Valor Previous { set; get; }
        void Update();
        void Restore();
        bool Modificado { get; }
        /// <summary>
        /// Every parameter has a default (null, false, 0 or ETipoNinguno), so a call such as
        /// Datos("Id", clave: true) supplies only a name and the key flag.
        /// </summary>
        void Datos(string nombre = null, bool clave = false, Valor value = null, Valor defaultValue = null,
            Valor previous = null, bool actualizable = false, int longitud = 0, EICampoTipo tipo = EICampoTipo.ETipoNinguno, bool ignora = false);

        EICampoTipo FieldType { get; set; }

        ICampoClave Duplica();
        string StrValue { get; }
        Valor ConfigDefault { get; }
        bool DefaultRecarga { get; }
        bool NoRecargable { set; get; }
    }

    public interface ICampoClaveCollection : IVB6Collection<ICampoClave>
    {
        void Add(ICampoClave item, string key);
    }
}
