/*
 * Upward-diagonal step of a chained special: each entry adds one to a follow-up count kept on the
 * character, an impulse and a sound fire on configured frames, and the character is held at floor
 * height at most. From FrameControlavel, while the count is below 3, the held direction picks the
 * next step. When the animation ends the chain goes to Especial1EmPeFrente, or to Especial1EmPeFim
 * once the count is 3.
 */
using Microsoft.Xna.Framework;
using Zalvovo.Engine;
using Zalvovo.TrafMinimal.Jogabilidade;
using Zalvovo.TrafMinimal.New;

namespace Zalvovo.TrafMinimal.Personagens.CristianoB.Estados
{
    public class EstadoEspecial1EmPeDiagonalCima
        : EstadoPersonagem
    {

        public EstadoEspecial1EmPeDiagonalCima(Personagem personagem)
            : base("Especial1EmPeDiagonalCima", "XEspecial02DiagonalCima", personagem)
        {
            Especial = true;
        }

        private int FrameSom
        {
            get { return Constantes.CristianoB.Int("Especial1EmPeDiagonalCima.FrameSom"); }
        }

        private int FrameImpulso
        {
            get { return Constantes.CristianoB.Int("Especial1EmPeDiagonalCima.FrameImpulso"); }
        }

        private float AtritoHorizontal
        {
            get { return Constantes.CristianoB.Float("Especial1EmPeDiagonalCima.AtritoHorizontal"); }
        }

        private float AtritoVertical
        {
            get { return Constantes.CristianoB.Float("Especial1EmPeDiagonalCima.AtritoVertical"); }
        }

        private float ImpulsoHorizontal
        {
            get { return Constantes.CristianoB.Float("Especial1EmPeDiagonalCima.ImpulsoHorizontal"); }
        }

        private float ImpulsoVertical
        {
            get { return Constantes.CristianoB.Float("Especial1EmPeDiagonalCima.ImpulsoVertical"); }
        }

        private int FrameControlavel
        {
            // Read from the Especial1EmPe key rather than this state's own prefix.
            get { return Constantes.CristianoB.Int("Especial1EmPe.FrameControlavel"); }
        }

        /// <summary>
        /// Marks every frame of this state as an attack for any code that reads DeAtaque.
        /// </summary>
        public override bool DeAtaque
        {
            get { return true; }
        }

        #region Privados
        protected override void OnInicializar()
        {
            ((PersonagemCristianoB) personagem).VezesComplementouEspecial1++;
        }
        #endregion

        #region Interface

        public override void Update(int frameAtual)
        {
            
            // Impulse and sound each trigger on one exact frame; if both constants are equal they
            // fire together.
            if (frameAtual == FrameImpulso)
            {
                personagem.AplicarFisica(ImpulsoHorizontal, ImpulsoVertical, AtritoHorizontal, AtritoVertical);
            }
            if (frameAtual == FrameSom)
            {
                Servicos.Get<ContainerDepositos>().DepositoSons.ObterSom("Dash 1").Play();
            }
            personagem.AtualizarFisica();
            // Clamps Y to floor height, so a downward impulse cannot carry the character below it.
            if (personagem.Posicao.Y >= cenario.AlturaChao)
            {
                personagem.Posicao = new Vector2(personagem.Posicao.X, cenario.AlturaChao);
            }
            if (AnimacaoChegouAoFim())
            {
                // A count of exactly 3 ends the chain in Especial1EmPeFim; e.g. a count of 2 goes
                // on to Especial1EmPeFrente.
                if (((PersonagemCristianoB) personagem).VezesComplementouEspecial1 == 3)
                {
                    personagem.ControladorEstados.TrocarEstado("Especial1EmPeFim");
                }
                else
                {
                    personagem.ControladorEstados.TrocarEstado("Especial1EmPeFrente");
                }
                // Returns so that no direction check runs on the frame the state has already
                // changed.
                return;
            }
            // Input is read only from FrameControlavel on and while the count is below 3, so no
            // new step starts once it reaches 3.
            if (frameAtual >= FrameControlavel
                && ((PersonagemCristianoB) personagem).VezesComplementouEspecial1 < 3)
            {
                // Left or right sets facing and picks diagonal-up, diagonal-down or forward by the
                // vertical input; without horizontal input, up or down alone picks the vertical
                // steps, and neutral input leaves this state running.
                var direcaoHorizontal = GetDirecaoHorizontalSegurada();
                var direcionalVertical = GetDirecionalVerticalSegurado();
                if (direcaoHorizontal == DirecaoSegurada.Direita)
                {
                    personagem.ViradoParaDireita = true;
                    if (direcionalVertical == DirecionalSegurado.Cima)
                    {
                        personagem.ControladorEstados.TrocarEstado("Especial1EmPeDiagonalCima");
                    }
                    else if (direcionalVertical == DirecionalSegurado.Baixo)
                    {
                        personagem.ControladorEstados.TrocarEstado("Especial1EmPeDiagonalBaixo");
                    }
                    else
                    {
                        personagem.ControladorEstados.TrocarEstado("Especial1EmPeFrente");
                    }
                }
                else if (direcaoHorizontal == DirecaoSegurada.Esquerda)
                {
                    personagem.ViradoParaDireita = false;
                    if (direcionalVertical == DirecionalSegurado.Cima)
                    {
                        personagem.ControladorEstados.TrocarEstado("Especial1EmPeDiagonalCima");
                    }
                    else if (direcionalVertical == DirecionalSegurado.Baixo)
                    {
                        personagem.ControladorEstados.TrocarEstado("Especial1EmPeDiagonalBaixo");
                    }
                    else
                    {
                        personagem.ControladorEstados.TrocarEstado("Especial1EmPeFrente");
                    }
                }
                else if (direcionalVertical == DirecionalSegurado.Cima)
                {
                    personagem.ControladorEstados.TrocarEstado("Especial1EmPeCima");
                }
                else if (direcionalVertical == DirecionalSegurado.Baixo)
                {
                    personagem.ControladorEstados.TrocarEstado("Especial1EmPeBaixo");
                }
            }
        }
        
        #endregion
    }
}
