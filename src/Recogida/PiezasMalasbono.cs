/*
 * Validates a PiezasMalas bono body and forwards it, with the caller's id placed first, to the
 * IPiezasMalas use case. It shares the PiezasBuenasbono layout and adds Gpderivtip_cod,
 * Gprechcaus_cod, Gaart_cod, Gaalmnom_cod, Lote and Gaubic_cod, all optional and passed through as
 * read.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.Runtime.Serialization;
using System.Text.Json.Serialization;
using Dalrazo.Jsons.Conversores;

namespace Dalrazo.Captura.Api.Controladores.Recogida;

[DataContract(Name = "PiezasMalasbono")]
public class PiezasMalasbono
{
    /// <summary>
    /// Required rejects null and, by default, an empty string, so each code marked this way needs
    /// some text to pass validation.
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
    /// <summary>
    /// C_uni1 carries no Required attribute at all; an omitted value becomes 0 and passes
    /// validation, exactly like an explicit 0.
    /// </summary>
    public decimal C_uni1 { get; set; }
    public decimal? C_uni2 { get; set; }
    public string? Gphoratip_cod { get; set; }
    public string? Gptrabtip_cod { get; set; }
    [Required]
    public string Gpoftip_cod { get; set; } = null!;
    /// <summary>
    /// Required on a non-nullable int never fails; JsonRequired rejects a body that omits the order number.
    /// </summary>
    [Required][JsonRequired]
    public int N_orden { get; set; }
    public int? N_fase { get; set; }
    public string? Gpsecc_cod { get; set; }
    public string? Gpmaqgrupo_cod { get; set; }
    public string? Gpmaq_cod { get; set; }
    public string? Obser { get; set; }
    public string? Gpderivtip_cod { get; set; }
    public string? Gprechcaus_cod { get; set; }
    public string? Gaart_cod { get; set; }
    public string? Gaalmnom_cod { get; set; }
    public string? Lote { get; set; }
    public string? Gaubic_cod { get; set; }
    public string? Turno { get; set; }
}

public static class PiezasMalasExtensiones
{
    /// <summary>
    /// Twenty-four arguments in the use case's positional order; since most are strings, a
    /// reordering compiles yet sends values to the wrong parameters.
    /// </summary>
    public static void Ejecuta(this CasosDeUso.Abstracciones.Recogida.IPiezasMalas p_casoDeUso, string? p_idDalrazo, PiezasMalasbono p_peticion)
        => p_casoDeUso.Ejecuta(p_idDalrazo, p_peticion.Empgrupo_cod, p_peticion.Emp_cod, p_peticion.Gpoper_cod, p_peticion.IdExterno, p_peticion.Fecha, p_peticion.C_uni1, p_peticion.C_uni2, p_peticion.Gphoratip_cod, p_peticion.Gptrabtip_cod, p_peticion.Gpoftip_cod, p_peticion.N_orden, p_peticion.N_fase, p_peticion.Gpsecc_cod, p_peticion.Gpmaqgrupo_cod, p_peticion.Gpmaq_cod, p_peticion.Obser, p_peticion.Gpderivtip_cod, p_peticion.Gprechcaus_cod, p_peticion.Gaart_cod, p_peticion.Gaalmnom_cod, p_peticion.Lote, p_peticion.Gaubic_cod, p_peticion.Turno);
}
