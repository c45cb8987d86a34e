using System;
using System.Collections;
using System.Data;
using System.Linq;
using DraviVex;

namespace TorvoDex
{
    /// <summary>
    /// Walks the rows of a DataTable with a cursor, as a classic record set: position 0 is the first
    /// row, BOF is before it and EOF after the last one. Rows are walked through a view of the current
    /// rows, so deleted rows are skipped and added ones come last. With a DataSet, NextRecordSet moves
    /// on to its next table.
    /// </summary>
    public class RecordSet : IRecordSet
    {
        private DataSet datos;
        private int tablaActual;
        private DataTable tabla;
        private DataView vista;
        private int posicion;
        private DataRow nueva;
        private int posicionPrevia;
        private IRecordSetCampos campos;
        private string consulta;
        private Valor[] parametros;

        #region Inicialización
        public void Inicializa(DataSet ds, string consulta = null, Valor[] parametros = null)
        {
            datos = ds;
            tablaActual = 0;
            this.consulta = consulta;
            this.parametros = parametros;
            Abre(ds.Tables.Count > 0 ? ds.Tables[0] : new DataTable());
        }

        public void Inicializa(DataTable dt, string consulta = null, Valor[] parametros = null)
        {
            datos = null;
            this.consulta = consulta;
            this.parametros = parametros;
            Abre(dt);
        }

        private void Abre(DataTable dt)
        {
            tabla = dt;
            vista = new DataView(dt);
            posicion = 0;
            nueva = null;
            campos = null;
        }

        /// <summary>
        /// Once a query returns no more result sets, the record set is left empty, with BOF and EOF
        /// both true.
        /// </summary>
        public void NextRecordSet()
        {
            tablaActual++;
            Abre(datos != null && tablaActual < datos.Tables.Count ? datos.Tables[tablaActual] : new DataTable());
        }

        /// <summary>
        /// Runs the stored query again with the stored parameters and starts over on its first row.
        /// Without a query there is nothing to run and the rows stay as they are.
        /// </summary>
        public void ReQuery()
        {
            if (consulta == null) return;
            Abre(GalmeTix.Current.GetService<IConexion>().OpenResultSet(consulta, parametros).Table);
        }

        public void Cerrar()
        {
            datos = null;
            tabla = null;
            vista = null;
            campos = null;
            nueva = null;
        }

        /// <summary>
        /// The copy shares the rows, query and parameters, with its own cursor on the first row.
        /// </summary>
        public IRecordSet Clone()
        {
            var copia = new RecordSet();
            copia.Inicializa(tabla, consulta, parametros);
            copia.datos = datos;
            copia.tablaActual = tablaActual;
            return copia;
        }
        #endregion

        #region Datos
        public DataTable Table => tabla;

        /// <summary>
        /// Same as Table, under the name the navigator uses.
        /// </summary>
        public DataTable Tabla => tabla;

        public string Consulta => consulta;

        public int RecordCount() => vista.Count;

        public int TotalCampos() => tabla.Columns.Count;

        public DataRow CurrentRow => BOF || EOF ? null : vista[posicion].Row;

        /// <summary>
        /// The fields are built on first use and then follow the cursor.
        /// </summary>
        public IRecordSetCampos Campos
        {
            get
            {
                if (campos == null)
                {
                    campos = GalmeTix.Current.GetScopedService<IRecordSetCampos>();
                    campos.ValueNeeded += OnValueNeeded;
                    campos.ValueSetted += OnValueSetted;
                    campos.SchemaNeeded += OnSchemaNeeded;
                    campos.Inicializa(tabla);
                }
                return campos;
            }
        }

        /// <summary>
        /// A number picks the field by position from 0; anything else by name.
        /// </summary>
        public IRecordSetCampo this[Valor Cual] => Campos[Cual];

        /// <summary>
        /// Looks the key up as a name only, even when it reads as a number.
        /// </summary>
        public IRecordSetCampo DameCampoLiteral(string key) =>
            Campos.FirstOrDefault(c => c.Name.Equals(key, StringComparison.OrdinalIgnoreCase));

        private void OnValueNeeded(object sender, ValueNeededEventArgs args)
        {
            args.Value = new Valor(FilaActualObligada()[((IRecordSetCampo)sender).Name]);
        }

        private void OnValueSetted(object sender, ValueSettedEventArgs args)
        {
            FilaActualObligada()[((IRecordSetCampo)sender).Name] = AObjeto(args.Value);
        }

        /// <summary>
        /// Text lengths come from the query's schema, which is read once when a field first needs it.
        /// </summary>
        private void OnSchemaNeeded(object sender, EventArgs e)
        {
            if (consulta == null) return;
            DataTable esquema = GalmeTix.Current.GetService<IConexion>().GetSchema(consulta, parametros);
            if (esquema == null) return;
            foreach (DataColumn col in tabla.Columns)
                if (esquema.Columns.Contains(col.ColumnName) && esquema.Columns[col.ColumnName].MaxLength > 0)
                    col.MaxLength = esquema.Columns[col.ColumnName].MaxLength;
        }

        /// <summary>
        /// Fields can be read or written only on a row, as in a classic record set.
        /// </summary>
        private DataRow FilaActualObligada() => CurrentRow ?? throw new InvalidOperationException();

        private static object AObjeto(object valor)
        {
            Valor v = valor as Valor ?? new Valor(valor);
            return v.IsEmpty() ? DBNull.Value : v.ToObject();
        }
        #endregion

        #region Cursor
        public bool BOF => posicion < 0 || vista.Count == 0;

        public bool EOF => posicion >= vista.Count;

        /// <summary>
        /// 1 for the first row.
        /// </summary>
        public int AbsolutePosition => posicion + 1;

        /// <summary>
        /// The row index from 0, under the name the navigator uses; setting it moves the cursor.
        /// </summary>
        public int FilaActual
        {
            get => posicion;
            set => Mueve(value);
        }

        /// <summary>
        /// The bookmark is the row position, so setting a value read earlier returns to that row.
        /// </summary>
        public Valor Bookmark
        {
            get => posicion;
            set => Mueve((int)value);
        }

        public void MoveFirst() => Mueve(0);
        public void MoveLast() => Mueve(vista.Count - 1);
        public void MoveNext() => Mueve(posicion + 1);
        public void MovePrevious() => Mueve(posicion - 1);

        /// <summary>
        /// start follows the classic bookmarks: 1 counts from the first row, 2 from the last, and any
        /// other value from the current row.
        /// </summary>
        public void Move(int posicion, int start)
        {
            int desde = start == 1 ? 0 : start == 2 ? vista.Count - 1 : this.posicion;
            Mueve(desde + posicion);
        }

        /// <summary>
        /// Moving stops one place past either end, where BOF or EOF is true.
        /// </summary>
        private void Mueve(int destino)
        {
            posicion = Math.Max(-1, Math.Min(destino, vista.Count));
        }

        /// <summary>
        /// Reads numeroFilas rows (-1 for all that are left) from the current row, or from the
        /// bookmark inicio, into an array of [field, row], and leaves the cursor after the last row
        /// read. campos limits and orders the fields; by default all are read.
        /// </summary>
        public Valor[,] GetRows(int numeroFilas = -1, Valor inicio = null, string[] campos = null)
        {
            if (!(inicio is null) && !inicio.IsEmpty()) Bookmark = inicio;
            if (posicion < 0) MoveFirst();
            string[] nombres = campos ?? tabla.Columns.Cast<DataColumn>().Select(c => c.ColumnName).ToArray();
            int filas = vista.Count - posicion;
            if (numeroFilas >= 0) filas = Math.Min(filas, numeroFilas);
            var resultado = new Valor[nombres.Length, filas];
            for (int f = 0; f < filas; f++, MoveNext())
                for (int c = 0; c < nombres.Length; c++)
                    resultado[c, f] = new Valor(CurrentRow[nombres[c]]);
            return resultado;
        }
        #endregion

        #region Edición
        /// <summary>
        /// Adds a row at the end and moves to it. fields and values are a name and a value, or two
        /// arrays of the same length; a row added without them stays in edit until Update or
        /// CancelUpdate.
        /// </summary>
        public void AddNew(object fields = null, object values = null)
        {
            string[] nombres = fields == null ? null : fields is string s ? new[] { s } : ((IEnumerable)fields).Cast<object>().Select(o => o.ToString()).ToArray();
            object[] valores = fields == null ? null : fields is string ? new[] { values } : ((IEnumerable)values).Cast<object>().ToArray();
            AddNew(false, nombres, valores);
        }

        /// <summary>
        /// With insertaCampos, fields not yet in the table are added as columns first, typed after
        /// their values.
        /// </summary>
        public void AddNew(bool insertaCampos, string[] campos = null, object[] valores = null)
        {
            if (insertaCampos && campos != null)
            {
                for (int i = 0; i < campos.Length; i++)
                {
                    if (tabla.Columns.Contains(campos[i])) continue;
                    object v = valores == null ? null : AObjeto(valores[i]);
                    tabla.Columns.Add(campos[i], v == null || v is DBNull ? typeof(object) : v.GetType());
                    this.campos = null;
                }
            }
            DataRow fila = tabla.NewRow();
            if (campos != null)
                for (int i = 0; i < campos.Length; i++) fila[campos[i]] = AObjeto(valores[i]);
            tabla.Rows.Add(fila);
            if (campos == null)
            {
                fila.BeginEdit();
                nueva = fila;
                posicionPrevia = posicion;
            }
            Mueve(vista.Count - 1);
        }

        public void Edit() => FilaActualObligada().BeginEdit();

        /// <summary>
        /// Ends the edit of the current row. When the rows came from a query the changes are then
        /// written back to the database through the connection.
        /// </summary>
        public void Update()
        {
            CurrentRow?.EndEdit();
            nueva = null;
            if (consulta != null) GalmeTix.Current.GetService<IConexion>().UpdateRecordSet(this);
        }

        /// <summary>
        /// Drops a row added with AddNew and not yet updated, going back to the row that was current
        /// before; otherwise undoes the edit of the current row.
        /// </summary>
        public void CancelUpdate()
        {
            if (nueva != null)
            {
                nueva.CancelEdit();
                tabla.Rows.Remove(nueva);
                nueva = null;
                Mueve(posicionPrevia);
            }
            else
            {
                CurrentRow?.CancelEdit();
            }
        }

        /// <summary>
        /// The row leaves the walk at once, so the cursor steps back and MoveNext lands on the row
        /// that followed it.
        /// </summary>
        public void Delete()
        {
            FilaActualObligada().Delete();
            posicion--;
        }
        #endregion
    }
}
