/*
 * Internal ICapturador that delegates both operations to its own events. Subscribers therefore
 * supply the container and receive each raised event.
 */
namespace TorvoDex.Internos
{
	internal class CapturadorInterno : TorvoDex.ICapturador
	{
		public event TorvoDex.ICapturador.CapturadorDamePadreHandler DamePadre;

		public event TorvoDex.ICapturador.CapturadorEventRaisedHandler EventRaised;

		public void EventRaise(string EventName, TorvoDex.ICapturador sender)
		{
			var obj = new TorvoDex.CapturadorEventRaisedEventArgs(EventName);
			// The event source passed is this, not sender. A handler must be subscribed first,
			// because the event is invoked directly.
			this.EventRaised.Invoke(this, obj);
		}

		TorvoDex.ICapturador TorvoDex.ICapturador.GetContainer()
		{
			TorvoDex.CapturadorDamePadreEventArgs obj = new ();
			this.DamePadre.Invoke(this, obj);
			// Returns whatever handlers assigned, or null if none set it.
			return obj.ContainerObject;
		}
	}
}
