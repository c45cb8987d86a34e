/*
 * Wraps tree list nodes and edit settings in the Cnt tree list interfaces. A row holds one
 * TreeListNode, looks up its record through the owning CntTreeList by the node's first cell, and
 * passes selection, expansion and scrolling on to that tree list. Parent and child rows are new
 * wrappers built on each access.
 */
using RalvoVex;
using DevExpress.Utils.Extensions;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Columns;
using DevExpress.XtraTreeList.Nodes;
using System;
using System.Collections.Generic;
using System.Linq;

namespace B
{
	class TreeListRecordItemEditOptions : ICntTreeListRecordItemEditOptions
	{
		ICntTreeListColumn column;
		ICntTreeListRecordItem recordItem;
		bool constraintEdit;
		ICntTreeListRecordItemConstraints constraints = new TreeListRecordItemConstraints();

		/// <summary>
		/// Each constructor sets only its own target and leaves the other null. Both start with an
		/// empty constraint list.
		/// </summary>
		internal TreeListRecordItemEditOptions(ICntTreeListColumn column)
		{
			this.column = column;
		}

		internal TreeListRecordItemEditOptions(ICntTreeListRecordItem recordItem)
		{
			this.recordItem = recordItem;
		}

		public ICntTreeListRecordItemConstraints Constraints { get => constraints; }
		public bool ConstraintEdit { get => constraintEdit; set => constraintEdit = value; }

		public void AddComboButton(bool inside = false)
		{
		}
	}
	class TreeListRecordItemConstraints : List<ICntTreeListRecordItemConstraint>, ICntTreeListRecordItemConstraints
	{
		/// <summary>
		/// Wraps a caption and an integer into one constraint entry, so callers need not build the
		/// entry type themselves.
		/// </summary>
		public void Add(string caption, int data)
        {
			Add(new TreeListRecordItemConstraint()
            {
				Caption = caption,
				Data = data
            });
        }

		public void DeleteAll()
		{
			Clear();
		}
	}


	class TreeListRow : ICntTreeListRow
    {
		internal TreeListNode node;
		TreeListRecord record;

		internal TreeListRow(TreeListNode node)
        {
			this.node = node;
        }

		public ICntTreeListRecord Record
		{
			get
			{
				if (record != null)
				{
					return record;
				}
				var treeList = (CntTreeList)node.TreeList;
				// The key is the text of the node's first column value. A found record is cached,
				// but a null result is looked up again on the next call.
				record = treeList.RecordByKey(node[0].ToString());
				return record;
			}
		}

		public ICntTreeListRow ParentRow
		{
			get
			{
				if(node.ParentNode==null)
				{
					return null;
				}
				// A new wrapper is made on each call, so its record cache starts empty.
				return new TreeListRow(node.ParentNode);
			}
		}

		public int RowTreeLevel
		{
			get
			{
				int level = 0;
				// Counts the steps up to a root: a root node gives 0, and a child of a root gives
				// 1.
				for (var current = node; current.ParentNode != null; current = current.ParentNode)
				{
					level++;
				}
				return level;
			}
		}
		/// <summary>
		/// The cast throws if the node belongs to a tree list that is not a CntTreeList.
		/// </summary>
		public int Index { get => ((CntTreeList)node.TreeList).GetVisibleIndexByNode(node); }

		/// <summary>
		/// The child list is copied when the property is read, so nodes added later are not in it.
		/// </summary>
		public ICntTreeListRows Childs { get => new TreeListRows(node.Nodes.ToList()); }

		public bool Selected
		{
			get => node.IsSelected;
			set
			{
				if (value)
				{
					node.TreeList.SelectNode(node);
				}
				else
				{
					node.TreeList.UnselectNode(node);
				}
			}
		}
		bool ICntTreeListRow.Expanded { get => node.Expanded; set => node.Expanded=value; }
		public void EnsureVisible()
		{
			node.TreeList.MakeNodeVisible(node);
		}
	}
}
