/*
 * Wall jump from the right side. Entry turns the character to face left, puts it in the air and
 * removes control. Nothing happens until a tuned frame. On that frame control returns, the jump
 * impulse and gravity are applied and the wall spark and strong jump sound play. From then on
 * physics update each frame until the floor is reached, ending in Pousando.
 */
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Zalvovo.Engine;
using Zalvovo.TrafMinimal.Jogabilidade;
using Zalvovo.TrafMinimal.New;
using Zalvovo.TrafMinimal.Som;
using Zalvovo.TrafMinimal.Sparks;

namespace Zalvovo.TrafMinimal.Personagens.LucyB.Estados
{
    public class EstadoPuloParedeDaDireita : EstadoPersonagem
    {
        public EstadoPuloParedeDaDireita(Personagem personagem)
            : base("PuloParedeDaDireita", "PuloCantoTela", personagem)
        {
        }

        /// <summary>
        /// Tuning values come from the LucyB constants, read on every access.
        /// </summary>
        private float Gravidade { get { return Constantes.LucyB.Float("PuloParedeDaDireita.Gravidade"); } }
        private float ImpulsoHorizontal { get { return Constantes.LucyB.Float("PuloParedeDaDireita.ImpulsoHorizontal"); } }
        private float ImpulsoVertical { get { return Constantes.LucyB.Float("PuloParedeDaDireita.ImpulsoVertical"); } }
        private int FrameImpulso { get { return Constantes.LucyB.Int("PuloParedeDaDireita.FrameImpulso"); } }

        protected override IList<FalaEstado> GerarFalasEstado()
        {
            return new List<FalaEstado>
						{
							new FalaEstado("014", 1)
						};
        }

        /// <summary>
        /// Unlike the ground jumps, the wall jumps are not listed, so this jump cannot chain into
        /// another wall jump.
        /// </summary>
        protected override ICollection<string> GerarIdsProximasAcoesPossiveis()
        {
            return new List<string>
			       	{
		       			"Especial1NoAr",
						"TrafBaixoNoAr",
						"TrafFrenteNoAr",
						"TrafTrasNoAr",
						"TrafNoAr",
						"DefenderNoAr"
			       	};
        }

        protected override void OnInicializar()
        {
            personagem.EstaControlavel = false;
            // Facing is forced to the left rather than corrected toward the opponent.
            personagem.ViradoParaDireita = false;
            personagem.EstaNoChao = false;
        }

        public override void Update(int frameAtual)
        {
            // Before the impulse frame the character is frozen. AtualizarFisica is skipped, so
            // gravity does not act and the character holds its position.
            if (frameAtual < FrameImpulso) return;
            
            // Impulse, control and effects all start on this single frame. Physics then run on
            // this frame and every later one.
            if (frameAtual == FrameImpulso)
            {
                personagem.EstaControlavel = true;
                personagem.AplicarFisica(ImpulsoHorizontal, ImpulsoVertical, 0, 0, 0, Gravidade, true);
                // The false argument matches the left-facing set on entry; its meaning is defined
                // by PuloParede.
                telaLuta.InserirSpark(new PuloParede(personagem.Posicao, false), PosicaoNaCamada.Frente);
                Servicos.Get<ContainerDepositos>().DepositoSons.ObterSom("Pulo Forte").Play();
            }

            personagem.AtualizarFisica();
            // Same landing rule as the other jumps: reaching or passing the floor height switches
            // to Pousando with spark and sound.
            if (personagem.Posicao.Y >= cenario.AlturaChao)
            {
                personagem.ControladorEstados.TrocarEstado("Pousando", 1);
                telaLuta.InserirSpark(new Pouso(personagem), PosicaoNaCamada.Frente);
                Servicos.Get<ContainerDepositos>().DepositoSons.ObterSom("Aterrissagem").Play();
            }
        }
    }
}
