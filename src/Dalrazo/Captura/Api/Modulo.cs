using System.Data;
using Microsoft.Data.Sqlite;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Hosting;
using Dalrazo.Captura.Api.CasosDeUso.Abstracciones.Ordenes;
using Dalrazo.Captura.Api.CasosDeUso.Abstracciones.Recogida;
using Dalrazo.Captura.Api.CasosDeUso.Ordenes;
using Dalrazo.Captura.Api.CasosDeUso.Recogida;
using Dalrazo.Inyecciones.Configuraciones;
using Dalrazo.Inyecciones.Modelos;

namespace Dalrazo.Captura.Api
{
    /// <summary>
    /// Módulo de Inyección
    /// </summary>
    public class Modulo : IModulo
    {
        /// <inheritdoc cref="IModulo.ConfiguraServicios(ProveedorDeOpcionesDeInyeccion, IConfiguration, string)" />
        public void ConfiguraServicios(ProveedorDeOpcionesDeInyeccion p_opciones, IConfiguration p_configuracion, string p_entorno)
        {
            p_opciones.Servicios.AddScoped<IDbConnection>(_ => new SqliteConnection(p_configuracion.GetConnectionString("Captura")));
            p_opciones.Servicios.AddScoped<IOrdenesDameLista, OrdenesDame>();
            p_opciones.Servicios.AddScoped<IOrdenesDameFicha, OrdenesDame>();
            p_opciones.Servicios.AddScoped<IDestinosDameLista, DestinosDame>();
            p_opciones.Servicios.AddScoped<IDestinosDameFicha, DestinosDame>();
            p_opciones.Servicios.AddScoped<IFasesDameLista, FasesDame>();
            p_opciones.Servicios.AddScoped<IFasesDameFicha, FasesDame>();
            p_opciones.Servicios.AddScoped<IIntegracionCrea, Integraciones>();
            p_opciones.Servicios.AddScoped<IIntegracionBorra, Integraciones>();
            p_opciones.Servicios.AddScoped<IIntegra, Integraciones>();
            p_opciones.Servicios.AddScoped<ITiempoMaquina, TiempoMaquina>();
            p_opciones.Servicios.AddScoped<ITiempoMaquinaIncidencia, TiempoMaquinaIncidencia>();
            p_opciones.Servicios.AddScoped<ITiempoOperario, TiempoOperario>();
            p_opciones.Servicios.AddScoped<ITiempoOperarioIncidencia, TiempoOperarioIncidencia>();
            p_opciones.Servicios.AddScoped<IPiezasBuenas, PiezasBuenas>();
            p_opciones.Servicios.AddScoped<IPiezasMalas, PiezasMalas>();
            p_opciones.Servicios.AddScoped<ISalidaFabricacionReal, SalidaFabricacionReal>();
            p_opciones.Servicios.AddScoped<IRegularizacionLotes, RegularizacionLotes>();
            p_opciones.Servicios.AddScoped<ICambioEstadoOf, CambioEstadoOf>();
            p_opciones.Servicios.AddScoped<ICierreParcial, CierreParcial>();
        }

        /// <inheritdoc cref="IModulo.ConfiguraAplicacion(ProveedorDeOpcionesDeConfiguracion, IHostEnvironment)" />
        public void ConfiguraAplicacion(ProveedorDeOpcionesDeConfiguracion p_opciones, IHostEnvironment p_entorno)
        {
        }
    }
}
