/*
 * Standing special that spends 200 Gana, launches the character upward and hands off to
 * Especial2EmPeAtaque once it climbs to DistanciaDoTeto. OnInicializar corrects the facing side,
 * locks control and plays the start spark and sound. Update slows the opponent at the pause frame,
 * applies the launch at FrameImpulso and checks height after each physics step. Tuning values are
 * read from the Cristiano constants table on every access rather than cached.
 */
using System.Collections.Generic;
using Zalvovo.Engine;
using Zalvovo.TrafMinimal.Jogabilidade;
using Zalvovo.TrafMinimal.New;
using Zalvovo.TrafMinimal.Som;
using Zalvovo.TrafMinimal.Sparks;

namespace Zalvovo.TrafMinimal.Personagens.Cristiano.Estados
{
    public class EstadoEspecial2EmPe : EstadoPersonagem
    {
        public EstadoEspecial2EmPe(Personagem personagem)
            : base("Especial2EmPe", "Especial02", personagem)
        {
            Especial = true;
        }

        private float VelocidadeVertical
        {
            get
            {
                return Constantes.Cristiano.Float("Especial2EmPe.VelocidadeVertical");
            }
        }

        private int FrameImpulso
        {
            get
            {
                return Constantes.Cristiano.Int("Especial2EmPe.FrameImpulso");
            }
        }

        /// <summary>
        /// This is a Y threshold, and since smaller Y is higher, the state ends once Y drops to
        /// this value or below.
        /// </summary>
        private int DistanciaDoTeto
        {
            get
            {
                return Constantes.Cristiano.Int("Especial2EmPe.DistanciaDoTeto");
            }
        }

        private int TotalFrames
        {
            get
            {
                return Constantes.Cristiano.Int("Especial2EmPe.TotalFrames");
            }
        }

        /// <summary>
        /// InicioPausa, FimPausa and TotalFrames build the opponent's SlowMotion, and InicioPausa
        /// also decides the frame it is applied on.
        /// </summary>
        private int InicioPausa
        {
            get
            {
                return Constantes.Cristiano.Int("Especial2EmPe.InicioPausa");
            }
        }

        private int FimPausa
        {
            get
            {
                return Constantes.Cristiano.Int("Especial2EmPe.FimPausa");
            }
        }

        /// <summary>
        /// Always reported as an attack state; AcaoDefenderAbaixada reads this flag on its
        /// opponent's current state.
        /// </summary>
        public override bool DeAtaque
        {
            get
            {
                return true;
            }
        }

        protected override IList<FalaEstado> GerarFalasEstado()
        {
            return new List<FalaEstado>
            {
                new FalaEstado("NAOVAMOSPROLONGARISSO2", 3)
            };
        }

        /// <summary>
        /// Only one follow-up is listed, Especial2EmPeAtaque.
        /// </summary>
        protected override ICollection<string> GerarIdsProximasAcoesPossiveis()
        {
            return new List<string> 
            {
                // prioridade mais alta
                "Especial2EmPeAtaque"
                // prioridade mais baixa
            };
        }

        protected override void OnInicializar()
        {
            CorrigirLado(false);
            personagem.EstaControlavel = false;
            telaLuta.InserirSpark(new Especial(personagem), PosicaoNaCamada.Frente);
            personagem.Gana -= 200;
            Servicos.Get<ContainerDepositos>().DepositoSons.ObterSom("Magia_Pegando").Play();
        }

        public override void Update(int frameAtual)
        {
            // Player one applies the slowdown one frame later than player two. With InicioPausa
            // 10, player one sets it at frame 11 and player two at frame 10.
            if (frameAtual == InicioPausa + ((personagem.IndiceJogador == IndiceJogador.Um) ? 1 : 0))
            {
                adversario.SlowMotion =
                    new SlowMotion(TotalFrames, InicioPausa, FimPausa);
            }
            // On the launch frame the character leaves the ground, gets vertical speed, spawns a
            // jump spark and two dash sparks facing opposite ways, and regains control for the
            // rest of the state.
            if (frameAtual == FrameImpulso)
            {
                personagem.EstaNoChao = false;
                personagem.AplicarFisica(0, VelocidadeVertical, 0, 0, 0, 0, true);
                telaLuta.InserirSpark(new Pulo(personagem), PosicaoNaCamada.Frente);
                telaLuta.InserirSpark(new Dash(personagem.Posicao, personagem.ViradoParaDireita), PosicaoNaCamada.Frente);
                telaLuta.InserirSpark(new Dash(personagem.Posicao, !personagem.ViradoParaDireita), PosicaoNaCamada.Frente);
                Servicos.Get<ContainerDepositos>().DepositoSons.ObterSom("Pulo Forte").Play();
                personagem.EstaControlavel = true;
            }
            personagem.AtualizarFisica();

            // Physics has already run this frame, so the height compared is the one after this
            // frame's movement.
            if (personagem.Posicao.Y <= DistanciaDoTeto)
                personagem.ControladorEstados.TrocarEstado("Especial2EmPeAtaque", 1);
        }
    }
}
