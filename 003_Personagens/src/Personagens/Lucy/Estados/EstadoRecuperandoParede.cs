/*
 * Lucy's wall-recovery state. On entry she is made airborne and uncontrollable, her facing is set
 * from the left wall, her physics are zeroed, and a jump sound plays. When the animation ends she
 * goes to PulandoFrenteAlto.
 */
using System.Collections.Generic;
using Zalvovo.TrafMinimal.Jogabilidade;
using Zalvovo.TrafMinimal.Som;
using Zalvovo.Engine;

namespace Zalvovo.TrafMinimal.Personagens.Lucy.Estados
{
    public class EstadoRecuperandoParede : EstadoPersonagem
    {
        public EstadoRecuperandoParede(Personagem personagem) : base("RecuperandoParede", "RecuperaParede", personagem)
        { }

        /// <summary>
        /// Voice-line candidates for this state, each with its priority value.
        /// </summary>
        protected override IList<FalaEstado> GerarFalasEstado()
        {
            return new List<FalaEstado>
            {
                new FalaEstado("068", 4),
                new FalaEstado("069", 4),
                new FalaEstado("015", 4),
            };
        }

        protected override void OnInicializar()
        {
            personagem.EstaControlavel = false;
            // Faces right when at or left of the left wall's X; anywhere else she faces left.
            personagem.ViradoParaDireita = personagem.Posicao.X <= cenario.XParedeEsquerda;
            personagem.EstaNoChao = false;
            // Clears all physics values before the next state applies its own.
            personagem.AplicarFisica(0, 0, 0, 0, 0, 0, true);
            Servicos.Get<ContainerDepositos>().DepositoSons.ObterSom("Pulo Fraco").Play();
        }

        public override void Update(int frameAtual)
        {
            // Stays in this state until the animation finishes; Update does nothing else.
            if (AnimacaoChegouAoFim())
            {
                personagem.ControladorEstados.TrocarEstado("PulandoFrenteAlto", 1);
            }
        }
    }
}
