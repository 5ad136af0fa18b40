/*
 * Wind-up of LucyB's first aerial special. On entry it corrects facing, removes control, applies
 * an impulse, adds a spark in front, spends 200 Gana, and plays a sound. During the state it puts
 * the opponent into slow motion on a set frame. When the animation ends, it picks one of five
 * follow-up states from the direction being held.
 */
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Zalvovo.Engine;
using Zalvovo.TrafMinimal.Jogabilidade;
using Zalvovo.TrafMinimal.New;
using Zalvovo.TrafMinimal.Sparks;
using Zalvovo.TrafMinimal.Som;

namespace Zalvovo.TrafMinimal.Personagens.LucyB.Estados
{
    public class EstadoEspecial1NoArPreparando : EstadoPersonagem
    {
        /// <summary>
        /// Impulse and pause timings are read from the LucyB constant table on each access.
        /// </summary>
        private float ImpulsoHorizontal { get { return New.Constantes.LucyB.Float("Especial1NoArPreparando.ImpulsoHorizontal"); } }
        private float ImpulsoVertical { get { return New.Constantes.LucyB.Float("Especial1NoArPreparando.ImpulsoVertical"); } }

        private int TotalFrames { get { return New.Constantes.LucyB.Int("Especial1NoArPreparando.TotalFrames"); } }
        private int InicioPausa { get { return New.Constantes.LucyB.Int("Especial1NoArPreparando.InicioPausa"); } }
        private int FimPausa { get { return New.Constantes.LucyB.Int("Especial1NoArPreparando.FimPausa"); } }

        public EstadoEspecial1NoArPreparando(Personagem personagem)
            : base("Especial1NoArPreparando", "ZArEspecial01Comeco", personagem)
        {
            // Marks this state as a special.
            this.Especial = true;
        }

        protected override IList<FalaEstado> GerarFalasEstado()
        {
            return new List<FalaEstado>()
                   {
                           new FalaEstado("031", 4),
                   };
        }

        protected override void OnInicializar()
        {
            this.CorrigirLado(false);
            this.personagem.EstaControlavel = false;
            this.personagem.AplicarFisica(this.ImpulsoHorizontal, this.ImpulsoVertical, 0, 0, 0, 0, true);
            this.telaLuta.InserirSpark(new Especial(this.personagem), PosicaoNaCamada.Frente);
            // Gana is reduced by 200 here with no check or clamp.
            this.personagem.Gana -= 200;

            Servicos.Get<ContainerDepositos>().DepositoSons.ObterSom("Especial").Play();
        }

        public override void Update(int frameAtual)
        {
            // Player one triggers the slow motion one frame later than the other player. With
            // InicioPausa 5, player one triggers at frame 6 and player two at frame 5. The
            // SlowMotion object is assigned to the opponent.
            if (frameAtual == InicioPausa + (personagem.IndiceJogador == IndiceJogador.Um ? 1 : 0))
                this.adversario.SlowMotion = new SlowMotion(this.TotalFrames, this.InicioPausa, this.FimPausa);
            
            // Physics is advanced every frame, including during the opponent's pause.
            this.personagem.AtualizarFisica();
            if (this.AnimacaoChegouAoFim())
            {
                string novoEstado;
                var direcionalVerticalSegurado = this.GetDirecionalVerticalSegurado();
                var direcionalHorizontalSegurado = this.GetDirecionalHorizontalSegurado();
                // Vertical input is checked before horizontal. Holding up and forward together
                // gives "Especial1NoArCima". Holding no direction gives "Especial1NoArNormal".
                if (direcionalVerticalSegurado == DirecionalSegurado.Cima)
                    novoEstado = "Especial1NoArCima";
                else if (direcionalVerticalSegurado == DirecionalSegurado.Baixo)
                    novoEstado = "Especial1NoArBaixo";
                else if (direcionalHorizontalSegurado == DirecionalSegurado.Frente)
                    novoEstado = "Especial1NoArLongo";
                else if (direcionalHorizontalSegurado == DirecionalSegurado.Tras)
                    novoEstado = "Especial1NoArCurto";
                else
                    novoEstado = "Especial1NoArNormal";
                personagem.ControladorEstados.TrocarEstado(novoEstado);
            }
        }
    }
}
