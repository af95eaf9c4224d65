// Stand-in for the maker's API host, the program that loads Modulo, which can't be had: it creates
// the web application, hands it to the module, signs requests in with a plain key (a stand-in for
// the sign-in service), creates the database schema and runs.
using System;
using System.Data;
using System.IO;
using System.Security.Claims;
using System.Text.Encodings.Web;
using System.Threading.Tasks;
using Dapper;
using Microsoft.AspNetCore.Authentication;
using Microsoft.AspNetCore.Builder;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Logging;
using Microsoft.Extensions.Options;
using Dalrazo.Captura.Api;
using Dalrazo.Inyecciones.Configuraciones;

var v_constructor = WebApplication.CreateBuilder(args);
var v_modulo = new Modulo();
v_modulo.ConfiguraServicios(new ProveedorDeOpcionesDeInyeccion(v_constructor.Services), v_constructor.Configuration, v_constructor.Environment.EnvironmentName);
v_constructor.Services.AddControllers().AddApplicationPart(typeof(Modulo).Assembly);
v_constructor.Services.AddAuthentication(Clave.Esquema).AddScheme<AuthenticationSchemeOptions, Clave>(Clave.Esquema, null);

var v_aplicacion = v_constructor.Build();
using (var v_ambito = v_aplicacion.Services.CreateScope())
    v_ambito.ServiceProvider.GetRequiredService<IDbConnection>().Execute(File.ReadAllText(Path.Combine(AppContext.BaseDirectory, "Esquema.sql")));
v_modulo.ConfiguraAplicacion(new ProveedorDeOpcionesDeConfiguracion(v_aplicacion), v_aplicacion.Environment);
v_aplicacion.UseAuthentication();
v_aplicacion.UseAuthorization();
v_aplicacion.MapControllers();
v_aplicacion.Run();

public partial class Program;

/// <summary>
/// Sign-in stand-in: lets in a request that carries "Authorization: Bearer &lt;Clave&gt;", Clave from
/// the configuration; any other gets 401.
/// </summary>
class Clave(IOptionsMonitor<AuthenticationSchemeOptions> p_opciones, ILoggerFactory p_registro, UrlEncoder p_codificador, IConfiguration p_configuracion)
    : AuthenticationHandler<AuthenticationSchemeOptions>(p_opciones, p_registro, p_codificador)
{
    public const string Esquema = "Clave";

    protected override Task<AuthenticateResult> HandleAuthenticateAsync()
        => Task.FromResult(Request.Headers.Authorization == $"Bearer {p_configuracion["Clave"]}"
            ? AuthenticateResult.Success(new AuthenticationTicket(new ClaimsPrincipal(new ClaimsIdentity(Esquema)), Esquema))
            : AuthenticateResult.NoResult());
}
