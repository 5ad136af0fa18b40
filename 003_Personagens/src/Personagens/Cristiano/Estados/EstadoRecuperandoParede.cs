/*
 * Handles recovering off a wall. Control is removed, facing is chosen from the position against
 * the left wall, and the character is made airborne with all physics arguments zeroed. When the
 * animation ends it switches to the high forward jump, and two speech entries are attached to the
 * state.
 */
using System.Collections.Generic;

namespace Zalvovo.TrafMinimal.Personagens.Cristiano.Estados
{
    public class EstadoRecuperandoParede : Jogabilidade.EstadoPersonagem
    {
        public EstadoRecuperandoParede(Personagem personagem) : base("RecuperandoParede", "RecuperaParede", personagem)
        {
        }

        protected override IList<Som.FalaEstado> GerarFalasEstado()
        {
            return new List<Som.FalaEstado>
                       {
                           new Som.FalaEstado("HEREGE", 4),
                           new Som.FalaEstado("SACRILEGIO3", 4)
                       };
        }

        protected override void OnInicializar()
        {
            personagem.EstaControlavel = false;
            // At or left of XParedeEsquerda the character faces right; any other X, such as at the
            // right wall, gives left-facing.
            personagem.ViradoParaDireita = personagem.Posicao.X <= cenario.XParedeEsquerda;
            personagem.EstaNoChao = false;
            // All six physics arguments are zero, and Update never calls AtualizarFisica, so no
            // physics step runs in this state.
            personagem.AplicarFisica(0, 0, 0, 0, 0, 0);
            Engine.Servicos.Get<ContainerDepositos>().DepositoSons.ObterSom("Pulo Fraco").Play();
        }

        public override void Update(int frameAtual)
        {
            if (AnimacaoChegouAoFim())
            {
                personagem.ControladorEstados.TrocarEstado("PulandoFrenteAlto", 1);
            }
        }
    }
}
