using DraviVex;
using TorvoDex;
using System.Windows.Forms;

namespace RalvoVex
{
    /// <summary>
    /// Tree that shows a collection hierarchy; nodes map back to collection items.
    /// </summary>
    public interface ITreeObjetos:ICntTree, IControl, IControlFont
    {
        bool OcultarMenu { get; set; }

        /// <summary>
        /// With expandir true the tree is expanded after it is built; it defaults to false.
        /// </summary>
        void Create(IItemColeccion raiz, bool expandir = false);
        /// <summary>
        /// When nodoPadre is null the collection is added at the root level.
        /// </summary>
        void Add(IItemColeccion coleccion, ICntTreeNode nodoPadre = null);

        void Remove(Valor nodo);

        void Clear();
        /// <summary>
        /// Devuelve el objeto de la colección del nodo seleccionado
        /// </summary>
        /// <returns></returns>
        IItemColeccion SelectedItem();

        void RefrescaNodo(Valor nodo);

        ICntTreeNode NodoActivo { get; }

        void Desplegar();
        /// <summary>
        /// Only the mouse button is exposed here.
        /// </summary>
        public MouseButtons Button { get; } //VB6... solo tiene esta opción

        IItemColeccion ArbolColeccion(Valor key);
    }
}
