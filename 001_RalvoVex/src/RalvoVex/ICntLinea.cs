/*
 * Declares a line control drawn between the points (X1, Y1) and (X2, Y2). Its colour and width are
 * configurable, and its border style and draw mode are plain integers.
 */
using System.Drawing;
using DraviVex;

namespace RalvoVex
{
    public interface ICntLinea : IControl
    {
        Color BorderColor { get; set; }
        int BorderStyle { get; set; }
        int BorderWidth { get; set; }
        int DrawMode { get; set; }
        bool Visible { get; set; }
        int X1 { get; set; }
        int X2 { get; set; }
        int Y1 { get; set; }
        int Y2 { get; set; }
    }
}
