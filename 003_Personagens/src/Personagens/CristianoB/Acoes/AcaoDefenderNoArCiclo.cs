/*
 * Action that starts or keeps the air block while back is held. It fires only when the character
 * is airborne and controllable and the adversary's current state is an attack. The horizontal
 * direction of the sequence is mirrored when the adversary is on the left.
 */
using Zalvovo.TrafMinimal.Jogabilidade;

namespace Zalvovo.TrafMinimal.Personagens.CristianoB.Acoes
{
	public class AcaoDefenderNoArCiclo : AcaoPersonagem
	{
		public AcaoDefenderNoArCiclo(Personagem personagem)
			: base("DefenderNoArCiclo", "DefenderNoArCiclo", "SegurarTras", personagem)
		{
			
		}

		public override bool InverterDirecionalHorizontal => AdversarioEstaNaEsquerda();

		public override ExecucaoAcao ExecucaoAcaoNesteFrame()
		{
			// Estar no ar e o adversário estar atacando?
			var foiExecutada = this.personagem.EstaControlavel && !this.personagem.EstaNoChao && ((EstadoPersonagem)this.Adversario.ControladorEstados.EstadoAtual).DeAtaque;

			return new ExecucaoAcao
			{
				FoiExecutada = foiExecutada,
				IdEstado = this.IdEstado
			};
		}
	}
}
