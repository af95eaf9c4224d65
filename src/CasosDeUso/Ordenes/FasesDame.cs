/*
 * Reads phases from the fases table. The list loads every phase of one order and filters, sorts
 * and pages them in memory through Pagina. The sheet narrows the SQL by n_fase.
 */
using System.Collections.Generic;
using System.Data;
using Dapper;
using Dalrazo.Captura.Api.CasosDeUso.Abstracciones.Ordenes;
using Dalrazo.Filtros;

namespace Dalrazo.Captura.Api.CasosDeUso.Ordenes;

/// <summary>
/// The phases of a manufacturing order.
/// </summary>
public class FasesDame(IDbConnection p_conexion) : IFasesDameLista, IFasesDameFicha
{
    /// <summary>
    /// Unlike destinos, the fases table names the owning order's columns gpoftip_cod and n_orden.
    /// </summary>
    private const string Consulta = "SELECT * FROM fases WHERE empgrupo_cod = @p_empgrupo_cod AND emp_cod = @p_emp_cod"
        + " AND gpoftip_cod = @p_gpoftip_cod AND n_orden = @p_n_orden";

    public IEnumerable<IFasesDameLista.Fase> Ejecuta(string p_empgrupo_cod, string p_emp_cod, string p_gpoftip_cod, int p_n_orden, Condicion p_filtros, Ordenacion p_orden, int? p_pagina, int? p_elementos)
        => p_conexion.Query<IFasesDameLista.Fase>(Consulta, new { p_empgrupo_cod, p_emp_cod, p_gpoftip_cod, p_n_orden })
            .Pagina(p_filtros, p_orden, p_pagina, p_elementos);

    /// <summary>
    /// Null when no phase matches; more than one matching phase throws.
    /// </summary>
    public IFasesDameFicha.Fase Ejecuta(string p_empgrupo_cod, string p_emp_cod, string p_gpoftip_cod, int p_n_orden, int p_n_fase)
        => p_conexion.QuerySingleOrDefault<IFasesDameFicha.Fase>(
            Consulta + " AND n_fase = @p_n_fase",
            new { p_empgrupo_cod, p_emp_cod, p_gpoftip_cod, p_n_orden, p_n_fase });
}
