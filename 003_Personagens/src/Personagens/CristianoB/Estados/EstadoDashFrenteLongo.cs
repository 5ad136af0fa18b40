/*
 * Long forward dash state. On entry the character is left controllable and given a horizontal
 * impulse with friction, and a dash spark is added on the front layer and a dash sound played.
 * Each update advances physics. From frame 21 control is removed, and at the end of the animation
 * motion is cleared and the state moves to Gingando.
 */
using System.Collections.Generic;
using Zalvovo.Engine;
using Zalvovo.Engine.Recursos;
using Zalvovo.TrafMinimal.Jogabilidade;
using Zalvovo.TrafMinimal.New;
using Zalvovo.TrafMinimal.Sparks;

namespace Zalvovo.TrafMinimal.Personagens.CristianoB.Estados
{
    public class EstadoDashFrenteLongo : EstadoPersonagem
    {
        private const float Atrito = 1.0330578f;
        private const float ImpulsoHorizontal = 22.727272f;

        public EstadoDashFrenteLongo(Personagem personagem)
            : base("DashFrenteLongo", "DashFrente02", personagem) {}

        /// <summary>
        /// Follow-up actions this state offers while the character is still controllable.
        /// </summary>
        protected override ICollection<string> GerarIdsProximasAcoesPossiveis()
        {
            return new List<string>
            {
                "Especial2EmPe",
                "Especial1EmPe",
                "TrafBaixoTrasEmPe",
                "TrafBaixoEmPe",
                "TrafCimaEmPe",
                "TrafFrenteEmPe",
                "TrafTrasEmPe",
                "TrafEmPe",
                "PrepararPuloTras",
                "PrepararPuloFrente",
                "PrepararPuloReto"
            };
        }

        protected override void OnInicializar()
        {
            personagem.EstaControlavel = true;
            personagem.AplicarFisica(ImpulsoHorizontal, 0, Atrito, 0, 0, 0, true);
            telaLuta.InserirSpark(new Dash(personagem.Posicao, !personagem.ViradoParaDireita),
                                  PosicaoNaCamada.Frente);

            ContainerDepositos containerDepositos = Servicos.Get<ContainerDepositos>();
            containerDepositos.DepositoSons.ObterSom("Dash 1").Play();
        }

        public override void Update(int frameAtual)
        {
            personagem.AtualizarFisica();

            // From frame 21 on, action checks that require EstaControlavel fail, so the dash can
            // no longer branch into the listed actions.
            if (frameAtual == 21)
            {
                personagem.EstaControlavel = false;
            }

            if (AnimacaoChegouAoFim())
            {
                // Zeroes impulse and friction before leaving, so the dash speed does not carry
                // into Gingando.
                personagem.AplicarFisica(0, 0, 0, 0, 0, 0, true);
                personagem.ControladorEstados.TrocarEstado("Gingando", 1);
            }
        }
    }
}
