// Stand-in for the maker's JSON converter library (Dalrazo.Jsons.Conversores), which can't be had.
using System;
using System.Globalization;
using System.Text.Json;
using System.Text.Json.Serialization;

namespace Dalrazo.Jsons.Conversores
{
    /// <summary>
    /// A date with no time on the wire: yyyy-MM-dd.
    /// </summary>
    public class ConversorDate : JsonConverter<DateTime>
    {
        private const string Formato = "yyyy-MM-dd";

        public override DateTime Read(ref Utf8JsonReader p_lector, Type p_tipo, JsonSerializerOptions p_opciones)
            => DateTime.ParseExact(p_lector.GetString(), Formato, CultureInfo.InvariantCulture);

        public override void Write(Utf8JsonWriter p_escritor, DateTime p_valor, JsonSerializerOptions p_opciones)
            => p_escritor.WriteStringValue(p_valor.ToString(Formato, CultureInfo.InvariantCulture));
    }
}
