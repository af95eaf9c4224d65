/*
 * Declares the collection side. An integration is created pending, and shop-floor records of nine
 * kinds are added to it by its IdDalrazo. IIntegra then moves it to state I, after which
 * Bono.Anota refuses more records for it. Each record contract takes p_idDalrazo for the
 * integration and p_idExterno for the record itself. The implementations in Bonos.cs store the
 * remaining arguments as JSON.
 */
using System;

namespace Dalrazo.Captura.Api.CasosDeUso.Abstracciones.Recogida;

/// <summary>
/// Opens a pending integration, which then collects shop-floor records until it is integrated.
/// </summary>
public interface IIntegracionCrea
{
    /// <summary>
    /// p_idExterno is stored on the integration, and IIntegracionBorra's p_idExternoGeneral later
    /// matches it. Integraciones returns a new GUID text as IdDalrazo, Estado P, the local time and
    /// a null Obser.
    /// </summary>
    integracion Ejecuta(string p_idExterno);

    public record integracion(string IdDalrazo, string Estado, DateTime Fecha, string Obser);
}

/// <summary>
/// Deletes integrations with their records, or single records.
/// </summary>
public interface IIntegracionBorra
{
    /// <summary>
    /// At least one argument has to be non-null and some row has to be deleted, or
    /// ParametrosIncorrectosException is thrown. p_idExternoUnico limits the deletion to records
    /// with that id_externo and leaves the integrations in place.
    /// </summary>
    void Ejecuta(string p_idDalrazo, string p_idExternoGeneral, string p_idExternoUnico);
}

/// <summary>
/// Hands a pending integration to the ERP.
/// </summary>
public interface IIntegra
{
    /// <summary>
    /// Only an existing integration in state P is accepted; it moves to state I.
    /// </summary>
    void Ejecuta(string p_idDalrazo);
}

/// <summary>
/// The four time contracts share one signature and one implementation, Tiempo, which differ only in
/// the kind string stored.
/// </summary>
public interface ITiempoMaquina
{
    /// <summary>
    /// p_horas is stored as given, not worked out from p_horaInicio and p_horaFin; a null p_fecha
    /// is stored as today.
    /// </summary>
    void Ejecuta(string p_idDalrazo, string p_empgrupo_cod, string p_emp_cod, string p_gpoper_cod, string p_idExterno, DateTime? p_fecha, DateTime? p_horaInicio, DateTime? p_horaFin, decimal p_horas, string p_gphoratip_cod, string p_gptrabtip_cod, string p_gpoftip_cod, int p_n_orden, int? p_n_fase, string p_gpsecc_cod, string p_gpmaqgrupo_cod, string p_gpmaq_cod, string p_obser, string p_turno);
}

public interface ITiempoMaquinaIncidencia
{
    void Ejecuta(string p_idDalrazo, string p_empgrupo_cod, string p_emp_cod, string p_gpoper_cod, string p_idExterno, DateTime? p_fecha, DateTime? p_horaInicio, DateTime? p_horaFin, decimal p_horas, string p_gphoratip_cod, string p_gptrabtip_cod, string p_gpoftip_cod, int p_n_orden, int? p_n_fase, string p_gpsecc_cod, string p_gpmaqgrupo_cod, string p_gpmaq_cod, string p_obser, string p_turno);
}

public interface ITiempoOperario
{
    void Ejecuta(string p_idDalrazo, string p_empgrupo_cod, string p_emp_cod, string p_gpoper_cod, string p_idExterno, DateTime? p_fecha, DateTime? p_horaInicio, DateTime? p_horaFin, decimal p_horas, string p_gphoratip_cod, string p_gptrabtip_cod, string p_gpoftip_cod, int p_n_orden, int? p_n_fase, string p_gpsecc_cod, string p_gpmaqgrupo_cod, string p_gpmaq_cod, string p_obser, string p_turno);
}

public interface ITiempoOperarioIncidencia
{
    void Ejecuta(string p_idDalrazo, string p_empgrupo_cod, string p_emp_cod, string p_gpoper_cod, string p_idExterno, DateTime? p_fecha, DateTime? p_horaInicio, DateTime? p_horaFin, decimal p_horas, string p_gphoratip_cod, string p_gptrabtip_cod, string p_gpoftip_cod, int p_n_orden, int? p_n_fase, string p_gpsecc_cod, string p_gpmaqgrupo_cod, string p_gpmaq_cod, string p_obser, string p_turno);
}

public interface IPiezasBuenas
{
    /// <summary>
    /// p_salidaAutomtica is stored under the key salidaAutomtica, even when null.
    /// </summary>
    void Ejecuta(string p_idDalrazo, string p_empgrupo_cod, string p_emp_cod, string p_gpoper_cod, string p_idExterno, DateTime? p_fecha, decimal p_c_uni1ok, decimal? p_c_uni2ok, string p_gphoratip_cod, string p_gptrabtip_cod, string p_gpoftip_cod, int p_n_orden, int? p_n_fase, string p_gpsecc_cod, string p_gpmaqgrupo_cod, string p_gpmaq_cod, string p_obser, string p_turno, bool? p_salidaAutomtica);
}

public interface IPiezasMalas
{
    void Ejecuta(string p_idDalrazo, string p_empgrupo_cod, string p_emp_cod, string p_gpoper_cod, string p_idExterno, DateTime? p_fecha, decimal p_c_uni1, decimal? p_c_uni2, string p_gphoratip_cod, string p_gptrabtip_cod, string p_gpoftip_cod, int p_n_orden, int? p_n_fase, string p_gpsecc_cod, string p_gpmaqgrupo_cod, string p_gpmaq_cod, string p_obser, string p_gpderivtip_cod, string p_gprechcaus_cod, string p_gaart_cod, string p_gaalmnom_cod, string p_lote, string p_gaubic_cod, string p_turno);
}

public interface ISalidaFabricacionReal
{
    /// <summary>
    /// The materials and their lots go into the one record as nested JSON arrays.
    /// </summary>
    void Ejecuta(string p_idDalrazo, string p_empgrupo_cod, string p_emp_cod, string p_idExterno, DateTime? p_fecha, string p_gpoftip_cod, int p_n_orden, material[] p_materiales);

    /// <summary>
    /// Its properties keep their own names in the stored JSON, such as N_posic or Lotes, since only
    /// a leading p_ is stripped.
    /// </summary>
    public record material(int? N_posic, int? N_fase, string Gaart_cod, decimal C_uni1, decimal? C_uni2, material.lote[] Lotes)
    {
        public record lote(string Lote, string Gaubic_cod, decimal C_uni1, decimal? C_uni2);
    }
}

public interface IRegularizacionLotes
{
    /// <summary>
    /// Takes no company argument, so the stored JSON has empgrupo_cod but no emp_cod.
    /// </summary>
    void Ejecuta(string p_idDalrazo, string p_empgrupo_cod, string p_idExterno, DateTime? p_fecha, string p_gaart_cod, string p_gaalmnom_cod, decimal? p_c_uni1, decimal? p_c_uni2, string p_lote, string p_gaubic_cod);
}

public interface ICambioEstadoOf
{
    /// <summary>
    /// Takes no date, so this record stores no fecha, not even today's.
    /// </summary>
    void Ejecuta(string p_idDalrazo, string p_empgrupo_cod, string p_emp_cod, string p_idExterno, string p_gpoftip_cod, int p_n_orden, string p_ggestado_cod);
}

public interface ICierreParcial
{
    /// <summary>
    /// p_lotes is stored nested, with keys Lote, Gaubic_cod, C_uni1 and C_uni2.
    /// </summary>
    void Ejecuta(string p_idDalrazo, string p_empgrupo_cod, string p_emp_cod, string p_idExterno, DateTime? p_fecha, decimal p_c_uni1, decimal? p_c_uni2, string p_gpoftip_cod, int p_n_orden, string p_gaart_cod, lote[] p_lotes);

    public record lote(string Lote, string Gaubic_cod, decimal C_uni1, decimal? C_uni2);
}
