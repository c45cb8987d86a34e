/*
 * Single-property contract exposing a readable and writable NombreForm string.
 */
namespace RalvoVex
{
    public interface INombreForm
    {
        string NombreForm { get; set; }
    }
}
