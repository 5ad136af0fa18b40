/*
 * State for getting up from a fall with an attack toward the back. On entry it keeps the character
 * grounded and not controllable. On a configured frame it applies a horizontal impulse with
 * friction and plays a dash sound, then it advances physics each frame. On a later configured
 * frame it restores control, and it returns to "Gingando" at the animation's end. A cancel window
 * and a full ground action list let other moves take over.
 */
using System.Collections.Generic;
using Zalvovo.Engine;
using Zalvovo.TrafMinimal.New;
using Zalvovo.TrafMinimal.Jogabilidade;

namespace Zalvovo.TrafMinimal.Personagens.LucyB.Estados
{
    public class EstadoLevantarTrafTras : EstadoPersonagem
    {
        public EstadoLevantarTrafTras(Personagem personagem)
            : base("LevantarTrafTras", "CaidaAtacaTras", personagem)
        {
        }

        /// <summary>
        /// Impulse, friction and all frame numbers come from the constants table on each read.
        /// </summary>
        private float Atrito => Constantes.LucyB.Float("LevantarTrafTras.Atrito");

        private float ImpulsoHorizontal => Constantes.LucyB.Float("LevantarTrafTras.ImpulsoHorizontal");

        private int PrimeiroFrameCancel => Constantes.LucyB.Int("LevantarTrafTras.PrimeiroFrameCancel");

        private int UltimoFrameCancel => Constantes.LucyB.Int("LevantarTrafTras.UltimoFrameCancel");

        private int FrameImpulso => Constantes.LucyB.Int("LevantarTrafTras.FrameImpulso");

        private int FrameControlavel => Constantes.LucyB.Int("LevantarTrafTras.FrameControlavel");
        
        public override bool PodeCancelarNesteFrame(int frame)
        {
            // The window excludes both ends. For example, with 4 and 12 as the configured values,
            // frames 5 through 11 are cancelable.
            return frame > this.PrimeiroFrameCancel && frame < this.UltimoFrameCancel;
        }

        protected override ICollection<string> GerarIdsProximasAcoesPossiveis()
        {
            // Most entries need a controllable character, so they only fire once FrameControlavel
            // is reached or through a cancel that the action itself allows.
            return new List<string>
			{
				"Especial2EmPe",
			    "Especial1EmPe",
				"TrafBaixoTrasEmPe",
				"TrafBaixoEmPe",
				"TrafCimaEmPe",
                "Agarrar",
				"TrafFrenteEmPe",
                "TrafTrasEmPe",
                "TrafEmPe",
				"PrepararDashTras",
				"PrepararDashFrente",
				"PrepararPuloTras",
				"PrepararPuloFrente",
                "PrepararPuloReto",
				"DefenderAbaixada",
                "DefenderEmPe",
                "Abaixar",
                "AndarFrente",
				"AndarTras"
			};
        }
        
        protected override void OnInicializar()
        {
            this.personagem.EstaControlavel = false;
            this.personagem.EstaNoChao = true;
        }

        public override void Update(int frameAtual)
        {
            // The impulse is applied before AtualizarFisica, so the character already moves on the
            // impulse frame.
            if (frameAtual == this.FrameImpulso)
            {
                this.personagem.AplicarFisica(this.ImpulsoHorizontal, 0f, this.Atrito, 0f, 0f, 0f);
                Servicos.Get<ContainerDepositos>().DepositoSons.ObterSom("Dash 1").Play();
            }

            this.personagem.AtualizarFisica();

            // Control is restored after the physics step, and the restored control affects actions
            // from this frame on.
            if (frameAtual == this.FrameControlavel)
            {
                this.personagem.EstaControlavel = true;
            }

            if (this.AnimacaoChegouAoFim())
            {
                this.personagem.ControladorEstados.TrocarEstado("Gingando", 1);
            }
        }
        
    }
}
