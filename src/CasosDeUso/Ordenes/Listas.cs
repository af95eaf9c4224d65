using System.Collections.Generic;
using System.Linq;
using Dalrazo.Filtros;

namespace Dalrazo.Captura.Api.CasosDeUso.Ordenes;

internal static class Listas
{
    /// <summary>
    /// The rows that pass the filter, sorted, then page p_pagina (1-based) of p_elementos rows;
    /// every row when p_elementos is null.
    /// </summary>
    internal static IEnumerable<T> Pagina<T>(this IEnumerable<T> p_filas, Condicion p_filtros, Ordenacion p_orden, int? p_pagina, int? p_elementos)
    {
        var v_filas = p_orden.Aplica(p_filtros.Aplica(p_filas));
        return p_elementos is int v_elementos ? v_filas.Skip(((p_pagina ?? 1) - 1) * v_elementos).Take(v_elementos) : v_filas;
    }
}
