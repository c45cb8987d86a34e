/*
 * Event data holding one untyped object, set by the constructor and replaceable afterwards through
 * the public property.
 */
using System;
using System.Numerics;
using System.Windows.Forms;

namespace RalvoVex
{
    public class frmConfiguradorGruposControlModificadoEventArgs : EventArgs
    {
        private object _control;
        public object aControl { get => _control; set => _control = value; }
        public frmConfiguradorGruposControlModificadoEventArgs(object caControl)
        {
            // Null is kept as given, because nothing checks the argument.
            aControl = caControl;
        }
    }
}
