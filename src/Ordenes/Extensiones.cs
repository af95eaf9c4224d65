/*
 * Gives each of the six use-case result types (Destino, Fase and Orden, each in Ficha and Lista
 * form) a ModeloDeRespuesta extension that only forwards to the matching response class's
 * DeModeloDeCasoDeUso. OrdenesController calls result.ModeloDeRespuesta() and the compiler picks
 * the overload from the result's static type.
 */
using Macross.Json.Extensions;
using Microsoft.AspNetCore.Mvc;
using Dalrazo.Captura.Api.CasosDeUso.Abstracciones.Ordenes;

namespace Dalrazo.Captura.Api.Controladores.Ordenes
{
    public static class Extensiones
    {
        /// <summary>
        /// Being an extension method, it can be called on a null value without a
        /// NullReferenceException; for this overload a null argument yields null.
        /// </summary>
        public static DestinosDameFichaOkDestino ModeloDeRespuesta(this IDestinosDameFicha.Destino p_valor)
        {
            return DestinosDameFichaOkDestino.DeModeloDeCasoDeUso(p_valor);
        }

        public static DestinosDameListaOkDestino ModeloDeRespuesta(this IDestinosDameLista.Destino p_valor)
        {
            return DestinosDameListaOkDestino.DeModeloDeCasoDeUso(p_valor);
        }

        /// <summary>
        /// Overload resolution depends on the nested Fase type of the Ficha and Lista interfaces.
        /// </summary>
        public static FasesDameFichaOkFase ModeloDeRespuesta(this IFasesDameFicha.Fase p_valor)
        {
            return FasesDameFichaOkFase.DeModeloDeCasoDeUso(p_valor);
        }

        public static FasesDameListaOkFase ModeloDeRespuesta(this IFasesDameLista.Fase p_valor)
        {
            return FasesDameListaOkFase.DeModeloDeCasoDeUso(p_valor);
        }

        public static OrdenesDameFichaOkOrden ModeloDeRespuesta(this IOrdenesDameFicha.Orden p_valor)
        {
            return OrdenesDameFichaOkOrden.DeModeloDeCasoDeUso(p_valor);
        }

        public static OrdenesDameListaOkOrden ModeloDeRespuesta(this IOrdenesDameLista.Orden p_valor)
        {
            return OrdenesDameListaOkOrden.DeModeloDeCasoDeUso(p_valor);
        }
    }
}
