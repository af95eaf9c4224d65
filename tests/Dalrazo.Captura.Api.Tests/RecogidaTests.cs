/*
 * Tests the collection endpoints under /integraciones: a test opens an integration with a POST,
 * posts bonos to it, deletes it or delivers it, then checks the bonos and integraciones tables
 * straight through the host's SQLite file. No table is wiped between tests, so each test works on
 * integrations it creates itself through Crea and reads rows only by their ids. Error answers are
 * compared as plain-text bodies.
 */
using System;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Net.Http.Json;
using System.Text;
using System.Text.Json.Nodes;
using System.Threading.Tasks;
using Dapper;
using Xunit;

namespace Dalrazo.Captura.Api.Tests;

public class RecogidaTests(Anfitrion p_anfitrion) : IClassFixture<Anfitrion>
{
    /// <summary>
    /// One time payload serves all four time bonos; it has no fecha, which
    /// Un_bono_sin_fecha_es_de_hoy relies on, and its "B1" is swapped for "B2" when a second bono
    /// is needed.
    /// </summary>
    private const string Tiempo = """{"empgrupo_cod":"01","emp_cod":"001","gpoper_cod":"OP1","idExterno":"B1","horas":2.5,"gpoftip_cod":"OF","n_orden":120,"gpmaq_cod":"TR01"}""";

    private async Task<string> Crea()
    {
        // The integration id is made by the server, so tests take it from the response body; Crea
        // does not check the status code.
        var v_respuesta = await p_anfitrion.Cliente.PostAsJsonAsync("/integraciones", new { IdExterno = "TURNO-1" });
        return (await v_respuesta.Content.ReadFromJsonAsync<JsonNode>())["idDalrazo"].GetValue<string>();
    }

    /// <summary>
    /// Requests are built by hand so that a DELETE can carry a JSON body; a null body sends no
    /// content, as the integra call does.
    /// </summary>
    private Task<HttpResponseMessage> Envia(HttpMethod p_metodo, string p_ruta, string p_cuerpo = null)
        => p_anfitrion.Cliente.SendAsync(new HttpRequestMessage(p_metodo, p_ruta)
        {
            Content = p_cuerpo == null ? null : new StringContent(p_cuerpo, Encoding.UTF8, "application/json")
        });

    /// <summary>
    /// Dapper fills the tuple from the three columns by position, so the SELECT order must match
    /// the tuple.
    /// </summary>
    private (string Tipo, string Id_externo, string Datos)[] Bonos(string p_idDalrazo)
    {
        using var v_conexion = p_anfitrion.Conexion();
        return v_conexion.Query<(string, string, string)>("SELECT tipo, id_externo, datos FROM bonos WHERE id_dalrazo = @p_idDalrazo", new { p_idDalrazo }).ToArray();
    }

    /// <summary>
    /// Gives null when no row matches, which the delete test uses to show the integration row is
    /// gone.
    /// </summary>
    private string Estado(string p_idDalrazo)
    {
        using var v_conexion = p_anfitrion.Conexion();
        return v_conexion.QuerySingleOrDefault<string>("SELECT estado FROM integraciones WHERE id_dalrazo = @p_idDalrazo", new { p_idDalrazo });
    }

    [Fact]
    public async Task IntegracionCrea_abre_una_integracion_pendiente()
    {
        var v_respuesta = await p_anfitrion.Cliente.PostAsJsonAsync("/integraciones", new { IdExterno = "TURNO-1" });
        var v_integracion = await v_respuesta.Content.ReadFromJsonAsync<JsonNode>();

        Assert.Equal(HttpStatusCode.Created, v_respuesta.StatusCode);
        Assert.Equal("P", v_integracion["estado"].GetValue<string>());
        // fecha is today's local date in yyyy-MM-dd form.
        Assert.Equal(DateTime.Today.ToString("yyyy-MM-dd"), v_integracion["fecha"].GetValue<string>());
        Assert.Equal("P", Estado(v_integracion["idDalrazo"].GetValue<string>()));
    }

    /// <summary>
    /// Each row gives the route under the integration, the tipo stored, the body, one field of the
    /// stored datos and its expected text. For consumos and cierres-parciales the expected JSON has
    /// capitalized names and nulls for fields never sent, so datos holds the server's own
    /// serialization of the bono, not the raw body.
    /// </summary>
    [Theory]
    [InlineData("bonos/tiempo-maquina", "tiempoMaquina", Tiempo, "horas", "2.5")]
    [InlineData("bonos/tiempo-maquina-incidencia", "tiempoMaquinaIncidencia", Tiempo, "gpmaq_cod", "TR01")]
    [InlineData("bonos/tiempo-operario", "tiempoOperario", Tiempo, "gpoper_cod", "OP1")]
    [InlineData("bonos/tiempo-operario-incidencia", "tiempoOperarioIncidencia", Tiempo, "n_orden", "120")]
    [InlineData("bonos/pieza", "piezasBuenas", """{"empgrupo_cod":"01","emp_cod":"001","gpoper_cod":"OP1","idExterno":"B1","c_uni1ok":40,"gpoftip_cod":"OF","n_orden":120,"salidaAutomtica":true}""", "c_uni1ok", "40")]
    [InlineData("bonos/pieza-rechazo", "piezasMalas", """{"empgrupo_cod":"01","emp_cod":"001","gpoper_cod":"OP1","idExterno":"B1","c_uni1":2,"gpoftip_cod":"OF","n_orden":120,"gprechcaus_cod":"ROT"}""", "gprechcaus_cod", "ROT")]
    [InlineData("consumos", "salidaFabricacionReal", """{"empgrupo_cod":"01","emp_cod":"001","idExterno":"B1","gpoftip_cod":"OF","n_orden":120,"materiales":[{"gaart_cod":"ALAM","c_uni1":3.2,"lotes":[{"lote":"L1","gaubic_cod":"U1","c_uni1":3.2}]}]}""", "materiales", """[{"N_posic":null,"N_fase":null,"Gaart_cod":"ALAM","C_uni1":3.2,"C_uni2":null,"Lotes":[{"Lote":"L1","Gaubic_cod":"U1","C_uni1":3.2,"C_uni2":null}]}]""")]
    [InlineData("consumos/fin-lote", "regularizacionLotes", """{"idExterno":"B1","gaart_cod":"ALAM","gaalmnom_cod":"ALM1","lote":"L1","c_uni1":0.4}""", "lote", "L1")]
    [InlineData("estados-orden", "cambioEstadoOf", """{"empgrupo_cod":"01","emp_cod":"001","idExterno":"B1","gpoftip_cod":"OF","n_orden":120,"ggestado_cod":"CE"}""", "ggestado_cod", "CE")]
    [InlineData("cierres-parciales", "cierreParcial", """{"empgrupo_cod":"01","emp_cod":"001","idExterno":"B1","c_uni1":40,"gpoftip_cod":"OF","n_orden":120,"lotes":[{"lote":"L9","gaubic_cod":"U2","c_uni1":40}]}""", "lotes", """[{"Lote":"L9","Gaubic_cod":"U2","C_uni1":40,"C_uni2":null}]""")]
    public async Task Un_bono_queda_en_la_integracion(string p_ruta, string p_tipo, string p_cuerpo, string p_campo, string p_valor)
    {
        var v_idDalrazo = await Crea();

        Assert.True((await Envia(HttpMethod.Post, $"/integraciones/{v_idDalrazo}/{p_ruta}", p_cuerpo)).IsSuccessStatusCode);
        var (v_tipo, v_idExterno, v_datos) = Assert.Single(Bonos(v_idDalrazo));
        Assert.Equal((p_tipo, "B1"), (v_tipo, v_idExterno));
        // ToJsonString writes strings with quotes, which Trim removes, and numbers and arrays as
        // JSON, so one string compare covers every case: horas 2.5 becomes "2.5".
        Assert.Equal(p_valor, JsonNode.Parse(v_datos)[p_campo].ToJsonString().Trim('"'));
    }

    [Fact]
    public async Task Un_bono_sin_fecha_es_de_hoy()
    {
        var v_idDalrazo = await Crea();
        await Envia(HttpMethod.Post, $"/integraciones/{v_idDalrazo}/bonos/tiempo-maquina", Tiempo);

        // Only the date part of the stored fecha is compared, so the time the server adds does not
        // matter.
        Assert.Equal(DateTime.Today, JsonNode.Parse(Assert.Single(Bonos(v_idDalrazo)).Datos)["fecha"].GetValue<DateTime>().Date);
    }

    [Fact]
    public async Task IntegracionBorra_borra_la_integracion_con_sus_bonos()
    {
        var v_idDalrazo = await Crea();
        await Envia(HttpMethod.Post, $"/integraciones/{v_idDalrazo}/bonos/tiempo-maquina", Tiempo);

        // With $$ interpolation takes double braces, so the JSON braces stay literal. A successful
        // delete answers 201 Created.
        var v_respuesta = await Envia(HttpMethod.Delete, "/integraciones", $$"""{"idDalrazo":"{{v_idDalrazo}}"}""");

        Assert.Equal(HttpStatusCode.Created, v_respuesta.StatusCode);
        Assert.Null(Estado(v_idDalrazo));
        Assert.Empty(Bonos(v_idDalrazo));
    }

    [Fact]
    public async Task IntegracionBorra_con_IdExternoUnico_borra_solo_ese_bono()
    {
        var v_idDalrazo = await Crea();
        var v_otra = await Crea();
        await Envia(HttpMethod.Post, $"/integraciones/{v_idDalrazo}/bonos/tiempo-maquina", Tiempo);
        await Envia(HttpMethod.Post, $"/integraciones/{v_idDalrazo}/bonos/tiempo-operario", Tiempo.Replace("B1", "B2"));
        await Envia(HttpMethod.Post, $"/integraciones/{v_otra}/bonos/tiempo-maquina", Tiempo);

        // With idExternoUnico B1, only bono B1 of this integration goes; B2 stays, the other
        // integration's own B1 stays, and the integration itself stays pending.
        await Envia(HttpMethod.Delete, "/integraciones", $$"""{"idDalrazo":"{{v_idDalrazo}}","idExternoUnico":"B1"}""");

        Assert.Equal("B2", Assert.Single(Bonos(v_idDalrazo)).Id_externo);
        Assert.Single(Bonos(v_otra));
        Assert.Equal("P", Estado(v_idDalrazo));
    }

    /// <summary>
    /// An empty body names no identifier at all; an idExternoGeneral that matches nothing is
    /// refused with its own message.
    /// </summary>
    [Theory]
    [InlineData("{}", "Indique IdDalrazo, IdExternoGeneral o IdExternoUnico.")]
    [InlineData("""{"idExternoGeneral":"NO-EXISTE"}""", "No hay nada que borrar.")]
    public async Task IntegracionBorra_sin_nada_que_borrar_da_400(string p_cuerpo, string p_mensaje)
    {
        var v_respuesta = await Envia(HttpMethod.Delete, "/integraciones", p_cuerpo);

        Assert.Equal(HttpStatusCode.BadRequest, v_respuesta.StatusCode);
        Assert.Equal(p_mensaje, await v_respuesta.Content.ReadAsStringAsync());
    }

    [Fact]
    public async Task Integra_entrega_la_integracion_y_no_admite_mas_bonos()
    {
        var v_idDalrazo = await Crea();

        // integra moves estado from P to I; after that a new bono is refused with 400, the message
        // names the integration and nothing is stored.
        Assert.Equal(HttpStatusCode.Created, (await Envia(HttpMethod.Post, $"/integraciones/{v_idDalrazo}/integra")).StatusCode);
        Assert.Equal("I", Estado(v_idDalrazo));
        var v_respuesta = await Envia(HttpMethod.Post, $"/integraciones/{v_idDalrazo}/bonos/tiempo-maquina", Tiempo);
        Assert.Equal(HttpStatusCode.BadRequest, v_respuesta.StatusCode);
        Assert.Contains(v_idDalrazo, await v_respuesta.Content.ReadAsStringAsync());
        Assert.Empty(Bonos(v_idDalrazo));
    }

    [Fact]
    public async Task Un_bono_de_una_integracion_que_no_existe_da_400()
    {
        // An unknown integration gives 400, not 404, with a message naming the id sent.
        var v_respuesta = await Envia(HttpMethod.Post, "/integraciones/NO-EXISTE/bonos/pieza-rechazo", Tiempo);

        Assert.Equal(HttpStatusCode.BadRequest, v_respuesta.StatusCode);
        Assert.Equal("La integración NO-EXISTE no existe.", await v_respuesta.Content.ReadAsStringAsync());
    }

    [Fact]
    public async Task Un_bono_sin_un_campo_obligatorio_da_400()
    {
        var v_idDalrazo = await Crea();

        // Dropping empgrupo_cod leaves out a required field, so the request fails with 400 and no
        // bono is stored.
        var v_respuesta = await Envia(HttpMethod.Post, $"/integraciones/{v_idDalrazo}/bonos/tiempo-maquina", Tiempo.Replace("\"empgrupo_cod\":\"01\",", ""));

        Assert.Equal(HttpStatusCode.BadRequest, v_respuesta.StatusCode);
        Assert.Empty(Bonos(v_idDalrazo));
    }
}
