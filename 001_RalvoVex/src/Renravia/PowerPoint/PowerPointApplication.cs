/*
 * Starts PowerPoint through COM from its ProgID and passes visibility, activation and the
 * presentations collection to it by late binding.
 */
using System;
using Renravia.PowerPoint;

namespace Renravia.PowerPoint
{
    class PowerPointApplication : IPowerPointApplication
    {
        protected dynamic objeto;

        public PowerPointApplication()
        {
            // Passing true makes an unregistered ProgID throw here rather than return a null type.
            this.objeto = Activator.CreateInstance(Type.GetTypeFromProgID("PowerPoint.Application", true));
        }

        public IPowerPointPresentations Presentations { get => new Renravia.PowerPoint.LateBound.PowerPointPresentations(objeto.Presentations); }

        public bool Visible { get => objeto.Visible; set => objeto.Visible = value; }

        public void Activate()
        {
            objeto.Activate();
        }
    }
}
