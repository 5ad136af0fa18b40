/*
 * Defines the action that keeps the CristianoB character crouch-blocking for as long as the
 * opponent is in an attacking state.
 */
using Zalvovo.TrafMinimal.Jogabilidade;
using Zalvovo.TrafMinimal.Personagens.CristianoB.Estados;

namespace Zalvovo.TrafMinimal.Personagens.CristianoB.Acoes
{
	public class AcaoDefenderAbaixadoCiclo : AcaoPersonagem
	{
        public AcaoDefenderAbaixadoCiclo(Personagem personagem)
            : base("DefenderAbaixadoCiclo", "DefenderAbaixadoCiclo", "SegurarBaixoTras", personagem)
		{
			
		}
		
		#region InverterDirecional
		
		public override bool InverterDirecionalHorizontal
		{
			get
			{
				// The horizontal direction is inverted whenever the opponent is on the left, so
				// the same back input works from either side.
				return AdversarioEstaNaEsquerda();
			}
		}
		
		#endregion
		
		#region ExecucaoAcaoNesteFrame()
		
		public override ExecucaoAcao ExecucaoAcaoNesteFrame()
		{
            // The character must be controllable or already in EstadoDefenderEmPeCiclo, must be on
            // the ground, and the opponent's current state must be an attack.
            bool foi = (personagem.EstaControlavel || personagem.ControladorEstados.EstadoAtual is EstadoDefenderEmPeCiclo) && personagem.EstaNoChao && ((EstadoPersonagem)Adversario.ControladorEstados.EstadoAtual).DeAtaque;
			return new ExecucaoAcao { FoiExecutada = foi, IdEstado = IdEstado };
		}
		
		#endregion
	}
}
