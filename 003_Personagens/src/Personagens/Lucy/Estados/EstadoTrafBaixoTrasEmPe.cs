/*
 * Runs a low back standing attack. On entry facing is corrected, control is removed and 10 Gana is
 * added. Actions that read CancelamentoGratis let it cancel with no Gana cost inside its exclusive
 * frame window. Each update plays a swoosh on FrameSom and advances physics. When the animation
 * ends, the state returns to "Abaixada", not to standing.
 */
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Zalvovo.Engine;
using Zalvovo.TrafMinimal.Jogabilidade;
using Zalvovo.TrafMinimal.New;
using Zalvovo.TrafMinimal.Som;

namespace Zalvovo.TrafMinimal.Personagens.Lucy.Estados
{
    public class EstadoTrafBaixoTrasEmPe : EstadoPersonagem
    {
        public EstadoTrafBaixoTrasEmPe(Personagem personagem)
            : base("TrafBaixoTrasEmPe", "BotaoDiagonalTras", personagem)
        {
            // CancelamentoGratis is set in the constructor. With it, the Gana checks in cancel
            // logic ask for less or nothing, and no cancellation is flagged.
            CancelamentoGratis = true;
        }

        private int PrimeiroFrameCancel
        {
            get
            {
                return Constantes.Lucy.Int("TrafBaixoTrasEmPe.PrimeiroFrameCancel");
            }
        }

        private int UltimoFrameCancel
        {
            get
            {
                return Constantes.Lucy.Int("TrafBaixoTrasEmPe.UltimoFrameCancel");
            }
        }

        private int FrameSom
        {
            get
            {
                return Constantes.Lucy.Int("TrafBaixoTrasEmPe.FrameSom");
            }
        }

        public override bool DeAtaque
        {
            get
            {
                return true;
            }
        }

        /// <summary>
        /// Only "TrafEmPe" can follow, and only inside the cancel window.
        /// </summary>
        protected override ICollection<string> GerarIdsProximasAcoesPossiveis()
        {
            return new List<string>
                {
                    "TrafEmPe"
                };
        }

        protected override IList<FalaEstado> GerarFalasEstado()
        {
            return new List<FalaEstado>
                {
                    new FalaEstado("005", 2)
                };
        }

        /// <summary>
        /// With PrimeiroFrameCancel 3 and UltimoFrameCancel 8, only frames 4 to 7 can cancel.
        /// </summary>
        public override bool PodeCancelarNesteFrame(int frame)
        {
            return frame > PrimeiroFrameCancel && frame < UltimoFrameCancel;
        }

        protected override void OnInicializar()
        {
            CorrigirLado(false);
            this.personagem.EstaControlavel = false;
            personagem.Gana += 10;
        }

        public override void Update(int frameAtual)
        {
            if (frameAtual == FrameSom)
            {
                Servicos.Get<ContainerDepositos>().DepositoSons.ObterSom("Cortar o Ar 1").Play();
            }

            // The sound is checked before physics, and both run before the end check.
            this.personagem.AtualizarFisica();
            if (this.AnimacaoChegouAoFim())
            {
                this.personagem.ControladorEstados.TrocarEstado("Abaixada");
            }
        }
    }
}
