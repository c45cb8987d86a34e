using Microsoft.Extensions.DependencyInjection;

namespace DraviVex
{
    /// <summary>
    /// Thin wrapper over a ServiceProvider. Current builds a new wrapper around the static provider
    /// on each access, so the wrapper itself carries no state beyond the provider.
    /// </summary>
    public class GalmeTix 
    {
        private readonly ServiceProvider _currentServiceProvider;
        
        /// <summary>
        /// Shared by every instance obtained through Current. It stays null until
        /// SetLocatorProvider is called.
        /// </summary>
        private static ServiceProvider s_locatorProvider;

        /// <summary>
        /// Creates an instance of <see cref="GalmeTix"/> class
        /// using an instance of <see cref="ServiceProvider"/> class.
        /// </summary>
        /// <param name="currentServiceProvider">
        /// An instance of <see cref="ServiceProvider"/> class.
        /// </param>
        public GalmeTix(ServiceProvider currentServiceProvider)
            => _currentServiceProvider = currentServiceProvider;

        /// <summary>
        /// Gets an instance of <see cref="GalmeTix"/> class built on the
        /// configured provider, or <see langword="null"/> if none has been set.
        /// </summary>
        public static GalmeTix Current
        {
            get
            {
                // Callers must check for null: Current is null until a provider has been set.
                if (s_locatorProvider == null) return null;
                return new GalmeTix(s_locatorProvider);
            }
        }

        /// <summary>
        /// Sets the <see cref="ServiceProvider"/> instance before calling the
        /// <see cref="Current"/> property. This is generally used for
        /// applications with a startup class.
        /// </summary>
        /// <param name="serviceProvider">The current service provider.</param>
        public static void SetLocatorProvider(ServiceProvider serviceProvider) =>
            s_locatorProvider = serviceProvider;

        /// <summary>
        /// Gets an instance of type <typeparamref name="TService"/>.
        /// </summary>
        /// <typeparam name="TService">The type of service.</typeparam>
        /// <returns>
        /// An instance of type <typeparamref name="TService"/>.
        /// If not found then <see langword="null"/> value
        /// is returned.
        /// </returns>
        public TService GetService<TService>()
            => _currentServiceProvider.GetService<TService>();

        /// <summary>
        /// Gets an scoped instance of the requiered service.
        /// </summary>
        /// <typeparam name="TService">The type of service.</typeparam>
        /// <returns>
        /// An instance of type <typeparamref name="TService"/>.
        /// If not found then <see langword="null"/> value
        /// is returned.
        /// </returns>
        /// <remarks>
        /// This approach creates a new scope and retrieves
        /// the service instance from inside that scope.
        /// </remarks> 
        public TService GetScopedService<TService>()
            => _currentServiceProvider.CreateScope()
                 .ServiceProvider.GetService<TService>();

        /// <summary>
        /// Create a scope to retrieve services scoped.
        /// </summary>
        /// <returns></returns>
        public IServiceScope CreateScope() => 
            _currentServiceProvider.CreateScope();
    }
}
