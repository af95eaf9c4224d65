/*
 * Reads a create request holding one external identifier and passes it to the IIntegracionCrea use
 * case, returning that use case's integracion result as is.
 */
using System.Runtime.Serialization;

namespace Dalrazo.Captura.Api.Controladores.Recogida;

[DataContract(Name = "IntegracionCreaintegraciones")]
public class IntegracionCreaintegraciones
{
    public string IdExterno { get; set; } = null!;
}

public static class IntegracionCreaExtensiones
{
    public static CasosDeUso.Abstracciones.Recogida.IIntegracionCrea.integracion Ejecuta(this CasosDeUso.Abstracciones.Recogida.IIntegracionCrea p_casoDeUso, IntegracionCreaintegraciones p_peticion)
        => p_casoDeUso.Ejecuta(p_peticion.IdExterno);
}
