/*
 * Vertical scroll-bar contract: integer Minimum, Maximum and Value, plus a plain ValueChanged
 * event.
 */
using DraviVex;
using System;

namespace RalvoVex
{
    public interface ICntVScrollBar:IControl
    {
        int Minimum { get; set; }
        int Maximum { get; set; }
        int Value { get; set; }
        event EventHandler ValueChanged;
    }
}
