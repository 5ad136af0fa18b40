/*
 * Performs the air special against a wall. Entry snaps the character onto a wall it has reached,
 * turns it to face away from that wall, and starts a vertical slide with friction. At FrameImpulso
 * it is launched with new speeds, and on reaching the floor it hands off to Especial2EmPePousando.
 * It is an attacking, special state that can be cancelled only after PrimeiroFrameCancel.
 */
using System.Collections.Generic;
using Zalvovo.Engine;
using Zalvovo.TrafMinimal.Jogabilidade;
using Zalvovo.TrafMinimal.New;
using Zalvovo.TrafMinimal.Som;
using Microsoft.Xna.Framework;

namespace Zalvovo.TrafMinimal.Personagens.Cristiano.Estados
{
    public class EstadoEspecial1NoArParede : EstadoPersonagem
    {
        /// <summary>
        /// Each tuning property calls the Cristiano constant lookup on every read instead of
        /// caching the value.
        /// </summary>
        private float AtritoVertical { get { return Constantes.Cristiano.Float("Especial1NoArParede.AtritoVertical"); } }
        private float VelocidadeVerticalInicio { get { return Constantes.Cristiano.Float("Especial1NoArParede.VelocidadeVerticalInicio"); } }
        private float VelocidadeHorizontalFim { get { return Constantes.Cristiano.Float("Especial1NoArParede.VelocidadeHorizontalFim"); } }
        private float VelocidadeVerticalFim { get { return Constantes.Cristiano.Float("Especial1NoArParede.VelocidadeVerticalFim"); } }
        private int PrimeiroFrameCancel { get { return Constantes.Cristiano.Int("Especial1NoArParede.PrimeiroFrameCancel"); } }
        private int FrameImpulso { get { return Constantes.Cristiano.Int("Especial1NoArParede.FrameImpulso"); } }
        public override bool DeAtaque { get { return true; } }

        public EstadoEspecial1NoArParede(Personagem personagem) : base("Especial1NoArParede", "EspecialArParede", personagem) 
        {
            // Especial marks this as a special state. DeAtaque also reports it as an attack, which
            // AcaoTrafTrasEmPe checks before allowing a cancel.
            Especial = true;
        }

        protected override IList<FalaEstado> GerarFalasEstado()
        {
            return new List<FalaEstado>
						{
								new FalaEstado("RA2", 3),
								new FalaEstado("RA5", 3),
								new FalaEstado("RA8", 3),
								new FalaEstado("RA9", 3)
						};
        }

        public override bool PodeCancelarNesteFrame(int frame)
        {
            // The bound is strict and there is no upper limit. With PrimeiroFrameCancel at 10,
            // frame 10 cannot cancel but frame 11 and every later frame can.
            return frame > PrimeiroFrameCancel;
        }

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
                "PuloParedeDaEsquerda"
            };
        }

        protected override void OnInicializar()
        {
            personagem.EstaControlavel = false;
            
            // Only a character at or beyond a wall is moved and turned. Between the walls,
            // position and facing stay as they were.
            if (personagem.Posicao.X >= cenario.XParedeDireita)
            {
                personagem.Posicao = new Vector2(cenario.XParedeDireita, personagem.Posicao.Y);
                personagem.ViradoParaDireita = false;
            }
            else if (personagem.Posicao.X <= cenario.XParedeEsquerda)
            {
                personagem.Posicao = new Vector2(cenario.XParedeEsquerda, personagem.Posicao.Y);
                personagem.ViradoParaDireita = true;
            }
            
            // Starts the slide with no horizontal speed, VelocidadeVerticalInicio as vertical
            // speed and AtritoVertical as vertical friction.
            personagem.AplicarFisica(0, VelocidadeVerticalInicio, 0, AtritoVertical);

            Servicos.Get<ContainerDepositos>().DepositoSons.ObterSom("Aterrissagem").Play();
        }

        public override void Update(int frameAtual)
        {
            if (frameAtual == FrameImpulso)
            {
                // On the impulse frame the two launch speeds are applied, and both the jump and
                // dash sounds play together.
                personagem.AplicarFisica(VelocidadeHorizontalFim, VelocidadeVerticalFim);

                Servicos.Get<ContainerDepositos>().DepositoSons.ObterSom("Pulo Forte").Play();
                Servicos.Get<ContainerDepositos>().DepositoSons.ObterSom("Dash 1").Play();
            }


            personagem.AtualizarFisica();

            // Landing is checked after physics has moved the character this frame, so the frame
            // that crosses AlturaChao is the one that switches state.
            if (personagem.Posicao.Y >= cenario.AlturaChao)
                personagem.ControladorEstados.TrocarEstado("Especial2EmPePousando", 1);
        }
    }
}
