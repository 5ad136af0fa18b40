/*
 * Continuation of the second standing special. On entry it slides along the ground at a set
 * horizontal speed. At FrameSubir it launches up and forward and clears EstaNoChao, and at
 * FrameDescer it replaces the motion with a downward gravity. Sounds are played on five set
 * frames. It leaves only on landing, which switches to Pousando, adds a landing spark and plays a
 * sound.
 */
using Zalvovo.Engine;
using Zalvovo.TrafMinimal.New;
using Zalvovo.TrafMinimal.Jogabilidade;
using Zalvovo.TrafMinimal.Som;
using Zalvovo.TrafMinimal.Sparks;

namespace Zalvovo.TrafMinimal.Personagens.CristianoB.Estados
{
    public class EstadoEspecial2EmPeComplemento : EstadoPersonagem
    {
        public EstadoEspecial2EmPeComplemento(Personagem personagem) : base("Especial2EmPeComplemento", "XEspecial01Continua", personagem) 
        {
            Especial = true;
        }
                
        #region Constantes

        private float VelocidadeHorizontalChao
        {
            get { return Constantes.CristianoB.Float("Especial2EmPeComplemento.VelocidadeHorizontalChao"); }
        }

        private int FrameSubir
        {
            get { return Constantes.CristianoB.Int("Especial2EmPeComplemento.FrameSubir"); }
        }

        private float VelocidadeHorizontalSubida
        {
            get { return Constantes.CristianoB.Float("Especial2EmPeComplemento.VelocidadeHorizontalSubida"); }
        }

        private float VelocidadeVerticalSubida
        {
            get { return Constantes.CristianoB.Float("Especial2EmPeComplemento.VelocidadeVerticalSubida"); }
        }

        private int FrameDescer
        {
            get { return Constantes.CristianoB.Int("Especial2EmPeComplemento.FrameDescer"); }
        }

        private float GravidadeDescida
        {
            get { return Constantes.CristianoB.Float("Especial2EmPeComplemento.GravidadeDescida"); }
        }

        private int FrameSom1
        {
            get { return Constantes.CristianoB.Int("Especial2EmPeComplemento.FrameSom1"); }
        }

        private int FrameSom2
        {
            get { return Constantes.CristianoB.Int("Especial2EmPeComplemento.FrameSom2"); }
        }

        private int FrameSom3
        {
            get { return Constantes.CristianoB.Int("Especial2EmPeComplemento.FrameSom3"); }
        }

        private int FrameSom4
        {
            get { return Constantes.CristianoB.Int("Especial2EmPeComplemento.FrameSom4"); }
        }

        private int FrameSom5
        {
            get { return Constantes.CristianoB.Int("Especial2EmPeComplemento.FrameSom5"); }
        }

        public override bool DeAtaque { get { return true; } }

        #endregion Constantes

        protected override void OnInicializar()
        {
            // Every value other than the horizontal speed is zero, so any vertical motion or
            // friction from the previous state is dropped.
            personagem.AplicarFisica(VelocidadeHorizontalChao, 0, 0, 0, 0, 0, true);
        }

        public override void Update(int frameAtual)
        {
            if(frameAtual == FrameSubir)
            {
                personagem.AplicarFisica(VelocidadeHorizontalSubida, VelocidadeVerticalSubida, 0, 0, 0, 0, true);
                // Clearing the flag is what arms the landing check below. Before FrameSubir that
                // check depends on the flag's incoming value.
                personagem.EstaNoChao = false;
            }

            // Frames 1, 2, 3 and 5 share one sound and frame 4 uses another. If two constants hold
            // the same frame, both sounds play.
            if(frameAtual == FrameSom1 || frameAtual == FrameSom2 || frameAtual == FrameSom3 || frameAtual == FrameSom5)
            {
                Servicos.Get<ContainerDepositos>().DepositoSons.ObterSom("Cortar o Ar 2").Play();
            }

            if(frameAtual == FrameSom4)
            {
                Servicos.Get<ContainerDepositos>().DepositoSons.ObterSom("Cortar o Ar 1").Play();
            }

            if(frameAtual == FrameDescer)
            {
                // Both velocities are passed as zero, so the rise stops at FrameDescer and the
                // fall starts from rest under GravidadeDescida.
                personagem.AplicarFisica(0, 0, 0, 0, 0, GravidadeDescida, true);
            }

            personagem.AtualizarFisica();

            // There is no exit on animation end, so the state stays until the character is
            // airborne and reaches the floor.
            if (!personagem.EstaNoChao && personagem.Posicao.Y >= cenario.AlturaChao)
            {
                personagem.ControladorEstados.TrocarEstado("Pousando", 1);
                telaLuta.InserirSpark(new Pouso(personagem), PosicaoNaCamada.Frente);
                Servicos.Get<ContainerDepositos>().DepositoSons.ObterSom("Aterrissagem").Play();
            }
        }
    }
}
