/*
 * State for the low forward jump. On entry it marks the character airborne and controllable and
 * computes the horizontal impulse. That impulse is scaled up when the character is already moving
 * in the direction it faces. It then applies the impulse with vertical impulse and gravity, spawns
 * a jump spark and plays a sound. Each frame it advances physics until ground height is reached,
 * then switches to "Pousando" with a landing spark and sound. Aerial attacks, flight start and
 * wall jumps can take over mid-jump.
 */
using System.Collections.Generic;
using Zalvovo.Engine;

using Zalvovo.TrafMinimal.New;
using Zalvovo.TrafMinimal.Jogabilidade;
using Zalvovo.TrafMinimal.Som;
using Zalvovo.TrafMinimal.Sparks;

namespace Zalvovo.TrafMinimal.Personagens.CristianoB.Estados
{
    public class EstadoPulandoFrenteBaixo : EstadoPersonagem
    {
        public EstadoPulandoFrenteBaixo(Personagem personagem)
            : base("PulandoFrenteBaixo", "PulaFraco", personagem)
        {
        }

        #region **Valores Animação**

        /// <summary>
        /// All jump values are read from the constants table on each access.
        /// </summary>
        private float Gravidade => Constantes.CristianoB.Float("PulandoFrenteBaixo.Gravidade");

        private float ImpulsoVertical => Constantes.CristianoB.Float("PulandoFrenteBaixo.ImpulsoVertical");

        private float ImpulsoHorizontal => Constantes.CristianoB.Float("PulandoFrenteBaixo.ImpulsoHorizontal");

        private float MultiplicadorDash => Constantes.CristianoB.Float("PulandoFrenteBaixo.MultiplicadorDash");

        #endregion
        
        protected override ICollection<string> GerarIdsProximasAcoesPossiveis()
        {
            return new List<string>
			{
				"Especial1NoAr",
				"TrafBaixoNoAr",
				"TrafFrenteNoAr",
				"TrafTrasNoAr",
				"IniciarVoo",
				"TrafNoAr",
                "PuloParedeDaDireita",
                "PuloParedeDaEsquerda"
			};
        }

        protected override void OnInicializar()
        {
            this.personagem.EstaControlavel = true;
            this.personagem.EstaNoChao = false;

            // A local copy is used so the multiplier only changes this jump and never the stored
            // constant.
            var impulsoHorizontal = this.ImpulsoHorizontal;
            
            // Dash com pulo?
            if ((this.personagem.ViradoParaDireita && this.personagem.Velocidade.X > 0) || (!this.personagem.ViradoParaDireita && this.personagem.Velocidade.X < 0))
            {
                // Example: with an impulse of 3 and a multiplier of 1.5, a jump out of a forward
                // dash gets a horizontal impulse of 4.5.
                impulsoHorizontal *= this.MultiplicadorDash;
            }
            
            this.personagem.AplicarFisica(impulsoHorizontal, this.ImpulsoVertical, 0f, 0f, 0f, this.Gravidade);

            this.telaLuta.InserirSpark(new Pulo(this.personagem), PosicaoNaCamada.Frente);
            
            Servicos.Get<ContainerDepositos>().DepositoSons.ObterSom("Pulo Fraco").Play();
        }

        public override void Update(int frameAtual)
        {
            this.personagem.AtualizarFisica();

            // Reaching or passing ground height ends the jump on the frame the physics step gets
            // there.
            if (this.personagem.Posicao.Y >= this.cenario.AlturaChao)
            {
                this.personagem.ControladorEstados.TrocarEstado("Pousando", 1);
                this.telaLuta.InserirSpark(new Pouso(this.personagem), PosicaoNaCamada.Frente);
                Servicos.Get<ContainerDepositos>().DepositoSons.ObterSom("Aterrissagem").Play();
            }
        }
    }
}
