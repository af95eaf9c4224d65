/*
 * Carries the three optional identifiers of a delete request and hands them straight to the
 * IIntegracionBorra use case; each of them may arrive null and is passed on unchanged.
 */
using System.Runtime.Serialization;

namespace Dalrazo.Captura.Api.Controladores.Recogida;

[DataContract(Name = "IntegracionBorraintegraciones")]
public class IntegracionBorraintegraciones
{
    public string? IdDalrazo { get; set; }
    public string? IdExternoGeneral { get; set; }
    public string? IdExternoUnico { get; set; }
}

public static class IntegracionBorraExtensiones
{
    public static void Ejecuta(this CasosDeUso.Abstracciones.Recogida.IIntegracionBorra p_casoDeUso, IntegracionBorraintegraciones p_peticion)
        => p_casoDeUso.Ejecuta(p_peticion.IdDalrazo, p_peticion.IdExternoGeneral, p_peticion.IdExternoUnico);
}
