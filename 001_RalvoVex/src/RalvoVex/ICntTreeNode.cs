/*
 * Tree-node contract carrying text, images, colours and font. Each node also exposes its
 * neighbours (Parent, Child, Next, Previous, FirstSibling and LastSibling), so code can walk the
 * tree one node at a time.
 */
using DraviVex;
using System;

namespace RalvoVex
{
    public interface ICntTreeNode:IControlFont
    {
        bool Bold { get; set; }
        bool Checked { get; set; }
        ICntTreeNode Child { get; }
        /// <summary>
        /// Children is an int, whereas Child returns a node.
        /// </summary>
        int Children { get; }
        void EnsureVisible();
        bool Expanded { get; set; }
        bool HasChildren { get; }
        Valor Image { get; set; }
        Valor Picture { get; set; }
        Valor ExpandedImage { get; set; }
        int Index { get; }
        string Key { get; set; }
        ICntTreeNode Next { get; }
        /// <summary>
        /// Parent has a setter, unlike the get-only Child, Next, Previous, FirstSibling and
        /// LastSibling.
        /// </summary>
        ICntTreeNode Parent { get; set; }
        ICntTreeNode Previous { get; }
        bool Selected { get; set; }
        Valor Tag { get; set; }
        string Text { get; set; }
        bool Visible { get; set; }
        int Level { get; }
        ICntTreeNode LastSibling { get; }
        ICntTreeNode FirstSibling { get; }        
        System.Drawing.Color ForeColor { get; set; }
        System.Drawing.Color BackColor { get; set; }
        /// <summary>
        /// TagObject, typed object, is declared apart from the Valor-typed Tag.
        /// </summary>
        object TagObject {get; set;}
        System.Drawing.Font Font { get; set; }        
    }
}
