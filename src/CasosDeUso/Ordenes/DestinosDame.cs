/*
 * Reads destinations from the destinos table. The list loads every row of one order and leaves
 * filtering, sorting and paging to Pagina in memory. The sheet adds n_sec to the SQL.
 */
using System.Collections.Generic;
using System.Data;
using Dapper;
using Dalrazo.Captura.Api.CasosDeUso.Abstracciones.Ordenes;
using Dalrazo.Filtros;

namespace Dalrazo.Captura.Api.CasosDeUso.Ordenes;

/// <summary>
/// The destinations of a manufacturing order.
/// </summary>
public class DestinosDame(IDbConnection p_conexion) : IDestinosDameLista, IDestinosDameFicha
{
    /// <summary>
    /// The owning order is matched on of_gpoftip_cod and of_n_orden, columns that no Destino
    /// property receives.
    /// </summary>
    private const string Consulta = "SELECT * FROM destinos WHERE empgrupo_cod = @p_empgrupo_cod AND emp_cod = @p_emp_cod"
        + " AND of_gpoftip_cod = @p_gpoftip_cod AND of_n_orden = @p_n_orden";

    public IEnumerable<IDestinosDameLista.Destino> Ejecuta(string p_empgrupo_cod, string p_emp_cod, string p_gpoftip_cod, int p_n_orden, Condicion p_filtros, Ordenacion p_orden, int? p_pagina, int? p_elementos)
        => p_conexion.Query<IDestinosDameLista.Destino>(Consulta, new { p_empgrupo_cod, p_emp_cod, p_gpoftip_cod, p_n_orden })
            .Pagina(p_filtros, p_orden, p_pagina, p_elementos);

    /// <summary>
    /// Null when no row matches; more than one matching row throws.
    /// </summary>
    public IDestinosDameFicha.Destino Ejecuta(string p_empgrupo_cod, string p_emp_cod, string p_gpoftip_cod, int p_n_orden, int p_n_sec)
        => p_conexion.QuerySingleOrDefault<IDestinosDameFicha.Destino>(
            Consulta + " AND n_sec = @p_n_sec",
            new { p_empgrupo_cod, p_emp_cod, p_gpoftip_cod, p_n_orden, p_n_sec });
}
