/*
 * Crouching-block action: it fires only when the character is controllable and on the ground and
 * the opponent's current state is an attacking one.
 */
using Zalvovo.TrafMinimal.Jogabilidade;

namespace Zalvovo.TrafMinimal.Personagens.Cristiano.Acoes
{
    public class AcaoDefenderAbaixado : AcaoPersonagem
    {
        /// <summary>
        /// Mirrors the horizontal input when the opponent is on the left, so the held direction is
        /// read relative to the opponent's side.
        /// </summary>
        public override bool InverterDirecionalHorizontal
        {
            get { return AdversarioEstaNaEsquerda(); }
        }

        public AcaoDefenderAbaixado(Personagem personagem) 
            : base("DefenderAbaixado", "DefenderAbaixadoInicio", "SegurarBaixoTras", personagem)
        {
        }

        public override ExecucaoAcao ExecucaoAcaoNesteFrame()
        {
            // The opponent's current state is cast to EstadoPersonagem to read DeAtaque; a state
            // of another type throws InvalidCastException here.
            var foiExecutada = personagem.EstaControlavel && personagem.EstaNoChao
                               && ((EstadoPersonagem)Adversario.ControladorEstados.EstadoAtual).DeAtaque;
            return new ExecucaoAcao
                       {
                           FoiExecutada = foiExecutada,
                           IdEstado = IdEstado
                       };
        }
    }
}
