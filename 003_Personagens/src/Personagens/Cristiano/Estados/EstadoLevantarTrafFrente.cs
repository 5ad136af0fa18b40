/*
 * Standing attack after a forward rise. The character gets a horizontal push with friction at one
 * tuned frame, and physics run every frame. Landing sound plays at another tuned frame. Inside an
 * exclusive frame window the state can be cancelled into the listed actions, and it returns to
 * Gingando when the animation ends. All tuning values come from the Cristiano constants.
 */
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Zalvovo.Engine;
using Zalvovo.TrafMinimal.Jogabilidade;
using Zalvovo.TrafMinimal.New;
using Zalvovo.TrafMinimal.Som;

namespace Zalvovo.TrafMinimal.Personagens.Cristiano.Estados
{
    public class EstadoLevantarTrafFrente : EstadoPersonagem
    {
        public EstadoLevantarTrafFrente(Personagem personagem) : base("LevantarTrafFrente", "LevantaAtacaFrente", personagem)
        {
        }

        /// <summary>
        /// Each of these tuning properties reads the constants table on every access, so changed
        /// values take effect without rebuilding the state.
        /// </summary>
        private float Atrito { get { return Constantes.Cristiano.Float("LevantarTrafFrente.Atrito"); } }
        private float ImpulsoHorizontal { get { return Constantes.Cristiano.Float("LevantarTrafFrente.ImpulsoHorizontal"); } }
        private int PrimeiroFrameCancel { get { return Constantes.Cristiano.Int("LevantarTrafFrente.PrimeiroFrameCancel"); } }
        private int UltimoFrameCancel { get { return Constantes.Cristiano.Int("LevantarTrafFrente.UltimoFrameCancel"); } }
        private int FrameImpulso { get { return Constantes.Cristiano.Int("LevantarTrafFrente.FrameImpulso"); } }
        private int FrameSomAterrissagem { get { return Constantes.Cristiano.Int("LevantarTrafFrente.FrameSomAterrissagem"); } }

        /// <summary>
        /// Marks the state as an attack. Defence states check this on the opponent to decide
        /// whether to keep blocking.
        /// </summary>
        public override bool DeAtaque
        {
            get
            {
                return true; 
            }
        }

        /// <summary>
        /// The second argument of each FalaEstado is passed as shown; what it controls lives in
        /// FalaEstado.
        /// </summary>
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

        /// <summary>
        /// Both bounds are exclusive. For example, PrimeiroFrameCancel 5 and UltimoFrameCancel 10
        /// allow cancels on frames 6 to 9 only.
        /// </summary>
        public override bool PodeCancelarNesteFrame(int frame)
        {
            return frame > PrimeiroFrameCancel && frame < UltimoFrameCancel;
        }

        /// <summary>
        /// Actions this state may cancel into during the window. Order is kept as written, in case
        /// the consumer checks them in sequence.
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
            // The impulse is applied on exactly one frame. The per-frame AtualizarFisica below
            // then carries the motion and lets friction slow it.
            if (frameAtual == FrameImpulso)
            {
                personagem.AplicarFisica(ImpulsoHorizontal, 0, Atrito, 0, 0, 0, true);
                Servicos.Get<ContainerDepositos>().DepositoSons.ObterSom("Dash 1").Play();
            }

            // Runs every frame, including before the impulse, so any motion already present keeps
            // being updated.
            personagem.AtualizarFisica();

            if (frameAtual == FrameSomAterrissagem)
            {
                Servicos.Get<ContainerDepositos>().DepositoSons.ObterSom("Aterrissagem").Play();
            }

            // Whether or not a cancel happened earlier, reaching the animation's end sends the
            // character back to Gingando.
            if (AnimacaoChegouAoFim())
            {
                personagem.ControladorEstados.TrocarEstado("Gingando", 1);
            }
        }
    }
}
