/*
 * Attack state for a special move. On entry it takes control away, spends 200 Gana, spawns an
 * effect with a sound and clears physics. During the animation it slows the adversary from a
 * configured frame and plays a second sound. When the animation ends, the held directions choose
 * one of five follow-up states. Every timing value is read by key from the CristianoB constants
 * each time it is accessed.
 */
using Zalvovo.Engine;
using Zalvovo.TrafMinimal.Jogabilidade;
using Zalvovo.TrafMinimal.New;
using Zalvovo.TrafMinimal.Personagens.CristianoB;
using Zalvovo.TrafMinimal.Sparks;

namespace Zalvovo.TrafMinimal.Personagens.CristianoB.Estados
{
    public class EstadoEspecial1EmPe : EstadoPersonagem
    {
        #region Constantes
        private int FrameSom { get { return Constantes.CristianoB.Int("Especial1EmPe.FrameSom"); } }
        private int TotalFrames { get { return Constantes.CristianoB.Int("Especial1EmPe.TotalFrames"); } }
        private int InicioPausa { get { return Constantes.CristianoB.Int("Especial1EmPe.InicioPausa"); } }
        private int FimPausa { get { return Constantes.CristianoB.Int("Especial1EmPe.FimPausa"); } }
        #endregion

        public override bool DeAtaque { get { return true; } }

        public EstadoEspecial1EmPe(Personagem personagem) : base("Especial1EmPe", "XEspecial02", personagem)
        {
            Especial = true;
        }

        protected override void OnInicializar()
        {
            CorrigirLado(false);
            personagem.EstaControlavel = false;
            telaLuta.InserirSpark(new Especial(personagem), PosicaoNaCamada.Frente);
            personagem.Gana -= 200;
            Servicos.Get<ContainerDepositos>().DepositoSons.ObterSom("Magia_Pegando").Play();

            // Clears physics with all-zero arguments and sets the character's
            // VezesComplementouEspecial1 counter back to zero for this use of the move.
            personagem.AplicarFisica(0, 0, 0, 0, 0, 0, true);
            ((PersonagemCristianoB)personagem).VezesComplementouEspecial1 = 0;
        }

        public override void Update(int frameAtual)
        {
            // For player one the slow motion starts one frame later than InicioPausa. With
            // InicioPausa 10, for example, it is applied on frame 11 for player one and on frame
            // 10 otherwise. The SlowMotion receives the total, start and end frames.
            if (frameAtual == InicioPausa + (personagem.IndiceJogador == IndiceJogador.Um ? 1 : 0))
            {
                adversario.SlowMotion = new SlowMotion(TotalFrames, InicioPausa, FimPausa);
            }

            if (frameAtual == FrameSom)
            {
                Servicos.Get<ContainerDepositos>().DepositoSons.ObterSom("Pulo Forte").Play();
            }

            // Only at the end of the animation do the held directions pick the follow-up; each
            // follow-up is entered with 1 as its second argument.
            if (AnimacaoChegouAoFim())
            {
                var direcionalHorizontalSegurado = GetDirecaoHorizontalSegurada();
                var direcionalVerticalSegurado = GetDirecionalVerticalSegurado();

                // A held horizontal direction first turns the character to face it, and then
                // vertical input picks DiagonalCima, DiagonalBaixo or Frente. For example, left
                // plus down faces left and enters Especial1EmPeDiagonalBaixo. The left and right
                // branches differ only in facing.
                if (direcionalHorizontalSegurado == DirecaoSegurada.Direita)
                {
                    personagem.ViradoParaDireita = true;
                    if (direcionalVerticalSegurado == DirecionalSegurado.Cima)
                    {
                        personagem.ControladorEstados.TrocarEstado("Especial1EmPeDiagonalCima", 1);
                    }
                    else if (direcionalVerticalSegurado == DirecionalSegurado.Baixo)
                    {
                        personagem.ControladorEstados.TrocarEstado("Especial1EmPeDiagonalBaixo", 1);
                    }
                    else
                    {
                        personagem.ControladorEstados.TrocarEstado("Especial1EmPeFrente", 1);
                    }
                }
                else if (direcionalHorizontalSegurado == DirecaoSegurada.Esquerda)
                {
                    personagem.ViradoParaDireita = false;
                    if (direcionalVerticalSegurado == DirecionalSegurado.Cima)
                    {
                        personagem.ControladorEstados.TrocarEstado("Especial1EmPeDiagonalCima", 1);
                    }
                    else if (direcionalVerticalSegurado == DirecionalSegurado.Baixo)
                    {
                        personagem.ControladorEstados.TrocarEstado("Especial1EmPeDiagonalBaixo", 1);
                    }
                    else
                    {
                        personagem.ControladorEstados.TrocarEstado("Especial1EmPeFrente", 1);
                    }
                }
                else
                {
                    // With no horizontal input the facing is not changed, and vertical input picks
                    // the straight Cima, Baixo or Frente variant.
                    if (direcionalVerticalSegurado == DirecionalSegurado.Cima)
                    {
                        personagem.ControladorEstados.TrocarEstado("Especial1EmPeCima", 1);
                    }
                    else if (direcionalVerticalSegurado == DirecionalSegurado.Baixo)
                    {
                        personagem.ControladorEstados.TrocarEstado("Especial1EmPeBaixo", 1);
                    }
                    else
                    {
                        personagem.ControladorEstados.TrocarEstado("Especial1EmPeFrente", 1);
                    }
                }
            }
        }
    }
}
