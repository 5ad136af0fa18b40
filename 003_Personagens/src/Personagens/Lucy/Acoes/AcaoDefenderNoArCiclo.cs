/*
 * Decides whether an airborne block cycle starts this frame. It needs a controllable character
 * that is off the ground while the opponent's current state is an attack.
 */
namespace Zalvovo.TrafMinimal.Personagens.Lucy.Acoes
{
    using Zalvovo.TrafMinimal.Jogabilidade;

    public class AcaoDefenderNoArCiclo : AcaoPersonagem
    {
        public AcaoDefenderNoArCiclo(Personagem personagem) : base(
            "DefenderNoArCiclo",
            "DefenderNoArCiclo",
            "SegurarTras",
            personagem)
        {
        }

        /// <summary>
        /// The horizontal direction is inverted whenever AdversarioEstaNaEsquerda returns true, so
        /// the held direction is read relative to the opponent's side.
        /// </summary>
        public override bool InverterDirecionalHorizontal => AdversarioEstaNaEsquerda();

        public override ExecucaoAcao ExecucaoAcaoNesteFrame()
        {
            var foiExecutada = this.personagem.EstaControlavel && !this.personagem.EstaNoChao
                               && ((EstadoPersonagem)this.Adversario.ControladorEstados.EstadoAtual).DeAtaque;

            return new ExecucaoAcao
                       {
                           FoiExecutada = foiExecutada,
                           IdEstado = this.IdEstado
                       };
        }
    }
}
