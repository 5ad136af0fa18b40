/*
 * Grab action, checked each frame against control, ground contact and distance.
 */
using System;
using Zalvovo.TrafMinimal.Jogabilidade;
using Zalvovo.TrafMinimal.New;

namespace Zalvovo.TrafMinimal.Personagens.CristianoB.Acoes
{
	public class AcaoAgarrar : AcaoPersonagem
	{
		public AcaoAgarrar(Personagem personagem) :
			base("Agarrar", "AgarraoComeco", "FrenteTraf", personagem) { }

		public override ExecucaoAcao ExecucaoAcaoNesteFrame()
		{
			// Both fighters must be on the ground and within 85 units: X 300 against 385 gives 85
			// and passes, while 386 fails.
			bool foiExecutada = personagem.EstaControlavel &&
					(Adversario.EstaControlavel || EstadoAdversario.DeAtaque) &&
					(personagem.EstaNoChao && Adversario.EstaNoChao) &&
					Math.Abs(personagem.Posicao.X - Adversario.Posicao.X) <= 85;
			return new ExecucaoAcao { FoiExecutada = foiExecutada, IdEstado = IdEstado };
		}
	}
}
