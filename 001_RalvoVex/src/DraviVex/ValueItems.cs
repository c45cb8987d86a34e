using RalvoVex;

namespace DraviVex
{
    /// <summary>
    /// The value list of one grid column, kept as a VB6-style collection of items with the settings
    /// that apply to the whole list.
    /// </summary>
    public class ValueItems : VB6Collection<IValueItem>, IValueItems
    {
        public bool AnnotatePicture { get; set; }
        public EPresentationConstants Presentation { get; set; }
        public bool Translate { get; set; }
        public bool Validate { get; set; }
        public ICntGridUsuarioColumn Column { get; set; }
    }
}
