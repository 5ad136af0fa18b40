/*
 * Reports the forward variant of the second special as executed only while the character is
 * airborne and controllable. In every other case FoiExecutada is left unset, and the result always
 * carries this action's IdEstado.
 */
using Zalvovo.TrafMinimal.Jogabilidade;
using Zalvovo.TrafMinimal.Personagens.Lourenco.Estados;
using Zalvovo.TrafMinimal.New;

namespace Zalvovo.TrafMinimal.Personagens.Lourenco.Acoes
{
	public class AcaoEspecial2EmPeFrente : AcaoPersonagem
	{
		public AcaoEspecial2EmPeFrente(Personagem personagem) : base("Especial2EmPeFrente", "Especial2EmPeFrente", "FrenteTrafEspecial", personagem)
		{
		}

		public override ExecucaoAcao ExecucaoAcaoNesteFrame()
		{
			ExecucaoAcao acao = new ExecucaoAcao { IdEstado = IdEstado };
			if (!personagem.EstaNoChao && personagem.EstaControlavel)
			{
				acao.FoiExecutada = true;
			}
			return acao;
		}
	}
}
