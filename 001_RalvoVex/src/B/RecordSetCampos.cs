/*
 * Wraps each column of a DataTable in a field object and lets callers reach those fields by key or
 * by index. Inicializa must run first, because the collection used by the indexer, Count and the
 * typed enumerator is only created there. Each field's ValueNeeded and ValueSetted events pass
 * through to this object's events of the same name, and SchemaNeeded is passed on at most once.
 */
namespace B
{
  using System;
  using System.Collections;
  using System.Collections.Generic;
  using System.Data;

  using DraviVex;
  using TorvoDex;

  using Microsoft.Extensions.DependencyInjection;

  internal class RecordSetCampos : IRecordSetCampos
  {
    public event IRecordSetCampos.ValueNeededHandler ValueNeeded;
    public event IRecordSetCampos.ValueSettedHandler ValueSetted;
    public event EventHandler SchemaNeeded;

    private DataColumnCollection columnas;

    private DraviVex.VB6Base0Collection<TorvoDex.IRecordSetCampo> campos;
    /// <summary>
    /// Set by the first SchemaNeeded from any field and never cleared, not even by a later
    /// Inicializa.
    /// </summary>
    private bool esquemaPedido;

    public IRecordSetCampo this[DraviVex.Valor keyOrIndex]
    {
      get => campos[keyOrIndex];
      set => throw new NotImplementedException();
    }

    public int Count => campos.Count;
    public List<string> Keys => throw new NotImplementedException();
    public List<IRecordSetCampo> Values => throw new NotImplementedException();

    public IEnumerator<IRecordSetCampo> GetEnumerator() => campos.GetEnumerator();

    public void Inicializa(DataTable dt)
    {
      columnas = dt.Columns;
      campos = new();

      using (IServiceScope scope = GalmeTix.Current.CreateScope())
        foreach (DataColumn o in dt.Columns)
        {
          IRecordSetCampo nuevo = scope.ServiceProvider.GetService<IRecordSetCampo>();
          // Lambdas read the event at the moment it fires, so handlers attached to this collection
          // after Inicializa still receive field events.
          nuevo.ValueNeeded += (f, g) => ValueNeeded(f, g);
          nuevo.ValueSetted += (f, g) => ValueSetted(f, g);
          nuevo.SchemaNeeded += OnSchemaNeeded;
          nuevo.Inicializa(o);
          // Each field's Name is its key for the indexer and ContainsKey.
          campos.Add(nuevo, nuevo.Name);
        }
    }
    private void OnSchemaNeeded(object? sender, EventArgs e)
    {
      if (esquemaPedido) return;
      esquemaPedido = true;
      // The field that raised the request is passed on as sender.
      SchemaNeeded?.Invoke(sender, e);
    }
    IEnumerator IEnumerable.GetEnumerator() => throw new NotImplementedException();
    public void Add(IRecordSetCampo Item) => throw new NotImplementedException();
    public bool ContainsKey(string key) => campos.ContainsKey(key);
    public void Add(IRecordSetCampo item, string key) => throw new NotImplementedException();
    public void Clear() => throw new NotImplementedException();

    public void Remove(Valor keyOrIndex) { throw new NotImplementedException(); }
    public bool Contains(IRecordSetCampo element) => throw new NotImplementedException();
    public void Add(IRecordSetCampo item, string key, string before) => throw new NotImplementedException();
  }
}
