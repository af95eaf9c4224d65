// Stand-in for the maker's dependency-injection library (Dalrazo.Inyecciones), which can't be had:
// the module contract that the API host loads, and the option carriers it hands the module.
using Microsoft.AspNetCore.Builder;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Hosting;
using Dalrazo.Inyecciones.Configuraciones;

namespace Dalrazo.Inyecciones.Modelos
{
    /// <summary>
    /// A module the host loads: it registers its services, then configures the built application.
    /// </summary>
    public interface IModulo
    {
        void ConfiguraServicios(ProveedorDeOpcionesDeInyeccion p_opciones, IConfiguration p_configuracion, string p_entorno);

        void ConfiguraAplicacion(ProveedorDeOpcionesDeConfiguracion p_opciones, IHostEnvironment p_entorno);
    }
}

namespace Dalrazo.Inyecciones.Configuraciones
{
    /// <summary>
    /// Carries the service collection a module registers into.
    /// </summary>
    public class ProveedorDeOpcionesDeInyeccion(IServiceCollection p_servicios)
    {
        public IServiceCollection Servicios { get; } = p_servicios;
    }

    /// <summary>
    /// Carries the built application a module configures.
    /// </summary>
    public class ProveedorDeOpcionesDeConfiguracion(WebApplication p_aplicacion)
    {
        public WebApplication Aplicacion { get; } = p_aplicacion;
    }
}
