/*
 * Runs the long back dash. On entry it keeps the character controllable, starts horizontal motion
 * with friction taken from the LucyB constants, adds a dash spark in front and plays a dash sound.
 * Each update advances physics until the animation ends, then clears motion and returns to
 * Gingando. The id list names the actions that may follow from this state.
 */
using Zalvovo.Engine;
using Zalvovo.TrafMinimal.Jogabilidade;
using Zalvovo.TrafMinimal.Personagens.LucyB.Acoes;
using Zalvovo.TrafMinimal.New;
using Zalvovo.TrafMinimal.Sparks;
using System.Collections.Generic;

namespace Zalvovo.TrafMinimal.Personagens.LucyB.Estados
{
    public class EstadoDashTrasLongo : EstadoPersonagem
    {
        public EstadoDashTrasLongo(Personagem personagem) : base("DashTrasLongo", "Dash02", personagem) { }
        
        /// <summary>
        /// Both values are looked up again on every access rather than stored.
        /// </summary>
        private float Atrito => Constantes.LucyB.Float("DashTrasLongo.Atrito");
        private float ImpulsoHorizontal => Constantes.LucyB.Float("DashTrasLongo.ImpulsoHorizontal");

        protected override ICollection<string> GerarIdsProximasAcoesPossiveis()
        {
            return new List<string>()
            {
                "Especial2EmPe", "Especial1EmPe",
                "TrafBaixoTrasEmPe", "TrafBaixoEmPe", "TrafCimaEmPe", "TrafFrenteEmPe", "TrafTrasEmPe", "TrafEmPe",
                "PrepararPuloTras", "PrepararPuloFrente", "PrepararPuloReto"
            };
        }

        protected override void OnInicializar()
        {
            personagem.EstaControlavel = true;
            personagem.AplicarFisica(ImpulsoHorizontal, 0, Atrito, 0, 0, 0);

            telaLuta.InserirSpark(new Dash(personagem.Posicao, personagem.ViradoParaDireita), PosicaoNaCamada.Frente);
            Servicos.Get<ContainerDepositos>().DepositoSons.ObterSom("Dash 1").Play();
        }

        public override void Update(int frameAtual)
        {
            personagem.AtualizarFisica();

            if (AnimacaoChegouAoFim())
            {
                // Zeroes every physics argument before switching, so the dash impulse and friction
                // are not left applied when Gingando begins.
                personagem.AplicarFisica(0, 0, 0, 0, 0, 0);
                personagem.ControladorEstados.TrocarEstado("Gingando");
            }
        }
    }
}
