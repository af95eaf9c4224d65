/*
 * Exposes six authorized GET endpoints for manufacturing orders and, nested under one order, its
 * destinations and phases, each as a list (L) or a single record (F) keyed by route segments.
 * Every public Accion method binds route and query values, returns 400 when model state is
 * invalid, and hands off to a private method of the same name without the prefix; list actions
 * first turn the filtros and orden strings into Condicion and Ordenacion. The private method calls
 * the injected use case's Ejecuta and maps each result through the ModeloDeRespuesta extensions
 * into the response classes that get serialized.
 */
using System.ComponentModel.DataAnnotations;
using System.Linq;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;
using Dalrazo.Api;
using Dalrazo.Api.Atributos;
using Dalrazo.Captura.Api.CasosDeUso.Abstracciones.Ordenes;
using Dalrazo.Filtros;
using Dalrazo.Mvc.Atributos;

namespace Dalrazo.Captura.Api.Controladores.Ordenes
{
    /// <summary>
    /// [ApiController] makes the framework answer 400 on its own when binding or validation fails,
    /// before an action body runs, so the explicit ModelState checks in each action only act when
    /// that automatic response is turned off; it also requires the attribute routes each action
    /// declares.
    /// </summary>
    [ApiController]
    [ExtensionOpenApi("x-apigen-titulo", "Ordenes de fabricación.")]
    public class OrdenesController : ControllerBase
    {
        // Titulo: Recupera una o más Ordenes de Fabricación (L)
        [Authorize()]
        [Route("/ordenes/{empgrupo_cod}/{emp_cod}", Name = "ordenesDameLista")]
        [HttpGet]
        [Produces("application/json", "text/plain", "application/problem+json")]
        [ProducesResponseType(typeof(OrdenesDameListaOkOrden[]), StatusCodes.Status200OK)]
        [ProducesResponseType(typeof(string), StatusCodes.Status400BadRequest)]
        [ValidacionDeModelo()]
        public IActionResult AccionOrdenesDameLista(
            [FromServices] IOrdenesDameLista p_casoDeUso,
            [FromRoute(Name = "empgrupo_cod"), Required] string p_empgrupo_cod,
            [FromRoute(Name = "emp_cod"), Required] string p_emp_cod,
            [FromQuery(Name = "filtros")] string p_filtros,
            [FromQuery(Name = "orden")] string p_orden,
            [FromQuery(Name = "pagina")] int? p_pagina = 1,
            [FromQuery(Name = "elementos"),ElementosLimitados] int? p_elementos = default(int?)
            )
        {
            // Example: ?pagina=abc cannot bind to int?, so ModelState gains an error and the
            // caller gets 400 with the state as body; if pagina is omitted the default 1 applies,
            // and an omitted elementos stays null.
            if (!ModelState.IsValid)
                return BadRequest(ModelState);

            // Raw query strings are turned into filter and sort objects here, so the private
            // method and the use case only ever see parsed Condicion and Ordenacion values.
            // The public action only binds and validates. The work is delegated so the same logic
            // could be reached without HTTP binding.
            return OrdenesDameLista(
                p_empgrupo_cod,
                p_emp_cod,
                Condicion.Crea(p_filtros),
                Ordenacion.Crea(p_orden),
                p_pagina,
                p_elementos,
                p_casoDeUso
                );
        }

        /// <summary>
        /// Passes pagina and elementos through untouched; no paging arithmetic happens in the
        /// controller, so page 2 with elementos null reaches Ejecuta exactly as 2 and null.
        /// </summary>
        private IActionResult OrdenesDameLista(
            string p_empgrupo_cod,
            string p_emp_cod,
            Dalrazo.Filtros.Condicion p_filtros,
            Dalrazo.Filtros.Ordenacion p_orden,
            int? p_pagina,
            int? p_elementos,
            IOrdenesDameLista p_casoDeUso
            )
        {
            // The two route codes and the parsed objects go straight to Ejecuta; the controller
            // adds no filtering or ordering of its own.
            var v_resultado = p_casoDeUso.Ejecuta(
                p_empgrupo_cod,
                p_emp_cod,
                p_filtros,
                p_orden,
                p_pagina,
                p_elementos
                );

            // ToArray enumerates the result inside the action, so any deferred enumeration runs
            // here rather than during serialization, and the body matches the advertised
            // OrdenesDameListaOkOrden[]; an empty result gives 200 with an empty array, while a
            // null result makes Select throw ArgumentNullException.
            return Ok(v_resultado.Select(v_resultado_sub => v_resultado_sub.ModeloDeRespuesta()).ToArray());
        }

        // Titulo: Recupera una Orden de Fabricación (F)
        [Authorize()]
        [Route("/ordenes/{empgrupo_cod}/{emp_cod}/{gpoftip_cod}/{n_orden}", Name = "ordenesDameFicha")]
        [HttpGet]
        [Produces("application/json", "text/plain", "application/problem+json")]
        [ProducesResponseType(typeof(OrdenesDameFichaOkOrden), StatusCodes.Status200OK)]
        [ProducesResponseType(typeof(string), StatusCodes.Status400BadRequest)]
        [ProducesResponseType(StatusCodes.Status404NotFound)]
        [ValidacionDeModelo()]
        public IActionResult AccionOrdenesDameFicha(
            [FromServices] IOrdenesDameFicha p_casoDeUso,
            [FromRoute(Name = "empgrupo_cod"), Required] string p_empgrupo_cod,
            [FromRoute(Name = "emp_cod"), Required] string p_emp_cod,
            [FromRoute(Name = "gpoftip_cod"), Required] string p_gpoftip_cod,
            [FromRoute(Name = "n_orden"), Required] int p_n_orden
            )
        {
            // n_orden is an int route value: /ordenes/G/E/T/abc matches the route, fails binding
            // and returns 400 here.
            if (!ModelState.IsValid)
                return BadRequest(ModelState);

            return OrdenesDameFicha(
                p_empgrupo_cod,
                p_emp_cod,
                p_gpoftip_cod,
                p_n_orden,
                p_casoDeUso
                );
        }

        /// <summary>
        /// Takes the full key of one order: both codes, gpoftip_cod and n_orden, in the order they
        /// appear in the route.
        /// </summary>
        private IActionResult OrdenesDameFicha(
            string p_empgrupo_cod,
            string p_emp_cod,
            string p_gpoftip_cod,
            int p_n_orden,
            IOrdenesDameFicha p_casoDeUso
            )
        {
            // Ejecuta returns one order or null; no other outcome is mapped to a status here, so
            // exceptions from the use case propagate to the framework.
            var v_resultado = p_casoDeUso.Ejecuta(
                p_empgrupo_cod,
                p_emp_cod,
                p_gpoftip_cod,
                p_n_orden
                );

            // A missing order answers the advertised 404.
            return v_resultado == null ? NotFound() : Ok(v_resultado.ModeloDeRespuesta());
        }

        // Titulo: Recupera uno o más Destinos (L)
        [Authorize()]
        [Route("/ordenes/{empgrupo_cod}/{emp_cod}/{gpoftip_cod}/{n_orden}/destinos", Name = "destinosDameLista")]
        [HttpGet]
        [Produces("application/json", "text/plain", "application/problem+json")]
        [ProducesResponseType(typeof(DestinosDameListaOkDestino[]), StatusCodes.Status200OK)]
        [ProducesResponseType(typeof(string), StatusCodes.Status400BadRequest)]
        [ProducesResponseType(StatusCodes.Status404NotFound)]
        [ValidacionDeModelo()]
        public IActionResult AccionDestinosDameLista(
            [FromServices] IDestinosDameLista p_casoDeUso,
            [FromRoute(Name = "empgrupo_cod"), Required] string p_empgrupo_cod,
            [FromRoute(Name = "emp_cod"), Required] string p_emp_cod,
            [FromRoute(Name = "gpoftip_cod"), Required] string p_gpoftip_cod,
            [FromRoute(Name = "n_orden"), Required] int p_n_orden,
            [FromQuery(Name = "filtros")] string p_filtros,
            [FromQuery(Name = "orden")] string p_orden,
            [FromQuery(Name = "pagina")] int? p_pagina = 1,
            [FromQuery(Name = "elementos"),ElementosLimitados] int? p_elementos = default(int?)
            )
        {
            // An unparseable n_orden, pagina or elementos returns 400 here before the use case is
            // touched.
            if (!ModelState.IsValid)
                return BadRequest(ModelState);

            // The order key from the route travels with the parsed filters, so
            // /ordenes/G/E/T/42/destinos?pagina=2 calls the use case with T, 42, page 2 and null
            // elementos.
            return DestinosDameLista(
                p_empgrupo_cod,
                p_emp_cod,
                p_gpoftip_cod,
                p_n_orden,
                Condicion.Crea(p_filtros),
                Ordenacion.Crea(p_orden),
                p_pagina,
                p_elementos,
                p_casoDeUso
                );
        }

        /// <summary>
        /// Mirrors OrdenesDameLista with gpoftip_cod and n_orden added ahead of filters, sort and
        /// paging; every argument is passed positionally and the three string codes share a type,
        /// so swapping two of them would still compile.
        /// </summary>
        private IActionResult DestinosDameLista(
            string p_empgrupo_cod,
            string p_emp_cod,
            string p_gpoftip_cod,
            int p_n_orden,
            Dalrazo.Filtros.Condicion p_filtros,
            Dalrazo.Filtros.Ordenacion p_orden,
            int? p_pagina,
            int? p_elementos,
            IDestinosDameLista p_casoDeUso
            )
        {
            var v_resultado = p_casoDeUso.Ejecuta(
                p_empgrupo_cod,
                p_emp_cod,
                p_gpoftip_cod,
                p_n_orden,
                p_filtros,
                p_orden,
                p_pagina,
                p_elementos
                );

            // Each element is mapped by the overload chosen from its static type; an empty
            // sequence gives 200 with an empty array.
            return Ok(v_resultado.Select(v_resultado_sub => v_resultado_sub.ModeloDeRespuesta()).ToArray());
        }

        // Titulo: Recupera un Destino (F)
        [Authorize()]
        [Route("/ordenes/{empgrupo_cod}/{emp_cod}/{gpoftip_cod}/{n_orden}/destinos/{n_sec}", Name = "destinosDameFicha")]
        [HttpGet]
        [Produces("application/json", "text/plain", "application/problem+json")]
        [ProducesResponseType(typeof(DestinosDameFichaOkDestino), StatusCodes.Status200OK)]
        [ProducesResponseType(typeof(string), StatusCodes.Status400BadRequest)]
        [ProducesResponseType(StatusCodes.Status404NotFound)]
        [ValidacionDeModelo()]
        public IActionResult AccionDestinosDameFicha(
            [FromServices] IDestinosDameFicha p_casoDeUso,
            [FromRoute(Name = "empgrupo_cod"), Required] string p_empgrupo_cod,
            [FromRoute(Name = "emp_cod"), Required] string p_emp_cod,
            [FromRoute(Name = "gpoftip_cod"), Required] string p_gpoftip_cod,
            [FromRoute(Name = "n_orden"), Required] int p_n_orden,
            [FromRoute(Name = "n_sec"), Required] int p_n_sec
            )
        {
            // Example: /ordenes/G/E/T/42/destinos/3 binds n_orden 42 and n_sec 3; a non-numeric
            // n_sec instead leaves an error and returns 400.
            if (!ModelState.IsValid)
                return BadRequest(ModelState);

            return DestinosDameFicha(
                p_empgrupo_cod,
                p_emp_cod,
                p_gpoftip_cod,
                p_n_orden,
                p_n_sec,
                p_casoDeUso
                );
        }

        /// <summary>
        /// Identifies one destination by the order key plus n_sec, all passed on positionally to
        /// Ejecuta.
        /// </summary>
        private IActionResult DestinosDameFicha(
            string p_empgrupo_cod,
            string p_emp_cod,
            string p_gpoftip_cod,
            int p_n_orden,
            int p_n_sec,
            IDestinosDameFicha p_casoDeUso
            )
        {
            // Yields one destination or null; the null test below keeps DeModeloDeCasoDeUso's null
            // branch off this path.
            var v_resultado = p_casoDeUso.Ejecuta(
                p_empgrupo_cod,
                p_emp_cod,
                p_gpoftip_cod,
                p_n_orden,
                p_n_sec
                );

            // A missing destination answers the advertised 404.
            return v_resultado == null ? NotFound() : Ok(v_resultado.ModeloDeRespuesta());
        }

        // Titulo: Recupera uno o más Fases de Ordenes (L)
        [Authorize()]
        [Route("/ordenes/{empgrupo_cod}/{emp_cod}/{gpoftip_cod}/{n_orden}/fases", Name = "fasesDameLista")]
        [HttpGet]
        [Produces("application/json", "text/plain", "application/problem+json")]
        [ProducesResponseType(typeof(FasesDameListaOkFase[]), StatusCodes.Status200OK)]
        [ProducesResponseType(typeof(string), StatusCodes.Status400BadRequest)]
        [ValidacionDeModelo()]
        public IActionResult AccionFasesDameLista(
            [FromServices] IFasesDameLista p_casoDeUso,
            [FromRoute(Name = "empgrupo_cod"), Required] string p_empgrupo_cod,
            [FromRoute(Name = "emp_cod"), Required] string p_emp_cod,
            [FromRoute(Name = "gpoftip_cod"), Required] string p_gpoftip_cod,
            [FromRoute(Name = "n_orden"), Required] int p_n_orden,
            [FromQuery(Name = "filtros")] string p_filtros,
            [FromQuery(Name = "orden")] string p_orden,
            [FromQuery(Name = "pagina")] int? p_pagina = 1,
            [FromQuery(Name = "elementos"),ElementosLimitados] int? p_elementos = default(int?)
            )
        {
            // Binding failures on the route ints or on the paging values end here with 400.
            if (!ModelState.IsValid)
                return BadRequest(ModelState);

            // filtros and orden are plain strings, so they always bind; a malformed value is left
            // to Condicion.Crea or Ordenacion.Crea, not to model validation.
            return FasesDameLista(
                p_empgrupo_cod,
                p_emp_cod,
                p_gpoftip_cod,
                p_n_orden,
                Condicion.Crea(p_filtros),
                Ordenacion.Crea(p_orden),
                p_pagina,
                p_elementos,
                p_casoDeUso
                );
        }

        /// <summary>
        /// Same shape as DestinosDameLista for phases: order key first, then filters, sort and
        /// paging, forwarded without change.
        /// </summary>
        private IActionResult FasesDameLista(
            string p_empgrupo_cod,
            string p_emp_cod,
            string p_gpoftip_cod,
            int p_n_orden,
            Dalrazo.Filtros.Condicion p_filtros,
            Dalrazo.Filtros.Ordenacion p_orden,
            int? p_pagina,
            int? p_elementos,
            IFasesDameLista p_casoDeUso
            )
        {
            var v_resultado = p_casoDeUso.Ejecuta(
                p_empgrupo_cod,
                p_emp_cod,
                p_gpoftip_cod,
                p_n_orden,
                p_filtros,
                p_orden,
                p_pagina,
                p_elementos
                );

            // Materialized with ToArray to match the advertised FasesDameListaOkFase[] body.
            return Ok(v_resultado.Select(v_resultado_sub => v_resultado_sub.ModeloDeRespuesta()).ToArray());
        }

        // Titulo: Recupera una Fase de Orden (F)
        [Authorize()]
        [Route("/ordenes/{empgrupo_cod}/{emp_cod}/{gpoftip_cod}/{n_orden}/fases/{n_fase}", Name = "fasesDameFicha")]
        [HttpGet]
        [Produces("application/json", "text/plain", "application/problem+json")]
        [ProducesResponseType(typeof(FasesDameFichaOkFase), StatusCodes.Status200OK)]
        [ProducesResponseType(typeof(string), StatusCodes.Status400BadRequest)]
        [ValidacionDeModelo()]
        public IActionResult AccionFasesDameFicha(
            [FromServices] IFasesDameFicha p_casoDeUso,
            [FromRoute(Name = "empgrupo_cod"), Required] string p_empgrupo_cod,
            [FromRoute(Name = "emp_cod"), Required] string p_emp_cod,
            [FromRoute(Name = "gpoftip_cod"), Required] string p_gpoftip_cod,
            [FromRoute(Name = "n_orden"), Required] int p_n_orden,
            [FromRoute(Name = "n_fase"), Required] int p_n_fase
            )
        {
            // n_fase joins n_orden as an int route value; either one being non-numeric gives 400
            // here.
            if (!ModelState.IsValid)
                return BadRequest(ModelState);

            return FasesDameFicha(
                p_empgrupo_cod,
                p_emp_cod,
                p_gpoftip_cod,
                p_n_orden,
                p_n_fase,
                p_casoDeUso
                );
        }

        /// <summary>
        /// Looks up one phase by the order key and n_fase.
        /// </summary>
        private IActionResult FasesDameFicha(
            string p_empgrupo_cod,
            string p_emp_cod,
            string p_gpoftip_cod,
            int p_n_orden,
            int p_n_fase,
            IFasesDameFicha p_casoDeUso
            )
        {
            var v_resultado = p_casoDeUso.Ejecuta(
                p_empgrupo_cod,
                p_emp_cod,
                p_gpoftip_cod,
                p_n_orden,
                p_n_fase
                );

            // There is no null branch here: whatever Ejecuta returns goes through
            // ModeloDeRespuesta and out with 200, consistent with this action declaring only 200
            // and 400.
            return Ok(v_resultado.ModeloDeRespuesta());
        }
    }
}
