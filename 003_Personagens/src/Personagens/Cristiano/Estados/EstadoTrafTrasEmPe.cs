/*
 * Runs Cristiano's standing back attack. On entry it removes control and adds 10 Gana. Each frame
 * it corrects the facing side, steps physics and plays a sound on one configured frame. When the
 * animation finishes it switches to "Gingando". Moves can cancel into the listed actions only
 * strictly inside the configured frame window.
 */
namespace Zalvovo.TrafMinimal.Personagens.Cristiano.Estados
{
    using System.Collections.Generic;
    using Zalvovo.Engine;
    using Zalvovo.TrafMinimal.Jogabilidade;
    using Zalvovo.TrafMinimal.New;
    using Zalvovo.TrafMinimal.Som;

    public class EstadoTrafTrasEmPe : EstadoPersonagem
    {
        public EstadoTrafTrasEmPe(Personagem personagem) : base("TrafTrasEmPe", "TrafTras", personagem)
        {
        }

        private int PrimeiroFrameCancel
        {
            get { return Constantes.Cristiano.Int("TrafTrasEmPe.PrimeiroFrameCancel"); }
        }

        private int UltimoFrameCancel
        {
            get { return Constantes.Cristiano.Int("TrafTrasEmPe.UltimoFrameCancel"); }
        }

        private int FrameSom
        {
            get { return Constantes.Cristiano.Int("TrafTrasEmPe.FrameSom"); }
        }

        public override bool DeAtaque
        {
            get { return true; }
        }

        protected override IList<FalaEstado> GerarFalasEstado()
        {
            return new List<FalaEstado>
            {
                new FalaEstado("RA2", 2),
                new FalaEstado("RA5", 2),
                new FalaEstado("RA8", 2),
                new FalaEstado("RA9", 2),
            };
        }

        protected override ICollection<string> GerarIdsProximasAcoesPossiveis()
        {
            return new List<string>
            {
                "Especial2EmPe",
                "Especial1EmPe",
                "PrepararDashTras",
                "PrepararDashFrente",
                "TrafBaixoEmPe",
                "TrafCimaEmPe",
                "TrafFrenteEmPe",
                "TrafEmPe"
            };
        }

        protected override void OnInicializar()
        {
            this.personagem.EstaControlavel = false;
            // Nothing in this state sets EstaControlavel back to true. Within its own code, the
            // state leaves only when the animation ends or through a cancel.
            this.personagem.Gana += 10;
        }

        public override void Update(int frameAtual)
        {
            // The facing side is corrected every frame, before physics is applied.
            this.CorrigirLado(false);
            this.personagem.AtualizarFisica();

            if (frameAtual == this.FrameSom)
            {
                Servicos.Get<ContainerDepositos>().DepositoSons.ObterSom("Cortar o Ar 1").Play();
            }

            // The check runs after the sound test, so a sound frame that coincides with the last
            // animation frame still plays.
            if (this.AnimacaoChegouAoFim())
            {
                this.personagem.ControladorEstados.TrocarEstado("Gingando");
            }
        }

        public override bool PodeCancelarNesteFrame(int frame)
        {
            // Both bounds are excluded. For example, with bounds 3 and 8, only frames 4 through 7
            // qualify.
            return frame > this.PrimeiroFrameCancel && frame < this.UltimoFrameCancel;
        }
    }
}
