/*
 * One segment of a chained standing special, aimed diagonally down. Every entry increments
 * VezesComplementouEspecial1. On exact frames it applies a diagonal impulse with friction and
 * plays a sound. Each frame it integrates physics and clamps the character to the floor. When the
 * animation ends it goes to Especial1EmPeFim if the counter equals 3, or otherwise to
 * Especial1EmPeFrente. From FrameControlavel on, while fewer than 3 segments have run, the held
 * direction picks the next segment.
 */
using Zalvovo.Engine;
using Zalvovo.TrafMinimal.New;
using Zalvovo.TrafMinimal.Jogabilidade;
using Zalvovo.TrafMinimal.Som;
using Zalvovo.TrafMinimal.Sparks;
using Microsoft.Xna.Framework;

namespace Zalvovo.TrafMinimal.Personagens.CristianoB.Estados
{
    public class EstadoEspecial1EmPeDiagonalBaixo : EstadoPersonagem
    {
        /// <summary>
        /// Especial is set in the constructor, so every instance of this state counts as a special.
        /// </summary>
        public EstadoEspecial1EmPeDiagonalBaixo(Personagem personagem) : base("Especial1EmPeDiagonalBaixo", "XEspecial02DiagonalBaixo", personagem) 
        {
            Especial = true;
        }
        
        #region Constantes
        
        private int FrameSom
        {
            get { return Constantes.CristianoB.Int("Especial1EmPeDiagonalBaixo.FrameSom"); }
        }

        private int FrameImpulso
        {
            get { return Constantes.CristianoB.Int("Especial1EmPeDiagonalBaixo.FrameImpulso"); }
        }

        private float AtritoHorizontal
        {
            get { return Constantes.CristianoB.Float("Especial1EmPeDiagonalBaixo.AtritoHorizontal"); }
        }

        private float AtritoVertical
        {
            get { return Constantes.CristianoB.Float("Especial1EmPeDiagonalBaixo.AtritoVertical"); }
        }

        private float ImpulsoHorizontal
        {
            get { return Constantes.CristianoB.Float("Especial1EmPeDiagonalBaixo.ImpulsoHorizontal"); }
        }

        private float ImpulsoVertical
        {
            get { return Constantes.CristianoB.Float("Especial1EmPeDiagonalBaixo.ImpulsoVertical"); }
        }

        private int FrameControlavel
        {
            get { return Constantes.CristianoB.Int("Especial1EmPe.FrameControlavel"); }
        }

        public override bool DeAtaque { get { return true; } }
        
        #endregion Constantes

        /// <summary>
        /// TrocarEstado calls Inicializar even when it re-enters the same state, so each segment
        /// adds one. This class never resets the counter.
        /// </summary>
        protected override void OnInicializar()
        {
            ((PersonagemCristianoB)personagem).VezesComplementouEspecial1++;
        }

        public override void Update(int frameAtual)
        {
            // Frame tests use ==, so the impulse and the sound fire once each. A value of 1 fires
            // during TrocarEstado itself, because the switch runs frame 1.
            if(frameAtual == FrameImpulso)
            {
                personagem.AplicarFisica(ImpulsoHorizontal, ImpulsoVertical, AtritoHorizontal, AtritoVertical, 0, 0, true);
            }

            if(frameAtual == FrameSom)
            {
                Servicos.Get<ContainerDepositos>().DepositoSons.ObterSom("Dash 1").Play();
            }

            // The clamp after physics keeps the downward impulse from sinking below the floor, and
            // there is no landing transition here.
            personagem.AtualizarFisica();
            
            if (personagem.Posicao.Y >= cenario.AlturaChao)
                personagem.Posicao = new Microsoft.Xna.Framework.Vector2(personagem.Posicao.X, cenario.AlturaChao);

            if (AnimacaoChegouAoFim())
            {
                // Only exactly 3 ends the chain; any other value, including one above 3, starts
                // another Frente segment.
                if(((PersonagemCristianoB)personagem).VezesComplementouEspecial1 == 3)
                    personagem.ControladorEstados.TrocarEstado("Especial1EmPeFim", 1);
                else
                    personagem.ControladorEstados.TrocarEstado("Especial1EmPeFrente", 1);
            }
            else if (frameAtual >= FrameControlavel && ((PersonagemCristianoB)personagem).VezesComplementouEspecial1 < 3)
            {
                // The end-of-animation branch wins over input. In this branch a held horizontal
                // direction sets the facing and picks a diagonal or forward segment, and vertical
                // alone picks Cima or Baixo. With nothing held the state simply continues.
                var direcaoHorizontal = GetDirecaoHorizontalSegurada();
                var direcionalVertical = GetDirecionalVerticalSegurado();

                if (direcaoHorizontal == DirecaoSegurada.Direita)
                {
                    personagem.ViradoParaDireita = true;

                    // This test runs every frame, so a direction already held switches state on
                    // the first frame that reaches FrameControlavel.
                    if (direcionalVertical == DirecionalSegurado.Cima)
                        personagem.ControladorEstados.TrocarEstado("Especial1EmPeDiagonalCima", 1);
                    else if (direcionalVertical == DirecionalSegurado.Baixo)
                        personagem.ControladorEstados.TrocarEstado("Especial1EmPeDiagonalBaixo", 1);
                    else
                        personagem.ControladorEstados.TrocarEstado("Especial1EmPeFrente", 1);
                }
                else if (direcaoHorizontal == DirecaoSegurada.Esquerda)
                {
                    personagem.ViradoParaDireita = false;

                    if (direcionalVertical == DirecionalSegurado.Cima)
                        personagem.ControladorEstados.TrocarEstado("Especial1EmPeDiagonalCima", 1);
                    else if (direcionalVertical == DirecionalSegurado.Baixo)
                        personagem.ControladorEstados.TrocarEstado("Especial1EmPeDiagonalBaixo", 1);
                    else
                        personagem.ControladorEstados.TrocarEstado("Especial1EmPeFrente", 1);
                }
                else
                {
                    // With no horizontal and no vertical input no branch matches, and the current
                    // segment plays on until its animation ends.
                    if (direcionalVertical == DirecionalSegurado.Cima)
                        personagem.ControladorEstados.TrocarEstado("Especial1EmPeCima", 1);
                    else if (direcionalVertical == DirecionalSegurado.Baixo)
                        personagem.ControladorEstados.TrocarEstado("Especial1EmPeBaixo", 1);
                }
            }
        }
    }
}
