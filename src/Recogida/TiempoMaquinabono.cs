/*
 * Validates a TiempoMaquina bono body and hands it with the caller's id to the ITiempoMaquina use
 * case. JsonRequired on N_orden is enforced by the deserializer, while the Required strings are
 * checked by model validation.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.Runtime.Serialization;
using System.Text.Json.Serialization;
using Dalrazo.Jsons.Conversores;

namespace Dalrazo.Captura.Api.Controladores.Recogida;

[DataContract(Name = "TiempoMaquinabono")]
public class TiempoMaquinabono
{
    /// <summary>
    /// Required rejects both null and an empty string, so once validation passes none of these
    /// codes is null or empty despite the null! initializer.
    /// </summary>
    [Required]
    public string Empgrupo_cod { get; set; } = null!;
    [Required]
    public string Emp_cod { get; set; } = null!;
    [Required]
    public string Gpoper_cod { get; set; } = null!;
    public string? IdExterno { get; set; }
    [JsonConverter(typeof(ConversorDate))]
    public DateTime? Fecha { get; set; }
    public DateTime? HoraInicio { get; set; }
    public DateTime? HoraFin { get; set; }
    /// <summary>
    /// Horas is required in name only: as a non-nullable decimal it is never null, so an omitted
    /// value becomes 0.
    /// </summary>
    [Required]
    public decimal Horas { get; set; }
    public string? Gphoratip_cod { get; set; }
    public string? Gptrabtip_cod { get; set; }
    [Required]
    public string Gpoftip_cod { get; set; } = null!;
    /// <summary>
    /// JsonRequired rejects a body that omits the order number, which Required alone lets through as 0.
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

public static class TiempoMaquinaExtensiones
{
    /// <summary>
    /// p_idDalrazo comes from outside the body and goes first; the remaining values follow the use
    /// case's parameter order exactly.
    /// </summary>
    public static void Ejecuta(this CasosDeUso.Abstracciones.Recogida.ITiempoMaquina p_casoDeUso, string? p_idDalrazo, TiempoMaquinabono p_peticion)
        => p_casoDeUso.Ejecuta(p_idDalrazo, p_peticion.Empgrupo_cod, p_peticion.Emp_cod, p_peticion.Gpoper_cod, p_peticion.IdExterno, p_peticion.Fecha, p_peticion.HoraInicio, p_peticion.HoraFin, p_peticion.Horas, p_peticion.Gphoratip_cod, p_peticion.Gptrabtip_cod, p_peticion.Gpoftip_cod, p_peticion.N_orden, p_peticion.N_fase, p_peticion.Gpsecc_cod, p_peticion.Gpmaqgrupo_cod, p_peticion.Gpmaq_cod, p_peticion.Obser, p_peticion.Turno);
}
