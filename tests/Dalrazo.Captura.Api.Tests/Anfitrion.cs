/*
 * Runs the API in memory with its Captura connection string pointed at a temporary SQLite file
 * named with a new Guid, so each Anfitrion has a database of its own. Tests seed and read that
 * same file through Conexion and Ejecuta. Dispose stops the host, then clears the SQLite pools so
 * no pooled connection still holds the file when it is deleted.
 */
using System;
using System.IO;
using System.Net.Http;
using System.Net.Http.Headers;
using Dapper;
using Microsoft.AspNetCore.Hosting;
using Microsoft.AspNetCore.Mvc.Testing;
using Microsoft.Data.Sqlite;

namespace Dalrazo.Captura.Api.Tests;

/// <summary>
/// The host on a fresh SQLite file of its own, with a client that carries the key.
/// </summary>
public class Anfitrion : WebApplicationFactory<Program>
{
    private readonly string _fichero = Path.Combine(Path.GetTempPath(), $"captura-{Guid.NewGuid()}.db");

    public HttpClient Cliente { get; }

    public Anfitrion()
    {
        // Creating the client starts the host, which runs ConfigureWebHost; _fichero is already
        // set because field initializers run before the constructor body.
        Cliente = CreateClient();
        Cliente.DefaultRequestHeaders.Authorization = new AuthenticationHeaderValue("Bearer", "clave-de-captura");
    }

    public SqliteConnection Conexion() => new($"Data Source={_fichero}");

    public void Ejecuta(string p_sql, object p_parametros = null)
    {
        using var v_conexion = Conexion();
        v_conexion.Execute(p_sql, p_parametros);
    }

    protected override void ConfigureWebHost(IWebHostBuilder p_constructor)
        => p_constructor.UseSetting("ConnectionStrings:Captura", $"Data Source={_fichero}");

    protected override void Dispose(bool p_liberando)
    {
        base.Dispose(p_liberando);
        SqliteConnection.ClearAllPools();
        File.Delete(_fichero);
    }
}
