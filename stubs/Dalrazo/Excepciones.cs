// Stand-in for the maker's use-case exception library (Dalrazo.CasosDeUso.Excepciones), which
// can't be had.
using System;

namespace Dalrazo.CasosDeUso.Excepciones
{
    /// <summary>
    /// The parameters a use case received are not valid.
    /// </summary>
    public class ParametrosIncorrectosException : Exception
    {
        public ParametrosIncorrectosException() : base("Parámetros incorrectos.")
        {
        }

        public ParametrosIncorrectosException(string p_mensaje) : base(p_mensaje)
        {
        }
    }
}
