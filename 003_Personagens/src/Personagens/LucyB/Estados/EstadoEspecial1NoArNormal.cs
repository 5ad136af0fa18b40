/*
 * Airborne special dash. The constructor marks it as Especial, and entry removes control, applies
 * ImpulsoHorizontal and plays a dash sound. Each Update moves the character and switches to
 * Especial1NoArCompleta at FrameChute or as soon as it is near the opponent, whichever comes
 * first.
 */
namespace Zalvovo.TrafMinimal.Personagens.LucyB.Estados
{
    using Zalvovo.Engine;

    using Zalvovo.TrafMinimal.Jogabilidade;
    using Zalvovo.TrafMinimal.New;

    public class EstadoEspecial1NoArNormal : EstadoPersonagem
    {
        public EstadoEspecial1NoArNormal(Personagem personagem) : base(
            "Especial1NoArNormal",
            "ZArEspecial01Dash",
            personagem)
        {
            this.Especial = true;
        }

        private int FrameChute => Constantes.LucyB.Int("Especial1NoArDash.FrameChute");

        private float ImpulsoHorizontal => Constantes.LucyB.Float("Especial1NoArNormal.ImpulsoHorizontal");

        public override bool DeAtaque => true;

        protected override void OnInicializar()
        {
            this.personagem.EstaControlavel = false;

            this.personagem.AplicarFisica(this.ImpulsoHorizontal, 0.0f, 0.0f, 0.0f, 0.0f, 0.0f, true);

            Servicos.Get<ContainerDepositos>().DepositoSons.ObterSom("Dash 1").Play();
        }

        public override void Update(int frameAtual)
        {
            this.personagem.AtualizarFisica();

            // Near means within 150 on both axes, a 300 by 300 box centred on the opponent. For
            // example, an opponent at (500, 300) triggers it for X from 350 to 650 and Y from 150
            // to 450.
            if (frameAtual == this.FrameChute
                || (this.personagem.Posicao.X >= this.adversario.Posicao.X - 150
                    && this.personagem.Posicao.X <= this.adversario.Posicao.X + 150
                    && this.personagem.Posicao.Y >= this.adversario.Posicao.Y - 150
                    && this.personagem.Posicao.Y <= this.adversario.Posicao.Y + 150))
            {
                this.personagem.ControladorEstados.TrocarEstado("Especial1NoArCompleta", 1);
            }
        }
    }
}
