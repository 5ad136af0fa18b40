/*
 * Downward part of a chained standing special attack. It lifts the character at a parameter frame
 * and plays a sound at another. On landing it turns the fall into a forward slide with the forward
 * animation. Each entry adds to a counter on the character. From the controllable frame on, while
 * fewer than three parts have run, the held direction picks the next part. When the animation ends
 * the chain finishes or continues forward.
 */
using Microsoft.Xna.Framework;
using Zalvovo.Engine;
using Zalvovo.Engine.ManuseioAnimacao.Animacoes;
using Zalvovo.Engine.Recursos;
using Zalvovo.TrafMinimal.Jogabilidade;
using Zalvovo.TrafMinimal.New;

namespace Zalvovo.TrafMinimal.Personagens.CristianoB.Estados
{
    public class EstadoEspecial1EmPeBaixo : EstadoPersonagem
    {
        /// <summary>
        /// These getters query the CristianoB parameter container on every access instead of
        /// caching, so the values always come from whatever that container currently holds.
        /// </summary>
        private int FrameSom
        {
            get { return Constantes.CristianoB.Int("Especial1EmPeBaixo.FrameSom"); }
        }

        private int FrameImpulso
        {
            get { return Constantes.CristianoB.Int("Especial1EmPeBaixo.FrameImpulso"); }
        }

        private float Atrito
        {
            get { return Constantes.CristianoB.Float("Especial1EmPeBaixo.Atrito"); }
        }

        private float ImpulsoVertical
        {
            get { return Constantes.CristianoB.Float("Especial1EmPeBaixo.ImpulsoVertical"); }
        }

        private int FrameControlavel
        {
            get { return Constantes.CristianoB.Int("Especial1EmPe.FrameControlavel"); }
        }

        /// <summary>
        /// Marks this as an attack state, so the airborne Traf actions can cancel out of it only
        /// after PegouAlgumHit.
        /// </summary>
        public override bool DeAtaque
        {
            get { return true; }
        }

        public EstadoEspecial1EmPeBaixo(Personagem personagem)
            : base("Especial1EmPeBaixo", "XEspecial02Baixo", personagem)
        {
            Especial = true;
        }

        /// <summary>
        /// Counts one more part of the chain. Re-entering this same state through the held-down
        /// branch below also counts.
        /// </summary>
        protected override void OnInicializar()
        {
            ((PersonagemCristianoB)personagem).VezesComplementouEspecial1++;
        }

        public override void Update(int frameAtual)
        {
            if (frameAtual == FrameImpulso)
            {
                // Arguments follow the order horizontal and vertical velocity, friction and
                // acceleration, as the landing call below shows. Only vertical speed and vertical
                // friction are set here.
                personagem.AplicarFisica(0, ImpulsoVertical, 0, Atrito, 0, 0, true);
            }

            if (frameAtual == FrameSom)
            {
                ContainerDepositos containerDepositos = Servicos.Get<ContainerDepositos>();
                var som = containerDepositos.DepositoSons.ObterSom("Dash 1");
                som.Play();
            }

            personagem.AtualizarFisica();

            // Clamps the character to the floor once it reaches or passes the floor height.
            if (personagem.Posicao.Y >= cenario.AlturaChao)
            {
                personagem.Posicao = new Vector2(personagem.Posicao.X, cenario.AlturaChao);

                // True on the first grounded update. After the switch below, the animation id is
                // XEspecial02Frente and vertical speed is 0, so this block runs only once per
                // landing.
                if (personagem.Sprite.ControladorAnimacoes.AnimacaoAtual.Id == "XEspecial02Baixo" ||
                    personagem.Velocidade.Y != 0)
                {
                    // Saves the attack boxes before the animation switch and restores their
                    // EstaViva flags by index afterwards, so a box that was already spent does not
                    // come back. The loop assumes the new animation has no more attack boxes than
                    // the old one.
                    CaixaColisao[] antigasCaixasAtaque = new CaixaColisao[personagem.CaixasColisaoAtaque.Count];
                    personagem.CaixasColisaoAtaque.CopyTo(antigasCaixasAtaque);
                    ControladorAnimacoes controladorAnimacoes = personagem.Sprite.ControladorAnimacoes;
                    int frameAtualAnimacao = personagem.Sprite.ControladorAnimacoes.FrameAtual;
                    // Continues on the forward animation from the same frame number, so timing
                    // does not restart on landing.
                    controladorAnimacoes.TrocarAnimacao("XEspecial02Frente",
                                                        false,
                                                        frameAtualAnimacao);
                    for (int i = 0; i < personagem.CaixasColisaoAtaque.Count; i++)
                    {
                        personagem.CaixasColisaoAtaque[i].EstaViva = antigasCaixasAtaque[i].EstaViva;
                    }

                    // Moves the vertical motion onto the horizontal axis. For example, a vertical
                    // speed of 8 with vertical friction f becomes a horizontal speed of 8 with
                    // friction f, and vertical motion stops.
                    personagem.AplicarFisica(personagem.Velocidade.Y, 0, personagem.Atrito.Y, 0,
                                             personagem.Aceleracao.Y, 0, true);
                }
            }

            if (AnimacaoChegouAoFim())
            {
                // Only an exact count of 3 ends the chain. Any other count at the end of the
                // animation continues with the forward part.
                if (((PersonagemCristianoB)personagem).VezesComplementouEspecial1 == 3)
                {
                    personagem.ControladorEstados.TrocarEstado("Especial1EmPeFim", 1);
                }
                else
                {
                    personagem.ControladorEstados.TrocarEstado("Especial1EmPeFrente", 1);
                }
            }
            else if (frameAtual >= FrameControlavel)
            {
                if (((PersonagemCristianoB)personagem).VezesComplementouEspecial1 < 3)
                {
                    // Example: holding left and down faces the character left and switches to
                    // Especial1EmPeDiagonalBaixo. Holding down alone re-enters this state. Holding
                    // nothing keeps this part running.
                    DirecaoSegurada direcaoHorizontalSegurada = GetDirecaoHorizontalSegurada();
                    DirecionalSegurado direcaoDirecionalVertical = GetDirecionalVerticalSegurado();

                    if (direcaoHorizontalSegurada == DirecaoSegurada.Direita)
                    {
                        personagem.ViradoParaDireita = true;
                        if (direcaoDirecionalVertical == DirecionalSegurado.Cima)
                        {
                            personagem.ControladorEstados.TrocarEstado("Especial1EmPeDiagonalCima", 1);
                        }
                        else if (direcaoDirecionalVertical == DirecionalSegurado.Baixo)
                        {
                            personagem.ControladorEstados.TrocarEstado("Especial1EmPeDiagonalBaixo", 1);
                        }
                        else
                        {
                            personagem.ControladorEstados.TrocarEstado("Especial1EmPeFrente", 1);
                        }
                    }
                    else if (direcaoHorizontalSegurada == DirecaoSegurada.Esquerda)
                    {
                        personagem.ViradoParaDireita = false;
                        if (direcaoDirecionalVertical == DirecionalSegurado.Cima)
                        {
                            personagem.ControladorEstados.TrocarEstado("Especial1EmPeDiagonalCima", 1);
                        }
                        else if (direcaoDirecionalVertical == DirecionalSegurado.Baixo)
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
                        if (direcaoDirecionalVertical == DirecionalSegurado.Cima)
                        {
                            personagem.ControladorEstados.TrocarEstado("Especial1EmPeCima", 1);
                        }
                        else if (direcaoDirecionalVertical == DirecionalSegurado.Baixo)
                        {
                            personagem.ControladorEstados.TrocarEstado("Especial1EmPeBaixo", 1);
                        }
                    }
                }
            }
        }
    }
}
