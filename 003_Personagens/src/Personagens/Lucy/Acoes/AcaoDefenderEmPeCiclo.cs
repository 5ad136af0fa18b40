/*
 * Decides each frame whether Lucy enters the standing-guard loop. This happens when the opponent's
 * current state is an attack, Lucy is on the ground, and she is either controllable or in her
 * crouching-guard loop. The direction input is read relative to the opponent's side.
 */
using Microsoft.Xna.Framework;
using Zalvovo.TrafMinimal.Jogabilidade;
using Zalvovo.TrafMinimal.New;
using Zalvovo.TrafMinimal.Personagens.Lucy.Estados;

namespace Zalvovo.TrafMinimal.Personagens.Lucy.Acoes
{
	public class AcaoDefenderEmPeCiclo : AcaoPersonagem
	{
		public AcaoDefenderEmPeCiclo(Personagem personagem)
			: base("DefenderEmPeCiclo", "DefenderEmPeCiclo", "SegurarTras", personagem)
		{
		}

		public override bool InverterDirecionalHorizontal
		{
			// Tied to AdversarioEstaNaEsquerda, so the held-back input follows whichever side the
			// opponent is on.
			get { return AdversarioEstaNaEsquerda(); }
		}
		public override ExecucaoAcao ExecucaoAcaoNesteFrame()
		{
			// Being in EstadoDefenderAbaixadaCiclo bypasses the controllability check, so a
			// locked-out crouching guard can still switch to standing guard.
			var foiExecutada = ((personagem.EstaControlavel || personagem.ControladorEstados.EstadoAtual is EstadoDefenderAbaixadaCiclo))
				&& personagem.EstaNoChao && ((EstadoPersonagem)Adversario.ControladorEstados.EstadoAtual).DeAtaque;
			return new ExecucaoAcao() { FoiExecutada = foiExecutada, IdEstado = IdEstado };

		}
	}
}
