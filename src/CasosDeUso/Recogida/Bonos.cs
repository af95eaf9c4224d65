/*
 * Stores shop-floor records. Each use-case class fixes a kind string, packs its arguments into an
 * anonymous object and calls Anota. Anota first asks Integraciones.CompruebaPendiente whether the
 * integration is pending, and only then inserts one bonos row. The arguments become a JSON object
 * keyed by the parameter names without p_, and a null fecha is replaced by today's date before
 * storing.
 */
using System;
using System.Data;
using System.Text.Json;
using Dapper;
using Dalrazo.Captura.Api.CasosDeUso.Abstracciones.Recogida;

namespace Dalrazo.Captura.Api.CasosDeUso.Recogida;

/// <summary>
/// A shop-floor record of a pending integration: a row in bonos of kind p_tipo, with every value
/// the use case received as JSON. A null fecha becomes today.
/// </summary>
public abstract class Bono(IDbConnection p_conexion, string p_tipo)
{
    /// <summary>
    /// Created once and shared by every record class; the naming policy applies to every property
    /// name written, nested ones included.
    /// </summary>
    private static readonly JsonSerializerOptions Opciones = new() { PropertyNamingPolicy = new SinPrefijo() };

    /// <summary>
    /// p_datos is typed object, so System.Text.Json serializes it by its runtime type and writes
    /// every public property of the anonymous object.
    /// </summary>
    protected void Anota(string p_idDalrazo, string p_idExterno, object p_datos)
    {
        // Throws ParametrosIncorrectosException when the integration does not exist or is not in
        // state P, before anything is written.
        Integraciones.CompruebaPendiente(p_conexion, p_idDalrazo);
        // id_externo gets its own column besides its copy inside datos; IIntegracionBorra's
        // p_idExternoUnico deletes single records by matching that column.
        p_conexion.Execute(
            "INSERT INTO bonos (id_dalrazo, tipo, id_externo, datos) VALUES (@p_idDalrazo, @p_tipo, @p_idExterno, @v_datos)",
            new { p_idDalrazo, p_tipo, p_idExterno, v_datos = JsonSerializer.Serialize(p_datos, Opciones) });
    }

    /// <summary>
    /// The values are handed on under their parameters' names: p_n_orden is written as n_orden.
    /// </summary>
    private class SinPrefijo : JsonNamingPolicy
    {
        /// <summary>
        /// p_n_orden becomes n_orden and p_horaInicio becomes horaInicio; a name without the
        /// prefix, such as N_posic in a nested material, is written unchanged.
        /// </summary>
        public override string ConvertName(string p_nombre) => p_nombre.StartsWith("p_") ? p_nombre[2..] : p_nombre;
    }
}

/// <summary>
/// Machine or operator time, or an incidence of either: the same values, of the route's kind.
/// </summary>
public abstract class Tiempo(IDbConnection p_conexion, string p_tipo) : Bono(p_conexion, p_tipo)
{
    /// <summary>
    /// A null p_fecha becomes DateTime.Today, the local date at 00:00; p_horaInicio and p_horaFin
    /// get no default and may be stored as null.
    /// </summary>
    public void Ejecuta(string p_idDalrazo, string p_empgrupo_cod, string p_emp_cod, string p_gpoper_cod, string p_idExterno, DateTime? p_fecha, DateTime? p_horaInicio, DateTime? p_horaFin, decimal p_horas, string p_gphoratip_cod, string p_gptrabtip_cod, string p_gpoftip_cod, int p_n_orden, int? p_n_fase, string p_gpsecc_cod, string p_gpmaqgrupo_cod, string p_gpmaq_cod, string p_obser, string p_turno)
        => Anota(p_idDalrazo, p_idExterno, new { p_empgrupo_cod, p_emp_cod, p_gpoper_cod, p_idExterno, p_fecha = p_fecha ?? DateTime.Today, p_horaInicio, p_horaFin, p_horas, p_gphoratip_cod, p_gptrabtip_cod, p_gpoftip_cod, p_n_orden, p_n_fase, p_gpsecc_cod, p_gpmaqgrupo_cod, p_gpmaq_cod, p_obser, p_turno });
}

/// <summary>
/// This class and the three below differ only in the kind string they store; all behaviour comes
/// from Tiempo.
/// </summary>
public class TiempoMaquina(IDbConnection p_conexion) : Tiempo(p_conexion, "tiempoMaquina"), ITiempoMaquina;

public class TiempoMaquinaIncidencia(IDbConnection p_conexion) : Tiempo(p_conexion, "tiempoMaquinaIncidencia"), ITiempoMaquinaIncidencia;

public class TiempoOperario(IDbConnection p_conexion) : Tiempo(p_conexion, "tiempoOperario"), ITiempoOperario;

public class TiempoOperarioIncidencia(IDbConnection p_conexion) : Tiempo(p_conexion, "tiempoOperarioIncidencia"), ITiempoOperarioIncidencia;

public class PiezasBuenas(IDbConnection p_conexion) : Bono(p_conexion, "piezasBuenas"), IPiezasBuenas
{
    /// <summary>
    /// A null p_c_uni2ok or p_salidaAutomtica is written as JSON null, since Opciones sets no rule
    /// to ignore nulls.
    /// </summary>
    public void Ejecuta(string p_idDalrazo, string p_empgrupo_cod, string p_emp_cod, string p_gpoper_cod, string p_idExterno, DateTime? p_fecha, decimal p_c_uni1ok, decimal? p_c_uni2ok, string p_gphoratip_cod, string p_gptrabtip_cod, string p_gpoftip_cod, int p_n_orden, int? p_n_fase, string p_gpsecc_cod, string p_gpmaqgrupo_cod, string p_gpmaq_cod, string p_obser, string p_turno, bool? p_salidaAutomtica)
        => Anota(p_idDalrazo, p_idExterno, new { p_empgrupo_cod, p_emp_cod, p_gpoper_cod, p_idExterno, p_fecha = p_fecha ?? DateTime.Today, p_c_uni1ok, p_c_uni2ok, p_gphoratip_cod, p_gptrabtip_cod, p_gpoftip_cod, p_n_orden, p_n_fase, p_gpsecc_cod, p_gpmaqgrupo_cod, p_gpmaq_cod, p_obser, p_turno, p_salidaAutomtica });
}

public class PiezasMalas(IDbConnection p_conexion) : Bono(p_conexion, "piezasMalas"), IPiezasMalas
{
    /// <summary>
    /// Stores the quantity together with the derivation, cause, article, store, lot and location
    /// codes exactly as received.
    /// </summary>
    public void Ejecuta(string p_idDalrazo, string p_empgrupo_cod, string p_emp_cod, string p_gpoper_cod, string p_idExterno, DateTime? p_fecha, decimal p_c_uni1, decimal? p_c_uni2, string p_gphoratip_cod, string p_gptrabtip_cod, string p_gpoftip_cod, int p_n_orden, int? p_n_fase, string p_gpsecc_cod, string p_gpmaqgrupo_cod, string p_gpmaq_cod, string p_obser, string p_gpderivtip_cod, string p_gprechcaus_cod, string p_gaart_cod, string p_gaalmnom_cod, string p_lote, string p_gaubic_cod, string p_turno)
        => Anota(p_idDalrazo, p_idExterno, new { p_empgrupo_cod, p_emp_cod, p_gpoper_cod, p_idExterno, p_fecha = p_fecha ?? DateTime.Today, p_c_uni1, p_c_uni2, p_gphoratip_cod, p_gptrabtip_cod, p_gpoftip_cod, p_n_orden, p_n_fase, p_gpsecc_cod, p_gpmaqgrupo_cod, p_gpmaq_cod, p_obser, p_gpderivtip_cod, p_gprechcaus_cod, p_gaart_cod, p_gaalmnom_cod, p_lote, p_gaubic_cod, p_turno });
}

public class SalidaFabricacionReal(IDbConnection p_conexion) : Bono(p_conexion, "salidaFabricacionReal"), ISalidaFabricacionReal
{
    /// <summary>
    /// p_materiales is serialized whole, with each material's Lotes array nested inside it.
    /// </summary>
    public void Ejecuta(string p_idDalrazo, string p_empgrupo_cod, string p_emp_cod, string p_idExterno, DateTime? p_fecha, string p_gpoftip_cod, int p_n_orden, ISalidaFabricacionReal.material[] p_materiales)
        => Anota(p_idDalrazo, p_idExterno, new { p_empgrupo_cod, p_emp_cod, p_idExterno, p_fecha = p_fecha ?? DateTime.Today, p_gpoftip_cod, p_n_orden, p_materiales });
}

public class RegularizacionLotes(IDbConnection p_conexion) : Bono(p_conexion, "regularizacionLotes"), IRegularizacionLotes
{
    /// <summary>
    /// No emp_cod is passed, so the stored JSON has no emp_cod key.
    /// </summary>
    public void Ejecuta(string p_idDalrazo, string p_empgrupo_cod, string p_idExterno, DateTime? p_fecha, string p_gaart_cod, string p_gaalmnom_cod, decimal? p_c_uni1, decimal? p_c_uni2, string p_lote, string p_gaubic_cod)
        => Anota(p_idDalrazo, p_idExterno, new { p_empgrupo_cod, p_idExterno, p_fecha = p_fecha ?? DateTime.Today, p_gaart_cod, p_gaalmnom_cod, p_c_uni1, p_c_uni2, p_lote, p_gaubic_cod });
}

public class CambioEstadoOf(IDbConnection p_conexion) : Bono(p_conexion, "cambioEstadoOf"), ICambioEstadoOf
{
    /// <summary>
    /// No fecha argument, so the record gets no fecha key and no default date.
    /// </summary>
    public void Ejecuta(string p_idDalrazo, string p_empgrupo_cod, string p_emp_cod, string p_idExterno, string p_gpoftip_cod, int p_n_orden, string p_ggestado_cod)
        => Anota(p_idDalrazo, p_idExterno, new { p_empgrupo_cod, p_emp_cod, p_idExterno, p_gpoftip_cod, p_n_orden, p_ggestado_cod });
}

public class CierreParcial(IDbConnection p_conexion) : Bono(p_conexion, "cierreParcial"), ICierreParcial
{
    /// <summary>
    /// p_c_uni1 is stored beside p_lotes without being compared to the lots' quantities.
    /// </summary>
    public void Ejecuta(string p_idDalrazo, string p_empgrupo_cod, string p_emp_cod, string p_idExterno, DateTime? p_fecha, decimal p_c_uni1, decimal? p_c_uni2, string p_gpoftip_cod, int p_n_orden, string p_gaart_cod, ICierreParcial.lote[] p_lotes)
        => Anota(p_idDalrazo, p_idExterno, new { p_empgrupo_cod, p_emp_cod, p_idExterno, p_fecha = p_fecha ?? DateTime.Today, p_c_uni1, p_c_uni2, p_gpoftip_cod, p_n_orden, p_gaart_cod, p_lotes });
}
