/*
 * Declares a horizontal scroll bar control with integer minimum, maximum and current value, and a
 * ValueChanged event.
 */
using System;
using DraviVex;

namespace RalvoVex
{
    public interface ICntHScrollBar : IControl
    {
        int Minimum { get; set; }
        int Maximum { get; set; }
        int Value { get; set; }



        event EventHandler ValueChanged;
    }
}
