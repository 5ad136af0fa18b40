/*
 * Upward segment of a chained special. Each entry increments VezesComplementouEspecial1 on the
 * character, and updates apply a vertical impulse and a sound on configured frames and keep Y from
 * passing the ground height. When the animation ends, the third segment goes to "Especial1EmPeFim"
 * and any other goes to "Especial1EmPeFrente". From FrameControlavel on, held directions can
 * redirect into another segment earlier.
 */
using Zalvovo.TrafMinimal.Jogabilidade;
using Zalvovo.Engine;
using Zalvovo.TrafMinimal.New;

namespace Zalvovo.TrafMinimal.Personagens.CristianoB.Estados
{
    public class EstadoEspecial1EmPeCima : EstadoPersonagem
    {
        public EstadoEspecial1EmPeCima(Personagem personagem)
            : base("Especial1EmPeCima", "XEspecial02Cima", personagem)
        {
            Especial = true;
        }

        private int FrameSom { get { return Constantes.CristianoB.Int("Especial1EmPeCima.FrameSom"); } }
        private int FrameImpulso { get { return Constantes.CristianoB.Int("Especial1EmPeCima.FrameImpulso"); } }
        private float Atrito { get { return Constantes.CristianoB.Float("Especial1EmPeCima.Atrito"); } }
        private float ImpulsoVertical { get { return Constantes.CristianoB.Float("Especial1EmPeCima.ImpulsoVertical"); } }
        /// <summary>
        /// This reads the "Especial1EmPe" key rather than an "Especial1EmPeCima" one, so the
        /// threshold is shared with other readers of that key.
        /// </summary>
        private int FrameControlavel { get { return Constantes.CristianoB.Int("Especial1EmPe.FrameControlavel"); } }

        public override bool DeAtaque { get { return true; } }

        /// <summary>
        /// Requires a PersonagemCristianoB; with any other type the as-cast yields null and the
        /// increment throws NullReferenceException.
        /// </summary>
        protected override void OnInicializar()
        {
            (personagem as PersonagemCristianoB).VezesComplementouEspecial1 += 1;
        }

        public override void Update(int frameAtual)
        {
            // The impulse is applied once, on that exact frame; other frames only advance the
            // existing motion.
            if (frameAtual == FrameImpulso)
                personagem.AplicarFisica(0, ImpulsoVertical, 0, Atrito, 0, 0, true);
            if (frameAtual == FrameSom)
                Servicos.Get<ContainerDepositos>().DepositoSons.ObterSom("Dash 1").Play();

            personagem.AtualizarFisica();
            // Y is clamped to AlturaChao, so touching the ground keeps the move running instead of
            // leaving the state as the jump states do.
            if (personagem.Posicao.Y >= cenario.AlturaChao)
                personagem.Posicao = new Microsoft.Xna.Framework.Vector2(personagem.Posicao.X, cenario.AlturaChao);

            if (AnimacaoChegouAoFim())
            {
                // The first and second segments end into "Especial1EmPeFrente"; on the third, the
                // counter equals 3 and the chain goes to "Especial1EmPeFim".
                if ((personagem as PersonagemCristianoB).VezesComplementouEspecial1 == 3)
                    personagem.ControladorEstados.TrocarEstado("Especial1EmPeFim", 1);
                else
                    personagem.ControladorEstados.TrocarEstado("Especial1EmPeFrente", 1);
            }
            else if (frameAtual >= FrameControlavel && (personagem as PersonagemCristianoB).VezesComplementouEspecial1 < 3)
            {
                // A horizontal hold sets facing, then the vertical hold chooses the up-diagonal,
                // down-diagonal or forward segment. With no horizontal hold, up re-enters this
                // state, down goes to "Especial1EmPeBaixo", and no input lets the segment
                // continue.
                DirecaoSegurada direcaoSegurada = GetDirecaoHorizontalSegurada();
                DirecionalSegurado direcionalSegurado = GetDirecionalVerticalSegurado();
                if (direcaoSegurada == DirecaoSegurada.Direita)
                {
                    personagem.ViradoParaDireita = true;
                    if (direcionalSegurado == DirecionalSegurado.Cima)
                        personagem.ControladorEstados.TrocarEstado("Especial1EmPeDiagonalCima", 1);
                    else if (direcionalSegurado == DirecionalSegurado.Baixo)
                        personagem.ControladorEstados.TrocarEstado("Especial1EmPeDiagonalBaixo", 1);
                    else
                        personagem.ControladorEstados.TrocarEstado("Especial1EmPeFrente", 1);
                }
                else if (direcaoSegurada == DirecaoSegurada.Esquerda)
                {
                    personagem.ViradoParaDireita = false;
                    if (direcionalSegurado == DirecionalSegurado.Cima)
                        personagem.ControladorEstados.TrocarEstado("Especial1EmPeDiagonalCima", 1);
                    else if (direcionalSegurado == DirecionalSegurado.Baixo)
                        personagem.ControladorEstados.TrocarEstado("Especial1EmPeDiagonalBaixo", 1);
                    else
                        personagem.ControladorEstados.TrocarEstado("Especial1EmPeFrente", 1);
                }
                else
                {
                    if (direcionalSegurado == DirecionalSegurado.Cima)
                        personagem.ControladorEstados.TrocarEstado("Especial1EmPeCima", 1);
                    else if (direcionalSegurado == DirecionalSegurado.Baixo)
                        personagem.ControladorEstados.TrocarEstado("Especial1EmPeBaixo", 1);
                }
            }
        }
    }
}
