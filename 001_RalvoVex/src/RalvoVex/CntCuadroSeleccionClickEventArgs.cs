/*
 * Event data that exposes one ICntCuadroSeleccion, fixed at construction; the internal constructor
 * limits creation to this assembly.
 */
using System;

namespace RalvoVex
{
    public class CntCuadroSeleccionClickEventArgs : EventArgs
    {
        private readonly ICntCuadroSeleccion _control;

        public ICntCuadroSeleccion AControl
        {
            get { return this._control; }
        }

        internal CntCuadroSeleccionClickEventArgs(ICntCuadroSeleccion c)
        {
            this._control = c;
        }
    }
}
