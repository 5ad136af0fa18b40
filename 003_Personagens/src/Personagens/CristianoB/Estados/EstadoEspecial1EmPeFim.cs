/*
 * State for the airborne end of the first standing special. On entry it marks the character as
 * airborne and not controllable. On configured frames it starts the fall and gives back control.
 * Each frame it advances physics and, on reaching ground height, switches to "Pousando" with a
 * landing spark and sound. Once control returns, only the aerial actions in its list can take
 * over.
 */
using System.Collections.Generic;
using Zalvovo.Engine;

using Microsoft.Xna.Framework;
using Zalvovo.TrafMinimal.New;
using Zalvovo.TrafMinimal.Jogabilidade;
using Zalvovo.TrafMinimal.Sparks;

namespace Zalvovo.TrafMinimal.Personagens.CristianoB.Estados
{
    public class EstadoEspecial1EmPeFim : EstadoPersonagem
    {
        public EstadoEspecial1EmPeFim(Personagem personagem)
            : base("Especial1EmPeFim", "XEspecial02Fim", personagem)
        {
        }

        #region **Valores Animação**

        private float Gravidade => Constantes.CristianoB.Float("Especial1EmPeFim.Gravidade");

        private int FrameCair => Constantes.CristianoB.Int("Especial1EmPeFim.FrameCair");
        
        private int FrameControlavel => Constantes.CristianoB.Int("Especial1EmPeFim.FrameControlavel");

        #endregion

        protected override ICollection<string> GerarIdsProximasAcoesPossiveis()
        {
            return new List<string>
			{
				"TrafBaixoNoAr",
				"TrafFrenteNoAr",
				"TrafTrasNoAr",
				"IniciarVoo",
				"TrafNoAr",
                "PuloParedeDaDireita",
                "PuloParedeDaEsquerda",
                "DefenderNoAr"
			};
        }

        protected override void OnInicializar()
        {
            this.personagem.EstaControlavel = false;
            this.personagem.EstaNoChao = false;
        }

        public override void Update(int frameAtual)
        {
            // On the fall frame, gravity is enforced as a minimum. For example, with Aceleracao.Y
            // = 0 and Gravidade = 0.5, friction is cleared and the acceleration becomes (X, 0.5).
            // If Y is already 0.5 or more, nothing changes.
            if (frameAtual == this.FrameCair)
            {
                if (this.personagem.Aceleracao.Y < this.Gravidade)
                {
                    this.personagem.Atrito = Vector2.Zero;
                    // X acceleration is kept, so any horizontal drift from the special continues
                    // during the fall.
                    this.personagem.Aceleracao = new Vector2(this.personagem.Aceleracao.X, this.Gravidade);
                }
            }

            // This check runs before AtualizarFisica, so control is already restored on the frame
            // the configured number is reached.
            if (frameAtual == this.FrameControlavel)
            {
                this.personagem.EstaControlavel = true;
            }

            this.personagem.AtualizarFisica();

            // Landing is tested after the physics step, so a frame that moves the character to or
            // past ground height lands on that same frame.
            if (this.personagem.Posicao.Y >= this.cenario.AlturaChao)
            {
                this.personagem.ControladorEstados.TrocarEstado("Pousando", 1);
                this.telaLuta.InserirSpark(new Pouso(this.personagem), PosicaoNaCamada.Frente);
                Servicos.Get<ContainerDepositos>().DepositoSons.ObterSom("Aterrissagem").Play();
            }
        }
    }
}
