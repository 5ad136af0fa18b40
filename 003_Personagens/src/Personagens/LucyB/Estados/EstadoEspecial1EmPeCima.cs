/*
 * Standing special for LucyB. On entry it corrects facing, removes control, stops all motion, and
 * plays the special spark behind the character with its sound. Each frame it slows the opponent
 * once at the pause frame, runs physics, and chains into Especial1EmPeHit2 when the animation
 * ends. It deducts no Gana and does not override DeAtaque.
 */
using System.Collections.Generic;
using Zalvovo.Engine;
using Zalvovo.TrafMinimal.Jogabilidade;
using Zalvovo.TrafMinimal.New;
using Zalvovo.TrafMinimal.Som;
using Zalvovo.TrafMinimal.Sparks;

namespace Zalvovo.TrafMinimal.Personagens.LucyB.Estados
{
    public class EstadoEspecial1EmPeCima : EstadoPersonagem
    {
        public EstadoEspecial1EmPeCima(Personagem personagem)
            : base("Especial1EmPeCima", "XEspecial01Cima", personagem)
        {
            Especial = true;
        }
        
        private int TotalFrames
        {
            get
            {
                return Constantes.LucyB.Int("Especial1EmPeCima.TotalFrames");
            }
        }

        private int InicioPausa
        {
            get
            {
                return Constantes.LucyB.Int("Especial1EmPeCima.InicioPausa");
            }
        }

        private int FimPausa
        {
            get
            {
                return Constantes.LucyB.Int("Especial1EmPeCima.FimPausa");
            }
        }

        protected override IList<FalaEstado> GerarFalasEstado()
        {
            return new List<FalaEstado>
            {
                new FalaEstado("027", 4)
            };
        }

        protected override void OnInicializar()
        {
            CorrigirLado(false);
            personagem.EstaControlavel = false;
            personagem.AplicarFisica(0, 0, 0, 0, 0, 0, true);
            telaLuta.InserirSpark(new Especial(personagem), PosicaoNaCamada.Tras);
            Servicos.Get<ContainerDepositos>().DepositoSons.ObterSom("Magia_Pegando").Play();
        }
        
        public override void Update(int frameAtual)
        {
            // Player one applies the slowdown one frame later than player two. With InicioPausa 5,
            // player one sets it at frame 6 and player two at frame 5.
            if (frameAtual == InicioPausa + ((personagem.IndiceJogador == IndiceJogador.Um) ? 1 : 0))
            {
                adversario.SlowMotion =
                    new SlowMotion(TotalFrames, InicioPausa, FimPausa);
            }
            personagem.AtualizarFisica();

            if (AnimacaoChegouAoFim())
                personagem.ControladorEstados.TrocarEstado("Especial1EmPeHit2", 1);
        }
    }
}
