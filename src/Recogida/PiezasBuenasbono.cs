/*
 * Validates a PiezasBuenas bono body and forwards it to the IPiezasBuenas use case. Model
 * validation checks the Required fields, while JsonRequired on N_orden makes the deserializer
 * itself reject a body without it. The extension then spreads the body, plus an id supplied
 * separately by the caller, into positional arguments.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.Runtime.Serialization;
using System.Text.Json.Serialization;
using Dalrazo.Jsons.Conversores;

namespace Dalrazo.Captura.Api.Controladores.Recogida;

[DataContract(Name = "PiezasBuenasbono")]
public class PiezasBuenasbono
{
    [Required]
    public string Empgrupo_cod { get; set; } = null!;
    [Required]
    public string Emp_cod { get; set; } = null!;
    [Required]
    public string Gpoper_cod { get; set; } = null!;
    public string? IdExterno { get; set; }
    [JsonConverter(typeof(ConversorDate))]
    public DateTime? Fecha { get; set; }
    /// <summary>
    /// Required never fails on a non-nullable decimal, so an omitted C_uni1ok arrives as 0 instead
    /// of being rejected.
    /// </summary>
    [Required]
    public decimal C_uni1ok { get; set; }
    public decimal? C_uni2ok { get; set; }
    public string? Gphoratip_cod { get; set; }
    public string? Gptrabtip_cod { get; set; }
    [Required]
    public string Gpoftip_cod { get; set; } = null!;
    /// <summary>
    /// JsonRequired rejects a body that omits N_orden, which Required alone lets through as 0.
    /// </summary>
    [Required][JsonRequired]
    public int N_orden { get; set; }
    public int? N_fase { get; set; }
    public string? Gpsecc_cod { get; set; }
    public string? Gpmaqgrupo_cod { get; set; }
    public string? Gpmaq_cod { get; set; }
    public string? Obser { get; set; }
    public string? Turno { get; set; }
    public bool? SalidaAutomtica { get; set; }
}

public static class PiezasBuenasExtensiones
{
    /// <summary>
    /// Arguments follow the use case's parameter order; many are strings, so a swap still compiles
    /// and routes values to the wrong parameter. A null p_peticion throws NullReferenceException on
    /// the first property read.
    /// </summary>
    public static void Ejecuta(this CasosDeUso.Abstracciones.Recogida.IPiezasBuenas p_casoDeUso, string? p_idDalrazo, PiezasBuenasbono p_peticion)
        => p_casoDeUso.Ejecuta(p_idDalrazo, p_peticion.Empgrupo_cod, p_peticion.Emp_cod, p_peticion.Gpoper_cod, p_peticion.IdExterno, p_peticion.Fecha, p_peticion.C_uni1ok, p_peticion.C_uni2ok, p_peticion.Gphoratip_cod, p_peticion.Gptrabtip_cod, p_peticion.Gpoftip_cod, p_peticion.N_orden, p_peticion.N_fase, p_peticion.Gpsecc_cod, p_peticion.Gpmaqgrupo_cod, p_peticion.Gpmaq_cod, p_peticion.Obser, p_peticion.Turno, p_peticion.SalidaAutomtica);
}
