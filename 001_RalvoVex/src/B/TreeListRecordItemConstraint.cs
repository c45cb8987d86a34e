using RalvoVex;

namespace B
{
    /// <summary>
    /// One allowed choice of a tree-grid cell: its caption and the int data it stands for.
    /// </summary>
    class TreeListRecordItemConstraint : ICntTreeListRecordItemConstraint
    {
        public string Caption { get; set; }

        public int Data { get; set; }
    }
}
