/*
 * State for the long back dash. On entry it gives a horizontal impulse with friction, spawns a
 * dash spark and plays a sound. Each frame it advances physics. At frame 21 it removes control,
 * and when the animation ends it stops all motion and returns to the idle "Gingando" state. While
 * control lasts, attacks and jumps in its list can interrupt the dash.
 */
using System.Collections.Generic;
using Zalvovo.Engine;

using Zalvovo.TrafMinimal.New;
using Zalvovo.TrafMinimal.Jogabilidade;
using Zalvovo.TrafMinimal.Sparks;

namespace Zalvovo.TrafMinimal.Personagens.CristianoB.Estados
{
    public class EstadoDashTrasLongo : EstadoPersonagem
    {
        public EstadoDashTrasLongo(Personagem personagem)
            : base("DashTrasLongo", "Dash02", personagem)
        {
        }

        #region **Valores Animação**

        /// <summary>
        /// Friction and impulse are read from the constants table on every access, so edited values
        /// take effect the next time the state starts.
        /// </summary>
        private float Atrito => Constantes.CristianoB.Float("DashTrasLongo.Atrito");

        private float ImpulsoHorizontal => Constantes.CristianoB.Float("DashTrasLongo.ImpulsoHorizontal");

        #endregion
        
        /// <summary>
        /// Only attacks, specials and jump preparations are listed, so walking, blocking or another
        /// dash cannot be entered from this state.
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
            // Control is granted at the start so the listed actions that require EstaControlavel
            // can interrupt the dash right away.
            this.personagem.EstaControlavel = true;
            this.personagem.AplicarFisica(this.ImpulsoHorizontal, 0f, this.Atrito, 0f, 0f, 0f);
            this.telaLuta.InserirSpark(new Dash(this.personagem.Posicao, this.personagem.ViradoParaDireita), PosicaoNaCamada.Frente);
            Servicos.Get<ContainerDepositos>().DepositoSons.ObterSom("Dash 1").Play();
        }

        public override void Update(int frameAtual)
        {
            this.personagem.AtualizarFisica();

            // After this frame, actions that need a controllable character no longer fire for the
            // rest of the dash.
            if (frameAtual == 21)
            {
                this.personagem.EstaControlavel = false;
            }

            if (this.AnimacaoChegouAoFim())
            {
                // All physics values are zeroed before switching so the leftover dash speed does
                // not carry into the idle state.
                this.personagem.AplicarFisica(0f, 0f, 0f, 0f, 0f, 0f);
                this.personagem.ControladorEstados.TrocarEstado("Gingando", 1);
            }
        }
    }
}
