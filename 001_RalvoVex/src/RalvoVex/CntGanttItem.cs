/*
 * Exposes one row of a gantt resource table through the ICntGanttItem interface. Name and both
 * indexers read and write the DataRow held in row, while most other members throw
 * InvalidOperationException or ignore assignments. The integer indexer turns a position into a
 * column name: Const.gttr_pp followed by the number.
 */
using System;
using aou;
using RalvoVex;


namespace RalvoVex
{
    public class CntGanttItem: ICntGanttItem
    {
        private CntGantt gantt;
        /// <summary>
        /// The constructor does not set this, so it must be assigned before Name or either indexer
        /// is used.
        /// </summary>
        internal System.Data.DataRow row;
        internal int trackIndex;
        
        internal CntGanttItem(RalvoVex.CntGantt pGantt, int pTrackIndex)
        {
            gantt = pGantt;
            trackIndex = pTrackIndex;
            
        }

        

        //******************************** ICntGanttItem
        public string Name
        { get    {        return this.row[Const.gttr_name].ToString();    } 
           set {  this.row[Const.gttr_name] = value;} }

        public ICntGanttColumns Collection
        {
            get { throw new System.InvalidOperationException(Const.cEX); }
            
        }
        /// <summary>
        /// Always reports expanded, and assignments are discarded.
        /// </summary>
        public bool Expanded { get { return true; } set { } }
        public ICntGanttTags Values { get { throw new System.InvalidOperationException(Const.cEX); } set { } }

        /// <summary>
        /// Absolut Index of Row
        /// </summary>
        public int Index { get { throw new System.InvalidOperationException(Const.cEX); } set { } }
        public object this[int Index]
        {
            get
            {   System.Data.DataColumn wt = gantt.resourceTable.Columns[Const.gttr_pp + Index.ToString()];
                return row[wt];
            }
            set { 
                row[Const.gttr_pp + Index.ToString()] = value; 
            }
        }
        public object this[string Key]
        {
            get
            {
                // Key is used directly as a column name of the row's table.
                return row[Key.ToString()];
            }

            set
            {
                row[Key] = value;
            }
        }
        //***************************************

        //******************************** ICntGanttRow

        public int Level { get { throw new System.InvalidOperationException(Const.cEX); } set { } }
        public string Title
        {
            get { throw new System.InvalidOperationException(Const.cEX); }
            set { throw new System.InvalidOperationException(Const.cEX); }
        }

        public object Tag
        {
            get { throw new System.InvalidOperationException(Const.cEX); }
            set { throw new System.InvalidOperationException(Const.cEX); }
        }
        //******************************
        //internal
        internal void PrepareColumn(int pColumn)
        {
            // Looks up the column named gttr_pp plus pColumn and discards the result, so no column
            // is created or changed here.
            _ = row.Table.Columns[Const.gttr_pp + pColumn];
        }
    }
}
