/*
 * Standing attack: entry corrects facing, removes control and adds 10 Gana. Updates play a sound
 * on FrameSom, advance physics and return to "Gingando" at the end of the animation. A frame
 * window and CancelamentoGratis let the listed actions cancel it.
 */
using System.Collections.Generic;
using Zalvovo.TrafMinimal.Jogabilidade;
using Zalvovo.TrafMinimal.Som;
using Zalvovo.Engine;
using Zalvovo.TrafMinimal.New;

namespace Zalvovo.TrafMinimal.Personagens.CristianoB.Estados
{
    public class EstadoTrafEmPe : EstadoPersonagem
    {
        public EstadoTrafEmPe(Personagem personagem)
            : base("TrafEmPe", "XTrafSolto", personagem) 
        {
            // With CancelamentoGratis set, AcaoTrafTrasEmPe needs no Gana to cancel this state and
            // leaves OcorreuCancelamento false, though it still needs a landed hit because
            // DeAtaque is true.
            CancelamentoGratis = true;
        }

        private int PrimeiroFrameCancel { get { return Constantes.CristianoB.Int("TrafEmPe.PrimeiroFrameCancel"); } }
        private int UltimoFrameCancel { get { return Constantes.CristianoB.Int("TrafEmPe.UltimoFrameCancel"); } }
        private int FrameSom { get { return Constantes.CristianoB.Int("TrafEmPe.FrameSom"); } }

        public override bool DeAtaque { get { return true; } }

        public override bool PodeCancelarNesteFrame(int frame)
        {
            // Both bounds are exclusive: with 5 and 12, only frames 6 through 11 allow a cancel.
            return frame > PrimeiroFrameCancel && frame < UltimoFrameCancel;
        }

        /// <summary>
        /// Only these eight ids can cancel the attack; walking and guard ids are not among them.
        /// </summary>
        protected override ICollection<string> GerarIdsProximasAcoesPossiveis()
        {
            ICollection<string> idsProximasAcoesPossiveis = new List<string>();
            idsProximasAcoesPossiveis.Add("Especial2EmPe");
            idsProximasAcoesPossiveis.Add("Especial1EmPe");
            idsProximasAcoesPossiveis.Add("PrepararDashTras");
            idsProximasAcoesPossiveis.Add("PrepararDashFrente");
            idsProximasAcoesPossiveis.Add("TrafBaixoEmPe");
            idsProximasAcoesPossiveis.Add("TrafCimaEmPe"); 
            idsProximasAcoesPossiveis.Add("TrafFrenteEmPe");
            idsProximasAcoesPossiveis.Add("TrafTrasEmPe");
            return idsProximasAcoesPossiveis;
        }

        protected override void OnInicializar()
        {
            CorrigirLado(false);
            personagem.EstaControlavel = false;
            personagem.Gana += 10;
        }

        public override void Update(int frameAtual)
        {
            if (frameAtual == FrameSom)
                Servicos.Get<ContainerDepositos>().DepositoSons.ObterSom("Cortar o Ar 1").Play();
            personagem.AtualizarFisica();
            if (AnimacaoChegouAoFim())
                personagem.ControladorEstados.TrocarEstado("Gingando", 1);
        }
    }
}
