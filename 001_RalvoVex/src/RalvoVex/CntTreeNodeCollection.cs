/*
 * Exposes the nodes of a DevExpress TreeList as a keyed collection of CntTreeNode items, looked up
 * by a Valor that is either a 1-based index or a string key. Lookups, counts and enumeration all
 * work on the whole owner tree through FindNode, a depth-first search from the root, rather than
 * on the single level this instance stands for. Add creates nodes with AppendNode and repositions
 * them with SetNodeIndex, while the Add overloads that take an existing node move it instead.
 * Remove flags the CntTree as internally updating, so node check-state changes during deletion are
 * undone.
 */
using DraviVex;
using TorvoDex;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Nodes;
using DevExpress.XtraTreeList.Nodes.Operations;
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace RalvoVex
{
    public class CntTreeNodeCollection : TreeListNodes, ICntTreeNodeCollection
    {
        /// <summary>
        /// Services taken from GalmeTix.Current in the first constructor; they stay null when there
        /// is no current instance, and the error handlers in Add and Remove use tracer and
        /// connection.
        /// </summary>
        protected IConexion connection;
        protected ITracer tracer;
        protected IObjetos pObj;

        /// <summary>
        /// Tree whose root nodes every lookup, count and move starts from; only the first
        /// constructor assigns it.
        /// </summary>
        private readonly TreeList ownerTree;

        public CntTreeNodeCollection(TreeList treeList) : base(treeList)
        {
            GalmeTix Asl = GalmeTix.Current;
            if (Asl != null)
            {
                connection = Asl.GetService<IConexion>();
                tracer = Asl.GetService<ITracer>();
                pObj = Asl.GetService<IObjetos>();
            }
            ownerTree = treeList;
        }

        public CntTreeNodeCollection(TreeList treeList, TreeListNode parentNode) : base(treeList, parentNode)
        {
        }

        /// <summary>
        /// Searches the entire tree from the root, not just this collection's level, and returns
        /// null when nothing matches.
        /// </summary>
        public ICntTreeNode this[Valor keyOrIndex]
        {
            get
            {
                return FindNode(ownerTree.Nodes, keyOrIndex);
            }
        }

        /// <summary>
        /// Setting puts the given node in the place of the one found: under the same parent, at the
        /// same position, and the found node leaves the tree.
        /// </summary>
        ICntTreeNode IVB6Collection<ICntTreeNode>.this[Valor keyOrIndex]
        {
            get => this[keyOrIndex];
            set
            {
                // The found node gives the target parent and position: newNode moves under that
                // parent and takes the found node's index, which pushes the found node one place
                // down before it is removed.
                TreeListNode node = (TreeListNode)this[keyOrIndex];
                TreeListNode newNode = (TreeListNode)value;
                ownerTree.MoveNode(newNode, node.ParentNode);
                ownerTree.SetNodeIndex(newNode, ownerTree.GetNodeIndex(node));
                (node.ParentNode == null ? ownerTree.Nodes : node.ParentNode.Nodes).Remove(node);
            }
        }
        /// <summary>
        /// Depth-first search in which a node's descendants are checked before the node itself, so
        /// on repeated keys the deepest match in the earliest branch wins. A numeric Valor is
        /// compared with CntTreeNode.Index, which is Id + 1, so 3 finds the node with Id 2; any
        /// other Valor is compared with Key. The foreach cast requires every node in the tree to be
        /// a CntTreeNode.
        /// </summary>
        private ICntTreeNode FindNode(TreeListNodes nodes, Valor keyOrIndex)
        {
            foreach (CntTreeNode node in nodes)
            {
                if (node.HasChildren)
                {
                    CntTreeNode found = (CntTreeNode)FindNode((node as TreeListNode).Nodes, keyOrIndex);
                    if (found != null)
                    {
                        return found;
                    }
                }
                if (keyOrIndex.IsTrueNumeric())
                {
                    if (node.Index == keyOrIndex)
                    {
                        return node;
                    }
                }
                else
                {
                    if (node.Key == keyOrIndex)
                    {
                        return node;
                    }
                }
            }
            return null;
        }

        [Browsable(false)]
        public List<string> Keys
        {
            get
            {
                List<string> Keys = new List<string>();
                // Index i resolves to the node with Id i - 1, so entries come in Id order rather
                // than display order, and each step is a full tree search.
                for (int i = 1; i <= Count; i++)
                {
                    Keys.Add(this[(Valor)i].Key);
                }
                return Keys;
            }
        }

        [Browsable(false)]
        public List<ICntTreeNode> Values
        {
            get
            {
                List<ICntTreeNode> Values = new List<ICntTreeNode>();
                for (int i = 1; i <= Count; i++)
                {
                    Values.Add(this[(Valor)i]);
                }
                return Values;
            }
        }

        /// <summary>
        /// Returns the new node, or null after tracing the exception when any step throws,
        /// including when relative names no node and the indexer's null result is dereferenced.
        /// </summary>
        public ICntTreeNode Add(Valor relative = null, ETreeNodeRelationship relationship = ETreeNodeRelationship.tnrFirst, Valor key = null, string text = null, Valor image = null, Valor selectedImage = null)
        {
            try
            {
                int Id = -1;
                if (key is null || key.IsBlank())
                {
                    // A missing or blank key is replaced by a new GUID string, so every node added
                    // here has a key.
                    key = Guid.NewGuid().ToString();
                }
                CntTreeNode relativeTo = null;
                if (relative is not null)
                {
                    relativeTo = this[relative] as CntTreeNode;
                }
                // parentNode is the relative itself for tnrChild and the relative's parent
                // otherwise. Id stays -1, which AppendNode takes as the root level, when there is
                // no relative or the relative is a root node.
                CntTreeNode parentNode = null;
                if (relative is not null && !relative.IsEmpty())
                {
                    if (relationship == ETreeNodeRelationship.tnrChild)
                    {
                        parentNode = this[relative] as CntTreeNode;
                        Id = parentNode.Id;
                    }
                    else
                    {
                        parentNode = (this[relative] as CntTreeNode).ParentNode as CntTreeNode;
                        if (parentNode != null)
                        {
                            Id = parentNode.Id;
                        }
                    }
                }
                ownerTree.BeginUnboundLoad();
                object[] NodeValue = new object[] { text };
                CntTreeNode newItem = (CntTreeNode)ownerTree.AppendNode(NodeValue, Id);
                // AppendNode puts the node last among its siblings, and the switch then moves it.
                // With the default tnrFirst it becomes the first sibling; tnrNext puts it right
                // after relativeTo (relative at index 2 gives index 3); tnrPrevious takes
                // relativeTo's index and pushes relativeTo down one; tnrChild leaves it last under
                // the relative.
                switch (relationship)
                {
                    case ETreeNodeRelationship.tnrFirst:
                        ownerTree.SetNodeIndex(newItem, 0);
                        break;
                    case ETreeNodeRelationship.tnrNext:
                        if (relativeTo != null)
                        {
                            int nextIndex = ownerTree.GetNodeIndex(relativeTo) + 1;
                            ownerTree.SetNodeIndex(newItem, nextIndex);
                        }
                        break;
                    case ETreeNodeRelationship.tnrPrevious:
                        if (relativeTo != null)
                        {
                            int previousIndex = ownerTree.GetNodeIndex(relativeTo);
                            ownerTree.SetNodeIndex(newItem, previousIndex);
                        }
                        break;
                    case ETreeNodeRelationship.tnrChild:
                        break;
                }
                newItem.Key = key;
                newItem.Text = text;
                // A null image leaves the node without one; setting Image applies it at once
                // through ApplyImageIndex.
                if (image is not null)
                {
                    newItem.Image = image;
                }
                ownerTree.EndUnboundLoad();
                // This is CntTreeNode's stored Expanded flag; a parent marked expanded is expanded
                // again so the new child shows.
                if (parentNode != null && parentNode.Expanded)
                {
                    parentNode.Expand(false);
                }
                return newItem;
            }
            catch (Exception ec)
            {
                tracer.Trace(TracerOrigen.TError, ResourceStrings.SS(), ResourceStrings.Iv(), 0, connection.Traducir(0, ResourceStrings.bx() + ec.ToString()), false);
                return null;
            }
        }

        public void Remove(Valor keyOrIndex)
        {
            try
            {
                // A key that matches nothing removes nothing and raises no error.
                ICntTreeNode currentItem = FindNode(ownerTree.Nodes, keyOrIndex);
                if (currentItem != null)
                {
                    (ownerTree as CntTree).SetInternalUpdate(true);
                    // The internal-update flag set just before this makes
                    // CntTreeNode.OnCheckedChanged undo check-state changes during deletion; the
                    // finally block clears it on every path.
                    ownerTree.DeleteNode((TreeListNode)currentItem);
                }
            }
            catch (Exception ec)
            {
                tracer.Trace(TracerOrigen.TError, ResourceStrings.SS(), ResourceStrings.Ss(), 0, connection.Traducir(0, ResourceStrings.bx() + ec.ToString()), false);
            }
            finally
            {
                (ownerTree as CntTree).SetInternalUpdate(false);
            }
        }

        /// <summary>
        /// Counts the nodes of the whole tree at all levels, which is the upper bound of the Keys
        /// and Values loops.
        /// </summary>
        public int Count
        {
            get
            {
                return ownerTree.AllNodesCount;
            }
        }

        /// <summary>
        /// Builds a snapshot list of all nodes through the tree's nodes iterator, so tree changes
        /// made after enumeration starts are not seen.
        /// </summary>
        IEnumerator<ICntTreeNode> IEnumerable<ICntTreeNode>.GetEnumerator()
        {
            List<ICntTreeNode> nodes = new List<ICntTreeNode>();
            ownerTree.NodesIterator.DoOperation(node =>
            {
                nodes.Add((ICntTreeNode)node);
            });
            return nodes.GetEnumerator();
        }

        /// <summary>
        /// The node itself moves to the root level, with no key assigned.
        /// </summary>
        public void Add(ICntTreeNode Item)
        {
            ownerTree.BeginUnboundLoad();
            ownerTree.MoveNode((TreeListNode)Item, null);
            ownerTree.EndUnboundLoad();
        }

        /// <summary>
        /// The key is set before the node moves to the root level and is not checked for blanks
        /// or duplicates.
        /// </summary>
        public void Add(ICntTreeNode item, string key)
        {
            item.Key = key;
            ownerTree.BeginUnboundLoad();
            ownerTree.MoveNode((TreeListNode)item, null);
            ownerTree.EndUnboundLoad();
        }

        public bool ContainsKey(string key)
        {
            if (FindNode(ownerTree.Nodes, key) != null)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Like Add(item, key), but the node goes before the node keyed before, among its siblings;
        /// when no node has that key it goes at the end of the root level.
        /// </summary>
        public void Add(ICntTreeNode item, string key, string before)
        {
            TreeListNode beforeNode = FindNode(ownerTree.Nodes, before) as TreeListNode;
            item.Key = key;
            ownerTree.BeginUnboundLoad();
            TreeListNode newItem = (TreeListNode)item;
            // beforeNode?.ParentNode is null both when before names no node and when it names a
            // root node, so in either case MoveNode targets the root level.
            ownerTree.MoveNode(newItem, beforeNode?.ParentNode);
            if (beforeNode != null)
            {
                ownerTree.SetNodeIndex(newItem, ownerTree.GetNodeIndex(beforeNode));
            }
            ownerTree.EndUnboundLoad();
        }

        public bool Contains(ICntTreeNode element)
        {
            return ((IEnumerable<ICntTreeNode>)this).Contains(element);
        }
    }
}
