/*
 * Contract for an object that asks listeners for its container through DamePadre and announces
 * named events through EventRaised. The nested delegates give both handler signatures.
 */
namespace TorvoDex
{
    public interface ICapturador
    {
        event CapturadorDamePadreHandler DamePadre;
        event CapturadorEventRaisedHandler EventRaised;
        ICapturador GetContainer();
        void EventRaise(string EventName, ICapturador sender);

        public delegate void CapturadorDamePadreHandler(object sender, CapturadorDamePadreEventArgs args);

        public delegate void CapturadorEventRaisedHandler(object sender, CapturadorEventRaisedEventArgs args);
    }
}
