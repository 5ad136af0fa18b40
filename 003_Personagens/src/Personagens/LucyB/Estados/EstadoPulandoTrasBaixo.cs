/*
 * Low backward jump. Entry keeps control, leaves the ground and applies tuned horizontal and
 * vertical impulses with gravity. The horizontal push is scaled up when the character is already
 * moving backward. Each frame updates physics and lands into Pousando with spark and sound once
 * the floor is reached.
 */
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Zalvovo.Engine;
using Zalvovo.TrafMinimal.Jogabilidade;
using Zalvovo.TrafMinimal.Som;
using Zalvovo.TrafMinimal.New;
using Zalvovo.TrafMinimal.Sparks;

namespace Zalvovo.TrafMinimal.Personagens.LucyB.Estados
{
    public class EstadoPulandoTrasBaixo : EstadoPersonagem
    {
        public EstadoPulandoTrasBaixo(Personagem personagem)
            : base("PulandoTrasBaixo", "Pular00Baixo", personagem)
        {
        }

        private float Gravidade { get { return Constantes.LucyB.Float("PulandoTrasBaixo.Gravidade"); } }
        private float ImpulsoHorizontal { get { return Constantes.LucyB.Float("PulandoTrasBaixo.ImpulsoHorizontal"); } }
        private float ImpulsoVertical { get { return Constantes.LucyB.Float("PulandoTrasBaixo.ImpulsoVertical"); } }
        /// <summary>
        /// Extra factor for the backward push when the jump starts from backward motion.
        /// </summary>
        private float MultiplicadorDash { get { return Constantes.LucyB.Float("PulandoTrasBaixo.MultiplicadorDash"); } }

        protected override ICollection<string> GerarIdsProximasAcoesPossiveis()
        {
            return new List<string>
			       	{
                        "Especial1NoAr",
						"TrafBaixoNoAr",
						"TrafFrenteNoAr",
						"TrafTrasNoAr",
						"TrafNoAr",
						"PuloParedeDaDireita",
						"PuloParedeDaEsquerda",
						"DefenderNoAr"
			       	};
        }

        protected override void OnInicializar()
        {
            personagem.EstaControlavel = true;
            personagem.EstaNoChao = false;

            // Reads the constant once into a local so the multiplier below scales this jump only
            // and leaves the tuned value as it is.
            var impulsoHorizontal = ImpulsoHorizontal;

            // True when velocity points away from the way the character faces, such as after a
            // back dash. For example, ImpulsoHorizontal 3 with MultiplicadorDash 1.5 gives 4.5;
            // standing still or moving forward keeps 3.
            if (((personagem.ViradoParaDireita && personagem.Velocidade.X < 0) || (!personagem.ViradoParaDireita && personagem.Velocidade.X > 0)))
                impulsoHorizontal *= MultiplicadorDash;

            // The sign of the tuned impulse, not the facing check, decides the direction of the
            // push here.
            personagem.AplicarFisica(impulsoHorizontal, ImpulsoVertical, 0, 0, 0, Gravidade, true);

            telaLuta.InserirSpark(new Pulo(personagem), PosicaoNaCamada.Frente);
            Servicos.Get<ContainerDepositos>().DepositoSons.ObterSom("Pulo Fraco").Play();
        }

        public override void Update(int frameAtual)
        {
            personagem.AtualizarFisica();
            // Uses the cenario field for the floor height, where the straight jump reads
            // telaLuta.Cenario.
            if (personagem.Posicao.Y >= cenario.AlturaChao)
            {
                personagem.ControladorEstados.TrocarEstado("Pousando", 1);
                telaLuta.InserirSpark(new Pouso(personagem), PosicaoNaCamada.Frente);
                Servicos.Get<ContainerDepositos>().DepositoSons.ObterSom("Aterrissagem").Play();
            }
        }
    }
}
