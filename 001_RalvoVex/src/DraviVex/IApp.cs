/*
 * Read-only application facts: folder path, executable name, title, three version numbers and an
 * instance handle held as an int.
 */
namespace DraviVex
{
    // propiedades de Microsoft.VisualBasic.Application
    public interface IApp
    {
        string Path { get; }
        string ExeName { get; }
        string Title { get; }
        int Major { get; }
        int Minor { get; }
        int Revision { get; }
        int hInstance { get; }
    }
}
