/*
 * Extension methods that turn booleans, decimals and dates into display text. Each nullable form
 * gives an empty string for null and otherwise defers to the plain form.
 */
using System;
using System.Globalization;

namespace ValsaVo.Utils.Utils
{
    /// <summary>
    /// Conversões de valores para o texto exibido pela API (padrão brasileiro).
    /// </summary>
    public static class Formatacao
    {
        /// <summary>
        /// N2 in pt-BR uses dot grouping and a decimal comma, so 1234.5m becomes 1.234,50.
        /// </summary>
        private static readonly CultureInfo PtBr = new CultureInfo("pt-BR");

        public static string ConverterBoolString(this bool valor)
        {
            return valor ? "Sim" : "Não";
        }

        public static string ConverterBoolStringNull(this bool? valor)
        {
            return valor.HasValue ? valor.Value.ConverterBoolString() : string.Empty;
        }

        public static string ConvertToNumberFormat(this decimal valor)
        {
            return valor.ToString("N2", PtBr);
        }

        public static string ConvertToNumberFormatNull(this decimal? valor)
        {
            return valor.HasValue ? valor.Value.ConvertToNumberFormat() : string.Empty;
        }

        public static string ConvertBrazilDateWithNull(this DateTime? data)
        {
            // Invariant culture keeps / as the separator whatever the thread culture is.
            return data.HasValue ? data.Value.ToString("dd/MM/yyyy", CultureInfo.InvariantCulture) : string.Empty;
        }
    }
}
