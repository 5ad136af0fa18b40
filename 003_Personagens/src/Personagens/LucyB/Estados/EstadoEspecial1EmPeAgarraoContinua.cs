/*
 * Lucy's state after her standing special 1 grab has caught the opponent. On entry she turns
 * around and stops, with no control. The state opens a free cancel window into the next hit of the
 * special. It plays a swing sound on one frame and returns to "Gingando" when the animation ends.
 */
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Zalvovo.Engine;
using Zalvovo.TrafMinimal.Jogabilidade;
using Zalvovo.TrafMinimal.New;
using Zalvovo.TrafMinimal.Som;

namespace Zalvovo.TrafMinimal.Personagens.LucyB.Estados
{
    public class EstadoEspecial1EmPeAgarraoContinua : EstadoPersonagem
    {
        public EstadoEspecial1EmPeAgarraoContinua(Personagem personagem) : base("Especial1EmPeAgarraoContinua", "XEspecial01AgarraPega", personagem)
        {
            // CancelamentoGratis is the flag the cancel actions here check before asking for 100
            // Gana, so cancels from this state cost nothing.
            Especial = true;
            CancelamentoGratis = true;
        }

        private int FrameSom => Constantes.LucyB.Int("Especial1EmPeAgarraoContinua.FrameSom");

        private int PrimeiroFrameCancel => Constantes.LucyB.Int("Especial1EmPeAgarraoContinua.PrimeiroFrameCancel");

        private int UltimoFrameCancel => Constantes.LucyB.Int("Especial1EmPeAgarraoContinua.UltimoFrameCancel");

        public override bool DeAtaque => true;

        protected override IList<FalaEstado> GerarFalasEstado()
        {
            return new List<FalaEstado>
            {
                new FalaEstado("029", 4),
                new FalaEstado("030", 4)
            };
        }

        public override bool PodeCancelarNesteFrame(int frame)
        {
            // Both ends are excluded. For example, with first 5 and last 10, frames 6 to 9 can
            // cancel.
            return frame > PrimeiroFrameCancel && frame < UltimoFrameCancel;
        }

        /// <summary>
        /// "Especial1EmPeHit2" is the only follow-up, so the window can lead only there.
        /// </summary>
        protected override ICollection<string> GerarIdsProximasAcoesPossiveis()
        {
            return new List<string>
            {
                "Especial1EmPeHit2"
            };
        }

        protected override void OnInicializar()
        {
            // Her facing is flipped unconditionally instead of going through CorrigirLado.
            personagem.ViradoParaDireita = !personagem.ViradoParaDireita;
            personagem.EstaControlavel = false;
            personagem.AplicarFisica(0, 0, 0, 0, 0, 0, true);
        }

        public override void Update(int frameAtual)
        {
            if (frameAtual == FrameSom)
                Servicos.Get<ContainerDepositos>().DepositoSons.ObterSom("Cortar o Ar 2").Play();

            personagem.AtualizarFisica();
            if (AnimacaoChegouAoFim())
                personagem.ControladorEstados.TrocarEstado("Gingando");
        }
    }
}
