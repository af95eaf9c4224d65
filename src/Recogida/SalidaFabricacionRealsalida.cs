/*
 * Validates a SalidaFabricacionReal body with nested materials and lots, then converts it to the
 * use case's own model. Data flows top-down: the extension maps each material through
 * material.AModeloDeCasoDeUso, which in turn maps each of its lots through
 * lote.AModeloDeCasoDeUso, and the resulting arrays are passed with the header fields and the
 * caller's id.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.Linq;
using System.Runtime.Serialization;
using System.Text.Json.Serialization;
using Dalrazo.Jsons.Conversores;

namespace Dalrazo.Captura.Api.Controladores.Recogida;

[DataContract(Name = "SalidaFabricacionRealsalida")]
public class SalidaFabricacionRealsalida
{
    [Required]
    public string Empgrupo_cod { get; set; } = null!;
    [Required]
    public string Emp_cod { get; set; } = null!;
    public string? IdExterno { get; set; }
    [JsonConverter(typeof(ConversorDate))]
    public DateTime? Fecha { get; set; }
    [Required]
    public string Gpoftip_cod { get; set; } = null!;
    [Required][JsonRequired]
    public int N_orden { get; set; }
    /// <summary>
    /// Optional; a null list reaches the use case as null and an empty one as an empty array.
    /// </summary>
    public material[]? Materiales { get; set; }

    [DataContract(Name = "SalidaFabricacionRealsalidamaterial")]
    public class material
    {
        public int? N_posic { get; set; }
        public int? N_fase { get; set; }
        [Required]
        public string Gaart_cod { get; set; } = null!;
        public decimal C_uni1 { get; set; }
        public decimal? C_uni2 { get; set; }
        public lote[]? Lotes { get; set; }

        /// <summary>
        /// Null in gives null out, so a null entry in Materiales keeps its slot as null in the
        /// mapped array; Lotes gets the same treatment one level down, e.g. a material with Lotes
        /// null maps to one with null lots.
        /// </summary>
        public static CasosDeUso.Abstracciones.Recogida.ISalidaFabricacionReal.material? AModeloDeCasoDeUso(material? p_valor)
            => p_valor == null
                ? null
                : new(p_valor.N_posic, p_valor.N_fase, p_valor.Gaart_cod, p_valor.C_uni1, p_valor.C_uni2, p_valor.Lotes?.Select((p_valorSub) => lote.AModeloDeCasoDeUso(p_valorSub)).ToArray());

        [DataContract(Name = "SalidaFabricacionRealsalidamateriallote")]
        public class lote
        {
            [Required]
            public string Lote { get; set; } = null!;
            [Required]
            public string Gaubic_cod { get; set; } = null!;
            /// <summary>
            /// Non-nullable like the material's C_uni1 and without Required, so an omitted lot
            /// quantity arrives as 0.
            /// </summary>
            public decimal C_uni1 { get; set; }
            public decimal? C_uni2 { get; set; }

            public static CasosDeUso.Abstracciones.Recogida.ISalidaFabricacionReal.material.lote? AModeloDeCasoDeUso(lote? p_valor)
                => p_valor == null
                    ? null
                    : new(p_valor.Lote, p_valor.Gaubic_cod, p_valor.C_uni1, p_valor.C_uni2);
        }
    }
}

public static class SalidaFabricacionRealExtensiones
{
    public static void Ejecuta(this CasosDeUso.Abstracciones.Recogida.ISalidaFabricacionReal p_casoDeUso, string? p_idDalrazo, SalidaFabricacionRealsalida p_peticion)
        => p_casoDeUso.Ejecuta(p_idDalrazo, p_peticion.Empgrupo_cod, p_peticion.Emp_cod, p_peticion.IdExterno, p_peticion.Fecha, p_peticion.Gpoftip_cod, p_peticion.N_orden, p_peticion.Materiales?.Select((p_peticionSub) => SalidaFabricacionRealsalida.material.AModeloDeCasoDeUso(p_peticionSub)).ToArray());
}
