/*
 * Reads orders from the ordenes table. The list loads every order of the company and pages them in
 * memory through Pagina, so its cost grows with the company's orders, not with the page size. The
 * sheet narrows the SQL to one order.
 */
using System.Collections.Generic;
using System.Data;
using Dapper;
using Dalrazo.Captura.Api.CasosDeUso.Abstracciones.Ordenes;
using Dalrazo.Filtros;

namespace Dalrazo.Captura.Api.CasosDeUso.Ordenes;

/// <summary>
/// The manufacturing orders of a company.
/// </summary>
public class OrdenesDame(IDbConnection p_conexion) : IOrdenesDameLista, IOrdenesDameFicha
{
    private const string Consulta = "SELECT * FROM ordenes WHERE empgrupo_cod = @p_empgrupo_cod AND emp_cod = @p_emp_cod";

    public IEnumerable<IOrdenesDameLista.Orden> Ejecuta(string p_empgrupo_cod, string p_emp_cod, Condicion p_filtros, Ordenacion p_orden, int? p_pagina, int? p_elementos)
        => p_conexion.Query<IOrdenesDameLista.Orden>(Consulta, new { p_empgrupo_cod, p_emp_cod })
            .Pagina(p_filtros, p_orden, p_pagina, p_elementos);

    /// <summary>
    /// Null when no order matches; more than one matching order throws.
    /// </summary>
    public IOrdenesDameFicha.Orden Ejecuta(string p_empgrupo_cod, string p_emp_cod, string p_gpoftip_cod, int p_n_orden)
        => p_conexion.QuerySingleOrDefault<IOrdenesDameFicha.Orden>(
            Consulta + " AND gpoftip_cod = @p_gpoftip_cod AND n_orden = @p_n_orden",
            new { p_empgrupo_cod, p_emp_cod, p_gpoftip_cod, p_n_orden });
}
