using System.ComponentModel.DataAnnotations;
using System.Linq;
using System.Runtime.Serialization;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;
using Dalrazo.Api.Atributos;
using Dalrazo.Captura.Api.CasosDeUso.Abstracciones.Recogida;
using Dalrazo.Mvc.Atributos;
using Microsoft.AspNetCore.Authorization;

namespace Dalrazo.Captura.Api.Controladores.Recogida
{
    [ApiController]
    [ExtensionOpenApi("x-apigen-titulo", "Recogida")]
    public class RecogidaController : ControllerBase
    {
        [Authorize]
        [Route("/integraciones", Name = "integracionCrea")]
        [HttpPost]
        [Consumes("application/json")]
        [Produces("application/json", "text/plain", "application/problem+json")]
        [ProducesResponseType(StatusCodes.Status201Created, Type = typeof(IntegracionCreaCreadointegracion))]
        [ProducesResponseType(StatusCodes.Status400BadRequest, Type = typeof(string))]
        [ValidacionDeModelo]
        public IActionResult AccionIntegracionCrea(
            [FromServices] IIntegracionCrea p_casoDeUso,
            [FromBody][Required] IntegracionCreaintegraciones p_peticion)
        {
            if (!ModelState.IsValid) return BadRequest(ModelState);
            return IntegracionCrea(p_peticion, p_casoDeUso);
        }

        IActionResult IntegracionCrea(IntegracionCreaintegraciones p_peticion, IIntegracionCrea p_casoDeUso)
        {
            return StatusCode(StatusCodes.Status201Created, p_casoDeUso.Ejecuta(p_peticion).ModeloDeRespuesta());
        }

        [Authorize]
        [Route("/integraciones", Name = "integracionBorra")]
        [HttpDelete]
        [Consumes("application/json")]
        [Produces("text/plain", "application/problem+json")]
        [ProducesResponseType(StatusCodes.Status201Created)]
        [ProducesResponseType(StatusCodes.Status400BadRequest, Type = typeof(string))]
        [ValidacionDeModelo]
        public IActionResult AccionIntegracionBorra(
            [FromServices] IIntegracionBorra p_casoDeUso,
            [FromBody][Required] IntegracionBorraintegraciones p_peticion)
        {
            if (!ModelState.IsValid) return BadRequest(ModelState);
            return IntegracionBorra(p_peticion, p_casoDeUso);
        }

        IActionResult IntegracionBorra(IntegracionBorraintegraciones p_peticion, IIntegracionBorra p_casoDeUso)
        {
            try
            {
                p_casoDeUso.Ejecuta(p_peticion);
                return StatusCode(StatusCodes.Status201Created);
            }
            catch (System.Exception excepcion)
            {
                return StatusCode(StatusCodes.Status400BadRequest, excepcion.Message);
            }
        }

        [Authorize]
        [Route("/integraciones/{idDalrazo}/bonos/tiempo-maquina", Name = "tiempoMaquina")]
        [HttpPost]
        [Consumes("application/json")]
        [Produces("text/plain", "application/problem+json")]
        [ProducesResponseType(StatusCodes.Status201Created)]
        [ProducesResponseType(StatusCodes.Status400BadRequest, Type = typeof(string))]
        [ValidacionDeModelo]
        public IActionResult AccionTiempoMaquina(
            [FromServices] ITiempoMaquina p_casoDeUso,
            [FromRoute(Name = "idDalrazo")][Required] string p_idDalrazo,
            [FromBody][Required] TiempoMaquinabono p_peticion)
        {
            if (!ModelState.IsValid) return BadRequest(ModelState);
            return TiempoMaquina(p_idDalrazo, p_peticion, p_casoDeUso);
        }

        IActionResult TiempoMaquina(string p_idDalrazo, TiempoMaquinabono p_peticion, ITiempoMaquina p_casoDeUso)
        {
            try
            {
                p_casoDeUso.Ejecuta(p_idDalrazo, p_peticion);
                return StatusCode(StatusCodes.Status201Created);
            }
            catch (System.Exception excepcion)
            {
                return StatusCode(StatusCodes.Status400BadRequest, excepcion.Message);
            }
        }

        [Authorize]
        [Route("/integraciones/{idDalrazo}/bonos/tiempo-maquina-incidencia", Name = "tiempoMaquinaIncidencia")]
        [HttpPost]
        [Consumes("application/json")]
        [Produces("text/plain", "application/problem+json")]
        [ProducesResponseType(StatusCodes.Status201Created)]
        [ProducesResponseType(StatusCodes.Status400BadRequest, Type = typeof(string))]
        [ValidacionDeModelo]
        public IActionResult AccionTiempoMaquinaIncidencia(
            [FromServices] ITiempoMaquinaIncidencia p_casoDeUso,
            [FromRoute(Name = "idDalrazo")][Required] string p_idDalrazo,
            [FromBody][Required] TiempoMaquinaIncidenciabono p_peticion)
        {
            if (!ModelState.IsValid) return BadRequest(ModelState);
            return TiempoMaquinaIncidencia(p_idDalrazo, p_peticion, p_casoDeUso);
        }

        IActionResult TiempoMaquinaIncidencia(string p_idDalrazo, TiempoMaquinaIncidenciabono p_peticion, ITiempoMaquinaIncidencia p_casoDeUso)
        {
            try
            {
                p_casoDeUso.Ejecuta(p_idDalrazo, p_peticion);
                return StatusCode(StatusCodes.Status201Created);
            }
            catch (System.Exception excepcion)
            {
                return StatusCode(StatusCodes.Status400BadRequest, excepcion.Message);
            }
        }

        [Authorize]
        [Route("/integraciones/{idDalrazo}/bonos/tiempo-operario", Name = "tiempoOperario")]
        [HttpPost]
        [Consumes("application/json")]
        [Produces("text/plain", "application/problem+json")]
        [ProducesResponseType(StatusCodes.Status201Created)]
        [ProducesResponseType(StatusCodes.Status400BadRequest, Type = typeof(string))]
        [ValidacionDeModelo]
        public IActionResult AccionTiempoOperario(
            [FromServices] ITiempoOperario p_casoDeUso,
            [FromRoute(Name = "idDalrazo")][Required] string p_idDalrazo,
            [FromBody][Required] TiempoOperariobono p_peticion)
        {
            if (!ModelState.IsValid) return BadRequest(ModelState);
            return TiempoOperario(p_idDalrazo, p_peticion, p_casoDeUso);
        }

        IActionResult TiempoOperario(string p_idDalrazo, TiempoOperariobono p_peticion, ITiempoOperario p_casoDeUso)
        {
            try
            {
                p_casoDeUso.Ejecuta(p_idDalrazo, p_peticion);
                return StatusCode(StatusCodes.Status201Created);
            }
            catch (System.Exception excepcion)
            {
                return StatusCode(StatusCodes.Status400BadRequest, excepcion.Message);
            }
        }

        [Authorize]
        [Route("/integraciones/{idDalrazo}/bonos/tiempo-operario-incidencia", Name = "tiempoOperarioIncidencia")]
        [HttpPost]
        [Consumes("application/json")]
        [Produces("text/plain", "application/problem+json")]
        [ProducesResponseType(StatusCodes.Status201Created)]
        [ProducesResponseType(StatusCodes.Status400BadRequest, Type = typeof(string))]
        [ValidacionDeModelo]
        public IActionResult AccionTiempoOperarioIncidencia(
            [FromServices] ITiempoOperarioIncidencia p_casoDeUso,
            [FromRoute(Name = "idDalrazo")][Required] string p_idDalrazo,
            [FromBody][Required] TiempoOperarioIncidenciabono p_peticion)
        {
            if (!ModelState.IsValid) return BadRequest(ModelState);
            return TiempoOperarioIncidencia(p_idDalrazo, p_peticion, p_casoDeUso);
        }

        IActionResult TiempoOperarioIncidencia(string p_idDalrazo, TiempoOperarioIncidenciabono p_peticion, ITiempoOperarioIncidencia p_casoDeUso)
        {
            try
            {
                p_casoDeUso.Ejecuta(p_idDalrazo, p_peticion);
                return StatusCode(StatusCodes.Status201Created);
            }
            catch (System.Exception excepcion)
            {
                return StatusCode(StatusCodes.Status400BadRequest, excepcion.Message);
            }
        }

        [Authorize]
        [Route("/integraciones/{idDalrazo}/bonos/pieza", Name = "piezasBuenas")]
        [HttpPost]
        [Consumes("application/json")]
        [Produces("text/plain", "application/problem+json")]
        [ProducesResponseType(StatusCodes.Status201Created)]
        [ProducesResponseType(StatusCodes.Status400BadRequest, Type = typeof(string))]
        [ValidacionDeModelo]
        public IActionResult AccionPiezasBuenas(
            [FromServices] IPiezasBuenas p_casoDeUso,
            [FromRoute(Name = "idDalrazo")][Required] string p_idDalrazo,
            [FromBody][Required] PiezasBuenasbono p_peticion)
        {
            if (!ModelState.IsValid) return BadRequest(ModelState);
            return PiezasBuenas(p_idDalrazo, p_peticion, p_casoDeUso);
        }

        IActionResult PiezasBuenas(string p_idDalrazo, PiezasBuenasbono p_peticion, IPiezasBuenas p_casoDeUso)
        {
            try
            {
                p_casoDeUso.Ejecuta(p_idDalrazo, p_peticion);
                return StatusCode(StatusCodes.Status201Created);
            }
            catch (System.Exception excepcion)
            {
                return StatusCode(StatusCodes.Status400BadRequest, excepcion.Message);
            }
        }

        [Authorize]
        [Route("/integraciones/{idDalrazo}/bonos/pieza-rechazo", Name = "piezasMalas")]
        [HttpPost]
        [Consumes("application/json")]
        [Produces("text/plain", "application/problem+json")]
        [ProducesResponseType(StatusCodes.Status201Created)]
        [ProducesResponseType(StatusCodes.Status400BadRequest, Type = typeof(string))]
        [ValidacionDeModelo]
        public IActionResult AccionPiezasMalas(
            [FromServices] IPiezasMalas p_casoDeUso,
            [FromRoute(Name = "idDalrazo")][Required] string p_idDalrazo,
            [FromBody][Required] PiezasMalasbono p_peticion)
        {
            if (!ModelState.IsValid) return BadRequest(ModelState);
            return PiezasMalas(p_idDalrazo, p_peticion, p_casoDeUso);
        }

        IActionResult PiezasMalas(string p_idDalrazo, PiezasMalasbono p_peticion, IPiezasMalas p_casoDeUso)
        {
            try
            {
                p_casoDeUso.Ejecuta(p_idDalrazo, p_peticion);
                return StatusCode(StatusCodes.Status201Created);
            }
            catch (System.Exception excepcion)
            {
                return StatusCode(StatusCodes.Status400BadRequest, excepcion.Message);
            }
        }

        [Authorize]
        [Route("/integraciones/{idDalrazo}/consumos", Name = "salidaFabricacionReal")]
        [HttpPost]
        [Consumes("application/json")]
        [Produces("text/plain", "application/problem+json")]
        [ProducesResponseType(StatusCodes.Status201Created)]
        [ProducesResponseType(StatusCodes.Status400BadRequest, Type = typeof(string))]
        [ValidacionDeModelo]
        public IActionResult AccionSalidaFabricacionReal(
            [FromServices] ISalidaFabricacionReal p_casoDeUso,
            [FromRoute(Name = "idDalrazo")][Required] string p_idDalrazo,
            [FromBody][Required] SalidaFabricacionRealsalida p_peticion)
        {
            if (!ModelState.IsValid) return BadRequest(ModelState);
            return SalidaFabricacionReal(p_idDalrazo, p_peticion, p_casoDeUso);
        }

        IActionResult SalidaFabricacionReal(string p_idDalrazo, SalidaFabricacionRealsalida p_peticion, ISalidaFabricacionReal p_casoDeUso)
        {
            p_casoDeUso.Ejecuta(p_idDalrazo, p_peticion);
            return StatusCode(StatusCodes.Status201Created);
        }

        [Authorize]
        [Route("/integraciones/{idDalrazo}/consumos/fin-lote", Name = "regularizacionLotes")]
        [HttpPost]
        [Consumes("application/json")]
        [Produces("text/plain", "application/problem+json")]
        [ProducesResponseType(StatusCodes.Status201Created)]
        [ProducesResponseType(StatusCodes.Status400BadRequest, Type = typeof(string))]
        [ValidacionDeModelo]
        public IActionResult AccionRegularizacionLotes(
            [FromServices] IRegularizacionLotes p_casoDeUso,
            [FromRoute(Name = "idDalrazo")][Required] string p_idDalrazo,
            [FromBody][Required] RegularizacionLotesregularizaLote p_peticion)
        {
            if (!ModelState.IsValid) return BadRequest(ModelState);
            return RegularizacionLotes(p_idDalrazo, p_peticion, p_casoDeUso);
        }

        IActionResult RegularizacionLotes(string p_idDalrazo, RegularizacionLotesregularizaLote p_peticion, IRegularizacionLotes p_casoDeUso)
        {
            try
            {
                p_casoDeUso.Ejecuta(p_idDalrazo, p_peticion);
                return StatusCode(StatusCodes.Status201Created);
            }
            catch (System.Exception excepcion)
            {
                return StatusCode(StatusCodes.Status400BadRequest, excepcion.Message);
            }
        }

        [Authorize]
        [Route("/integraciones/{idDalrazo}/estados-orden", Name = "cambioEstadoOf")]
        [HttpPost]
        [Consumes("application/json")]
        [Produces("text/plain", "application/problem+json")]
        [ProducesResponseType(StatusCodes.Status201Created)]
        [ProducesResponseType(StatusCodes.Status400BadRequest, Type = typeof(string))]
        [ValidacionDeModelo]
        public IActionResult AccionCambioEstadoOf(
            [FromServices] ICambioEstadoOf p_casoDeUso,
            [FromRoute(Name = "idDalrazo")][Required] string p_idDalrazo,
            [FromBody][Required] CambioEstadoOfcambioEstado p_peticion)
        {
            if (!ModelState.IsValid) return BadRequest(ModelState);
            return CambioEstadoOf(p_idDalrazo, p_peticion, p_casoDeUso);
        }

        IActionResult CambioEstadoOf(string p_idDalrazo, CambioEstadoOfcambioEstado p_peticion, ICambioEstadoOf p_casoDeUso)
        {
            p_casoDeUso.Ejecuta(p_idDalrazo, p_peticion);
            return StatusCode(StatusCodes.Status201Created);
        }

        [Authorize]
        [Route("/integraciones/{idDalrazo}/cierres-parciales", Name = "cierreParcial")]
        [HttpPost]
        [Consumes("application/json")]
        [Produces("text/plain", "application/problem+json")]
        [ProducesResponseType(StatusCodes.Status201Created)]
        [ProducesResponseType(StatusCodes.Status400BadRequest, Type = typeof(string))]
        [ValidacionDeModelo]
        public IActionResult AccionCierreParcial(
            [FromServices] ICierreParcial p_casoDeUso,
            [FromRoute(Name = "idDalrazo")][Required] string p_idDalrazo,
            [FromBody][Required] CierreParcialcierre p_peticion)
        {
            if (!ModelState.IsValid) return BadRequest(ModelState);
            return CierreParcial(p_idDalrazo, p_peticion, p_casoDeUso);
        }

        IActionResult CierreParcial(string p_idDalrazo, CierreParcialcierre p_peticion, ICierreParcial p_casoDeUso)
        {
            try
            {
                p_casoDeUso.Ejecuta(p_idDalrazo, p_peticion);
                return StatusCode(StatusCodes.Status201Created);
            }
            catch (System.Exception excepcion)
            {
                return StatusCode(StatusCodes.Status400BadRequest, excepcion.Message);
            }
        }

        [Authorize]
        [Route("/integraciones/{idDalrazo}/integra", Name = "integra")]
        [HttpPost]
        [Produces("text/plain", "application/problem+json")]
        [ProducesResponseType(StatusCodes.Status201Created)]
        [ProducesResponseType(StatusCodes.Status400BadRequest, Type = typeof(string))]
        [ValidacionDeModelo]
        public IActionResult AccionIntegra(
            [FromServices] IIntegra p_casoDeUso,
            [FromRoute(Name = "idDalrazo")][Required] string p_idDalrazo)
        {
            if (!ModelState.IsValid) return BadRequest(ModelState);
            return Integra(p_idDalrazo, p_casoDeUso);
        }

        IActionResult Integra(string p_idDalrazo, IIntegra p_casoDeUso)
        {
            p_casoDeUso.Ejecuta(p_idDalrazo);
            return StatusCode(StatusCodes.Status201Created);
        }
    }

    [DataContract(Name = "CambioEstadoOfcambioEstado")]
    public class CambioEstadoOfcambioEstado
    {
        [Required]
        public string Empgrupo_cod { get; set; }

        [Required]
        public string Emp_cod { get; set; }

        public string IdExterno { get; set; }

        [Required]
        public string Gpoftip_cod { get; set; }

        [Required][System.Text.Json.Serialization.JsonRequired]
        public int N_orden { get; set; }

        [Required]
        public string Ggestado_cod { get; set; }
    }

    public static class CambioEstadoOfExtensiones
    {
        public static void Ejecuta(this ICambioEstadoOf p_casoDeUso, string p_idDalrazo, CambioEstadoOfcambioEstado p_peticion)
        {
            p_casoDeUso.Ejecuta(p_idDalrazo, p_peticion.Empgrupo_cod, p_peticion.Emp_cod, p_peticion.IdExterno, p_peticion.Gpoftip_cod, p_peticion.N_orden, p_peticion.Ggestado_cod);
        }
    }

    [DataContract(Name = "CierreParcialcierre")]
    public class CierreParcialcierre
    {
        [Required]
        public string Empgrupo_cod { get; set; }

        [Required]
        public string Emp_cod { get; set; }

        public string IdExterno { get; set; }

        [System.Text.Json.Serialization.JsonConverter(typeof(Dalrazo.Jsons.Conversores.ConversorDate))]
        public System.DateTime? Fecha { get; set; }

        [Required]
        public decimal C_uni1 { get; set; }

        public decimal? C_uni2 { get; set; }

        [Required]
        public string Gpoftip_cod { get; set; }

        [Required][System.Text.Json.Serialization.JsonRequired]
        public int N_orden { get; set; }

        public string Gaart_cod { get; set; }

        public lote[] Lotes { get; set; }

        [DataContract(Name = "CierreParcialcierrelote")]
        public class lote
        {
            [Required]
            public string Lote { get; set; }

            [Required]
            public string Gaubic_cod { get; set; }

            public decimal C_uni1 { get; set; }

            public decimal? C_uni2 { get; set; }

            public static ICierreParcial.lote AModeloDeCasoDeUso(lote p_valor)
            {
                return p_valor == null ? null : new ICierreParcial.lote(p_valor.Lote, p_valor.Gaubic_cod, p_valor.C_uni1, p_valor.C_uni2);
            }
        }
    }

    public static class CierreParcialExtensiones
    {
        public static void Ejecuta(this ICierreParcial p_casoDeUso, string p_idDalrazo, CierreParcialcierre p_peticion)
        {
            ICierreParcial.lote[] lote = null;
            if (p_peticion.Lotes != null)
            {
                lote = p_peticion.Lotes.Select((p_peticionSub) => CierreParcialcierre.lote.AModeloDeCasoDeUso(p_peticionSub)).ToArray();
            }
            p_casoDeUso.Ejecuta(p_idDalrazo, p_peticion.Empgrupo_cod, p_peticion.Emp_cod, p_peticion.IdExterno, p_peticion.Fecha, p_peticion.C_uni1, p_peticion.C_uni2, p_peticion.Gpoftip_cod, p_peticion.N_orden, p_peticion.Gaart_cod, lote);
        }
    }
}
