/*
 * Shapes a single phase record from the use-case layer (IFasesDameFicha.Fase) into an immutable
 * response object for the orders controllers. DeModeloDeCasoDeUso reads all 44 source values and
 * passes them by position to the constructor, which copies each one into an init-only property
 * with no conversion or checking. The DataAnnotations attributes only describe limits; they take
 * effect where a validator reads them, not when the object is built. Date properties are written
 * through ConversorDate.
 */
using System.Runtime.Serialization;
using System.ComponentModel.DataAnnotations;
using System.Text.Json.Serialization;
using System;
using Dalrazo.Captura.Api.CasosDeUso.Abstracciones.Ordenes;
using Dalrazo.Jsons.Conversores;

namespace Dalrazo.Captura.Api.Controladores.Ordenes
{
	[DataContract(Name = "FasesDameFichaOkFase")]
	public class FasesDameFichaOkFase
	{
		/// <summary>
		/// [Required] on a string rejects null, empty and whitespace-only values by default, and
		/// [MaxLength(4)] rejects longer text: "AB12" passes, "AB123" fails. Neither check runs in
		/// the constructor.
		/// </summary>
		[Required]
		[MaxLength(4)]
		public string Gpoftip_cod { get; init; }
		/// <summary>
		/// A non-nullable int always satisfies [Required], so N_orden and N_fase equal to 0 still
		/// validate.
		/// </summary>
		[Required]
		public int N_orden { get; init; }
		[Required]
		public int N_fase { get; init; }
		/// <summary>
		/// With both attributes, only a single non-blank character passes: " " meets MaxLength(1)
		/// but fails [Required].
		/// </summary>
		[Required]
		[MaxLength(1)]
		public string Asubcontr_sn { get; init; }
		[MaxLength(4000)]
		public string? Descrip { get; init; }
		/// <summary>
		/// The nullable decimal properties carry no range or precision attribute, so any value,
		/// negative included, passes through unchanged.
		/// </summary>
		public decimal? T_preparmaq { get; init; }
		public decimal? T_maquina { get; init; }
		[MaxLength(400)]
		public string? Obser { get; init; }
		/// <summary>
		/// Every DateTime? in this class (F_prevcomi, F_prevfin, F_realfin, F_entrega) carries this
		/// converter, so a date added later needs it too in order to be written the same way.
		/// </summary>
		[JsonConverter(typeof(ConversorDate))]
		public DateTime? F_prevcomi { get; init; }
		[JsonConverter(typeof(ConversorDate))]
		public DateTime? F_prevfin { get; init; }
		[MaxLength(1)]
		public string? Estado { get; init; }
		[Required]
		[MaxLength(4)]
		public string Gpsecc_cod { get; init; }
		[MaxLength(40)]
		public string? Gpsecc_desc { get; init; }
		[MaxLength(4)]
		public string Gpmaqgrupo_cod { get; init; }
		[MaxLength(40)]
		public string? Gpmaqgrupo_desc { get; init; }
		[MaxLength(4)]
		public string Gpmaq_cod { get; init; }
		[MaxLength(40)]
		public string? Gpmaq_desc { get; init; }
		public int? Gpoperac_cod { get; init; }
		[MaxLength(40)]
		public string? Gpoperac_desc { get; init; }
		[MaxLength(1)]
		public string? Hist_sn { get; init; }
		public int? Fase_asoc { get; init; }
		[MaxLength(1)]
		public string? Tip_vcap { get; init; }
		[MaxLength(4)]
		public string? Ggestado_cod { get; init; }
		[MaxLength(40)]
		public string? Ggestado_desc { get; init; }
		[MaxLength(4)]
		public string? Gptrabtip_cod { get; init; }
		[MaxLength(40)]
		public string? Gptrabtip_desc { get; init; }
		[JsonConverter(typeof(ConversorDate))]
		public DateTime? F_realfin { get; init; }
		[MaxLength(1)]
		public string? Planif_sn { get; init; }
		[MaxLength(1)]
		public string? Tip_vc { get; init; }
		public int? Ggclipr_cod { get; init; }
		[MaxLength(6)]
		public string? Gpoper_cod { get; init; }
		[MaxLength(40)]
		public string? Gpoper_nom { get; init; }
		[MaxLength(1)]
		public string? Ccnok_tip_vci { get; init; }
		public int? Ccnok_n_nok { get; init; }
		public int? C_recursos { get; init; }
		[JsonConverter(typeof(ConversorDate))]
		public DateTime? F_entrega { get; init; }
		[MaxLength(10)]
		public string? Lanzam_prior { get; init; }
		[MaxLength(20)]
		public string? Progcnc { get; init; }
		[MaxLength(10)]
		public string? Ggestcampa_cod { get; init; }
		[MaxLength(10)]
		public string? Ggestcampa_desc { get; init; }
		[MaxLength(20)]
		public string? Gaart_apl { get; init; }
		public int? N_fase_apl { get; init; }
		public decimal? T_maquina_rev { get; init; }
		public decimal? T_imputado { get; init; }

		/// <summary>
		/// Parameter order must stay identical to the argument order in DeModeloDeCasoDeUso.
		/// p_n_orden and p_n_fase are both int, and many adjacent parameters are string?, so a swap
		/// compiles and only shows up as wrong values.
		/// </summary>
		public FasesDameFichaOkFase(
			string p_gpoftip_cod,
			int p_n_orden,
			int p_n_fase,
			string p_asubcontr_sn,
			string? p_descrip,
			decimal? p_t_preparmaq,
			decimal? p_t_maquina,
			string? p_obser,
			DateTime? p_f_prevcomi,
			DateTime? p_f_prevfin,
			string? p_estado,
			string p_gpsecc_cod,
			string? p_gpsecc_desc,
			string p_gpmaqgrupo_cod,
			string? p_gpmaqgrupo_desc,
			string p_gpmaq_cod,
			string? p_gpmaq_desc,
			int? p_gpoperac_cod,
			string? p_gpoperac_desc,
			string? p_hist_sn,
			int? p_fase_asoc,
			string? p_tip_vcap,
			string? p_ggestado_cod,
			string? p_ggestado_desc,
			string? p_gptrabtip_cod,
			string? p_gptrabtip_desc,
			DateTime? p_f_realfin,
			string? p_planif_sn,
			string? p_tip_vc,
			int? p_ggclipr_cod,
			string? p_gpoper_cod,
			string? p_gpoper_nom,
			string? p_ccnok_tip_vci,
			int? p_ccnok_n_nok,
			int? p_c_recursos,
			DateTime? p_f_entrega,
			string? p_lanzam_prior,
			string? p_progcnc,
			string? p_ggestcampa_cod,
			string? p_ggestcampa_desc,
			string? p_gaart_apl,
			int? p_n_fase_apl,
			decimal? p_t_maquina_rev,
			decimal? p_t_imputado) 
		{
			// No trimming, defaulting or length check happens here. A Descrip of 4001 characters
			// is stored whole, and only a later DataAnnotations validation pass would flag it.
			Gpoftip_cod = p_gpoftip_cod;
			N_orden = p_n_orden;
			N_fase = p_n_fase;
			Asubcontr_sn = p_asubcontr_sn;
			Descrip = p_descrip;
			T_preparmaq = p_t_preparmaq;
			T_maquina = p_t_maquina;
			Obser = p_obser;
			F_prevcomi = p_f_prevcomi;
			F_prevfin = p_f_prevfin;
			Estado = p_estado;
			Gpsecc_cod = p_gpsecc_cod;
			Gpsecc_desc = p_gpsecc_desc;
			Gpmaqgrupo_cod = p_gpmaqgrupo_cod;
			Gpmaqgrupo_desc = p_gpmaqgrupo_desc;
			Gpmaq_cod = p_gpmaq_cod;
			Gpmaq_desc = p_gpmaq_desc;
			Gpoperac_cod = p_gpoperac_cod;
			Gpoperac_desc = p_gpoperac_desc;
			Hist_sn = p_hist_sn;
			Fase_asoc = p_fase_asoc;
			Tip_vcap = p_tip_vcap;
			Ggestado_cod = p_ggestado_cod;
			Ggestado_desc = p_ggestado_desc;
			Gptrabtip_cod = p_gptrabtip_cod;
			Gptrabtip_desc = p_gptrabtip_desc;
			F_realfin = p_f_realfin;
			Planif_sn = p_planif_sn;
			Tip_vc = p_tip_vc;
			Ggclipr_cod = p_ggclipr_cod;
			Gpoper_cod = p_gpoper_cod;
			Gpoper_nom = p_gpoper_nom;
			Ccnok_tip_vci = p_ccnok_tip_vci;
			Ccnok_n_nok = p_ccnok_n_nok;
			C_recursos = p_c_recursos;
			F_entrega = p_f_entrega;
			Lanzam_prior = p_lanzam_prior;
			Progcnc = p_progcnc;
			Ggestcampa_cod = p_ggestcampa_cod;
			Ggestcampa_desc = p_ggestcampa_desc;
			Gaart_apl = p_gaart_apl;
			N_fase_apl = p_n_fase_apl;
			T_maquina_rev = p_t_maquina_rev;
			T_imputado = p_t_imputado;
		}

		/// <summary>
		/// Returns null for a null source instead of throwing, so callers handle a missing phase by
		/// checking the result.
		/// </summary>
		public static FasesDameFichaOkFase? DeModeloDeCasoDeUso(IFasesDameFicha.Fase? p_valor)
		{
			// Adding a property means changing three places in step: the property, the constructor
			// parameter with its assignment, and the argument here at the same position.
			return p_valor == null
				? null
				: new FasesDameFichaOkFase(
				    p_valor.Gpoftip_cod,
				    p_valor.N_orden,
				    p_valor.N_fase,
				    p_valor.Asubcontr_sn,
				    p_valor.Descrip,
				    p_valor.T_preparmaq,
				    p_valor.T_maquina,
				    p_valor.Obser,
				    p_valor.F_prevcomi,
				    p_valor.F_prevfin,
				    p_valor.Estado,
				    p_valor.Gpsecc_cod,
				    p_valor.Gpsecc_desc,
				    p_valor.Gpmaqgrupo_cod,
				    p_valor.Gpmaqgrupo_desc,
				    p_valor.Gpmaq_cod,
				    p_valor.Gpmaq_desc,
				    p_valor.Gpoperac_cod,
				    p_valor.Gpoperac_desc,
				    p_valor.Hist_sn,
				    p_valor.Fase_asoc,
				    p_valor.Tip_vcap,
				    p_valor.Ggestado_cod,
				    p_valor.Ggestado_desc,
				    p_valor.Gptrabtip_cod,
				    p_valor.Gptrabtip_desc,
				    p_valor.F_realfin,
				    p_valor.Planif_sn,
				    p_valor.Tip_vc,
				    p_valor.Ggclipr_cod,
				    p_valor.Gpoper_cod,
				    p_valor.Gpoper_nom,
				    p_valor.Ccnok_tip_vci,
				    p_valor.Ccnok_n_nok,
				    p_valor.C_recursos,
				    p_valor.F_entrega,
				    p_valor.Lanzam_prior,
				    p_valor.Progcnc,
				    p_valor.Ggestcampa_cod,
				    p_valor.Ggestcampa_desc,
				    p_valor.Gaart_apl,
				    p_valor.N_fase_apl,
				    p_valor.T_maquina_rev,
				    p_valor.T_imputado
				);
		}
	}
}
