/*
 * Third hit of Lucy's standing special 1, which ends airborne. On entry it fixes her facing, takes
 * control and sets equal friction on both axes, so whatever motion she carried in slows down. At
 * set frames it stops her in the air, plays two sounds and then applies a descent gravity. Once
 * she reaches the floor it hands over to "Pousando".
 */
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Zalvovo.Engine;
using Zalvovo.TrafMinimal.Jogabilidade;
using Zalvovo.TrafMinimal.New;
using Zalvovo.TrafMinimal.Som;

namespace Zalvovo.TrafMinimal.Personagens.LucyB.Estados
{
    public class EstadoEspecial1EmPeHit3 : EstadoPersonagem
    {
        public EstadoEspecial1EmPeHit3(Personagem personagem) : base("Especial1EmPeHit3", "XEspecial01Hit3", personagem)
        {
            Especial = true;
        }

        private float Atrito => Constantes.LucyB.Float("Especial1EmPeHit3.Atrito");

        private int FramePararNoAr => Constantes.LucyB.Int("Especial1EmPeHit3.FramePararNoAr");

        private float GravidadeDescida => Constantes.LucyB.Float("Especial1EmPeHit3.GravidadeDescida");

        private int FrameDescer => Constantes.LucyB.Int("Especial1EmPeHit3.FrameDescer");

        private int FrameSom => Constantes.LucyB.Int("Especial1EmPeHit3.FrameSom");

        protected override IList<FalaEstado> GerarFalasEstado()
        {
            return new List<FalaEstado>
            {
                new FalaEstado("026", 4)
            };
        }

        public override bool DeAtaque => true;

        protected override void OnInicializar()
        {
            // Velocity is not reset here, so the motion from the previous state continues under
            // the new friction until FramePararNoAr.
            CorrigirLado(false);
            personagem.EstaControlavel = false;
            personagem.Atrito = new Vector2(Atrito, Atrito);
        }

        public override void Update(int frameAtual)
        {
            // These frame checks run in order. If FramePararNoAr and FrameDescer are equal, the
            // descent gravity call comes second and wins.
            if (frameAtual == FramePararNoAr)
                personagem.AplicarFisica(0, 0, 0, 0, 0, 0, true);

            if (frameAtual == FrameSom)
            {
                Servicos.Get<ContainerDepositos>().DepositoSons.ObterSom("Pulo Forte").Play();
                Servicos.Get<ContainerDepositos>().DepositoSons.ObterSom("Cortar o Ar 2").Play();
            }

            // GravidadeDescida goes in the sixth AplicarFisica slot, the one the other states fill
            // with gravity. Everything else is zeroed, so she falls straight down.
            if (frameAtual == FrameDescer)
                personagem.AplicarFisica(0, 0, 0, 0, 0, GravidadeDescida, true);

            personagem.AtualizarFisica();

            // Y grows downward, so Y >= AlturaChao means she has reached or passed the floor.
            if (personagem.Posicao.Y >= cenario.AlturaChao)
                personagem.ControladorEstados.TrocarEstado("Pousando");
        }
    }
}
