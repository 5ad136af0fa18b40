/*
 * Runs a standing backward attack. It faces the character toward the adversary and advances
 * physics every frame, plays a swing sound at FrameSom, and returns to Gingando when the animation
 * ends. Cancelling is allowed only strictly between the two cancel frames.
 */
using Microsoft.Xna.Framework;
using Zalvovo.Engine;
using Zalvovo.TrafMinimal.Jogabilidade;
using Zalvovo.TrafMinimal.Sparks;
using Zalvovo.TrafMinimal.New;
using Zalvovo.TrafMinimal.Cenarios;
using System.Collections.Generic;

namespace Zalvovo.TrafMinimal.Personagens.CristianoB.Estados
{
    public class EstadoTrafTrasEmPe : EstadoPersonagem
    {
        private int PrimeiroFrameCancel
        {
            get { return Constantes.CristianoB.Int("TrafTrasEmPe.PrimeiroFrameCancel"); }
        }

        private int UltimoFrameCancel
        {
            get { return Constantes.CristianoB.Int("TrafTrasEmPe.UltimoFrameCancel"); }
        }

        private int FrameSom
        {
            get { return Constantes.CristianoB.Int("TrafTrasEmPe.FrameSom"); }
        }

        public override bool DeAtaque
        {
            get { return true; }
        }

        public EstadoTrafTrasEmPe(Personagem personagem) : base("TrafTrasEmPe", "XTrasTraf", personagem) { }

        public override bool PodeCancelarNesteFrame(int frame)
        {
            return frame > PrimeiroFrameCancel && frame < UltimoFrameCancel;
        }

        protected override ICollection<string> GerarIdsProximasAcoesPossiveis()
        {
            return new List<string> { "Especial2EmPe", "Especial1EmPe", "PrepararDashTras", "PrepararDashFrente", "TrafBaixoEmPe", "TrafCimaEmPe", "TrafFrenteEmPe", "TrafEmPe" };
        }

        protected override void OnInicializar()
        {
            personagem.EstaControlavel = false;
            // Entering the move locks control and adds 10 to Gana.
            personagem.Gana += 10;
        }

        public override void Update(int frameAtual)
        {
            // Facing is corrected before the physics step, every frame of the move.
            CorrigirLado(false);
            personagem.AtualizarFisica();

            if (frameAtual == FrameSom)
            {
                Servicos.Get<ContainerDepositos>().DepositoSons.ObterSom("Cortar o Ar 1").Play();
            }

            if (AnimacaoChegouAoFim())
            {
                // The next state starts in this same frame, so there is no idle frame between
                // them.
                personagem.ControladorEstados.TrocarEstado("Gingando", 1); //1 - no mesmo frame
            }
        }
    }
}
