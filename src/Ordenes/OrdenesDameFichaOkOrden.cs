/*
 * Converts an order record from the use-case layer, IOrdenesDameFicha.Orden, into an immutable
 * response object. DeModeloDeCasoDeUso copies each field into the constructor one to one. The S/N
 * history flag is the exception: the nested extension class translates it into this type's own
 * enum. When written as JSON, the dates go through ConversorDate and the flag goes out as the text
 * "S" or "N".
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.Runtime.Serialization;
using System.Text.Json.Serialization;
using Dalrazo.Captura.Api.CasosDeUso.Abstracciones.Ordenes;
using Dalrazo.CasosDeUso.Excepciones;
using Dalrazo.Jsons.Conversores;

namespace Dalrazo.Captura.Api.Controladores.Ordenes;

[DataContract(Name = "OrdenesDameFichaOkOrden")]
public class OrdenesDameFichaOkOrden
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
    /// C_afabric is a plain decimal, but C_fabric1 is nullable. An absent C_fabric1 therefore stays
    /// null rather than reading as 0.
    /// </summary>
    public decimal? C_fabric1 { get; init; }

    /// <summary>
    /// Each of the six nullable date properties is read and written through ConversorDate instead
    /// of the default DateTime JSON handling.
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
    public OrdenesDameFichaOkOrdenHist_sn Hist_sn { get; init; }

    [Required]
    public string Ggestado_cod { get; init; }

    public string Ggestado_desc { get; init; }

    /// <summary>
    /// Assigns every argument to the property of the same name with no checks. Null strings and
    /// null dates pass straight through, and [Required] is not enforced here.
    /// </summary>
    public OrdenesDameFichaOkOrden(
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
        OrdenesDameFichaOkOrden.OrdenesDameFichaOkOrdenHist_sn p_hist_sn,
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
    /// Returns null for a null source, so callers can map an absent order without a guard. Only
    /// Hist_sn is converted rather than copied, which means this call can throw
    /// ParametrosIncorrectosException. Example: a source with Hist_sn N yields an object whose
    /// Hist_sn is N and whose JSON shows "N".
    /// </summary>
    public static OrdenesDameFichaOkOrden DeModeloDeCasoDeUso(
        IOrdenesDameFicha.Orden p_valor
    ) => p_valor == null
        ? null
        : new OrdenesDameFichaOkOrden(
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
                  p_hist_sn       : OrdenesDameFichaOkOrdenHist_snExtensiones.DeModeloDeCasoDeUso(p_valor.Hist_sn),
                  p_ggestado_cod  : p_valor.Ggestado_cod,
                  p_ggestado_desc : p_valor.Ggestado_desc
              );

    public class OrdenesDameFichaOkOrdenHist_snExtensiones
    {
        /// <summary>
        /// Maps S to S and N to N. Any other value, such as an integer cast to the enum that
        /// matches neither member, reaches the discard arm and throws. An unmapped flag therefore
        /// fails the whole conversion instead of becoming a default.
        /// </summary>
        public static OrdenesDameFichaOkOrden.OrdenesDameFichaOkOrdenHist_sn DeModeloDeCasoDeUso(
            IOrdenesDameFicha.Orden.OrdenHist_sn p_valor
        ) => p_valor switch
        {
            IOrdenesDameFicha.Orden.OrdenHist_sn.S => OrdenesDameFichaOkOrden.OrdenesDameFichaOkOrdenHist_sn.S,
            IOrdenesDameFicha.Orden.OrdenHist_sn.N => OrdenesDameFichaOkOrden.OrdenesDameFichaOkOrdenHist_sn.N,
            _                                      => throw new ParametrosIncorrectosException()
        };
    }

    /// <summary>
    /// JsonStringEnumMemberConverter writes the flag as its EnumMember text instead of its
    /// underlying integer.
    /// </summary>
    [JsonConverter(typeof(JsonStringEnumMemberConverter))]
    [DataContract(Name = "OrdenesDameFichaOkOrdenOrdenesDameFichaOkOrdenHist_sn")]
    public enum OrdenesDameFichaOkOrdenHist_sn
    {
        /// <summary>
        /// These Value strings are the exact JSON text, both written and read. Renaming a member
        /// without keeping its Value would change the wire format.
        /// </summary>
        [EnumMember(Value = "S")] S,
        [EnumMember(Value = "N")] N
    }
}
