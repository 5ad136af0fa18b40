/*
 * LucyB's downward aerial special. Entry launches her with configured horizontal and vertical
 * impulses and plays a dash sound. Each frame runs physics, then ends in Especial1NoArCompleta.
 * That happens either on reaching the floor, where she is snapped to it with physics zeroed, or on
 * frame FrameChute when the opponent is inside a fixed box around her.
 */
using Microsoft.Xna.Framework;
using Zalvovo.TrafMinimal.Jogabilidade;
using Zalvovo.TrafMinimal.New;
using Zalvovo.TrafMinimal.Som;
using Zalvovo.TrafMinimal.Sparks;
using Zalvovo.Engine;

namespace Zalvovo.TrafMinimal.Personagens.LucyB.Estados
{
    public class EstadoEspecial1NoArBaixo : EstadoPersonagem
    {
        public EstadoEspecial1NoArBaixo(Personagem personagem) : base("Especial1NoArBaixo", "ZArEspecial01Dash", personagem)
        {
            // Flags this state as a special through the base class's Especial property.
            Especial = true;
        }

        /// <summary>
        /// The frame comes from the Especial1NoArDash key, while the two impulses use
        /// Especial1NoArBaixo keys.
        /// </summary>
        private int FrameChute { get { return Constantes.LucyB.Int("Especial1NoArDash.FrameChute"); } }
        private float ImpulsoHorizontal { get { return Constantes.LucyB.Float("Especial1NoArBaixo.ImpulsoHorizontal"); } }
        private float ImpulsoVertical { get { return Constantes.LucyB.Float("Especial1NoArBaixo.ImpulsoVertical"); } }

        public override bool DeAtaque { get { return true; } }

        protected override void OnInicializar()
        {
            personagem.EstaControlavel = false;
            personagem.AplicarFisica(ImpulsoHorizontal, ImpulsoVertical, 0, 0, 0, 0, true);

            Servicos.Get<ContainerDepositos>().DepositoSons.ObterSom("Dash 1").Play();
        }

        public override void Update(int frameAtual)
        {
            personagem.AtualizarFisica();

            // The floor check runs first, so landing on FrameChute ends the move through this
            // branch.
            if (personagem.Posicao.Y >= cenario.AlturaChao)
            {
                personagem.AplicarFisica(0, 0, 0, 0, 0, 0, true);
                personagem.Posicao = new Vector2(personagem.Posicao.X, cenario.AlturaChao);
                personagem.ControladorEstados.TrocarEstado("Especial1NoArCompleta", 1);
            }
            else if (frameAtual == FrameChute &&
                personagem.Posicao.X >= adversario.Posicao.X - 150 && personagem.Posicao.X <= adversario.Posicao.X + 150 &&
                personagem.Posicao.Y >= adversario.Posicao.Y - 50 && personagem.Posicao.Y <= adversario.Posicao.Y + 90)
            {
                // Reached only on exactly FrameChute. Her X must be within 150 of the opponent's
                // on either side, and her Y from 50 above to 90 below the opponent's. Example:
                // with the opponent at (400, 300), she must be at X 250 to 550 and Y 250 to 390.
                personagem.ControladorEstados.TrocarEstado("Especial1NoArCompleta", 1);
            }
        }
    }
}
