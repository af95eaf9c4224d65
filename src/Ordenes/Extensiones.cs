using Macross.Json.Extensions;
using Microsoft.AspNetCore.Mvc;
using Dalrazo.Captura.Api.CasosDeUso.Abstracciones.Ordenes;

using CUD1 = Dalrazo.Captura.Api.CasosDeUso.Abstracciones.Ordenes.IDestinosDameFicha;
using CUD2 = Dalrazo.Captura.Api.CasosDeUso.Abstracciones.Ordenes.IDestinosDameLista;
using CUF2 = Dalrazo.Captura.Api.CasosDeUso.Abstracciones.Ordenes.IFasesDameFicha;
using CUF1 = Dalrazo.Captura.Api.CasosDeUso.Abstracciones.Ordenes.IFasesDameLista;
using CUP = Dalrazo.Captura.Api.CasosDeUso.Abstracciones.Ordenes.IOrdenesDameFicha;
using CUT = Dalrazo.Captura.Api.CasosDeUso.Abstracciones.Ordenes.IOrdenesDameLista;

namespace Dalrazo.Captura.Api.Controladores.Ordenes
{
    /// <summary>
    /// Gives each use-case result type a ModeloDeRespuesta overload, so the controller converts
    /// results uniformly.
    /// </summary>
    public static class Extensiones
    {
        /// <summary>
        /// Each overload only forwards to the model's DeModeloDeCasoDeUso, so null handling follows
        /// that method.
        /// </summary>
        public static DestinosDameFichaOkDestino ModeloDeRespuesta(this CUD1.Destino p_valor)
        {
            return DestinosDameFichaOkDestino.DeModeloDeCasoDeUso(p_valor);
        }

        public static DestinosDameListaOkDestino ModeloDeRespuesta(this CUD2.Destino p_valor)
        {
            return DestinosDameListaOkDestino.DeModeloDeCasoDeUso(p_valor);
        }

        /// <summary>
        /// The aliases CUF2 and CUF1 point to the Ficha and Lista interfaces respectively. Overload
        /// resolution depends on the nested Fase type of each.
        /// </summary>
        public static FasesDameFichaOkFase ModeloDeRespuesta(this CUF2.Fase p_valor)
        {
            return FasesDameFichaOkFase.DeModeloDeCasoDeUso(p_valor);
        }

        public static FasesDameListaOkFase ModeloDeRespuesta(this CUF1.Fase p_valor)
        {
            return FasesDameListaOkFase.DeModeloDeCasoDeUso(p_valor);
        }

        public static OrdenesDameFichaOkOrden ModeloDeRespuesta(this CUP.Orden p_valor)
        {
            return OrdenesDameFichaOkOrden.DeModeloDeCasoDeUso(p_valor);
        }

        public static OrdenesDameListaOkOrden ModeloDeRespuesta(this CUT.Orden p_valor)
        {
            return OrdenesDameListaOkOrden.DeModeloDeCasoDeUso(p_valor);
        }
    }
}
