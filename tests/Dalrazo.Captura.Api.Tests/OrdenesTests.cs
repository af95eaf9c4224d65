/*
 * Checks the read endpoints for ordenes and their nested destinos and fases against rows seeded
 * straight into the host's database. xUnit shares one Anfitrion across this class but builds a new
 * OrdenesTests for each test, so the constructor wipes and reseeds the three tables before every
 * test. Each test GETs JSON and compares fields to the seed: list filtering, sorting and paging,
 * single records, the nested lists, and 404 and 400 answers.
 */
using System.Linq;
using System.Net;
using System.Net.Http.Json;
using System.Text.Json.Nodes;
using System.Threading.Tasks;
using Xunit;

namespace Dalrazo.Captura.Api.Tests;

public class OrdenesTests : IClassFixture<Anfitrion>
{
    private readonly Anfitrion _anfitrion;

    public OrdenesTests(Anfitrion p_anfitrion)
    {
        _anfitrion = p_anfitrion;
        // Deleting first means each test sees exactly the rows seeded below, whatever an earlier
        // test did.
        _anfitrion.Ejecuta("DELETE FROM ordenes; DELETE FROM destinos; DELETE FROM fases");
        // Orders 9, 10, 100 and 200 are in group 01, company 001; order 300 is in group 02, so
        // lists under /ordenes/01/001 leave it out. Order 200 has no f_lanzam and a different
        // ggestado_cod.
        _anfitrion.Ejecuta(@"INSERT INTO ordenes (empgrupo_cod, emp_cod, gpoftip_cod, n_orden, gaart_cod, gaalmnom_cod, c_afabric, f_lanzam, hist_sn, ggestado_cod)
            VALUES ('01', '001', 'OF', 9, 'ART9', 'A1', 5, '2026-03-01', 'N', 'LA'),
                   ('01', '001', 'OF', 10, 'ART10', 'A1', 12.5, '2026-03-02', 'S', 'LA'),
                   ('01', '001', 'OF', 100, 'ART100', 'A1', 1, '2026-03-03', 'N', 'LA'),
                   ('01', '001', 'OF', 200, 'ART200', 'A1', 1, NULL, 'N', 'CE'),
                   ('02', '001', 'OF', 300, 'ART300', 'A1', 1, NULL, 'N', 'LA')");
        // Order 10 gets destinos 1 and 2, and destino 2 points at order OF 100; order 100 has only
        // destino 1.
        _anfitrion.Ejecuta(@"INSERT INTO destinos (empgrupo_cod, emp_cod, of_gpoftip_cod, of_n_orden, n_sec, ggclipr_ped, n_pedido, c_ped, gpoftip_cod, n_orden)
            VALUES ('01', '001', 'OF', 10, 1, 430, 77, 3.5, NULL, NULL),
                   ('01', '001', 'OF', 10, 2, 431, NULL, NULL, 'OF', 100),
                   ('01', '001', 'OF', 100, 1, 432, NULL, NULL, NULL, NULL)");
        // Order 10 has phases 10 and 20, and only phase 20 has asubcontr_sn 'S'.
        _anfitrion.Ejecuta(@"INSERT INTO fases (empgrupo_cod, emp_cod, gpoftip_cod, n_orden, n_fase, asubcontr_sn, gpsecc_cod, t_maquina, f_prevfin)
            VALUES ('01', '001', 'OF', 10, 10, 'N', 'MEC', 1.25, '2026-04-01'),
                   ('01', '001', 'OF', 10, 20, 'S', 'PIN', NULL, NULL),
                   ('01', '001', 'OF', 100, 10, 'N', 'MEC', NULL, NULL)");
    }

    private Task<JsonNode> Lee(string p_ruta) => _anfitrion.Cliente.GetFromJsonAsync<JsonNode>(p_ruta);

    [Fact]
    public async Task OrdenesDameLista_filtra_ordena_y_pagina()
    {
        // Trace: ggestado_cod=LA with n_orden>=10 keeps 10 and 100 (9 is too low, 200 has another
        // state, 300 is in group 02). Sorted by n_orden at one per page, page 2 holds only order
        // 100, so pages count from 1.
        var v_ordenes = (await Lee("/ordenes/01/001?filtros=ggestado_cod=LA;n_orden>=10&orden=n_orden&pagina=2&elementos=1")).AsArray();

        Assert.Equal("ART100", Assert.Single(v_ordenes)["gaart_cod"].GetValue<string>());
        // A leading '-' sorts descending: 100, 10 and 9 come by falling f_lanzam, and 200, with a
        // null date, ends up last.
        var v_todas = (await Lee("/ordenes/01/001?orden=-f_lanzam,n_orden")).AsArray();
        Assert.Equal(new[] { 100, 10, 9, 200 }, v_todas.Select(p_orden => p_orden["n_orden"].GetValue<int>()));
    }

    [Fact]
    public async Task OrdenesDameFicha_devuelve_la_orden()
    {
        var v_orden = await Lee("/ordenes/01/001/OF/10");

        Assert.Equal("ART10", v_orden["gaart_cod"].GetValue<string>());
        // c_afabric comes back as the exact decimal, and f_lanzam as a bare date string with no
        // time part.
        Assert.Equal(12.5m, v_orden["c_afabric"].GetValue<decimal>());
        Assert.Equal("2026-03-02", v_orden["f_lanzam"].GetValue<string>());
        Assert.Equal("S", v_orden["hist_sn"].GetValue<string>());
    }

    [Fact]
    public async Task DestinosDameLista_devuelve_los_destinos_de_la_orden()
    {
        // Sorted by -n_sec, destino 2 comes first, and its n_orden is the order it points at.
        var v_destinos = (await Lee("/ordenes/01/001/OF/10/destinos?orden=-n_sec")).AsArray();

        Assert.Equal(new[] { 2, 1 }, v_destinos.Select(p_destino => p_destino["n_sec"].GetValue<int>()));
        Assert.Equal(100, v_destinos[0]["n_orden"].GetValue<int>());
    }

    [Fact]
    public async Task DestinosDameFicha_devuelve_el_destino()
    {
        var v_destino = await Lee("/ordenes/01/001/OF/10/destinos/1");

        Assert.Equal(430, v_destino["ggclipr_ped"].GetValue<int>());
        Assert.Equal(77, v_destino["n_pedido"].GetValue<int>());
        Assert.Equal(3.5m, v_destino["c_ped"].GetValue<decimal>());
    }

    [Fact]
    public async Task FasesDameLista_devuelve_las_fases_de_la_orden()
    {
        // Filters also work on the nested lists: only phase 20 matches.
        var v_fases = (await Lee("/ordenes/01/001/OF/10/fases?filtros=asubcontr_sn=S")).AsArray();

        Assert.Equal("PIN", Assert.Single(v_fases)["gpsecc_cod"].GetValue<string>());
    }

    [Fact]
    public async Task FasesDameFicha_devuelve_la_fase()
    {
        var v_fase = await Lee("/ordenes/01/001/OF/10/fases/10");

        Assert.Equal(1.25m, v_fase["t_maquina"].GetValue<decimal>());
        Assert.Equal("2026-04-01", v_fase["f_prevfin"].GetValue<string>());
    }

    /// <summary>
    /// Order 11 doesn't exist; order 10 exists only in group 01; order 10 has no destino 3; destino
    /// 2 belongs to order 10, not 100, so destinos are looked up within the order in the path.
    /// </summary>
    [Theory]
    [InlineData("/ordenes/01/001/OF/11")]
    [InlineData("/ordenes/02/001/OF/10")]
    [InlineData("/ordenes/01/001/OF/10/destinos/3")]
    [InlineData("/ordenes/01/001/OF/100/destinos/2")]
    public async Task Una_orden_o_un_destino_que_no_existe_da_404(string p_ruta)
    {
        Assert.Equal(HttpStatusCode.NotFound, (await _anfitrion.Cliente.GetAsync(p_ruta)).StatusCode);
    }

    /// <summary>
    /// The allowed range for elementos is 1 to 1000; 0 and 1001 fall just outside it.
    /// </summary>
    [Theory]
    [InlineData(0)]
    [InlineData(1001)]
    public async Task Elementos_fuera_de_1_a_1000_da_400(int p_elementos)
    {
        Assert.Equal(HttpStatusCode.BadRequest, (await _anfitrion.Cliente.GetAsync($"/ordenes/01/001?elementos={p_elementos}")).StatusCode);
    }
}
