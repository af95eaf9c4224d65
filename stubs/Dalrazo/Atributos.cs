// Stand-in for the maker's API and MVC attribute libraries (Dalrazo.Api, Dalrazo.Api.Atributos,
// Dalrazo.Mvc.Atributos), which can't be had.
using System;
using System.ComponentModel.DataAnnotations;
using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.Mvc.Filters;

namespace Dalrazo.Api
{
    /// <summary>
    /// Page size of a list: absent, or 1 to 1000.
    /// </summary>
    [AttributeUsage(AttributeTargets.Parameter | AttributeTargets.Property)]
    public class ElementosLimitadosAttribute : ValidationAttribute
    {
        public override bool IsValid(object value) => value is null or (int and >= 1 and <= 1000);
    }
}

namespace Dalrazo.Api.Atributos
{
    /// <summary>
    /// An OpenAPI extension (x-...) for the document of a controller: metadata, nothing more.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class | AttributeTargets.Method, AllowMultiple = true)]
    public class ExtensionOpenApiAttribute(string p_nombre, string p_valor) : Attribute
    {
        public string Nombre { get; } = p_nombre;

        public string Valor { get; } = p_valor;
    }
}

namespace Dalrazo.Mvc.Atributos
{
    /// <summary>
    /// Answers 400 with the ModelState errors when the request's model is not valid.
    /// </summary>
    public class ValidacionDeModeloAttribute : ActionFilterAttribute
    {
        public override void OnActionExecuting(ActionExecutingContext p_contexto)
        {
            if (!p_contexto.ModelState.IsValid)
                p_contexto.Result = new BadRequestObjectResult(p_contexto.ModelState);
        }
    }
}
