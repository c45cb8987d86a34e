using DraviVex;
using Microsoft.Extensions.DependencyInjection;
using TorvoDex;
using Xunit;

namespace Tests;

/// <summary>
/// The stand-alone event catcher and the resources service, as the registered services give them.
/// </summary>
[Collection("Servicios")]
public class CapturadorTests {
    static CapturadorTests() => GalmeTix.SetLocatorProvider(new ServiceCollection().AddDraviVexServices().BuildServiceProvider());

    [Fact]
    public void AnEventRaisedReachesTheHandlersAndTheContainerIsTheOneTheyName() {
        var capturador = GalmeTix.Current.GetService<ICapturador>();
        var padre = GalmeTix.Current.GetService<ICapturador>();
        string recibido = null;
        capturador.EventRaised += (s, a) => recibido = a.EventName;
        capturador.DamePadre += (s, a) => a.ContainerObject = padre;

        capturador.EventRaise("Guardado", null);

        Assert.Equal("Guardado", recibido);
        Assert.Same(padre, capturador.GetContainer());
    }

    [Fact]
    public void ImageZeroIsNoImage() {
        Assert.Null(GalmeTix.Current.GetService<ICRecursos>().RecuperaImagen(0));
    }
}
