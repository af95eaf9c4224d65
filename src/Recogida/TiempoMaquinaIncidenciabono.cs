/*
 * Validates a TiempoMaquinaIncidencia bono body and forwards it, preceded by the caller's id, to
 * the ITiempoMaquinaIncidencia use case. Its fields and argument list match TiempoMaquinabono,
 * TiempoOperariobono and TiempoOperarioIncidenciabono field for field; only the target use case
 * differs.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.Runtime.Serialization;
using System.Text.Json.Serialization;
using Dalrazo.Jsons.Conversores;

namespace Dalrazo.Captura.Api.Controladores.Recogida;

[DataContract(Name = "TiempoMaquinaIncidenciabono")]
public class TiempoMaquinaIncidenciabono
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
    /// HoraInicio and HoraFin carry no ConversorDate attribute, unlike Fecha, and nothing here
    /// checks them against Horas or against each other.
    /// </summary>
    public DateTime? HoraInicio { get; set; }
    public DateTime? HoraFin { get; set; }
    /// <summary>
    /// Required never fails on a non-nullable decimal: an omitted Horas arrives as 0 and is
    /// forwarded.
    /// </summary>
    [Required]
    public decimal Horas { get; set; }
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
}

public static class TiempoMaquinaIncidenciaExtensiones
{
    /// <summary>
    /// Nineteen positional arguments; the order must track the use case's signature, since many
    /// neighbouring parameters are strings.
    /// </summary>
    public static void Ejecuta(this CasosDeUso.Abstracciones.Recogida.ITiempoMaquinaIncidencia p_casoDeUso, string? p_idDalrazo, TiempoMaquinaIncidenciabono p_peticion)
        => p_casoDeUso.Ejecuta(p_idDalrazo, p_peticion.Empgrupo_cod, p_peticion.Emp_cod, p_peticion.Gpoper_cod, p_peticion.IdExterno, p_peticion.Fecha, p_peticion.HoraInicio, p_peticion.HoraFin, p_peticion.Horas, p_peticion.Gphoratip_cod, p_peticion.Gptrabtip_cod, p_peticion.Gpoftip_cod, p_peticion.N_orden, p_peticion.N_fase, p_peticion.Gpsecc_cod, p_peticion.Gpmaqgrupo_cod, p_peticion.Gpmaq_cod, p_peticion.Obser, p_peticion.Turno);
}
