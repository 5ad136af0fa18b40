/*
 * Cristiano's backward rising attack. Entry locks controls, marks the character as grounded and
 * flips its facing. Each frame it plays sounds at fixed frames, gives a horizontal push with
 * friction at FrameImpulso, advances physics, and returns to "Gingando" when the
 * "LevantaAtacaTras" animation ends. Frame numbers and physics values are read from Cristiano's
 * constants on every access.
 */
using System.Collections.Generic;
using Zalvovo.TrafMinimal.New;
using Zalvovo.TrafMinimal.Som;
using Zalvovo.Engine;
using Zalvovo.TrafMinimal.Jogabilidade;

namespace Zalvovo.TrafMinimal.Personagens.Cristiano.Estados
{
    public class EstadoLevantarTrafTras : EstadoPersonagem
    {
        private float Atrito { get { return Constantes.Cristiano.Float("LevantarTrafTras.Atrito"); } }
        private float ImpulsoHorizontal { get { return Constantes.Cristiano.Float("LevantarTrafTras.ImpulsoHorizontal"); } }

        private int PrimeiroFrameCancel { get { return Constantes.Cristiano.Int("LevantarTrafTras.PrimeiroFrameCancel"); } }
        private int UltimoFrameCancel { get { return Constantes.Cristiano.Int("LevantarTrafTras.UltimoFrameCancel"); } }

        private int FrameImpulso { get { return Constantes.Cristiano.Int("LevantarTrafTras.FrameImpulso"); } }
        private int FrameSomAr { get { return Constantes.Cristiano.Int("LevantarTrafTras.FrameSomAr"); } }


        public EstadoLevantarTrafTras(Personagem personagem) : base("LevantarTrafTras", "LevantaAtacaTras", personagem) { }


        /// <summary>
        /// Reports as an attack for its whole length, which keeps an opponent's block loop active.
        /// </summary>
        public override bool DeAtaque { get { return true; } }

        protected override IList<FalaEstado> GerarFalasEstado()
        {
            return new List<FalaEstado>()
            {
                new FalaEstado("RA2", 2),
                new FalaEstado("RA5", 2),
                new FalaEstado("RA8", 2),
                new FalaEstado("RA9", 2),
            };
        }

        /// <summary>
        /// The cancel window is open only strictly between the two limits. With 5 and 12, frames 6
        /// through 11 can cancel, and frames 5 and 12 cannot.
        /// </summary>
        public override bool PodeCancelarNesteFrame(int frame)
        {
            return frame > PrimeiroFrameCancel && frame < UltimoFrameCancel;
        }

        /// <summary>
        /// This list adds "AndarTras" and uses "DefenderAbaixado" and "DefenderEmPe" rather than
        /// the cycle ids that the block states list.
        /// </summary>
        protected override ICollection<string> GerarIdsProximasAcoesPossiveis()
        {
            return new List<string>()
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
                "DefenderAbaixado",
                "DefenderEmPe",
                "Abaixar",
                "AndarFrente",
                "AndarTras",
            };
        }

        /// <summary>
        /// Facing is flipped once on entry and nothing in this state flips it back, so the
        /// character leaves the state still facing the new way.
        /// </summary>
        protected override void OnInicializar()
        {
            // Desativa os controles
            personagem.EstaControlavel = false;

            // Está no chão
            personagem.EstaNoChao = true;

            // Vira o personagem
            personagem.ViradoParaDireita = !personagem.ViradoParaDireita;
        }

        public override void Update(int frameAtual)
        {
            // Impulso
            if (frameAtual == FrameImpulso)
            {
                // Friction is passed together with the push, and this happens before
                // AtualizarFisica in the same frame, so the move starts on the impulse frame
                // itself.
                personagem.AplicarFisica(ImpulsoHorizontal, 0, Atrito, 0, 0, 0, true);
                Servicos.Get<ContainerDepositos>().DepositoSons.ObterSom("Dash 1").Play();
            }


            // Som
            if (frameAtual == FrameSomAr)
                Servicos.Get<ContainerDepositos>().DepositoSons.ObterSom("Cortar o Ar 1").Play();


            // Physics is advanced every frame, not only from FrameImpulso onward.
            personagem.AtualizarFisica();

            // Chegou no fim da animação?
            if (AnimacaoChegouAoFim())
                personagem.ControladorEstados.TrocarEstado("Gingando");
        }
    }
}
