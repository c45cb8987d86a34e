using System;
using System.Data;
using DraviVex;

namespace TorvoDex
{
    /// <summary>
    /// One field of a record set. It holds no value of its own: reading Value asks the record set for
    /// the current row's value through ValueNeeded, and writing it hands the value on through
    /// ValueSetted.
    /// </summary>
    public class RecordSetCampo : IRecordSetCampo
    {
        public event IRecordSetCampo.ValueNeededHandler ValueNeeded;
        public event IRecordSetCampo.ValueSettedHandler ValueSetted;
        public event EventHandler SchemaNeeded;

        private DataColumn columna;

        public void Inicializa(DataColumn col) => columna = col;

        public string Name => columna.ColumnName;

        public Valor Value
        {
            get
            {
                var args = new ValueNeededEventArgs();
                ValueNeeded?.Invoke(this, args);
                return args.Value;
            }
            set => ValueSetted?.Invoke(this, new ValueSettedEventArgs { Value = value });
        }

        public EICampoTipo Tipo
        {
            get
            {
                switch (Type.GetTypeCode(columna.DataType))
                {
                    case TypeCode.Boolean: return EICampoTipo.ETipoBooleano;
                    case TypeCode.Byte: case TypeCode.SByte: case TypeCode.Int16: case TypeCode.UInt16:
                    case TypeCode.Int32: case TypeCode.UInt32: case TypeCode.Int64: case TypeCode.UInt64:
                        return EICampoTipo.ETipoNumeroEntero;
                    case TypeCode.Single: case TypeCode.Double: case TypeCode.Decimal: return EICampoTipo.ETipoNumeroDecimal;
                    case TypeCode.DateTime: return EICampoTipo.ETipoFechaHora;
                    case TypeCode.String: case TypeCode.Char: return EICampoTipo.ETipoString;
                }
                return columna.DataType == typeof(Guid) ? EICampoTipo.ETipoString
                    : columna.DataType == typeof(byte[]) ? EICampoTipo.ETipoObjeto : EICampoTipo.ETipoOtros;
            }
        }

        /// <summary>
        /// A filled table does not know the length of its text columns (-1); the length is then
        /// asked for through SchemaNeeded and read again.
        /// </summary>
        public int Size
        {
            get
            {
                if (columna.MaxLength < 0 && columna.DataType == typeof(string))
                    SchemaNeeded?.Invoke(this, EventArgs.Empty);
                return columna.MaxLength;
            }
        }
    }
}
