/*
 * Runs a forward standing attack. On entry it takes control away and adds 10 Gana. It gives a
 * forward push with friction at FrameImpulso and a swing sound at FrameSom. When the animation
 * finishes it resets physics and returns to "Gingando". Inside an exclusive frame window it can be
 * cancelled into specials, dashes or other standing attacks.
 */
using System.Collections.Generic;
using Zalvovo.Ecs;
using Zalvovo.Engine;
using Microsoft.Xna.Framework;
using Zalvovo.TrafMinimal.Jogabilidade;
using Zalvovo.TrafMinimal.New;
using Zalvovo.TrafMinimal.Som;

namespace Zalvovo.TrafMinimal.Personagens.CristianoB.Estados
{
    public class EstadoTrafFrenteEmPe : EstadoPersonagem
    {
        public EstadoTrafFrenteEmPe(Personagem personagem)
            : base("TrafFrenteEmPe", "XTrafFrente", personagem)
        {
        }

        /// <summary>
        /// The friction value is applied only as part of the push at FrameImpulso.
        /// </summary>
        private float Atrito { get { return Constantes.CristianoB.Float("TrafFrenteEmPe.Atrito"); } }
        private float ImpulsoHorizontal { get { return Constantes.CristianoB.Float("TrafFrenteEmPe.ImpulsoHorizontal"); } }
        private int PrimeiroFrameCancel { get { return Constantes.CristianoB.Int("TrafFrenteEmPe.PrimeiroFrameCancel"); } }
        private int UltimoFrameCancel { get { return Constantes.CristianoB.Int("TrafFrenteEmPe.UltimoFrameCancel"); } }
        private int FrameImpulso { get { return Constantes.CristianoB.Int("TrafFrenteEmPe.FrameImpulso"); } }
        private int FrameSom { get { return Constantes.CristianoB.Int("TrafFrenteEmPe.FrameSom"); } }

        public override bool DeAtaque { get { return true; } }

        /// <summary>
        /// The window excludes both bounds. For example, PrimeiroFrameCancel 3 and
        /// UltimoFrameCancel 7 open frames 4, 5 and 6.
        /// </summary>
        public override bool PodeCancelarNesteFrame(int frame)
        {
            return frame > PrimeiroFrameCancel && frame < UltimoFrameCancel;
        }

        /// <summary>
        /// These are the states this attack may be cancelled into, including the paid dashes and
        /// the specials.
        /// </summary>
        protected override ICollection<string> GerarIdsProximasAcoesPossiveis()
        {
            return new List<string>()
            {
                "Especial2EmPe",
                "Especial1EmPe",
                "PrepararDashTras",
                "PrepararDashFrente",
                "TrafBaixoEmPe",
                "TrafCimaEmPe",
                "TrafTrasEmPe",
                "TrafFrenteEmPeComplemento",
                "TrafEmPe"
            };
        }

        protected override void OnInicializar()
        {
            CorrigirLado(false);

            personagem.EstaControlavel = false;
            personagem.Gana += 10;
        }

        public override void Update(int frameAtual)
        {
            if (frameAtual == FrameImpulso)
            {
                // The push and its friction are applied once, on the single frame that matches
                // FrameImpulso, and AtualizarFisica then carries them on each following frame.
                personagem.AplicarFisica(ImpulsoHorizontal, 0, Atrito, 0, 0, 0, true);
            }
            if (frameAtual == FrameSom)
            {
                Servicos.Get<ContainerDepositos>().DepositoSons.ObterSom("Cortar o Ar 2").Play();
            }
            // Physics advances every frame, including frames before the push and after it.
            personagem.AtualizarFisica();

            if (AnimacaoChegouAoFim())
            {
                // All physics parameters are set to zero before switching, so the push from
                // FrameImpulso does not carry into "Gingando".
                personagem.AplicarFisica(0, 0, 0, 0, 0, 0, true);
                personagem.ControladorEstados.TrocarEstado("Gingando", 1);
            }
        }
    }
}
