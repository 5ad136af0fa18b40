/*
 * Handles an attack performed while getting up: on entry the character is locked and marked as
 * grounded. At FrameImpulso it receives a horizontal push with friction and the dash sound plays.
 * Physics steps every frame, control returns at FrameControlavel, and the state ends in Gingando
 * when the animation finishes. Canceling into the ground actions listed is allowed only inside an
 * exclusive frame window.
 */
using Zalvovo.TrafMinimal.Jogabilidade;
using System.Collections.Generic;
using Zalvovo.TrafMinimal.New;
using Zalvovo.Engine;

namespace Zalvovo.TrafMinimal.Personagens.Lucy.Estados
{
    /// <summary>
    /// Levantar de um knockdown e ataque forte, ao mesmo tempo.
    /// </summary>
    public class EstadoLevantarTrafFrente : EstadoPersonagem
    {
        public EstadoLevantarTrafFrente(Personagem personagem)
            : base("LevantarTrafFrente", "CaidaAtacaFrente", personagem)
        { }

        private float Atrito
        {
            get { return Constantes.Lucy.Float("LevantarTrafFrente.Atrito"); }
        }

        private float ImpulsoHorizontal
        {
            get { return Constantes.Lucy.Float("LevantarTrafFrente.ImpulsoHorizontal"); }
        }

        private int PrimeiroFrameCancel
        {
            get { return Constantes.Lucy.Int("LevantarTrafFrente.PrimeiroFrameCancel"); }
        }

        private int UltimoFrameCancel
        {
            get { return Constantes.Lucy.Int("LevantarTrafFrente.UltimoFrameCancel"); }
        }

        private int FrameImpulso
        {
            get { return Constantes.Lucy.Int("LevantarTrafFrente.FrameImpulso"); }
        }

        private int FrameControlavel
        {
            get { return Constantes.Lucy.Int("LevantarTrafFrente.FrameControlavel"); }
        }

        /// <summary>
        /// Both bounds are excluded: with 5 and 12, frames 6 to 11 allow a cancel.
        /// </summary>
        public override bool PodeCancelarNesteFrame(int frame)
        {
            return (frame > this.PrimeiroFrameCancel && frame < this.UltimoFrameCancel);
        }

        protected override ICollection<string> GerarIdsProximasAcoesPossiveis()
        {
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
            // Grounded is forced on entry with no position snap, so the character keeps whatever Y
            // it had when it entered.
            this.personagem.EstaControlavel = false;
            this.personagem.EstaNoChao = true;
        }

        public override void Update(int frameAtual)
        {
            if (frameAtual == FrameImpulso)
            {
                // No vertical impulse or gravity is set; Atrito fills the third slot, so the push
                // slows down over the following physics steps.
                this.personagem.AplicarFisica(this.ImpulsoHorizontal, 0, this.Atrito, 0, 0, 0, true);

                ContainerDepositos ctDepositos = Servicos.Get<ContainerDepositos>();
                ctDepositos.DepositoSons.ObterSom("Dash 1").Play();
            }

            // Runs on every frame, including those before FrameImpulso, when nothing in this state
            // has set an impulse yet.
            this.personagem.AtualizarFisica();

            if (frameAtual == this.FrameControlavel)
                this.personagem.EstaControlavel = true;

            if (this.AnimacaoChegouAoFim())
                this.personagem.ControladorEstados.TrocarEstado("Gingando", 1);
        }
    }
}
