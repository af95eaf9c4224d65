using System;
using System.Data;
using Dapper;
using Dalrazo.Captura.Api.CasosDeUso.Abstracciones.Recogida;
using Dalrazo.CasosDeUso.Excepciones;

namespace Dalrazo.Captura.Api.CasosDeUso.Recogida;

/// <summary>
/// Integrations: created pending (P), handed to the ERP as integrated (I), or deleted with their
/// records. The ERP's own processing of an integrated integration's records is not done here.
/// </summary>
public class Integraciones(IDbConnection p_conexion) : IIntegracionCrea, IIntegracionBorra, IIntegra
{
    /// <summary>
    /// The integrations, or records, that IdDalrazo and IdExternoGeneral select, where given.
    /// </summary>
    private const string Seleccion = "(@p_idDalrazo IS NULL OR id_dalrazo = @p_idDalrazo)"
        + " AND (@p_idExternoGeneral IS NULL OR id_dalrazo IN (SELECT id_dalrazo FROM integraciones WHERE id_externo = @p_idExternoGeneral))";

    public IIntegracionCrea.integracion Ejecuta(string p_idExterno)
    {
        var v_integracion = new IIntegracionCrea.integracion(Guid.NewGuid().ToString(), "P", DateTime.Now, null);
        p_conexion.Execute(
            "INSERT INTO integraciones (id_dalrazo, id_externo, estado, fecha, obser) VALUES (@IdDalrazo, @p_idExterno, @Estado, @Fecha, @Obser)",
            new { v_integracion.IdDalrazo, p_idExterno, v_integracion.Estado, v_integracion.Fecha, v_integracion.Obser });
        return v_integracion;
    }

    /// <summary>
    /// With p_idExternoUnico, deletes the records it names; without it, the selected integrations
    /// with their records.
    /// </summary>
    public void Ejecuta(string p_idDalrazo, string p_idExternoGeneral, string p_idExternoUnico)
    {
        if (p_idDalrazo == null && p_idExternoGeneral == null && p_idExternoUnico == null)
            throw new ParametrosIncorrectosException("Indique IdDalrazo, IdExternoGeneral o IdExternoUnico.");
        var v_sql = p_idExternoUnico != null
            ? $"DELETE FROM bonos WHERE id_externo = @p_idExternoUnico AND {Seleccion}"
            : $"DELETE FROM bonos WHERE {Seleccion}; DELETE FROM integraciones WHERE {Seleccion}";
        if (p_conexion.Execute(v_sql, new { p_idDalrazo, p_idExternoGeneral, p_idExternoUnico }) == 0)
            throw new ParametrosIncorrectosException("No hay nada que borrar.");
    }

    void IIntegra.Ejecuta(string p_idDalrazo)
    {
        CompruebaPendiente(p_conexion, p_idDalrazo);
        p_conexion.Execute("UPDATE integraciones SET estado = @Estado WHERE id_dalrazo = @p_idDalrazo", new { p_idDalrazo, Estado = "I" });
    }

    /// <summary>
    /// Records are added to, and integration is asked of, pending integrations only.
    /// </summary>
    internal static void CompruebaPendiente(IDbConnection p_conexion, string p_idDalrazo)
    {
        var v_estado = p_conexion.QuerySingleOrDefault<string>("SELECT estado FROM integraciones WHERE id_dalrazo = @p_idDalrazo", new { p_idDalrazo });
        if (v_estado != "P")
            throw new ParametrosIncorrectosException(v_estado == null
                ? $"La integración {p_idDalrazo} no existe."
                : $"La integración {p_idDalrazo} no está pendiente (estado {v_estado}).");
    }
}
