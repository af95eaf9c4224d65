/*
 * Carries one item of a list result from the use-case layer out to the API as an immutable object.
 * Its properties are init-only, so they are set by the constructor or an object initializer and
 * not changed afterwards. DeModeloDeCasoDeUso is the only path shown from
 * IDestinosDameLista.Destino to this type. It reads all 23 values and hands them by position to
 * the constructor, which stores each one unchanged.
 */
using System.Runtime.Serialization;
using System.ComponentModel.DataAnnotations;
using System.Text.Json.Serialization;
using Dalrazo.Captura.Api.CasosDeUso.Abstracciones.Ordenes;
using Dalrazo.Jsons.Conversores;

namespace Dalrazo.Captura.Api.Controladores.Ordenes
{
	[DataContract(Name = "DestinosDameListaOkDestino")]
	public class DestinosDameListaOkDestino
	{
		/// <summary>
		/// [Required] on a non-nullable int cannot fail, because an int always holds a value. A
		/// default of 0 passes validation just like any other number, and the same holds for
		/// Ggclipr_ped.
		/// </summary>
		[Required]
		public int N_sec { get; init; }
		public string? Ggpedtip_cod { get; init; }
		public string? Ggpedtip_desc { get; init; }
		public int? N_pedido { get; init; }
		[Required]
		public int Ggclipr_ped { get; init; }
		public string? Ggclipr_ped_nom { get; init; }
		public int? N_lin_ped { get; init; }
		public decimal? C_ped { get; init; }
		public string? Gaart_alm { get; init; }
		public string? Gaart_desc { get; init; }
		public decimal? C_alm { get; init; }
		public string? Ggofetip_cod { get; init; }
		public string? Ggofetip_desc { get; init; }
		public int? N_ofe { get; init; }
		public int? Ggclipr_ofe { get; init; }
		public string? Ggclipr_ofe_nom { get; init; }
		public int? N_lin_ofe { get; init; }
		public decimal? C_ofe { get; init; }
		public string? Gpoftip_cod { get; init; }
		public string? Gpoftip_desc { get; init; }
		public int? N_orden { get; init; }
		public int? N_posic { get; init; }
		public decimal? C_mat { get; init; }

		/// <summary>
		/// Parameters follow the property order, and the factory below passes its arguments by
		/// position. Neighbours of the same type, such as p_ggpedtip_cod and p_ggpedtip_desc, could
		/// be swapped and still compile, silently moving each value into the other property.
		/// </summary>
		public DestinosDameListaOkDestino(int p_n_sec, string? p_ggpedtip_cod, string? p_ggpedtip_desc,
			int? p_n_pedido,
			int p_ggclipr_ped, string? p_ggclipr_ped_nom, int? p_n_lin_ped, decimal? p_c_ped,
			string? p_gaart_alm, string? p_gaart_desc, decimal? p_c_alm,
			string? p_ggofetip_cod, string? p_ggofetip_desc,
			int? p_n_ofe,
			int? p_ggclipr_ofe, string? p_ggclipr_ofe_nom, int? p_n_lin_ofe, decimal? p_c_ofe,
			string? p_gpoftip_cod, string? p_gpoftip_desc,
			int? p_n_orden, int? p_n_posic, decimal? p_c_mat) 
		{
			N_sec = p_n_sec;
			Ggpedtip_cod = p_ggpedtip_cod;
			Ggpedtip_desc = p_ggpedtip_desc;
			N_pedido = p_n_pedido;
			Ggclipr_ped = p_ggclipr_ped;
			Ggclipr_ped_nom = p_ggclipr_ped_nom;
			N_lin_ped = p_n_lin_ped;
			C_ped = p_c_ped;
			Gaart_alm = p_gaart_alm;
			Gaart_desc = p_gaart_desc;
			C_alm = p_c_alm;
			Ggofetip_cod = p_ggofetip_cod;
			Ggofetip_desc = p_ggofetip_desc;
			N_ofe = p_n_ofe;
			Ggclipr_ofe = p_ggclipr_ofe;
			Ggclipr_ofe_nom = p_ggclipr_ofe_nom;
			N_lin_ofe = p_n_lin_ofe;
			C_ofe = p_c_ofe;
			Gpoftip_cod = p_gpoftip_cod;
			Gpoftip_desc = p_gpoftip_desc;
			N_orden = p_n_orden;
			N_posic = p_n_posic;
			C_mat = p_c_mat;
		}

		/// <summary>
		/// A null source returns null rather than an empty object, so the nullable result has to be
		/// checked before use.
		/// </summary>
		public static DestinosDameListaOkDestino? DeModeloDeCasoDeUso(IDestinosDameLista.Destino? p_valor)
		{
			return p_valor == null
				? null
				: new DestinosDameListaOkDestino(
				    p_valor.N_sec,
				    p_valor.Ggpedtip_cod,
				    p_valor.Ggpedtip_desc,
				    p_valor.N_pedido,
				    p_valor.Ggclipr_ped,
				    p_valor.Ggclipr_ped_nom,
				    p_valor.N_lin_ped,
				    p_valor.C_ped,
				    p_valor.Gaart_alm,
				    p_valor.Gaart_desc,
				    p_valor.C_alm,
				    p_valor.Ggofetip_cod,
				    p_valor.Ggofetip_desc,
				    p_valor.N_ofe,
				    p_valor.Ggclipr_ofe,
				    p_valor.Ggclipr_ofe_nom,
				    p_valor.N_lin_ofe,
				    p_valor.C_ofe,
				    p_valor.Gpoftip_cod,
				    p_valor.Gpoftip_desc,
				    p_valor.N_orden,
				    p_valor.N_posic,
				    p_valor.C_mat
				);
		}
	}
}
