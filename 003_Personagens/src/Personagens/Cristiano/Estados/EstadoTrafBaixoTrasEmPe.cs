/*
 * Runs a standing diagonal attack. On entry it takes control away and adds 10 Gana, and it plays a
 * swing sound at FrameSom. When the animation ends it drops into "Abaixado". It can be cancelled
 * into "TrafEmPe" inside an open-ended frame window, and those cancels cost no Gana.
 */
using System.Collections.Generic;
using Zalvovo.Ecs;
using Zalvovo.Engine;
using Zalvovo.TrafMinimal.Jogabilidade;
using Zalvovo.TrafMinimal.New;
using Zalvovo.TrafMinimal.Som;

namespace Zalvovo.TrafMinimal.Personagens.Cristiano.Estados
{
    public class EstadoTrafBaixoTrasEmPe : EstadoPersonagem
    {
        public EstadoTrafBaixoTrasEmPe(Personagem personagem)
            : base("TrafBaixoTrasEmPe", "TrafDiagonal", personagem)
        {
            // With CancelamentoGratis set, cancel actions such as AcaoTrafBaixoEmPe skip the Gana
            // requirement from this state and do not set OcorreuCancelamento.
            CancelamentoGratis = true;
        }

        private int PrimeiroFrameCancel { get { return Constantes.Cristiano.Int("TrafBaixoTrasEmPe.PrimeiroFrameCancel"); } }
        private int UltimoFrameCancel { get { return Constantes.Cristiano.Int("TrafBaixoTrasEmPe.UltimoFrameCancel"); } }
        private int FrameSom { get { return Constantes.Cristiano.Int("TrafBaixoTrasEmPe.FrameSom"); } }

        /// <summary>
        /// Counts as an attack, so the adversary's block may fire during it. Cancels that check
        /// PegouAlgumHit also need this move to have hit first.
        /// </summary>
        public override bool DeAtaque { get { return true; } }

        protected override ICollection<string> GerarIdsProximasAcoesPossiveis()
        {
            return new List<string>()
            {
                "TrafEmPe"
            };
        }

        protected override IList<FalaEstado> GerarFalasEstado()
        {
            return new List<FalaEstado>()
            {
                new FalaEstado("RA2", 2),
                new FalaEstado("RA5", 2),
                new FalaEstado("RA8", 2),
                new FalaEstado("RA9", 2)
            };
        }

        /// <summary>
        /// Both ends of the window are exclusive. For example, PrimeiroFrameCancel 5 and
        /// UltimoFrameCancel 9 allow only frames 6, 7 and 8.
        /// </summary>
        public override bool PodeCancelarNesteFrame(int frame)
        {
            return frame > PrimeiroFrameCancel && frame < UltimoFrameCancel;
        }

        protected override void OnInicializar()
        {
            CorrigirLado(false);

            personagem.EstaControlavel = false;
            // Each use adds 10 Gana, which builds toward the 100 that paid cancels need.
            personagem.Gana += 10;
        }

        public override void Update(int frameAtual)
        {
            if (frameAtual == FrameSom)
            {
                Servicos.Get<ContainerDepositos>().DepositoSons.ObterSom("Cortar o Ar 1").Play();
            }
            personagem.AtualizarFisica();

            // The state ends only when the animation finishes. Control is not given back here, so
            // it must be restored elsewhere, such as by the state it switches to.
            if (AnimacaoChegouAoFim())
            {
                personagem.ControladorEstados.TrocarEstado("Abaixado", 1);
            }
        }
    }
}
