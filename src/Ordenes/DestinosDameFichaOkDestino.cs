/*
 * Carries one destination record from the IDestinosDameFicha use case to the HTTP response as 23
 * init-only properties. DeModeloDeCasoDeUso reads each same-named property of the use-case Destino
 * and hands it to the constructor, which assigns every parameter to its property without
 * conversion or validation. OrdenesController reaches it through the ModeloDeRespuesta extension,
 * after it has already answered 404 for a null result.
 */
using Macross.Json.Extensions;
using Microsoft.AspNetCore.Mvc;
using Dalrazo.Captura.Api.CasosDeUso.Abstracciones.Ordenes;

namespace Dalrazo.Captura.Api.Controladores.Ordenes
{
    using IRespuesta = IDestinosDameFicha.Destino;

    /// <summary>
    /// The contract name is fixed as a string, so renaming the class does not rename the contract.
    /// </summary>
    [System.Runtime.Serialization.DataContract(Name = "DestinosDameFichaOkDestino")]
    public class DestinosDameFichaOkDestino
    {
        /// <summary>
        /// Required on a non-nullable int can never fail, because the property always holds a
        /// value, 0 when unset.
        /// </summary>
        [System.ComponentModel.DataAnnotations.Required()]
        public int N_sec { get; init; }
        public string Ggpedtip_cod { get; init; }
        public string Ggpedtip_desc { get; init; }
        /// <summary>
        /// The nullable numeric properties keep an absent value as null instead of turning it into
        /// 0.
        /// </summary>
        public int? N_pedido { get; init; }
        [System.ComponentModel.DataAnnotations.Required()]
        public int Ggclipr_ped { get; init; }
        public string Ggclipr_ped_nom { get; init; }
        public int? N_lin_ped { get; init; }
        public decimal? C_ped { get; init; }
        public string Gaart_alm { get; init; }
        public string Gaart_desc { get; init; }
        public decimal? C_alm { get; init; }
        public string Ggofetip_cod { get; init; }
        public string Ggofetip_desc { get; init; }
        public int? N_ofe { get; init; }
        public int? Ggclipr_ofe { get; init; }
        public string Ggclipr_ofe_nom { get; init; }
        public int? N_lin_ofe { get; init; }
        public decimal? C_ofe { get; init; }
        public string Gpoftip_cod { get; init; }
        public string Gpoftip_desc { get; init; }
        public int? N_orden { get; init; }
        public int? N_posic { get; init; }
        public decimal? C_mat { get; init; }

        /// <summary>
        /// Parameters follow the property order one to one; a new value needs a property, a
        /// parameter, an assignment and a named argument in DeModeloDeCasoDeUso, or it stays at its
        /// default.
        /// </summary>
        public DestinosDameFichaOkDestino(
            int p_n_sec,
            string p_ggpedtip_cod,
            string p_ggpedtip_desc,
            int? p_n_pedido,
            int p_ggclipr_ped,
            string p_ggclipr_ped_nom,
            int? p_n_lin_ped,
            decimal? p_c_ped,
            string p_gaart_alm,
            string p_gaart_desc,
            decimal? p_c_alm,
            string p_ggofetip_cod,
            string p_ggofetip_desc,
            int? p_n_ofe,
            int? p_ggclipr_ofe,
            string p_ggclipr_ofe_nom,
            int? p_n_lin_ofe,
            decimal? p_c_ofe,
            string p_gpoftip_cod,
            string p_gpoftip_desc,
            int? p_n_orden,
            int? p_n_posic,
            decimal? p_c_mat
        )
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
        /// IRespuesta is the alias for IDestinosDameFicha.Destino declared inside the namespace.
        /// </summary>
        public static DestinosDameFichaOkDestino DeModeloDeCasoDeUso(IRespuesta p_valor)
        {
            // Null returns null instead of throwing; on the controller path null never arrives
            // here, since DestinosDameFicha answers NotFound first.
            if (p_valor is null)
                return null;

            // Named arguments tie each source property to its parameter by name, so reordering the
            // parameters cannot swap two values of the same type, such as the many string
            // properties.
            return new DestinosDameFichaOkDestino
            (
                p_n_sec: p_valor.N_sec,
                p_ggpedtip_cod: p_valor.Ggpedtip_cod,
                p_ggpedtip_desc: p_valor.Ggpedtip_desc,
                p_n_pedido: p_valor.N_pedido,
                p_ggclipr_ped: p_valor.Ggclipr_ped,
                p_ggclipr_ped_nom: p_valor.Ggclipr_ped_nom,
                p_n_lin_ped: p_valor.N_lin_ped,
                p_c_ped: p_valor.C_ped,
                p_gaart_alm: p_valor.Gaart_alm,
                p_gaart_desc: p_valor.Gaart_desc,
                p_c_alm: p_valor.C_alm,
                p_ggofetip_cod: p_valor.Ggofetip_cod,
                p_ggofetip_desc: p_valor.Ggofetip_desc,
                p_n_ofe: p_valor.N_ofe,
                p_ggclipr_ofe: p_valor.Ggclipr_ofe,
                p_ggclipr_ofe_nom: p_valor.Ggclipr_ofe_nom,
                p_n_lin_ofe: p_valor.N_lin_ofe,
                p_c_ofe: p_valor.C_ofe,
                p_gpoftip_cod: p_valor.Gpoftip_cod,
                p_gpoftip_desc: p_valor.Gpoftip_desc,
                p_n_orden: p_valor.N_orden,
                p_n_posic: p_valor.N_posic,
                p_c_mat: p_valor.C_mat
            );
        }
    }
}
