/*
 * Runs the grounded basic attack: on entry it faces the opponent, locks control and adds 10 Gana.
 * Update plays the swing sound, steps physics, returns control at FrameControlavel and goes to
 * Gingando when the animation ends. Body hits are only recorded in OnAcertandoCorpo; the blood
 * spark is drawn later, either at the start of the next Update or in Finalizar. As a result, a hit
 * on the last frame still produces its spark when the state is left.
 */
using Zalvovo.TrafMinimal.Jogabilidade;
using Zalvovo.TrafMinimal.Som;
using System.Collections.Generic;
using Zalvovo.TrafMinimal.Sparks;
using Zalvovo.TrafMinimal.New;
using Zalvovo.Engine;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;

namespace Zalvovo.TrafMinimal.Personagens.Lucy.Estados
{
    public class EstadoTrafEmPe : EstadoPersonagem
    {
        /// <summary>
        /// CancelamentoGratis is set only by this state's constructor in this group of states.
        /// </summary>
        public EstadoTrafEmPe(Personagem personagem)
            : base("TrafEmPe", "BotaoSolto", personagem)
        { this.CancelamentoGratis = true; }

        private int PrimeiroFrameCancel
        {
            get { return Constantes.Lucy.Int("TrafEmPe.PrimeiroFrameCancel"); }
        }

        private int UltimoFrameCancel
        {
            get { return Constantes.Lucy.Int("TrafEmPe.UltimoFrameCancel"); }
        }

        private int FrameSom
        {
            get { return Constantes.Lucy.Int("TrafEmPe.FrameSom"); }
        }

        private int FrameControlavel
        {
            get { return Constantes.Lucy.Int("TrafEmPe.FrameControlavel"); }
        }

        public override bool DeAtaque
        {
            get { return true; }
        }

        /// <summary>
        /// Frames strictly between the two bounds allow a cancel; the bounds themselves do not.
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
				"PrepararDashTras",
				"PrepararDashFrente",
				"TrafBaixoTrasEmPe",
				"TrafBaixoEmPe",
				"TrafCimaEmPe",
                "Agarrar",
				"TrafFrenteEmPe",
				"TrafTrasEmPe",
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

        protected override IList<FalaEstado> GerarFalasEstado()
        {
            return new List<FalaEstado>()
            {
                    new FalaEstado("001", 1),
                    new FalaEstado("002", 1),
                    new FalaEstado("003", 1),
                    new FalaEstado("004", 1)
            };
        }

        protected override void OnInicializar()
        {
            this.CorrigirLado(false);
            this.personagem.EstaControlavel = false;
            // Gana is added on every entry, whether or not the attack hits.
            this.personagem.Gana += 10;
            // Clears any hit left over from an earlier run of this state, so a stale hit does not
            // draw blood on the first frame.
            this.acertouCorpo = false;
        }

        public override void Finalizar()
        { this.InserirSangue(); }

        public override void Update(int frameAtual)
        {
            // Runs before anything else in the frame, so blood from a hit recorded since the last
            // Update appears one frame after the hit.
            this.InserirSangue();

            if (frameAtual == FrameSom)
            {
                ContainerDepositos ctDepositos = Servicos.Get<ContainerDepositos>();
                ctDepositos.DepositoSons.ObterSom("Cortar o Ar 2").Play();
            }

            this.personagem.AtualizarFisica();

            if (frameAtual == FrameControlavel)
                this.personagem.EstaControlavel = true;

            if (this.AnimacaoChegouAoFim())
                this.personagem.ControladorEstados.TrocarEstado("Gingando", 1);
        }

        /// <summary>
        /// Clearing the flag before inserting the spark makes each recorded hit produce exactly one
        /// Sangue spark, even if Finalizar and Update both run after it.
        /// </summary>
        private void InserirSangue()
        {
            if (this.acertouCorpo)
            {
                this.acertouCorpo = false;
                // Uses the detection stored by OnAcertandoCorpo; only the most recent hit's area
                // is kept.
                this.telaLuta.InserirSpark(new Sangue(this.deteccaoColisoesAtaque.AreaColisao, this.personagem.ViradoParaDireita), PosicaoNaCamada.Frente);
            }
        }

        private bool acertouCorpo;
        private DeteccaoColisoesAtaque deteccaoColisoesAtaque;
        /// <summary>
        /// Stores the detection rather than spawning the spark, so the spark is created during
        /// Update or Finalizar.
        /// </summary>
        protected override void OnAcertandoCorpo(DeteccaoColisoesAtaque deteccaoColisoesAtaque)
        {
            this.acertouCorpo = true;
            this.deteccaoColisoesAtaque = deteccaoColisoesAtaque;
        }
    }
}
