/*
 * Decides each frame whether the grab fires: the character must be controllable, both fighters on
 * the ground and at most 85 units apart horizontally, and the opponent controllable or mid-attack.
 */
using System;
using Zalvovo.TrafMinimal.Jogabilidade;

namespace Zalvovo.TrafMinimal.Personagens.Cristiano.Acoes
{
	public class AcaoAgarrar : AcaoPersonagem
	{
	    public AcaoAgarrar(Personagem personagem)
			: base("Agarrar", "AgarraoComeco", "FrenteTraf", personagem)
		{
		}

		public override ExecucaoAcao ExecucaoAcaoNesteFrame()
		{
			var foiExecutada = personagem.EstaControlavel && (Adversario.EstaControlavel || EstadoAdversario.DeAtaque)
				&& (personagem.EstaNoChao && Adversario.EstaNoChao 
				&& Math.Abs(personagem.Posicao.X - Adversario.Posicao.X) <= 85);
			return new ExecucaoAcao
			{
				FoiExecutada = foiExecutada,
				IdEstado = IdEstado
			};
		}
	}
}
