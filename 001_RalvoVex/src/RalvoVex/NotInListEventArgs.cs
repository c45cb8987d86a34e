/*
 * Event data holding one MuestraMensaje flag, which the constructor sets from its argument as is
 * and handlers can change afterwards.
 */
using System;

namespace RalvoVex
{
    public class NotInListEventArgs : EventArgs
    {
        private bool myMuestraMensaje;

        public bool MuestraMensaje
        {
            get
            {
                return myMuestraMensaje;
            }
            set
            {
                myMuestraMensaje = value;
            }
        }

        public NotInListEventArgs(bool nomessage)
        {
            MuestraMensaje = nomessage;
        }
    }
}
