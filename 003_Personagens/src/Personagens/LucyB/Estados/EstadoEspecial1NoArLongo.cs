/*
 * LucyB's long airborne dash for the special. It locks control, applies a purely horizontal
 * impulse with no gravity or friction, and plays "Dash 1". Each frame it moves her and hands over
 * to Especial1NoArCompleta on FrameChute or as soon as she comes near the adversary.
 */
using Microsoft.Xna.Framework;
using Zalvovo.TrafMinimal.Jogabilidade;
using Zalvovo.TrafMinimal.New;
using Zalvovo.TrafMinimal.Sparks;
using Zalvovo.Engine;

namespace Zalvovo.TrafMinimal.Personagens.LucyB.Estados
{
    public class EstadoEspecial1NoArLongo : EstadoPersonagem
    {
        public EstadoEspecial1NoArLongo(Personagem personagem)
            : base("Especial1NoArLongo", "ZArEspecial01Dash", personagem)
        {
            Especial = true;
        }

        /// <summary>
        /// The key uses the Especial1NoArDash prefix, while ImpulsoHorizontal uses
        /// Especial1NoArLongo.
        /// </summary>
        private int FrameChute { get { return Constantes.LucyB.Int("Especial1NoArDash.FrameChute"); } }
        private float ImpulsoHorizontal { get { return Constantes.LucyB.Float("Especial1NoArLongo.ImpulsoHorizontal"); } }

        public override bool DeAtaque { get { return true; } }

        protected override void OnInicializar()
        {
            personagem.EstaControlavel = false;
            personagem.AplicarFisica(ImpulsoHorizontal, 0, 0, 0, 0, 0, true);
            Servicos.Get<ContainerDepositos>().DepositoSons.ObterSom("Dash 1").Play();
        }

        public override void Update(int frameAtual)
        {
            personagem.AtualizarFisica();

            // The proximity test is an inclusive 150-unit box on both axes, checked after the
            // physics step. For example, at X 400 against an adversary at X 520 and the same Y,
            // the gap is 120, so the kick starts before FrameChute.
            if (frameAtual == FrameChute ||
                ((personagem.Posicao.X >= (adversario.Posicao.X - 150) && personagem.Posicao.X <= (adversario.Posicao.X + 150)
                && personagem.Posicao.Y >= (adversario.Posicao.Y - 150) && personagem.Posicao.Y <= (adversario.Posicao.Y + 150))))
                personagem.ControladorEstados.TrocarEstado("Especial1NoArCompleta", 1);
        }
    }
}
