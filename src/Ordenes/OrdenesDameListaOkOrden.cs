/*
 * Converts an order record from the use-case layer, IOrdenesDameLista.Orden, into an immutable
 * response object. It has the same fields and rules as OrdenesDameFichaOkOrden, but its history
 * flag is a separate enum type, so a field change has to be made in both classes.
 * DeModeloDeCasoDeUso copies each field into the constructor and routes only the S/N flag through
 * the nested extension class.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.Runtime.Serialization;
using System.Text.Json.Serialization;
using Dalrazo.Captura.Api.CasosDeUso.Abstracciones.Ordenes;
using Dalrazo.CasosDeUso.Excepciones;
using Dalrazo.Jsons.Conversores;

namespace Dalrazo.Captura.Api.Controladores.Ordenes;

[DataContract(Name = "OrdenesDameListaOkOrden")]
public class OrdenesDameListaOkOrden
{
    /// <summary>
    /// Codes carry [Required] for DataAnnotations validation. Their paired _desc text properties
    /// have no attribute and may be null.
    /// </summary>
    [Required]
    public string Gpoftip_cod { get; init; }

    public string Gpoftip_desc { get; init; }

    [Required]
    public int N_orden { get; init; }

    [Required]
    public string Gaart_cod { get; init; }

    public string Gaart_desc { get; init; }

    [Required]
    public string Gaalmnom_cod { get; init; }

    public string Gaalmnom_desc { get; init; }

    public string Descrip { get; init; }

    [Required]
    public decimal C_afabric { get; init; }

    /// <summary>
    /// C_fabric1 is nullable while C_afabric is not. A missing C_fabric1 therefore serializes as
    /// null rather than 0.
    /// </summary>
    public decimal? C_fabric1 { get; init; }

    /// <summary>
    /// All six date properties are nullable and use ConversorDate for JSON in both directions.
    /// </summary>
    [JsonConverter(typeof(ConversorDate))]
    public DateTime? F_creacion { get; init; }

    [JsonConverter(typeof(ConversorDate))]
    public DateTime? F_lanzam { get; init; }

    [JsonConverter(typeof(ConversorDate))]
    public DateTime? F_prevcomi { get; init; }

    [JsonConverter(typeof(ConversorDate))]
    public DateTime? F_prevcier { get; init; }

    [JsonConverter(typeof(ConversorDate))]
    public DateTime? F_topemater { get; init; }

    [JsonConverter(typeof(ConversorDate))]
    public DateTime? F_topefin { get; init; }

    [Required]
    public OrdenesDameListaOkOrdenHist_sn Hist_sn { get; init; }

    [Required]
    public string Ggestado_cod { get; init; }

    public string Ggestado_desc { get; init; }

    /// <summary>
    /// Copies each argument into its property unchanged. No validation runs here, so a null code
    /// reaches the object even though its property is marked [Required].
    /// </summary>
    public OrdenesDameListaOkOrden(
        string                     p_gpoftip_cod,
        string                     p_gpoftip_desc,
        int                        p_n_orden,
        string                     p_gaart_cod,
        string                     p_gaart_desc,
        string                     p_gaalmnom_cod,
        string                     p_gaalmnom_desc,
        string                     p_descrip,
        decimal                    p_c_afabric,
        decimal?                   p_c_fabric1,
        DateTime?                  p_f_creacion,
        DateTime?                  p_f_lanzam,
        DateTime?                  p_f_prevcomi,
        DateTime?                  p_f_prevcier,
        DateTime?                  p_f_topemater,
        DateTime?                  p_f_topefin,
        OrdenesDameListaOkOrden.OrdenesDameListaOkOrdenHist_sn p_hist_sn,
        string                     p_ggestado_cod,
        string                     p_ggestado_desc)
    {
        Gpoftip_cod   = p_gpoftip_cod;
        Gpoftip_desc  = p_gpoftip_desc;
        N_orden       = p_n_orden;
        Gaart_cod     = p_gaart_cod;
        Gaart_desc    = p_gaart_desc;
        Gaalmnom_cod  = p_gaalmnom_cod;
        Gaalmnom_desc = p_gaalmnom_desc;
        Descrip       = p_descrip;
        C_afabric     = p_c_afabric;
        C_fabric1     = p_c_fabric1;
        F_creacion    = p_f_creacion;
        F_lanzam      = p_f_lanzam;
        F_prevcomi    = p_f_prevcomi;
        F_prevcier    = p_f_prevcier;
        F_topemater   = p_f_topemater;
        F_topefin     = p_f_topefin;
        Hist_sn       = p_hist_sn;
        Ggestado_cod  = p_ggestado_cod;
        Ggestado_desc = p_ggestado_desc;
    }

    /// <summary>
    /// A null source yields null instead of throwing. Named arguments keep each source field
    /// matched to its parameter, which matters because many of the parameters share a type and
    /// would compile silently if swapped. Only Hist_sn goes through a conversion, and that
    /// conversion can throw ParametrosIncorrectosException.
    /// </summary>
    public static OrdenesDameListaOkOrden DeModeloDeCasoDeUso(
        IOrdenesDameLista.Orden p_valor
    ) => p_valor == null
        ? null
        : new OrdenesDameListaOkOrden(
                  p_gpoftip_cod   : p_valor.Gpoftip_cod,
                  p_gpoftip_desc  : p_valor.Gpoftip_desc,
                  p_n_orden       : p_valor.N_orden,
                  p_gaart_cod     : p_valor.Gaart_cod,
                  p_gaart_desc    : p_valor.Gaart_desc,
                  p_gaalmnom_cod  : p_valor.Gaalmnom_cod,
                  p_gaalmnom_desc : p_valor.Gaalmnom_desc,
                  p_descrip       : p_valor.Descrip,
                  p_c_afabric     : p_valor.C_afabric,
                  p_c_fabric1     : p_valor.C_fabric1,
                  p_f_creacion    : p_valor.F_creacion,
                  p_f_lanzam      : p_valor.F_lanzam,
                  p_f_prevcomi    : p_valor.F_prevcomi,
                  p_f_prevcier    : p_valor.F_prevcier,
                  p_f_topemater   : p_valor.F_topemater,
                  p_f_topefin     : p_valor.F_topefin,
                  p_hist_sn       : OrdenesDameListaOkOrdenHist_snExtensiones.DeModeloDeCasoDeUso(p_valor.Hist_sn),
                  p_ggestado_cod  : p_valor.Ggestado_cod,
                  p_ggestado_desc : p_valor.Ggestado_desc
              );

    public class OrdenesDameListaOkOrdenHist_snExtensiones
    {
        /// <summary>
        /// Translates S to S and N to N by name rather than by numeric value. Any value outside
        /// those two members falls to the discard arm and throws ParametrosIncorrectosException
        /// instead of being passed through.
        /// </summary>
        public static OrdenesDameListaOkOrden.OrdenesDameListaOkOrdenHist_sn DeModeloDeCasoDeUso(
            IOrdenesDameLista.Orden.OrdenHist_sn p_valor
        ) => p_valor switch
        {
            IOrdenesDameLista.Orden.OrdenHist_sn.S => OrdenesDameListaOkOrden.OrdenesDameListaOkOrdenHist_sn.S,
            IOrdenesDameLista.Orden.OrdenHist_sn.N => OrdenesDameListaOkOrden.OrdenesDameListaOkOrdenHist_sn.N,
            _                                      => throw new ParametrosIncorrectosException()
        };
    }

    /// <summary>
    /// JsonStringEnumMemberConverter makes the flag appear in JSON as its EnumMember string rather
    /// than as a number.
    /// </summary>
    [JsonConverter(typeof(JsonStringEnumMemberConverter))]
    [DataContract(Name = "OrdenesDameListaOkOrdenOrdenesDameListaOkOrdenHist_sn")]
    public enum OrdenesDameListaOkOrdenHist_sn
    {
        /// <summary>
        /// "S" and "N" are the literal JSON values, both written and accepted. Changing a Value
        /// changes what clients see.
        /// </summary>
        [EnumMember(Value = "S")] S,
        [EnumMember(Value = "N")] N
    }
}
