// Stand-in for the maker's filter library (Dalrazo.Filtros), which can't be had: the `filtros` and
// `orden` query texts of a list, applied to the use case's models by property name.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;
using Dalrazo.CasosDeUso.Excepciones;

namespace Dalrazo.Filtros
{
    /// <summary>
    /// Terms campo&lt;op&gt;valor joined by ';', op one of = != &lt; &lt;= &gt; &gt;=; every term must hold.
    /// </summary>
    public class Condicion
    {
        private static readonly Regex Termino = new(@"^\s*(\w+)\s*(!=|<=|>=|=|<|>)(.*)$");

        private readonly (string Campo, string Operador, string Valor)[] _terminos;

        private Condicion((string, string, string)[] p_terminos) => _terminos = p_terminos;

        public static Condicion Crea(string p_texto) => new((p_texto ?? "")
            .Split(';', StringSplitOptions.RemoveEmptyEntries | StringSplitOptions.TrimEntries)
            .Select(p_termino => Termino.Match(p_termino) is { Success: true } v_partes
                ? (v_partes.Groups[1].Value, v_partes.Groups[2].Value, v_partes.Groups[3].Value.Trim())
                : throw new ParametrosIncorrectosException($"Filtro incorrecto: {p_termino}"))
            .ToArray());

        public IEnumerable<T> Aplica<T>(IEnumerable<T> p_elementos)
        {
            foreach (var (v_campo, v_operador, v_texto) in _terminos)
            {
                var v_propiedad = Propiedad<T>(v_campo);
                var v_valor = Lee(v_texto, Nullable.GetUnderlyingType(v_propiedad.PropertyType) ?? v_propiedad.PropertyType, v_campo);
                p_elementos = p_elementos.Where(p_elemento => Cumple(Comparer.DefaultInvariant.Compare(v_propiedad.GetValue(p_elemento), v_valor), v_operador)).ToList();
            }
            return p_elementos;
        }

        internal static PropertyInfo Propiedad<T>(string p_campo)
            => typeof(T).GetProperty(p_campo, BindingFlags.Public | BindingFlags.Instance | BindingFlags.IgnoreCase)
               ?? throw new ParametrosIncorrectosException($"Campo desconocido: {p_campo}");

        private static object Lee(string p_texto, Type p_tipo, string p_campo)
        {
            try
            {
                return p_tipo.IsEnum
                    ? Enum.Parse(p_tipo, p_texto, true)
                    : Convert.ChangeType(p_texto, p_tipo, CultureInfo.InvariantCulture);
            }
            catch (Exception v_error) when (v_error is FormatException or InvalidCastException or OverflowException or ArgumentException)
            {
                throw new ParametrosIncorrectosException($"Valor incorrecto para {p_campo}: {p_texto}");
            }
        }

        private static bool Cumple(int p_comparacion, string p_operador) => p_operador switch
        {
            "="  => p_comparacion == 0,
            "!=" => p_comparacion != 0,
            "<"  => p_comparacion < 0,
            "<=" => p_comparacion <= 0,
            ">"  => p_comparacion > 0,
            _    => p_comparacion >= 0
        };
    }

    /// <summary>
    /// Fields joined by ',', each ascending, or descending with a leading '-'.
    /// </summary>
    public class Ordenacion
    {
        private static readonly IComparer<object> Comparador = Comparer<object>.Create(Comparer.DefaultInvariant.Compare);

        private readonly string[] _campos;

        private Ordenacion(string[] p_campos) => _campos = p_campos;

        public static Ordenacion Crea(string p_texto)
            => new((p_texto ?? "").Split(',', StringSplitOptions.RemoveEmptyEntries | StringSplitOptions.TrimEntries));

        public IEnumerable<T> Aplica<T>(IEnumerable<T> p_elementos)
        {
            IOrderedEnumerable<T> v_ordenados = null;
            foreach (var v_campo in _campos)
            {
                var v_descendente = v_campo.StartsWith('-');
                var v_propiedad = Condicion.Propiedad<T>(v_campo.TrimStart('-'));
                Func<T, object> v_clave = p_elemento => v_propiedad.GetValue(p_elemento);
                v_ordenados = v_ordenados == null
                    ? (v_descendente ? p_elementos.OrderByDescending(v_clave, Comparador) : p_elementos.OrderBy(v_clave, Comparador))
                    : (v_descendente ? v_ordenados.ThenByDescending(v_clave, Comparador) : v_ordenados.ThenBy(v_clave, Comparador));
            }
            return v_ordenados ?? p_elementos;
        }
    }
}
