/*
 * Immutable event-argument types for report control events: each carries the row and record item
 * involved, and the begin-edit arguments also carry the column. Values are fixed at construction
 * in readonly fields, and the constructors are internal to the assembly.
 */
using System;
using DraviVex;

namespace RalvoVex
{
    public class CntReportRowDblClickEventArgs : EventArgs
    {
        private readonly ICntReportRow pRow;
        private readonly ICntReportRecordItem pItem;

        public ICntReportRow Row { get { return pRow; } }
        public ICntReportRecordItem Item { get { return pItem; } }

        /// <summary>
        /// Both values are stored as given, with no null check.
        /// </summary>
        internal CntReportRowDblClickEventArgs(ICntReportRow row, ICntReportRecordItem item)
        {
            this.pRow = row;
            this.pItem = item;
        }
    }
    public class CntReportItemCheckEventArgs : EventArgs
    {
        private readonly ICntReportRow pRow;
        private readonly ICntReportRecordItem pItem;

        public ICntReportRow Row { get { return pRow; } }
        public ICntReportRecordItem Item { get { return pItem; } }

        internal CntReportItemCheckEventArgs(ICntReportRow row, ICntReportRecordItem item)
        {
            this.pRow = row;
            this.pItem = item;
        }
    }
    public class CntReportBeginEditEventArgs : EventArgs
    {
        private readonly ICntReportRow pRow;
        private readonly ICntReportColumn pColumn;
        private readonly ICntReportRecordItem pItem;

        public ICntReportRow Row { get { return pRow; } }
        public ICntReportColumn Column { get { return pColumn; } }
        public ICntReportRecordItem Item { get { return pItem; } }

        /// <summary>
        /// Parameters share the field names, so the this. prefix is what makes each assignment
        /// target the field rather than the parameter itself.
        /// </summary>
        internal CntReportBeginEditEventArgs(ICntReportRow pRow, ICntReportColumn pColumn, ICntReportRecordItem pItem)
        {
            this.pRow = pRow;
            this.pColumn = pColumn;
            this.pItem = pItem;
        }

    }
}
