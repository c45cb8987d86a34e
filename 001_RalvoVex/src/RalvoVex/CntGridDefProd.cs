/*
 * A DevExpress grid control that lists the fields of a product definition as rows (label, value,
 * description, plus hidden metadata columns) and writes the edited values back to a database
 * table. ConfigurarGrid fixes the twelve column names, and Refresca or gridLoad builds a SELECT
 * and loads the result into mColumnas. gridLoad then overlays the current record's stored values,
 * derives the visible value and recomputes dependent fields by evaluating their formulas. Edits
 * pass through OnBeforeColEdit, OnValidate, OnAfterColUpdate and OnAfterUpdate, which copy the
 * visible value into the typed columns, set Modificado and recompute dependents. Update then
 * writes every row back with an UPDATE or INSERT. All methods share mColumnas, one row per field
 * with columns indexed by mNumColumna, and ColCamposDep caches the formula dependencies read from
 * it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DevExpress.XtraGrid.Columns;
using DraviVex.Extensions;
using LorlaRo;
using TorvoDex;
using DraviVex;
using TorroLio;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraEditors.Repository;
using Microsoft.Extensions.DependencyInjection;
using static DraviVex.VBA.Conversion;
using System.Threading;
using System.Data;
using System.Linq.Expressions;

namespace RalvoVex
{
    /// <summary>
    /// Editable field grid built on CntGridUsuario. Most members read and write mColumnas by
    /// mNumColumna index, so ConfigurarGrid must have added its columns in that order before data
    /// is loaded. The explicit IControl members at the end forward to the inherited Control.
    /// </summary>
    public class CntGridDefProd : CntGridUsuario, ICntGridDefProd, IControl, IControlResizable, IControlScriptable
    {
        // Constantes
        private readonly int mNumColumnas = 12;
        /// <summary>
        /// Prepended to a row's Campo to get the table column name (prd_ + Campo). It is also the
        /// prefix of every key in the keyed VB6 collections, so lookups must add it the same way.
        /// </summary>
        private readonly string mPrefijoCampo = "prd_";

        // Tipos
        internal enum mNumColumna
        {
            /// <summary>
            /// Position of each column both in mColumnas and in the grid. Valor (1) is the visible,
            /// edited value. ValorNum (3) and ValorStr (4) hold the typed value, chosen by
            /// TipoCampo. Reordering members breaks every index lookup and the AgregaColumna order
            /// in ConfigurarGrid.
            /// </summary>
            Campo, Valor, Descrip, ValorNum, ValorStr, TipoCampo, Formato, Modificable, SqlOrigen, Formula, Valores, ValueItems,
        }

        // Variables miembro
        private string[] mNomCampos = new string[12];
        /// <summary>
        /// Format strings indexed 1 to 5, set in the constructor; index 0 is left null.
        /// </summary>
        private string[] mTmpFormato = new string[6];
        /// <summary>
        /// Array of loaded field rows. It stays null until gridLoad runs, and GridClear sets it
        /// back to null, so members that index it need a load first.
        /// </summary>
        private IXArrayDB? mColumnas;
        private IArticulo? mArticulo;
        /// <summary>
        /// When non-empty, ConfigurarGrid uses the fixed DP_ column names and the SELECTs read or
        /// join the DefProd table.
        /// </summary>
        private string? mIdDefProd;
        /// <summary>
        /// Read from pCn.DameValorCampo("defprod", ...) in ConfigurarGrid. Non-empty selects edit
        /// mode: gridLoad uses GenerarSqlEdicion plus CargaCamposDefectoEnArray, and Update goes
        /// through Actualiza. Empty selects the read SELECT and the INSERT branch of Update.
        /// </summary>
        private string? mNombreTablaPrincipal;
        /// <summary>
        /// Cache built on the first read of ColCamposDep. Each key is prd_ + Campo, and each value
        /// is the set of field names listed after FIELDS in that row's formula. Later reads reuse
        /// it.
        /// </summary>
        private IVB6Collection<IVB6Collection<string>>? mColCamposDep;
        private bool mFormatoPorDefecto = false;
        private int mAnchuraEtiqueta = 100;
        private string? mIdArticulo;
        private bool mModificado = false;
        private bool mMuestraDescrip = false;
        private bool mDesactivar = false;
        private string? mFromAlt;
        /// <summary>
        /// Backing delegate for BeforeUpdate, swapped lock-free by the event accessors.
        /// </summary>
        private ICntGridDefProd.BeforeUpdateHandler BeforeUpdateEvent;
        /// <summary>
        /// Backing delegate for AfterUpdate, raised by OnAfterUpdate with a null EventArgs.
        /// </summary>
        private EventHandler? AfterUpdateEvent;
        /// <summary>
        /// Container created in InitializeComponent and disposed in Dispose.
        /// </summary>
        private System.ComponentModel.IContainer components;


        /// <summary>
        /// Configures a fixed-row grid: rows can be neither added nor deleted, and the data lives
        /// only in the array (SoloArray).
        /// </summary>
        public CntGridDefProd() : base()
        {
            InitializeComponent();

            Eliminar = false;
            Agregar = false;
            SoloArray = true;
            FormatoPorDefecto = true;
            // Default number and date formats by index; 3 and 5 stay empty.
            mTmpFormato[1] = Constantes.cFmt_Num0;
            mTmpFormato[2] = Constantes.cFmt_Num2;
            mTmpFormato[3] = String.Empty;
            mTmpFormato[4] = Constantes.cFmt_Date;
            mTmpFormato[5] = String.Empty;
        }


        //..........................................PROPIEDADES..............................................

        public bool FormatoPorDefecto
        {
            get {
                return mFormatoPorDefecto;
            }

            set {
                mFormatoPorDefecto = value;
            }
        }
        
        /// <summary>
        /// Label column width used by ConfigurarGrid for the label and, with MuestraDescrip, the
        /// description columns; setting it after ConfigurarGrid has no effect on columns already
        /// added.
        /// </summary>
        public int AnchuraEtiqueta
        {
            set {
                mAnchuraEtiqueta = value;
            }
        }


        /// <summary>
        /// Lazily maps each field to the fields its formula reads. It walks every row of mColumnas
        /// once, so it needs loaded data, and the result is cached. Example: a row with Campo ANCHO
        /// and formula "FIELDS [LARGO] [ALTO]" gives the key prd_ANCHO with the collection {LARGO,
        /// ALTO}.
        /// </summary>
        public IVB6Collection<IVB6Collection<string>> ColCamposDep
        {
            get {
                // Built only once; later reads return the cached collection.
                if (mColCamposDep != null) return mColCamposDep;

                mColCamposDep = new VB6Collection<IVB6Collection<string>>();

                for (var i = mColumnas.LowerBound(1); i <= mColumnas.UpperBound(1); i++)
                {
                    // Every row's formula is parsed, so DameCamposFormula's rule applies to each
                    // of them: a formula text without "FIELDS" yields an empty collection.
                    var tmpCampos = DameCamposFormula(mColumnas[i, (int)mNumColumna.Formula]);
                    // Keyed by prefix plus field name, the same form used by EsCampoDependiente
                    // and DesactivaCampoRecur.
                    mColCamposDep.Add(tmpCampos, mPrefijoCampo + mColumnas[i, (int)mNumColumna.Campo]);
                }
                return mColCamposDep;
            }
        }

        
        /// <summary>
        /// Product object for IdArticulo, loaded from the Articulo table on first read. Returns
        /// null while IdArticulo is empty. Once loaded, the object in mArticulo is returned on
        /// later reads.
        /// </summary>
        public IArticulo? Articulo
        {
            get {
                if (string.IsNullOrEmpty(IdArticulo)) return null;

                if (mArticulo == null)
                    mArticulo = (IArticulo?)pObj.DameObjeto(Tablas.Articulo, "WHERE art_id = " + CUtil.SqlString(IdArticulo, true), false, false, false);
                return mArticulo;
            }
        }


        /// <summary>
        /// Product id used by Articulo, and as the first value of the INSERT built in Actualiza.
        /// </summary>
        public string? IdArticulo
        {
            get {
                return mIdArticulo;
            }

            set {
                mIdArticulo = value;
            }
        }


        /// <summary>
        /// Dirty flag. OnAfterColUpdate and InicializaPredeterminados set it, and Update writes
        /// nothing while it is false.
        /// </summary>
        public bool Modificado
        {
            get {
                return mModificado;
            }

            set {
                mModificado = value;
            }
        }


        /// <summary>
        /// When true, the description column gets a visible width in ConfigurarGrid, and
        /// ActualizaCamposValor, CargaCamposDefectoEnArray and OnAfterColUpdate fill it. It must be
        /// set before ConfigurarGrid for the width to apply.
        /// </summary>
        public bool MuestraDescrip
        {
            get {
                return mMuestraDescrip;
            }

            set {
                mMuestraDescrip = value;
            }
        }


        /// <summary>
        /// When true, InicializaPredeterminados returns without loading anything.
        /// </summary>
        public bool Desactivar
        {
            get {
                return mDesactivar;
            }

            set {
                mDesactivar = value;
            }
        }


        /// <summary>
        /// Alternate table name; when set it replaces the main table in CargaCamposDefectoEnArray,
        /// Update and Actualiza.
        /// </summary>
        public string? FromAlt
        {
            get {
                return mFromAlt;
            }

            set {
                mFromAlt = value;
            }
        }


        /// <summary>
        /// Thread-safe subscription: the handler is combined with the delegate read earlier and
        /// stored with CompareExchange, retrying if another thread changed it in between.
        /// </summary>
        public event ICntGridDefProd.BeforeUpdateHandler BeforeUpdate
        {
            add
            {
                ICntGridDefProd.BeforeUpdateHandler biHandler;
                ICntGridDefProd.BeforeUpdateHandler compareHandler = BeforeUpdateEvent;
                do
                {
                    biHandler = compareHandler;
                    ICntGridDefProd.BeforeUpdateHandler newHandler = (ICntGridDefProd.BeforeUpdateHandler)System.Delegate.Combine(biHandler, value);
                    // CompareExchange returns the value it found; if that differs from biHandler
                    // another add or remove won the race, and the loop repeats on the new value.
                    compareHandler = System.Threading.Interlocked.CompareExchange(ref BeforeUpdateEvent, newHandler, biHandler);
                }
                while (compareHandler != biHandler);
            }
            remove
            {
                ICntGridDefProd.BeforeUpdateHandler biHandler;
                ICntGridDefProd.BeforeUpdateHandler compareHandler = BeforeUpdateEvent;
                do
                {
                    biHandler = compareHandler;
                    ICntGridDefProd.BeforeUpdateHandler newHandler = (ICntGridDefProd.BeforeUpdateHandler)System.Delegate.Remove(biHandler, value);
                    compareHandler = System.Threading.Interlocked.CompareExchange(ref BeforeUpdateEvent, newHandler, biHandler);
                }
                while (compareHandler != biHandler);
            }
        }


        /// <summary>
        /// Same lock-free add and remove pattern as BeforeUpdate, for the AfterUpdate delegate.
        /// </summary>
        public event EventHandler AfterUpdate
        {
            add
            {
                EventHandler biEventHandler;
                EventHandler compareHandler = AfterUpdateEvent;
                do
                {
                    biEventHandler = compareHandler;
                    EventHandler newHandler = (EventHandler)System.Delegate.Combine(biEventHandler, value);
                    compareHandler = System.Threading.Interlocked.CompareExchange(ref AfterUpdateEvent, newHandler, biEventHandler);
                }
                while (compareHandler != biEventHandler);
            }
            remove
            {
                EventHandler biEventHandler;
                EventHandler compareHandler = AfterUpdateEvent;
                do
                {
                    biEventHandler = compareHandler;
                    EventHandler newHandler = (EventHandler)System.Delegate.Remove(biEventHandler, value);
                    compareHandler = System.Threading.Interlocked.CompareExchange(ref AfterUpdateEvent, newHandler, biEventHandler);
                }
                while (compareHandler != biEventHandler);
            }
        }


        // ------------------------------------------
        private bool DesactivaCampo(string aCampo)
        {
            // Finds every field that depends on aCampo, directly or through others, then
            // recomputes their default values in dependency order. Returns false when the
            // dependencies form a cycle.
            var colCamposDep = DameCamposDep(aCampo);
            return DesactivaCampoRecur(colCamposDep, mColumnas);
        }


        // ------------------------------------------
        private void PonValorPorDefecto(IXArrayDB arr, int row, Valor valor)
        {
            // Writes only when the new value differs from the visible Valor column (1) or that
            // column is blank. String fields take it in ValorStr and all other types in ValorNum;
            // the visible Valor itself is not touched here.
            if (valor != arr[row, 1] || arr[row, 1].IsBlank())
            {
                if ((int)arr[row, (int)mNumColumna.TipoCampo] == (int)ETiposCampoDefProd.eTipoCampo_String)
                {
                    arr[row, (int)mNumColumna.ValorStr] = valor;
                }
                else
                {
                    arr[row, (int)mNumColumna.ValorNum] = valor;
                }
            }
        }



        // ------------------------------------------
        public void AgregarColumnaBooleana(string nombre, string caption)
        {
            // Width 50. Setting Booleano makes GenerarSqlLectura and GenerarSqlEdicion cast
            // DEFAULT. columns of this kind to BIT instead of NVARCHAR(MAX).
            AgregaColumna(nombre, 50, caption, false, "", false, "", false, "", false, null, false, null, null);
            Campo(nombre).Booleano = true;
        }


        // ------------------------------------------
        private bool DesactivaCampoRecur(IVB6Collection<string> colCamposDep, IXArrayDB array)
        {
            string tempAux;
            Valor tempAux2;
            int Campobk, CampobkMax, fila;
            bool bContinuar;

            // Orders recomputation like a topological sort. A pending field is ready once none of
            // the fields its formula reads are still pending. A ready field gets its formula
            // evaluated, is removed, and the scan restarts. Example: pending {B, C}, B reads A and
            // C reads B. B is ready first, then C, the collection empties and the method returns
            // true. If B and C read each other, neither is ready, Campobk passes the count, and
            // the method returns false.
            Campobk = 1;
            CampobkMax = colCamposDep.Count;
            while (Campobk <= CampobkMax)
            {
                tempAux = colCamposDep[Campobk];
                bContinuar = false;
                // Formula fields of the pending field, taken from the cached ColCamposDep map.
                for (var i = 1; i <= ColCamposDep[mPrefijoCampo + tempAux].Count; i++)
                {
                    if (colCamposDep.ContainsKey(mPrefijoCampo + ColCamposDep[mPrefijoCampo + tempAux][i]))
                    {
                        bContinuar = true;
                        break;
                    }
                }
                // Some input of this field is still pending, so move on to the next candidate.
                if (bContinuar)
                {
                    Campobk++;
                }
                else
                {
                    // Column 0 is Campo; the search starts at the array's lower bound.
                    fila = array.Find(array.LowerBound(1), 0, tempAux);
                    // Evaluates the row's formula with the current values of the fields it reads.
                    tempAux2 = DameValorDefecto(tempAux, (string)array[fila, (int)mNumColumna.Formula], array);
                    PonValorPorDefecto(array, fila, tempAux2);
                    colCamposDep.Remove(mPrefijoCampo + tempAux);
                    // Removal shifts positions in the collection, so the scan restarts from the
                    // first element with the new count.
                    Campobk = 1;
                    CampobkMax = colCamposDep.Count;
                }
                // A full pass with no ready field while fields remain means a dependency cycle. An
                // empty collection (count 0) is the normal end.
                if (Campobk > CampobkMax && CampobkMax != 0)
                {
                    pTr.Trace(TracerOrigen.TError, "RenraviaVB.CntGridDefProd", "DeshabilitaCampo", 0, pCn.Traducir(16964, "Conflicto de campos de dependencia"));
                    return false;
                }
            }
            return true;
        }


        // ------------------------------------------
        private IVB6Collection<string> DameCamposDependientes(string aCampo)
        {
            // Direct dependents of aCampo: every other row with a non-blank formula whose parsed
            // fields include aCampo, keyed by prefix plus name.
            var tempCol = new VB6Collection<string>();
            for (var i = mColumnas.LowerBound(1); i <= mColumnas.UpperBound(1); i++)
            {
                var tempAux1 = mColumnas[i, (int)mNumColumna.Campo];
                var tempAux2 = mColumnas[i, (int)mNumColumna.Formula];
                // The argument order asks whether the row's field (tempAux1) reads aCampo, not the
                // reverse.
                if (tempAux1 != aCampo && !tempAux2.IsBlank() && EsCampoDependiente((string)tempAux1, aCampo))
                {
                    tempCol.Add((string)tempAux1, mPrefijoCampo + tempAux1);
                }
            }
            return tempCol;
        }



        // ------------------------------------------
        public void ConfigurarGrid(string aCampoEtiqueta, string aCampoValor = "", string aCampoValorStr = "",
            string aIdDefProd = "", string aCampoIdTipoDato = "", string aCampoFormato = "", string aCampoModificable = "",
            string aCampoSqlOrigen = "", string aCampoFormula = "", string aCampoValores = "", string aCampoValueItems = "")
        {
            // Any exception here is traced and not rethrown, so the caller receives no error and
            // the grid keeps whatever columns were added before the failure.
            try
            {
                // ORIGEN No admitimos que tanto el campo valor como el campo valor no se indiquen.
                if (string.IsNullOrEmpty(aCampoValor) && string.IsNullOrEmpty(aCampoValorStr))
                {
                    throw new Exception(pCn.Traducir(19614, "El nombre de los campos que indican el valor de las líneas no está indicado"));
                }
                // Indexes 1 to 4 do not depend on the DefProd id. Valor is always "prd_valor", the
                // column name GridView_CustomRowCellEditForEditing looks up for its combo editor.
                mNomCampos[(int)mNumColumna.ValorNum] = aCampoValor;
                mNomCampos[(int)mNumColumna.ValorStr] = aCampoValorStr;
                mNomCampos[(int)mNumColumna.Descrip] = "TIP_ID";
                mNomCampos[(int)mNumColumna.Valor] = "prd_valor";
                mIdDefProd = aIdDefProd;
                // Gets the main table name for this definition; whether it is empty decides edit
                // or read mode later in gridLoad and Update.
                mNombreTablaPrincipal = (String)pCn.DameValorCampo("defprod", new Valor[] { (Valor)mIdDefProd }, null);

                // With a DefProd id the metadata columns get the fixed DP_ names that match the
                // DefProd table read by GenerarSqlEdicion.
                if (!String.IsNullOrEmpty(mIdDefProd))
                {
                    mNomCampos[0] = "DP_ETIQUETA";
                    mNomCampos[5] = "DP_TIPOCAMPO";
                    mNomCampos[6] = "DP_FORMATO";
                    mNomCampos[7] = "DP_MODIFICABLE";
                    mNomCampos[8] = "DP_SQLORIGEN";
                    mNomCampos[9] = "DP_FORMULA";
                    mNomCampos[10] = "DP_VALORES";
                    mNomCampos[11] = "DP_VALUEITEMS";
                }
                else // ORIGEN. Se añaden columnas en modo edición, y no se pueden establecer prestablecidos, obligamos a indicar los parámetros
                {
                    // Without an id the label column name comes from the caller, and each metadata
                    // name falls back to its DP_ default when left empty.
                    mNomCampos[0] = aCampoEtiqueta;
                    if (String.IsNullOrEmpty(aCampoIdTipoDato))
                        aCampoIdTipoDato = "DP_TIPOCAMPO";
                    mNomCampos[5] = aCampoIdTipoDato;

                    if (String.IsNullOrEmpty(aCampoFormato))
                        aCampoFormato = "DP_FORMATO";
                    mNomCampos[6] = aCampoFormato;

                    if (String.IsNullOrEmpty(aCampoModificable))
                        aCampoModificable = "DP_MODIFICABLE";
                    mNomCampos[7] = aCampoModificable;

                    if (String.IsNullOrEmpty(aCampoSqlOrigen))
                        aCampoSqlOrigen= "DP_SQLORIGEN";
                    mNomCampos[8] = aCampoSqlOrigen;

                    if (String.IsNullOrEmpty(aCampoFormula))
                        aCampoFormula = "DP_FORMULA";
                    mNomCampos[9] = aCampoFormula;

                    if (String.IsNullOrEmpty(aCampoValores))
                        aCampoValores = "DP_VALORES";
                    mNomCampos[10] = aCampoValores;

                    if (String.IsNullOrEmpty(aCampoValueItems))
                        aCampoValueItems = "DP_VALUEITEMS";
                    mNomCampos[11] = aCampoValueItems;
                }

                // Columns are added after LimpiaGrid strictly in mNumColumna order, since ColIndex
                // and every index lookup depend on that order.
                LimpiaGrid();

                // Label column, read-only, width mAnchuraEtiqueta (100 unless set).
                AgregaColumna(mNomCampos[0], mAnchuraEtiqueta, pCn.Traducir(4978, "Descripción"),
                    true, "", false, "", false, "", false, null, false, null, null);
                // Visible value column, editable, fixed width 107.
                AgregaColumna(mNomCampos[1], 107, pCn.Traducir(4072, "Valor"),
                    false, "", false, "", false, "", false, null, false, null, null);
                // Description column, shown only when MuestraDescrip is already true; otherwise
                // width 0.
                AgregaColumna(mNomCampos[2], MuestraDescrip? mAnchuraEtiqueta : 0, pCn.Traducir(734, "Descripción"),
                    true, "", false, "", false, "", false, null, false, null, null);
                // Typed value columns ValorNum and ValorStr, width 0, hidden holders for the value
                // in its stored form.
                AgregaColumna(mNomCampos[3], 0, pCn.Traducir(4072, "Valor"),
                    false, "", false, "", false, "", false, null, false, null, null);
                AgregaColumna(mNomCampos[4], 0, pCn.Traducir(4072, "Valor"),
                    false, "", false, "", false, "", false, null, false, null, null);

                // Columnas ocultas
                for (int i = 5; i < mNumColumnas; i++)
                {
                    AgregaColumna(mNomCampos[i], 0, String.Empty,
                    true, "", false, "", false, "", false, null, false, null, null);
                }

                // The description column is the one that takes the scaled width.
                ColumnaEscalada = mNomCampos[(int)mNumColumna.Descrip];
            }
            catch (Exception ex)
            {
                pTr.Trace(TracerOrigen.TError, "RenraviaVB.CntGridDefProd", "ConfigurarGrid", 0, ex.Message);
            }
        }

        // ------------------------------------------
        protected override void GridView_CustomRowCellEditForEditing(object sender, CustomRowCellEditEventArgs e)
        {
            // Chooses the editor per row while the cell is edited; errors are traced and the
            // default editor stays.
            try
            {
                // Negative handles and handles past the last row have no entry in Array, so they
                // are left alone.
                if (e.RowHandle<0 || e.RowHandle >= gridView.RowCount)
                {
                    return;
                }

                String sSql = String.Empty;
                //VB ORIGEN A partir de la sentencia, obtenemos la instrucción para le combo
                if ((int)Array[e.RowHandle, 5] == (int)ETiposCampoDefProd.eTipoCampo_Bool)
                {
                    // Boolean rows always get a fixed two-row query with ids 0 and 1; index 5 is
                    // TipoCampo.
                    sSql = "SELECT 0 as 'id', 'No' as 'descrip' UNION SELECT 1 as 'id', 'Sí' as 'descrip'";
                }
                else
                {
                    // Other rows use their own query from column 8 (SqlOrigen); an empty one keeps
                    // the default text editor.
                    sSql = Array[e.RowHandle, 8].ToString();
                }
                // ORIGEN Solo si hay sql para el combo, lo inicializamos
                if (sSql.Length != 0) {
                    // Fills the combo from the query and assigns it to the prd_valor column, then
                    // hands the combo repository item to this cell only.
                    Combo("prd_valor", sSql);
                    // Reemplazamos el editor para la columna
                    (Columns["prd_valor"] as GridColumn)!.ColumnEdit = gridControl.RepositoryItems["RepositoryItemComboBox"];
                    var repositoryItem = gridControl.RepositoryItems["RepositoryItemNomBaseComboBox"];
                    e.RepositoryItem = repositoryItem;
                }
            }
            catch (Exception ex)
            {
                pTr.Trace(TracerOrigen.TError, "RenraviaVB.CntGridDefProd", "gridView_CustomRowCellEditForEditing", 0, ex.Message);
            }
        }

        // ------------------------------------------
        private void IncorporaCampoDependiente(IVB6Collection<string> colOrigen, IVB6Collection<string> colDestino)
        {
            // Adds each field of colOrigen to colDestino unless its prefixed key is already there,
            // so the destination never holds duplicates.
            foreach (string aCampo in colOrigen)
            {
                if (!colDestino.ContainsKey(mPrefijoCampo + aCampo))
                    colDestino.Add(aCampo, mPrefijoCampo + aCampo);
            }
        }


        // ------------------------------------------
        private bool EsCampoDependiente(string aCampo, string aCampoDep)
        {
            // True when aCampo has an entry in the dependency map and its formula lists aCampoDep.
            return ColCamposDep.ContainsKey(mPrefijoCampo + aCampo) && ColCamposDep[mPrefijoCampo + aCampo].ContainsKey(mPrefijoCampo + aCampoDep);
        }


        // ------------------------------------------
        private bool CumpleValidacion(Valor aValor, ETiposCampoDefProd tipo)
        {
            // Long needs a numeric value equal to its long conversion: "12" passes, "3.5" fails
            // because the converted whole number no longer equals 3.5. Double needs only a numeric
            // value and Fecha a date. String, Bool and any other type always pass.
            switch (tipo)
            {
                case ETiposCampoDefProd.eTipoCampo_Long:
                    return aValor.IsNumeric() && CDbl(aValor) == CDbl(CLng(aValor));
                case ETiposCampoDefProd.eTipoCampo_Double:
                    return aValor.IsNumeric();
                case ETiposCampoDefProd.eTipoCampo_Fecha:
                    return aValor.IsDate();
                default:
                    return true;
            }                  
        }
        

        // ------------------------------------------
        private Valor DameValorDefecto(string aCampo, string aFormula, IXArrayDB M)
        {
            // Builds the script source by replacing each [name] placeholder of the formula, then
            // runs it.
            var tempCam = ColCamposDep[mPrefijoCampo + aCampo];
            for (var i = 1; i <= tempCam.Count; i++)
            {
                var aux1 = tempCam[i];

                // A DEFAULT.X placeholder becomes the quoted literal ['X']. Substring(8) removes
                // the 8 characters of "DEFAULT.". Example: [DEFAULT.COLOR] becomes ['COLOR'].
                if (StringCompareExtensions.IsLike(aux1, "DEFAULT.*"))
                {
                    string aux2 = aux1.Substring(8, aux1.Length - 8);
                    aFormula = aFormula.Replace("[" + aux1 + "]", "['" + aux2 + "']");
                }
                else
                {
                    // Any other name is replaced by that field's current value from pArray:
                    // ValorStr for strings, a number otherwise. Example: [LARGO] with value 2
                    // becomes 2.
                    var ActValor = DameValorActual(pArray, aux1);
                    aFormula = aFormula.Replace("[" + aux1 + "]", ActValor.ToString());
                }
            }

            // El artículo se pasa por parámetro a la función Calcular
            var scriptCtrl = DraviVex.GalmeTix.Current.GetScopedService<ICntScriptControl>();
            // The connection is exposed to the script as the object Aux before the code is added.
            scriptCtrl.AddObject("Aux", pCn, false);
            scriptCtrl.AddCode(aFormula);

            // The formula must define a function Calcular taking two arguments; it receives
            // Articulo (null when IdArticulo is empty) and 0, and its result becomes the default
            // value.
            return scriptCtrl.Eval("Calcular", new object[] { Articulo! , 0 });
        }

        // ------------------------------------------
        public void GridClear()
        {
            // Drops the local array before clearing the base grid, so nothing indexes old rows
            // after the clear.
            mColumnas = null;

            GridClear(true);
        }

        // ------------------------------------------
        public void InicializaPredeterminados()
        {
            // Errors are traced through pCn.Tr and not rethrown.
            try
            {
                // ORIGEN Si el grid no está relacionado con una tabla no cargamos predeterminados
                if (String.IsNullOrEmpty(mIdDefProd) || Desactivar) {
                    return;
                }

                // Default values for this definition, one record per field.
                var sql = "SELECT * FROM DefProdValor WHERE DPV_IdDefProd = ?";
                var rs = pCn.OpenResultSet(sql, new Valor[] { CUtil.VBlankToNull((Valor)mIdDefProd) });

                // Records are matched to rows by position: the n-th record goes into row n,
                // starting at 0, so the query order must line up with the rows of mColumnas.
                int row = 0;
                while (!rs.EOF)
                {
                    switch ((ETiposCampoDefProd)(int)rs["DPV_TipoCampo"].Value)
                    {
                        case ETiposCampoDefProd.eTipoCampo_String:
                            mColumnas[row, (int)mNumColumna.ValorStr] = CUtil.VGetString(rs["DPV_ValorStr"].Value);
                            break;
                        case ETiposCampoDefProd.eTipoCampo_Fecha:
                            // Dates are stored as OLE Automation numbers and turned back into
                            // DateTime.
                            mColumnas[row, (int)mNumColumna.ValorNum] = DateTime.FromOADate((double)rs["Valor"].Value);
                            break;
                        default:
                            mColumnas[row, (int)mNumColumna.ValorNum] = CUtil.VGetString(rs["Valor"].Value);
                            break;
                    }
                    row++;
                    rs.MoveNext();
                }
                // The visible values are derived first, so the dependency pass below works from
                // the new defaults.
                ActualizaCamposValor();

                // ORIGEN De que columnas depende y cuales hay que desactivar
                for (var i = mColumnas.LowerBound(1); i <= mColumnas.UpperBound(1); i++)
                {
                    DesactivaCampo((string)mColumnas[i, (int)mNumColumna.Campo]);
                }

                // Aceptamos las modificaciones por defecto para que el array no quede sucio.
                mColumnas.AsDataTable().AcceptChanges();
                // Hands the updated array back to the base grid for display.
                Array = mColumnas;
                // Marks the grid dirty so the next Update writes these defaults even without a
                // user edit.
                Modificado = true;
            }
            catch (Exception ex)
            {
                pCn.Tr.Trace(TracerOrigen.TError, "RenraviaVB.CntGridDefProd", "InicializaPredeterminados", 0, ex.Message);
            }
        }

        /// <summary>
        /// Clears the visible and typed values of every other row whose Campo contains "DEFAULT." +
        /// the edited field + "DEFAULT.". Example: editing X clears rows whose Campo contains
        /// "DEFAULT.XDEFAULT.".
        /// </summary>
        private void ActualizaCamposDependientes(int aBookMark)
        {
            var aCampo = (string?)mColumnas[aBookMark, (int)mNumColumna.Campo];
            for (var i = mColumnas.LowerBound(1); i <= mColumnas.UpperBound(1); i++)
            {
                if (i != aBookMark)
                {
                    var actualCurr = (string?)mColumnas[i, (int)mNumColumna.Campo];
                    if (actualCurr!.IndexOf("DEFAULT." + aCampo + "DEFAULT.") != -1)
                    {
                        mColumnas[i, (int)mNumColumna.Valor] = String.Empty;
                        mColumnas[i, (int)mNumColumna.ValorNum] = String.Empty;
                        mColumnas[i, (int)mNumColumna.ValorStr] = String.Empty;
                    }
                }
            }
        }

        // ------------------------------------------
        private IVB6Collection<string> DameCamposDep(string aFormula)
        {
            // Breadth-first search for every field that depends, directly or transitively, on the
            // given field. Example: C reads B and B reads A. Starting at A gives {B}, then the
            // next round adds {C}. C has no dependents, so the result is {B, C}.
            var CamposDep = new VB6Collection<string>();
            var campos = DameCamposDependientes(aFormula);
            IncorporaCampoDependiente(campos, CamposDep);
            
            //VB Si se ha encontrado alguna dependencia, seguimos buscando por ahí
            while (campos.Count > 0)
            {
                // Collects the direct dependents of every field found in the previous round.
                var CamposTemp = new VB6Collection<string>();
                foreach (string aCampo in campos)
                {
                    var tCampos = DameCamposDependientes(aCampo);
                    IncorporaCampoDependiente(tCampos, CamposTemp);
                }
                // Only fields not yet in the result go on to the next round. Each round therefore
                // adds new fields, and the loop ends even when dependencies form a cycle.
                campos = new VB6Collection<string>();
                foreach (string aCampo in CamposTemp)
                {
                    if (!CamposDep.ContainsKey(mPrefijoCampo + aCampo))
                        campos.Add(aCampo, mPrefijoCampo + aCampo);
                }
                IncorporaCampoDependiente(campos, CamposDep);
            }

            return CamposDep;
        }
        
        // ------------------------------------------
        private IVB6Collection<string> DameCamposFormula(Valor aFormula)
        {
            // Reads the field names in brackets that follow the first "FIELDS" of the formula.
            // Text before FIELDS is ignored, and repeated names are kept once.
            var tempStr = aFormula.ToString();
            var tempCol = new VB6Collection<string>();
            // A formula without FIELDS has no dependencies and gives an empty collection.
            if (tempStr.IndexOf("FIELDS") < 0)
                return tempCol;
            tempStr = tempStr.Substring(tempStr.IndexOf("FIELDS"));

            // Every "[" after FIELDS needs a closing "]" after it for the Substring below to work.
            // Example: "FIELDS [A] [B]" gives {A, B}.
            while (tempStr.IndexOf("[") > -1)
            {
                var pos1 = tempStr.IndexOf("[");
                var pos2 = tempStr.IndexOf("]", pos1);
                var tempAux = tempStr.Substring((pos1 + 1), (pos2 - pos1 - 1));
                if (!tempCol.ContainsKey(mPrefijoCampo + tempAux))
                {
                    tempCol.Add((string)tempAux, mPrefijoCampo + tempAux);
                }
                // Continues from the closing bracket; the leftover "]" is harmless because only
                // "[" is searched next.
                tempStr = tempStr.Substring((pos2));
            }

            return tempCol;
        }


        // ------------------------------------------
        public string ObtenerSqlOrigen(int aBookMark)
        {
            // Returns the query for a field's drop-down list. Boolean fields get the fixed No/Sí
            // query, and other fields use their SqlOrigen column.
            var tipoDato = (int)mColumnas[aBookMark, (int)mNumColumna.TipoCampo];
            string? sql = null;
            // ORIGEN nota: Para los campos bool el origen es su propio sql
            if (tipoDato == (int)ETiposCampoDefProd.eTipoCampo_Bool)
            {
                sql = "SELECT 0 as 'id', 'No' as 'descrip' UNION SELECT 1 as 'id', 'Sí' as 'descrip'";
            }
            else
            {
                sql = (string?)mColumnas[aBookMark, (int)mNumColumna.SqlOrigen];
            }
            
            // ORIGEN Si no tenemos el sql, lo obtenemos de la propiedad values
            if (string.IsNullOrEmpty(sql))
            {
                // With no query, the comma-separated Valores column is turned into a UNION of
                // single-value SELECTs.
                var aux1 = (string?)mColumnas[aBookMark, (int)mNumColumna.Valores];
                if (!string.IsNullOrEmpty(aux1))
                {
                    foreach (var aux in aux1.Split(",", StringSplitOptions.None))
                    {
                        sql = sql + "SELECT " + aux + " UNION ";
                    }
                    // Removes the trailing " UNION " (7 characters). Example: "A,B" becomes
                    // "SELECT A UNION SELECT B UNION ", then "SELECT A UNION SELECT B". With
                    // neither query nor values, the null or empty string from SqlOrigen is
                    // returned.
                    sql = sql.Substring(0, sql.Length - 7);
                }
            }
            return sql;
        }

        
        // ------------------------------------------
        private string DameValoresCampo(int row)
        {
            // Builds one UPDATE statement for a single row against TablaObjeto, setting prd_ +
            // Campo. Update joins one of these per row.
            var sql = "UPDATE " + TablaObjeto + " SET ";

            var aCampo = mPrefijoCampo + mColumnas[row, (int)mNumColumna.Campo];
            var tipo = (ETiposCampoDefProd)(int)mColumnas[row, (int)mNumColumna.TipoCampo];
            // A blank visible value is written as NULL whatever the type.
            if (mColumnas[row, (int)mNumColumna.Valor].IsBlank())
            {
                sql = sql + aCampo + " = NULL, ";
            }
            else
            {
                switch (tipo)
                {
                    case ETiposCampoDefProd.eTipoCampo_String:
                        sql = sql + aCampo + " = " + mColumnas[row, (int)mNumColumna.ValorStr].ToSqlString() + " ";
                        break;
                    case ETiposCampoDefProd.eTipoCampo_Fecha:
                        DateTime fecha;
                        fecha = DateTime.MinValue;
                        // Dates are parsed from ValorNum. A failed parse leaves DateTime.MinValue,
                        // which is then written in the general "G" format.
                        DateTime.TryParse((string)mColumnas[row, (int)mNumColumna.ValorNum], out fecha);
                        sql = sql + aCampo + " = " + fecha.ToString("G") + " ";
                        break;
                    case ETiposCampoDefProd.eTipoCampo_Bool:
                        // Booleans are written as 1 or 0, from a cast of ValorNum to bool.
                        string tbool = (bool)mColumnas[row, (int)mNumColumna.ValorNum] ? "1" : "0";
                        sql = sql + aCampo + " = " + tbool + " ";
                        break;
                    case ETiposCampoDefProd.eTipoCampo_Double:
                        // Doubles have their decimal comma changed to a dot before quoting, so
                        // "3,5" is written from "3.5".
                        string idouble = mColumnas[row, (int)mNumColumna.ValorNum].ToString().Replace(",", ".");
                        sql = sql + aCampo + " = " + ((Valor)idouble).ToSqlString() + " ";
                        break;
                    default:
                        sql = sql + aCampo + " = " + ((Valor)mColumnas[row, (int)mNumColumna.ValorNum].ToString()).ToSqlString() + " ";
                        break;
                }
            }

            // The WHERE clause compares prd_ with the value at column index Columns.Count of the
            // same row.
            sql += (Valor)" WHERE prd_ = " & mColumnas[row, Columns.Count];
            return sql;
        }


        // ------------------------------------------
        private Valor DameValorActual(IXArrayDB arr, string aCampo)
        {
            // Looks the field up by Campo (column 0) and returns its value in the form used by
            // formulas: a string for string fields, a number for all other types.
            var row = arr.Find(arr.LowerBound(1), 0, aCampo);
            if ((int)arr[row, (int)mNumColumna.TipoCampo] == (int)ETiposCampoDefProd.eTipoCampo_String)
            {
                return CUtil.VGetString(arr[row, (int)mNumColumna.ValorStr]);
            }
            else {
                return CUtil.VGetNumber(arr[row, (int)mNumColumna.ValorNum]);
            }
        }


        // ------------------------------------------
        public Valor Propiedades(Valor aPropiedad)
        {
            // Returns the visible value (column 1) of the row whose Campo equals aPropiedad,
            // searching from row 0. An unknown name is traced and gives ValorEmpty.
            var row = mColumnas.Find(0, 0, aPropiedad);
            if (row < 0)
            {
                pTr.Trace(TracerOrigen.TError, "RenraviaVB.CntGridDefProd", "Propiedades", 0, "El campo de propiedad <" + aPropiedad.ToString());
                return ValorEmpty.Value;
            }
            return mColumnas[row, 1];
        }


        // ------------------------------------------
        private void ActualizaCamposValor()
        {
            // Derives the visible Valor of every row from its typed columns and, with
            // MuestraDescrip, fills the description. An exception is traced and stops the pass,
            // leaving later rows unchanged.
            try
            {
                for (var row = mColumnas.LowerBound(1); row <= mColumnas.UpperBound(1); row++)
                {
                    var type = (ETiposCampoDefProd)(int)mColumnas[row, (int)mNumColumna.TipoCampo];
                    switch (type)
                    {
                        case ETiposCampoDefProd.eTipoCampo_String:
                            mColumnas[row, (int)mNumColumna.Valor] = mColumnas[row, (int)mNumColumna.ValorStr];
                            break;
                        case ETiposCampoDefProd.eTipoCampo_Bool:
                            // A blank boolean is taken as false, then shown as the translated Sí
                            // or No.
                            if (mColumnas[row, (int)mNumColumna.ValorNum].IsBlank()) mColumnas[row, (int)mNumColumna.ValorNum] = false;
                            mColumnas[row, (int)mNumColumna.Valor] = (bool)mColumnas[row, (int)mNumColumna.ValorNum] ? pCn.Traducir(17371, "Sí") : pCn.Traducir(3039, "No");
                            break;
                        default:
                            mColumnas[row, (int)mNumColumna.Valor] = mColumnas[row, (int)mNumColumna.ValorNum];
                            break;
                    }

                    // Descriptions are filled only when the description column is shown.
                    if (MuestraDescrip)
                    {
                        if (mColumnas[row, (int)mNumColumna.Valor].IsBlank())
                        {
                            mColumnas[row, (int)mNumColumna.Descrip] = String.Empty;
                        }
                        else
                        {
                            if (type == ETiposCampoDefProd.eTipoCampo_String)
                            {
                                mColumnas[row, (int)mNumColumna.Valor] = mColumnas[row, (int)mNumColumna.ValorStr];
                            }
                            else if (type == ETiposCampoDefProd.eTipoCampo_Bool)
                            {
                                mColumnas[row, (int)mNumColumna.Descrip] = (bool)mColumnas[row, (int)mNumColumna.ValorNum] ? pCn.Traducir(17371, "Sí") : pCn.Traducir(3039, "No");
                            }
                            else
                            {
                                var aTab = mColumnas[row ,(int)mNumColumna.ValueItems];
                                if (!aTab.IsBlank())
                                {
                                    string[] vCampos = new string[] { };
                                    // pCn.DameCamposSelect fills vCampos from the ValueItems text.
                                    // Entry 1 serves as the key column in the WHERE, matched
                                    // against ValorStr, and entry 2 is the column BuscarPropiedad
                                    // returns.
                                    pCn.DameCamposSelect((string)aTab, ref vCampos);
                                    string aCond = " WHERE " + vCampos[1] + " = " + mColumnas[row, (int)mNumColumna.ValorStr].ToSqlString();
                                    mColumnas[row, (int)mNumColumna.Descrip] = pCn.BuscarPropiedad(vCampos[2], aTab + aCond);
                                }
                                else
                                {
                                    mColumnas[row, (int)mNumColumna.Descrip] = String.Empty;
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                pTr.Trace(TracerOrigen.TError, "RenraviaVB.CntGridDefProd", "ActualizaCamposValor", 0, ex.Message);
            }
        }


        // ------------------------------------------
        private void CargaCamposDefectoEnArray(string aTabla)
        {
            // Reads the record selected by the base Where, from FromAlt when set, otherwise from
            // the given table. Only the first record's values are used.
            var aTab = string.IsNullOrEmpty(FromAlt) ? aTabla : FromAlt;
            var sql = "SELECT * FROM " + aTab + " " + Where;
            var rs = pCn.OpenResultSet(sql, 0, 0, 0);
            // With no matching record the array keeps the values from the SELECT.
            if (rs.EOF) return;

            for (var i = mColumnas.LowerBound(1); i <= mColumnas.UpperBound(1); i++)
            {
                var aCampo = mPrefijoCampo + mColumnas[i, (int)mNumColumna.Campo];
                var type = mColumnas[i, (int)mNumColumna.TipoCampo];
                // Each row takes the record's prd_ + Campo value; string fields fill ValorStr, any
                // other or null type fills ValorNum.
                if (type is not null && (int)type == (int)ETiposCampoDefProd.eTipoCampo_String)
                {
                    mColumnas[i, (int)mNumColumna.ValorStr] = rs[aCampo].Value;
                }
                else
                {
                    mColumnas[i, (int)mNumColumna.ValorNum] = rs[aCampo].Value;
                }

                if (MuestraDescrip)
                {
                    if (rs[aCampo].Value.IsBlank())
                    {
                        mColumnas[i, (int)mNumColumna.Descrip] = String.Empty;
                    }
                    else
                    {
                        var tipoDesc = mColumnas[i, (int)mNumColumna.TipoCampo];
                        // Boolean descriptions come from the record value itself; other types look
                        // the text up through ValueItems, as in ActualizaCamposValor.
                        if (tipoDesc is not null && (int)tipoDesc == (int)ETiposCampoDefProd.eTipoCampo_Bool)
                        {
                            mColumnas[i, (int)mNumColumna.Descrip] = (bool)rs[aCampo].Value ? pCn.Traducir(17371, "Sí") : pCn.Traducir(3039, "No");
                        }
                        else
                        {
                            var aTabCampo = mColumnas[i, (int)mNumColumna.ValueItems];
                            if (!aTabCampo.IsBlank())
                            {
                                string[] vCampos = new string[] { };
                                pCn.DameCamposSelect((string)aTabCampo, ref vCampos);
                                string aCond = " WHERE " + vCampos[1] + " = " + mColumnas[i, (int)mNumColumna.ValorStr].ToSqlString();
                                mColumnas[i, (int)mNumColumna.Descrip] = pCn.BuscarPropiedad(vCampos[2], aTabCampo + aCond);
                            }
                            else
                            {
                                mColumnas[i, (int)mNumColumna.Descrip] = String.Empty;
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Sets a field's value from code by name, as if the user had edited it. Before data is
        /// loaded, or for an unknown name, nothing changes.
        /// </summary>
        public void SetPropiedades(string aPropiedad, Valor aValue)
        {
            // VB. ORIGEN el contenido de la propiedad se determina cuando cargamos
            // los datos desde el array... Las propiedades en este caso son temporales
            // Si mColums=Nothing será que aún no se han cargado datos desde la array.

            if (mColumnas == null) 
                return;

            int row = mColumnas.Find(0, 0, aPropiedad);
            if (row < 0)
            {
                pTr.Trace(TracerOrigen.TError, "RenraviaVB.CntGridDefProd", "Propiedades", 0, "El campo de propiedad <" + aPropiedad);
                return;
            }

            // Con las opciones anteriores podemos encontrar la fila de Array
            // con facilidad y poner ahi el valor correspondiente
            pBookmark = row;
            // The bookmark must point at the row first, because OnAfterColUpdate reads mColumnas
            // at Bookmark.
            Bookmark= pBookmark;

            // Written into the visible Valor column; OnAfterColUpdate then copies it into the
            // typed column and sets Modificado.
            Array[row, (int)mNumColumna.Valor] = aValue;

            // Runs the same after-edit path a user edit takes, then commits through the base
            // Update.
            OnAfterColUpdate(gridView.Columns[(int)mNumColumna.Valor]);
            base.Update();
        }

        // ------------------------------------------
        public bool Update(bool aVerbose = true)
        {
            // Nothing was changed since the load, so there is nothing to write and the call counts
            // as a success.
            if (!Modificado)
                return true;

            //ORIGEN Por si el array ha sido redimensionado
            mColumnas = (IXArrayDB)Array;

            // Without a main table, one statement is built from the per-row text of
            // DameValoresCampo, separated by commas. A failed execution is traced and returns
            // false.
            if (String.IsNullOrEmpty(mNombreTablaPrincipal))
            {
                var sql = "INSERT INTO ";
                for (var row = mColumnas.LowerBound(1); row <= mColumnas.UpperBound(1); row++)
                {
                    sql += DameValoresCampo(row) + ",";
                }
                sql += " ParaEtiquetas = 0 ";  // ORIGEN Se inicia el campo a cero
                string? message;
                if (!pCn.ExecuteSql(sql, System.Array.Empty<Valor>(), out message))
                {
                    pTr.Trace(TracerOrigen.TAdoError, "RenraviaVB.CntGridDefProd", "No se pueden crear el nuevo registro", 0, message);
                    return false;
                }
                return true;
            }
            else
            {
                // With a main table, writing goes through Actualiza on FromAlt when set, otherwise
                // on the main table.
                var tabla = string.IsNullOrEmpty(FromAlt) ? mNombreTablaPrincipal : FromAlt;
                return Actualiza(tabla);
            }
        }

        //----------------------

        public override bool Refresca
        {
            // Setting true reloads the grid through gridLoad, but only when the control already
            // sits on a form and is not in design mode; otherwise the flag is just stored.
            get => pRefresca;
            set
            {
                pRefresca = value;
                if (FindForm() is null)
                    return;

                if (value && !pDesignMode)
                {
                    gridLoad();
                }
            }
        }
        //---------------------
        protected void gridLoad(bool moveFirst= true)
        {
            // Errors are traced and not rethrown; a failed load leaves the grid cleared.
            try
            {
                GridClear();

                // Without a source table the grid stays empty and mColumnas stays null.
                if (string.IsNullOrEmpty(From))
                {
                    return;
                }

                string sql = null;

                // ORIGEN En el caso de los nuevos campos (predefinidos) controlamos si es de edición o no.
                // Si es edición cargamos el sql de los campos editables y si no de los campos de visualización
                // El método LimpiaGrid ha añadido los campos
                if (String.IsNullOrEmpty(mNombreTablaPrincipal))
                {
                    // Read mode: the grid's own table, joined to DefProd when a definition id is
                    // set.
                    sql = GenerarSqlLectura();
                }
                else
                {
                    // Edit mode: field rows come from DefProd, and the value columns are filled
                    // afterwards.
                    sql = GenerarSqlEdicion();
                }


                // A new array instance is taken from the scoped service container on each load.
                mColumnas = DraviVex.GalmeTix.Current.GetScopedService<DraviVex.IXArrayDB>();
                mColumnas.LoadFromDataTable(pCn.GetDataTable(sql, System.Array.Empty<Valor>()));

                // In edit mode the current record's stored values overwrite the empty value
                // columns.
                if (!string.IsNullOrEmpty( mNombreTablaPrincipal))
                {
                    CargaCamposDefectoEnArray(mNombreTablaPrincipal);
                }

                // Then the visible values are derived and dependent fields recomputed, the same
                // order InicializaPredeterminados uses.
                ActualizaCamposValor();

                // ORIGEN De que columnas depende y cuales hay que desactivar
                for (var i = mColumnas.LowerBound(1); i <= mColumnas.UpperBound(1); i++)
                {
                    DesactivaCampo((string)mColumnas[i, (int)mNumColumna.Campo]);
                }

                // Aceptamos las modificaciones por defecto para que el array no quede sucio.
                mColumnas.AsDataTable().AcceptChanges();
                // Hands the loaded array to the base grid only after AcceptChanges, so it starts
                // with no pending changes.
                Array = mColumnas;
            }
            catch (Exception ex)
            {
                pTr.Trace(TracerOrigen.TError, "RenraviaVB.CntGridDefProd", "gridLoad", 0, ex.Message);
            }
        }

        /// <summary>
        /// Builds the read SELECT from the grid columns. Example: with From = T, a plain column N
        /// becomes "T.N," and DEFAULT.X columns become a CAST aliased by their own name. The select
        /// list always ends with T.prd_.
        /// </summary>
        private string GenerarSqlLectura()
        {
            var campos = string.Empty;

            foreach (ICntGridUsuarioColumn col in Columns) {

                var campo = col.Nombre;
                // With a definition id, the SqlOrigen column (index 8) is read as prd_ + its name.
                if (!string.IsNullOrEmpty(mIdDefProd) && col.ColIndex == (int)mNumColumna.SqlOrigen)
                {
                    campos += $"prd_{campo},";
                }
                else if (campo.StartsWith("DEFAULT."))
                {
                    // DEFAULT. columns select col.TipoSql() cast to BIT for boolean columns and to
                    // NVARCHAR(MAX) for the rest.
                    if (col.Booleano)
                    {
                        campos += $"CAST({col.TipoSql()} AS BIT) AS {campo},";
                    }
                    else
                    {
                        campos += $"CAST({col.TipoSql()} AS NVARCHAR(MAX)) AS {campo},";
                    }
                }
                else if (campo.Contains("."))
                {
                    campos += $"{campo}, ";
                }
                else
                {
                    campos += $"{From}.{campo},";
                }
            }
            campos += $"{From}.prd_";

            // With an id, DefProd is LEFT JOINed on the field name and the table name, so rows
            // with no definition are kept; the base Where is appended in both forms.
            return !string.IsNullOrEmpty(mIdDefProd) ?
                $"SELECT {campos}" + $" FROM {From} LEFT JOIN DefProd ON {From}.prd_ = DefProd.DP_Campo AND DefProd.DP_Tabla = '{From}' {Where}"
                : $"SELECT {campos}" + $" FROM {From} {Where}";
        }

        /// <summary>
        /// Builds the edit SELECT, which lists one row per DefProd field. The value and description
        /// columns are selected as typed NULLs because CargaCamposDefectoEnArray fills them from
        /// the record afterwards.
        /// </summary>
        private string GenerarSqlEdicion() {
            var campos = string.Empty;

            foreach (ICntGridUsuarioColumn col in Columns) {

                var campo = col.Nombre;

                if (!string.IsNullOrEmpty(mIdDefProd) && col.ColIndex == (int)mNumColumna.SqlOrigen) 
                {
                    campos += $"prd_{campo},";
                }
                else 
                {
                    // The switch works on column position, so it relies on the mNumColumna order
                    // set up in ConfigurarGrid.
                    switch (col.ColIndex)
                    {
                        case (int)mNumColumna.ValorNum:
                            campos += $" CAST(NULL AS VARCHAR(MAX)) AS {mNomCampos[3]},";
                            break;
                        case (int)mNumColumna.ValorStr:
                            campos += $" CAST(NULL AS VARCHAR(MAX)) AS {mNomCampos[4]},";
                            break;
                        case (int)mNumColumna.Descrip:
                            campos += $" CAST(NULL AS VARCHAR(MAX)) AS {mNomCampos[2]},";
                            break;
                        default:
                            if (campo.StartsWith("DEFAULT."))
                            {
                                if (col.Booleano)
                                {
                                    campos += $"CAST({col.TipoSql()} AS BIT) AS {col.Nombre},";
                                }
                                else
                                {
                                    campos += $"CAST({col.TipoSql()} AS NVARCHAR(MAX)) AS {col.Nombre},";
                                }
                            }
                            else if (campo.Contains("."))
                            {
                                // Qualified names get an alias with dots turned into underscores,
                                // for example "T.X AS T_X".
                                campos += $"{campo} AS {campo.Replace(".", "_")},";
                            }
                            else
                            {
                                campos += $"{From}.{campo},";
                            }
                            break;
                    }
                }
            }
            // DefProd.DP_Campo always closes the list.
            campos += "DefProd.DP_Campo";

            // With an id, rows are DefProd entries for that definition; otherwise the grid's table
            // filtered by Where.
            return !string.IsNullOrEmpty(mIdDefProd) ?
                $"SELECT {campos}" + $" FROM DefProd WHERE DefProd.DP_IdDefProd = {CUtil.SqlString(mIdDefProd, true)}"
                : $"SELECT {campos}" + $" FROM {From} {Where}";
        }

        // ------------------------------------------
        private bool Actualiza(String aTabla)
        {
            // Writes every row to aTabla: an UPDATE when the base Where already matches a record,
            // otherwise an INSERT. Values are formatted per type exactly as in DameValoresCampo.
            var sql = String.Empty;

            // ORIGEN Comprobamos si tenemos las filas, para actualizar o hacemos un insert
            if (pCn.CuentaRegistros("SELECT * FROM " + aTabla + " " + Where, null, true) > 0)  // ORIGEN Y Si tabla es un sql? no lo vamos ha considerar
            {
                // Each row adds "prd_ + Campo = value,".
                sql = "UPDATE " + aTabla + " SET ";
                for (var row = mColumnas.LowerBound(1); row <= mColumnas.UpperBound(1); row++)
                {
                    var aCampo = mPrefijoCampo + mColumnas[row, (int)mNumColumna.Campo];
                    var tipo = (int)mColumnas[row, (int)mNumColumna.TipoCampo];
                    if (mColumnas[row, (int)mNumColumna.Valor].IsBlank())
                    {
                        sql = sql + aCampo + " = NULL,";
                    }
                    else
                    {
                        switch (tipo)
                        {
                            case (int)ETiposCampoDefProd.eTipoCampo_String:
                                sql = sql + aCampo + " = " + mColumnas[row, (int)mNumColumna.ValorStr].ToSqlString() + ",";
                                break;
                            case (int)ETiposCampoDefProd.eTipoCampo_Fecha:
                                DateTime fecha;
                                fecha = DateTime.MinValue;
                                DateTime.TryParse((string)mColumnas[row, (int)mNumColumna.ValorNum], out fecha);
                                sql = sql + aCampo + " = " + fecha.ToString("G") + ",";
                                break;
                            case (int)ETiposCampoDefProd.eTipoCampo_Bool:
                                string tbool = (bool)mColumnas[row, (int)mNumColumna.ValorNum] ? "1" : "0";
                                sql = sql + aCampo + " = " + tbool + ",";
                                break;
                            case (int)ETiposCampoDefProd.eTipoCampo_Double:
                                string idouble = mColumnas[row, (int)mNumColumna.ValorNum].ToString().Replace(",", ".");
                                sql = sql + aCampo + " = " + ((Valor)idouble).ToSqlString() + ",";
                                break;
                            default:
                                sql = sql + aCampo + " = " + ((Valor)mColumnas[row, (int)mNumColumna.ValorNum].ToString()).ToSqlString() + ",";
                                break;
                        }
                    }
                }
                // Drops the trailing comma. Where is appended with no separator, so its text has
                // to carry its own leading space and WHERE keyword.
                sql = sql.Substring(0, sql.Length - 1);

                // ORIGEN Quizás el Where ha sido sobreescrito por uno nuevo que contiene los campos indicados en mColumns
                sql = sql + Where;
            }
            else
            {
                // The INSERT branch builds two lists in step: column names from prd_ + Campo per
                // row, and values starting with the quoted IdArticulo.
                sql = "INSERT INTO " + aTabla + " ";
                var temp = "INSERT INTO pddini (";
                var tempAux2 = "VALUES (" + CUtil.SqlString(IdArticulo, true) + ",";

                for (var row = mColumnas.LowerBound(1); row <= mColumnas.UpperBound(1); row++)
                {
                    temp = temp + (mPrefijoCampo + mColumnas[row, (int)mNumColumna.Campo]) + ",";
                    var tipo = (int)mColumnas[row, (int)mNumColumna.TipoCampo];
                    if (mColumnas[row, (int)mNumColumna.Valor].IsBlank())
                    {
                        tempAux2 += "NULL,";
                    }
                    else
                    {
                        switch (tipo)
                        {
                            case (int)ETiposCampoDefProd.eTipoCampo_String:
                                tempAux2 = tempAux2 + mColumnas[row, (int)mNumColumna.ValorStr].ToSqlString() + ",";
                                break;
                            case (int)ETiposCampoDefProd.eTipoCampo_Fecha:
                                DateTime fecha;
                                fecha = DateTime.MinValue;
                                DateTime.TryParse((string)mColumnas[row, (int)mNumColumna.ValorNum], out fecha);
                                tempAux2 = tempAux2 + fecha.ToString("G") + ",";
                                break;
                            case (int)ETiposCampoDefProd.eTipoCampo_Bool:
                                string tbool = (bool)mColumnas[row, (int)mNumColumna.ValorNum] ? "1" : "0";
                                tempAux2 = tempAux2 + tbool + ",";
                                break;
                            case (int)ETiposCampoDefProd.eTipoCampo_Double:
                                string idouble = mColumnas[row, (int)mNumColumna.ValorNum].ToString().Replace(",", ".");
                                tempAux2 = tempAux2 + ((Valor)idouble).ToSqlString() + ",";
                                break;
                            default:
                                tempAux2 = tempAux2 + ((Valor)mColumnas[row, (int)mNumColumna.ValorNum].ToString()).ToSqlString() + ",";
                                break;
                        }
                    }
                }

                // ORIGEN Quitamos la última coma en los bloques de campos
                temp = temp.Substring(0, temp.Length - 1) + ")";
                // Removes the last comma of the value list before closing the parenthesis.
                tempAux2 = tempAux2.Substring(0, tempAux2.Length - 1) + ")";

                sql = sql + temp + " " + tempAux2;
            }

            // ORIGEN Y ejecutamos
            var sErrorString = String.Empty;
            // A failed execution is traced with the error text and returns false.
            if (!pCn.ExecuteSql(sql, out sErrorString))
            {
                pTr.Trace(TracerOrigen.TAdoError, "RenraviaVB.CntGridDefProd", "No se pueden crear el nuevo registro", 0, sErrorString);
                return false;
            }
            return true;
        }


        // ------------------------------------------
        protected override void OnAfterColUpdate(GridColumn col)
        {
            // Extra work happens only after edits of the visible Valor column (index 1).
            base.OnAfterColUpdate(col);

            // Copies the edited value into the typed column of the current row so DameValoresCampo
            // and Actualiza see it.
            if (col.AbsoluteIndex == (int)mNumColumna.Valor)
            {
                Modificado = true;
                // Bookmark is the current row; SetPropiedades sets it before calling here.
                var type = (ETiposCampoDefProd)(int)mColumnas[(int)Bookmark, (int)mNumColumna.TipoCampo];
                var arrVcolumna = mColumnas[(int)Bookmark, (int)mNumColumna.Valor];

                switch (type)
                {
                    case ETiposCampoDefProd.eTipoCampo_String:
                        Columns[(int)mNumColumna.ValorStr].Value = arrVcolumna;
                        break;
                    case ETiposCampoDefProd.eTipoCampo_Bool:
                        // Booleans are stored as 0 only for the exact text "No"; any other text is
                        // stored as 1.
                        Columns[(int)mNumColumna.ValorNum].Value = arrVcolumna == "No" ? 0 : 1;
                        break;
                    default:
                        Columns[(int)mNumColumna.ValorNum].Value = arrVcolumna;
                        break;
                }

                // Refreshes the description for the new value. A blank value clears it, and a
                // non-blank value whose row has no ValueItems keeps its old description.
                if (MuestraDescrip)
                {
                    if (arrVcolumna.IsBlank())
                    {
                        Columns[(int)mNumColumna.Descrip].Value = String.Empty;
                    }
                    else
                    {
                        if (type == ETiposCampoDefProd.eTipoCampo_Bool)
                        {
                            Columns[(int)mNumColumna.Descrip].Value = (arrVcolumna == "No") ? pCn.Traducir(3039, "No") : pCn.Traducir(17371, "Sí");
                        }
                        else
                        {
                            var aTab = mColumnas[(int)Bookmark, (int)mNumColumna.ValueItems];
                            if (!aTab.IsBlank())
                            {
                                string[] vCampos = new string[] { };
                                pCn.DameCamposSelect((string)aTab, ref vCampos);
                                string aCond = " WHERE " + vCampos[1] + " = " + mColumnas[(int)Bookmark, (int)mNumColumna.ValorStr].ToSqlString();
                                Columns[(int)mNumColumna.Descrip].Value = pCn.BuscarPropiedad(vCampos[2], aTab + aCond);
                            }
                        }
                    }
                }
            }
        }


        // ------------------------------------------
        protected override void OnAfterUpdate()
        {
            // After the row is committed, recomputes the fields that depend on it, then clears
            // rows linked by the DEFAULT. pattern.
            base.OnAfterUpdate();

            // Runs before AfterUpdate is raised, so handlers see the recomputed values.
            DesactivaCampo((string)mColumnas[(int)Bookmark, (int)mNumColumna.Campo]);
            ActualizaCamposDependientes((int)Bookmark);

            // Raised with this control as sender and null arguments.
            if (AfterUpdateEvent != null)
                AfterUpdateEvent((object)this, null);
        }


        // ------------------------------------------
        protected override bool OnBeforeColEdit(int colIndex)
        {
            // Adds one more cancel condition to the base check.
            var cancel = base.OnBeforeColEdit(colIndex);

            // Column 7 is Modificable: a row whose value reads as 0 through CUtil.VGetNumber
            // cannot be edited, and the refusal is traced.
            if (!cancel && CUtil.VGetNumber(mColumnas[(int)Bookmark, 7]) == 0)
            {
                pTr.Trace(TracerOrigen.TError, "RenraviaVB.CntGridDefProd", "OnBeforeColEdit", 0, pCn.Traducir(18138, "El campo no puede ser editado"));
                cancel = true;
            }
            return cancel;
        }


        // ------------------------------------------
        internal override bool OnValidate(int white, Valor value)
        {
            // Returns true to cancel. Only the visible value column (1) is checked, and only when
            // the base did not already cancel.
            bool cancel = base.OnValidate(white, value);

            if (!cancel && white == 1)
            {
                // The value being typed takes priority over the stored one.
                Valor tVal = mColumnas[(int)Bookmark, 1];
                if (gridView.EditingValue != null)
                    tVal = new Valor(gridView.EditingValue);
                var aTipo = (ETiposCampoDefProd)(int)mColumnas[(int)Bookmark, (int)mNumColumna.TipoCampo];

                // A blank value is always accepted.
                if (tVal.IsBlank())
                    return false;

                // Validation by the row's TipoCampo. Example: a Long field cancels on "1.5" and
                // accepts "12".
                if (!CumpleValidacion(tVal, aTipo))
                {
                    pTr.Trace(TracerOrigen.TError, "RenraviaVB.CntGridDefProd", "OnValidate", 0, pCn.Traducir(17061, "El formato del valor introducido no es correcto"));
                    cancel = true;
                }
            }
            return cancel;
        }


        // ------------------------------------------
        protected override void Dispose(bool disposing)
        {
            // Disposes the container built in InitializeComponent, then lets the base control
            // release its own resources.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }


        // ------------------------------------------
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
        }


        //..........................................IControl..............................................

        int IControl.Left
        {
            // Each explicit IControl member forwards to the same member of the inherited Control,
            // so callers typed as IControl act on this control directly.
            get { return base.Left; }
            set { base.Left = value; }
        }

        /// <summary>
        /// Read-only through IControl; the name can only be set on the control itself.
        /// </summary>
        string IControl.Name
        {
            get { return base.Name; }
        }

        int IControl.Top
        {
            get { return base.Top; }
            set { base.Top = value; }
        }

        int IControl.Width
        {
            get { return base.Width; }
            set { base.Width = value; }
        }

        int IControl.Height
        {
            get { return base.Height; }
            set { base.Height = value; }
        }

        /// <summary>
        /// Width and height default to 0 and are passed on unchanged, so a call with only x and y
        /// also sets a zero size.
        /// </summary>
        void IControl.SetBounds(int x, int y, int width = 0, int height = 0)
        {
            base.SetBounds(x, y, width, height);
        }

        bool IControl.Visible
        {
            get { return base.Visible; }
            set { base.Visible = value; }
        }

        int IControl.TabIndex
        {
            get { return base.TabIndex; }
            set { base.TabIndex = value; }
        }

        bool IControl.TabStop
        {
            get { return base.TabStop; }
            set { base.TabStop = value; }
        }

        System.Windows.Forms.Control IControl.Parent
        {
            get { return base.Parent; }
            set { base.Parent = value; }
        }

        System.Windows.Forms.Form IControl.FindForm()
        {
            return base.FindForm();
        }

        void IControl.BringToFront()
        {
            base.BringToFront();
        }

        void IControl.SendToBack()
        {
            base.SendToBack();
        }

        /// <summary>
        /// The interface events subscribe straight to the control's own events, so handlers receive
        /// this control's Click, DoubleClick and so on.
        /// </summary>
        event EventHandler IControl.Click
        {
            add { base.Click += value; }
            remove { base.Click -= value; }
        }

        event EventHandler IControl.DoubleClick
        {
            add { base.DoubleClick += value; }
            remove { base.DoubleClick -= value; }
        }

        event EventHandler IControl.Enter
        {
            add { base.Enter += value; }
            remove { base.Enter -= value; }
        }

        event EventHandler IControl.Leave
        {
            add { base.Leave += value; }
            remove { base.Leave -= value; }
        }

        event EventHandler IControl.LostFocus
        {
            add { base.LostFocus += value; }
            remove { base.LostFocus -= value; }
        }

        event System.Windows.Forms.KeyEventHandler IControl.KeyDown
        {
            add { base.KeyDown += value; }
            remove { base.KeyDown -= value; }
        }

        event System.Windows.Forms.KeyPressEventHandler IControl.KeyPress
        {
            add { base.KeyPress += value; }
            remove { base.KeyPress -= value; }
        }

        event System.Windows.Forms.KeyEventHandler IControl.KeyUp
        {
            add { base.KeyUp += value; }
            remove { base.KeyUp -= value; }
        }

        event System.Windows.Forms.MouseEventHandler IControl.MouseDown
        {
            add { base.MouseDown += value; }
            remove { base.MouseDown -= value; }
        }

        event System.Windows.Forms.MouseEventHandler IControl.MouseMove
        {
            add { base.MouseMove += value; }
            remove { base.MouseMove -= value; }
        }

        event System.Windows.Forms.MouseEventHandler IControl.MouseUp
        {
            add { base.MouseUp += value; }
            remove { base.MouseUp -= value; }
        }

        event EventHandler IControl.Resize
        {
            add { base.Resize += value; }
            remove { base.Resize -= value; }
        }

        void IControl.Select()
        {
            base.Select();
        }
    }
}
