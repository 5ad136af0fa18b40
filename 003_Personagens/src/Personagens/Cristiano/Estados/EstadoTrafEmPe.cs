/*
 * Plays Cristiano's basic standing traf. Entry corrects facing, locks control and adds 10 Gana.
 * Each frame it plays a swing sound at FrameSom, advances physics, and returns to Gingando when
 * the animation ends. It is an attacking state that can be cancelled only between its two cancel
 * frames into the listed specials, dash preparations and other standing trafs.
 */
using System.Collections.Generic;
using Zalvovo.Engine;
using Zalvovo.TrafMinimal.Jogabilidade;
using Zalvovo.TrafMinimal.New;
using Zalvovo.TrafMinimal.Som;

namespace Zalvovo.TrafMinimal.Personagens.Cristiano.Estados
{
    public class EstadoTrafEmPe : EstadoPersonagem
    {
        private int PrimeiroFrameCancel { get { return Constantes.Cristiano.Int("TrafEmPe.PrimeiroFrameCancel"); } }
        private int UltimoFrameCancel { get { return Constantes.Cristiano.Int("TrafEmPe.UltimoFrameCancel"); } }
        private int FrameSom { get { return Constantes.Cristiano.Int("TrafEmPe.FrameSom"); } }
        public override bool DeAtaque { get { return true; } }

        public EstadoTrafEmPe(Personagem personagem) : base("TrafEmPe", "TrafSolto", personagem)
        {
            // With CancelamentoGratis set, AcaoTrafCimaEmPe and AcaoTrafTrasEmPe cancel this state
            // without needing Gana and without flagging OcorreuCancelamento.
            CancelamentoGratis = true;
        }

        protected override IList<FalaEstado> GerarFalasEstado()
        {
            return new List<FalaEstado>
						{
								new FalaEstado("RA2", 2),
								new FalaEstado("RA5", 2),
								new FalaEstado("RA8", 2),
								new FalaEstado("RA9", 2)
						};
        }

        public override bool PodeCancelarNesteFrame(int frame)
        {
            // Both bounds are exclusive. With 5 and 12, only frames 6 through 11 can cancel.
            return frame > PrimeiroFrameCancel && frame < UltimoFrameCancel;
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
                "TrafTrasEmPe"
            };
        }

        protected override void OnInicializar()
        {
            CorrigirLado(false);
            personagem.EstaControlavel = false;

            // Every start of this attack adds 10 Gana, which feeds the 100-, 200- and 300-Gana
            // thresholds used by the actions.
            personagem.Gana += 10;
        }

        public override void Update(int frameAtual)
        {
            if (frameAtual == FrameSom)
                Servicos.Get<ContainerDepositos>().DepositoSons.ObterSom("Cortar o Ar 1").Play();

            personagem.AtualizarFisica();
            if (AnimacaoChegouAoFim())
                personagem.ControladorEstados.TrocarEstado("Gingando");
        }
    }
}
