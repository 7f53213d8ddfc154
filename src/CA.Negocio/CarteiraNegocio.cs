/*
 * Loads the carteira with a given CNPJ and its value-eligibility settings, which are three on/off
 * flags each paired with a nullable limit, and gives null through FirstOrDefault when no row
 * matches.
 */
using CA.Model;
using System.Linq;

namespace CA.Negocio
{
    public class CarteiraNegocio
    {
        public CarteiraModel GetCarteiraByCnpj(string cnpj)
        {
            // The limits are read as decimal? so a carteira can keep a NULL limit beside a
            // disabled flag. The query has no ORDER BY, so if two rows shared a CNPJ, the database
            // would decide which one comes first.
            return AcessoDados.Consultar("SELECT * FROM carteira WHERE cnpj = @cnpj", l => new CarteiraModel
            {
                Id = l.Valor<int>("id"),
                Nome = l.Valor<string>("nome"),
                Cnpj = l.Valor<string>("cnpj"),
                HabilitarElegibilidadeValorNominalMaximo = l.Valor<bool>("habilitar_elegibilidade_valor_nominal_maximo"),
                ElegibilidadeValorNominalMaximo = l.Valor<decimal?>("elegibilidade_valor_nominal_maximo"),
                HabilitarElegibilidadeValorAquisicaoMinimo = l.Valor<bool>("habilitar_elegibilidade_valor_aquisicao_minimo"),
                ElegibilidadeValorAquisicaoMinimo = l.Valor<decimal?>("elegibilidade_valor_aquisicao_minimo"),
                HabilitarElegibilidadeValorAquisicaoMaximo = l.Valor<bool>("habilitar_elegibilidade_valor_aquisicao_maximo"),
                ElegibilidadeValorAquisicaoMaximo = l.Valor<decimal?>("elegibilidade_valor_aquisicao_maximo")
            }, ("cnpj", cnpj)).FirstOrDefault();
        }
    }
}
