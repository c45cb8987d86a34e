/*
 * Spin-control contract with a decimal step and bounds, an associated IControl, and a SpinPressed
 * event using the nested delegate.
 */
using DraviVex;

namespace RalvoVex
{
    public interface ICntUpDown:IControl
    {        
        decimal Incremento { get; set; }
        decimal ValorMaximo { get; set; }
        decimal ValorMinimo { get; set; }
        IControl ControlAsociado { get; set; }
        public delegate void SpinPressedEventHandler(object sender, SpinPressedEventArgs args);
        event SpinPressedEventHandler SpinPressed;
    }
}
