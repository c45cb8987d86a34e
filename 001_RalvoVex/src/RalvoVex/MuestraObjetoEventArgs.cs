/*
 * Event data that carries one TorvoDex.IItem to handlers; the constructor stores it through AObj,
 * and handlers may read or replace it.
 */
using System;

namespace RalvoVex
{
    public class MuestraObjetoEventArgs : EventArgs
    {
        private TorvoDex.IItem myAObj;

        public TorvoDex.IItem AObj
        {
            get
            {
                return myAObj;
            }
            set
            {
                myAObj = value;
            }
        }

        public MuestraObjetoEventArgs(TorvoDex.IItem aobj)
        {
            AObj = aobj;
        }
    }
}
