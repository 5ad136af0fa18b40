/*
 * Runs an attacking get-up that dashes backward: a horizontal impulse with friction at
 * FrameImpulso, control returned at FrameControlavel, and a cancel window between two tuned
 * frames. It returns to Gingando when the animation ends. All timing and force values are read
 * from Constantes.Lourenco under keys prefixed LevantarTrafTras.
 */
using Zalvovo.Engine;
using Zalvovo.TrafMinimal.Jogabilidade;
using Zalvovo.TrafMinimal.New;
using Zalvovo.TrafMinimal.Som;
using System.Collections.Generic;

namespace Zalvovo.TrafMinimal.Personagens.Lourenco.Estados
{
    public class EstadoLevantarTrafTras : EstadoPersonagem
    {
        public EstadoLevantarTrafTras(Personagem personagem)
            : base("LevantarTrafTras", "LevantaAtacando2", personagem)
        { }

        private float Atrito
        {
            get { return Constantes.Lourenco.Float("LevantarTrafTras.Atrito"); }
        }

        private float ImpulsoHorizontal
        {
            get { return Constantes.Lourenco.Float("LevantarTrafTras.ImpulsoHorizontal"); }
        }

        private int PrimeiroFrameCancel
        {
            get { return Constantes.Lourenco.Int("LevantarTrafTras.PrimeiroFrameCancel"); }
        }

        private int UltimoFrameCancel
        {
            get { return Constantes.Lourenco.Int("LevantarTrafTras.UltimoFrameCancel"); }
        }

        private int FrameImpulso
        {
            get { return Constantes.Lourenco.Int("LevantarTrafTras.FrameImpulso"); }
        }

        private int FrameControlavel
        {
            get { return Constantes.Lourenco.Int("LevantarTrafTras.FrameControlavel"); }
        }

        /// <summary>
        /// Counting as an attack means cancel checks like the one in AcaoTrafFrenteNoAr need
        /// PegouAlgumHit. An opponent in crouching guard also stays in guard while this state is
        /// active.
        /// </summary>
        public override bool DeAtaque
        {
            get { return true; }
        }

        /// <summary>
        /// Voice lines for this state, each given with a number.
        /// </summary>
        protected override IList<FalaEstado> GerarFalasEstado()
        {
            return new List<FalaEstado>
            {
                new FalaEstado("034", 2),
                new FalaEstado("035", 2),
                new FalaEstado("036", 2),
                new FalaEstado("037", 2),
                new FalaEstado("041", 2),
                new FalaEstado("044", 2),
                new FalaEstado("057", 2)
            };
        }

        /// <summary>
        /// Both bounds are exclusive: with PrimeiroFrameCancel 5 and UltimoFrameCancel 10, only
        /// frames 6 to 9 can cancel.
        /// </summary>
        public override bool PodeCancelarNesteFrame(int frame)
        {
            return frame > PrimeiroFrameCancel && frame < UltimoFrameCancel;
        }

        /// <summary>
        /// The follow-ups are the full set of standing options, matching what Gingando allows.
        /// </summary>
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
                "DefenderAbaixado",
                "DefenderEmPe",
                "Abaixar",
                "AndarFrente",
                "AndarTras"
            };
        }

        protected override void OnInicializar()
        {
            personagem.EstaControlavel = false;
            personagem.EstaNoChao = true;
        }

        public override void Update(int frameAtual)
        {
            if (frameAtual == FrameImpulso)
            {
                // The impulse and friction are set once, and AtualizarFisica carries them through
                // the following frames.
                personagem.AplicarFisica(ImpulsoHorizontal, 0, Atrito, 0, 0, 0, true);
                Servicos.Get<ContainerDepositos>().DepositoSons.ObterSom("Dash 1").Play();
            }

            personagem.AtualizarFisica();

            // Control comes back on exactly this frame and is not reset when the state ends.
            if (frameAtual == FrameControlavel)
            {
                personagem.EstaControlavel = true;
            }

            // Gingando sets the character controllable again, so the handoff does not depend on
            // FrameControlavel.
            if (AnimacaoChegouAoFim())
            {
                personagem.ControladorEstados.TrocarEstado("Gingando");
            }
        }
    }
}
