/*
 * Form contract: in Carga the owner defaults to null and modal to false, and RepintaPaneles takes
 * two int ids.
 */
using DraviVex;
using RalvoVex;

namespace TelleTor
{
    public interface IfrmPaneles : IForm, DraviVex.IControl, IControlTraducible
    {
        void Carga(IForm aPropietario = null, bool aModal = false);
        void RepintaPaneles(int aidconfig, int aIdPanel);
    }
}
