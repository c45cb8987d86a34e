/*
 * A value item pairs a Valor with display text and an image; IValueItems groups them for a grid
 * column with a presentation style and translate and validate flags.
 */
using WelveRia;
using RalvoVex;

namespace DraviVex
{
    public interface IValueItem
    {
        string DisplayText { get; set; }
        IBelbeRia DisplayImage { get; set; }
        Valor Value { get; set; }
    }

    public interface IValueItems : IVB6Collection<IValueItem>
    {
        bool AnnotatePicture { get; set; }
        EPresentationConstants Presentation { get; set; }
        bool Translate { get; set; }
        bool Validate { get; set; }
        ICntGridUsuarioColumn Column { get; set; }
    }
}
