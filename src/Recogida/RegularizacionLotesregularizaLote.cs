/*
 * Validates a RegularizacionLotes body and forwards it with the caller's id to the
 * IRegularizacionLotes use case. Only Gaart_cod, Gaalmnom_cod and Lote are required; Empgrupo_cod,
 * IdExterno, Fecha, the quantities and Gaubic_cod may all be null.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.Runtime.Serialization;
using System.Text.Json.Serialization;
using Dalrazo.Jsons.Conversores;

namespace Dalrazo.Captura.Api.Controladores.Recogida;

[DataContract(Name = "RegularizacionLotesregularizaLote")]
public class RegularizacionLotesregularizaLote
{
    public string? Empgrupo_cod { get; set; }
    public string? IdExterno { get; set; }
    [JsonConverter(typeof(ConversorDate))]
    public DateTime? Fecha { get; set; }
    [Required]
    public string Gaart_cod { get; set; } = null!;
    [Required]
    public string Gaalmnom_cod { get; set; } = null!;
    public decimal? C_uni1 { get; set; }
    public decimal? C_uni2 { get; set; }
    [Required]
    public string Lote { get; set; } = null!;
    public string? Gaubic_cod { get; set; }
}

public static class RegularizacionLotesExtensiones
{
    /// <summary>
    /// Unlike the bono requests there is no Emp_cod; null C_uni1 and C_uni2 reach the use case as
    /// null, not 0.
    /// </summary>
    public static void Ejecuta(this CasosDeUso.Abstracciones.Recogida.IRegularizacionLotes p_casoDeUso, string? p_idDalrazo, RegularizacionLotesregularizaLote p_peticion)
        => p_casoDeUso.Ejecuta(p_idDalrazo, p_peticion.Empgrupo_cod, p_peticion.IdExterno, p_peticion.Fecha, p_peticion.Gaart_cod, p_peticion.Gaalmnom_cod, p_peticion.C_uni1, p_peticion.C_uni2, p_peticion.Lote, p_peticion.Gaubic_cod);
}
