/*
 * Runs a short air dash that moves horizontally with no gravity or vertical impulse. It switches
 * to Especial1NoArCompleta either at FrameChute or as soon as the character is close to the
 * opponent.
 */
using Zalvovo.TrafMinimal.Jogabilidade;
using Zalvovo.Engine;
using Zalvovo.TrafMinimal.Som;
using Zalvovo.TrafMinimal.Sparks;
using Zalvovo.TrafMinimal.New;
using Microsoft.Xna.Framework;

namespace Zalvovo.TrafMinimal.Personagens.LucyB.Estados
{
    public class EstadoEspecial1NoArCurto : EstadoPersonagem
    {
        public EstadoEspecial1NoArCurto(Personagem personagem)
            : base("Especial1NoArCurto", "ZArEspecial01Dash", personagem)
        {
            this.Especial = true;
        }

        /// <summary>
        /// Reads the key under the Especial1NoArDash prefix, not Especial1NoArCurto.
        /// </summary>
        private int FrameChute
        {
            get { return Constantes.LucyB.Int("Especial1NoArDash.FrameChute"); }
        }

        private float ImpulsoHorizontal
        {
            get { return Constantes.LucyB.Float("Especial1NoArCurto.ImpulsoHorizontal"); }
        }

        public override bool DeAtaque
        {
            get { return true; }
        }

        protected override void OnInicializar()
        {
            this.personagem.EstaControlavel = false;
            // Only the horizontal slot is set; the vertical speed and gravity stay at zero, so the
            // dash keeps its height.
            this.personagem.AplicarFisica(this.ImpulsoHorizontal, 0, 0, 0, 0, 0, true);
            Servicos.Get<ContainerDepositos>().DepositoSons.ObterSom("Dash 1").Play();
        }

        public override void Update(int frameAtual)
        {
            this.personagem.AtualizarFisica();

            // Closeness is a 300 by 300 box centered on the opponent, with inclusive edges: with
            // the opponent at (800, 400), any X from 650 to 950 combined with any Y from 250 to
            // 550 ends the dash. The check runs after the physics step, so it uses the position
            // from this frame.
            if (frameAtual == this.FrameChute ||
                (this.personagem.Posicao.X >= this.adversario.Posicao.X - 150 &&
                this.personagem.Posicao.X <= this.adversario.Posicao.X + 150 &&
                this.personagem.Posicao.Y >= this.adversario.Posicao.Y - 150 &&
                this.personagem.Posicao.Y <= this.adversario.Posicao.Y + 150))
                this.personagem.ControladorEstados.TrocarEstado("Especial1NoArCompleta", 1);
        }
    }
}
