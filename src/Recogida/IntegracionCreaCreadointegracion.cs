/*
 * Builds the response body for a create call from the use case's integracion result.
 * DeModeloDeCasoDeUso copies its four values through the constructor, and the ModeloDeRespuesta
 * extension lets callers write result.ModeloDeRespuesta() to get the same copy.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.Runtime.Serialization;
using System.Text.Json.Serialization;
using Dalrazo.Jsons.Conversores;

namespace Dalrazo.Captura.Api.Controladores.Recogida;

[DataContract(Name = "IntegracionCreaCreadointegracion")]
public class IntegracionCreaCreadointegracion
{
    [Required]
    public string IdDalrazo { get; init; }
    public string? Estado { get; init; }
    /// <summary>
    /// Only Fecha names ConversorDate, so the JSON form of this date is set by that converter and
    /// not by the serializer's default handling.
    /// </summary>
    [JsonConverter(typeof(ConversorDate))]
    public DateTime Fecha { get; init; }
    public string? Obser { get; init; }

    public IntegracionCreaCreadointegracion(string p_idDalrazo, string? p_estado, DateTime p_fecha, string? p_obser)
    {
        IdDalrazo = p_idDalrazo;
        Estado = p_estado;
        Fecha = p_fecha;
        Obser = p_obser;
    }

    /// <summary>
    /// A null input gives a null response.
    /// </summary>
    public static IntegracionCreaCreadointegracion? DeModeloDeCasoDeUso(CasosDeUso.Abstracciones.Recogida.IIntegracionCrea.integracion p_valor)
        => p_valor == null ? null : new(p_valor.IdDalrazo, p_valor.Estado, p_valor.Fecha, p_valor.Obser);
}

public static class Extensiones
{
    public static IntegracionCreaCreadointegracion? ModeloDeRespuesta(this CasosDeUso.Abstracciones.Recogida.IIntegracionCrea.integracion p_valor)
        => IntegracionCreaCreadointegracion.DeModeloDeCasoDeUso(p_valor);
}
