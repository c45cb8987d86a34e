/*
 * Event arguments that carry one IControl, held in a private field behind a read-write property.
 */
using System;
using DraviVex;

namespace RalvoVex;

public class frmConfiguradorPantallasControlModificadoEventArgs : EventArgs
{
    private IControl mControl;
    public DraviVex.IControl aControl
    {
        get
        {
            return this.mControl;
        }
        set
        {
            this.mControl = value;
        }
    }

    public frmConfiguradorPantallasControlModificadoEventArgs(IControl caControl)
    {
        // Goes through the property setter, which stores a null argument unchanged.
        aControl = caControl;
    }
}
