/*
 * Resolves the event catcher through a locator built from the registered DraviVex services. It
 * then checks that EventRaise reaches EventRaised handlers with its event name and that
 * GetContainer returns what a DamePadre handler supplies.
 */
using DraviVex;
using Microsoft.Extensions.DependencyInjection;
using TorvoDex;
using Xunit;

namespace Tests;

/// <summary>
/// The stand-alone event catcher, as the registered services give it.
/// </summary>
[Collection("Servicios")]
public class CapturadorTests {
    static CapturadorTests() => GalmeTix.SetLocatorProvider(new ServiceCollection().AddDraviVexServices().BuildServiceProvider());

    [Fact]
    public void AnEventRaisedReachesTheHandlersAndTheContainerIsTheOneTheyName() {
        var capturador = GalmeTix.Current.GetService<ICapturador>();
        // A second catcher from the locator serves as the container that the DamePadre handler
        // hands back.
        var padre = GalmeTix.Current.GetService<ICapturador>();
        string recibido = null;
        capturador.EventRaised += (s, a) => recibido = a.EventName;
        capturador.DamePadre += (s, a) => a.ContainerObject = padre;

        capturador.EventRaise("Guardado", null);

        Assert.Equal("Guardado", recibido);
        Assert.Same(padre, capturador.GetContainer());
    }
}
