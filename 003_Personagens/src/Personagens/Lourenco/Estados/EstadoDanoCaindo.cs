/*
 * Knocked-down landing. Entry grounds and freezes the character, pins it to the floor, adds a
 * landing spark and plays one of three fall sounds at random. While Vida is above zero, control
 * returns at frame 27 and the state moves to Levantando at frame 38. At zero or below it only
 * marks death at frame 60.
 */
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Zalvovo.Engine;
using Zalvovo.TrafMinimal.Jogabilidade;
using Zalvovo.TrafMinimal.New;
using Zalvovo.TrafMinimal.Sparks;

namespace Zalvovo.TrafMinimal.Personagens.Lourenco.Estados
{
	public class EstadoDanoCaindo : EstadoPersonagem
	{
		public EstadoDanoCaindo(Personagem personagem)
			: base("DanoCaindo", "DanoCaindo", personagem)
		{
		}

        /// <summary>
        /// Rising attacks that become available once control returns at frame 27.
        /// </summary>
        protected override ICollection<string> GerarIdsProximasAcoesPossiveis()
		{
			return new List<string>
			       	{
			       		"LevantarTrafTras",
						"LevantarTrafFrente"
			       	};
		}

        protected override void OnInicializar()
		{
			personagem.EstaControlavel = false;
			personagem.EstaNoChao = true;
            personagem.AplicarFisica(0, 0, 0, 0, 0, 0, true);
            personagem.Posicao = new Vector2(personagem.Posicao.X, cenario.AlturaChao);

			telaLuta.InserirSpark(new Pouso(personagem), PosicaoNaCamada.Frente);

		    // Next(3) returns 0, 1 or 2, which pick the three sounds below; 2 takes the last
		    // branch.
		    int valorSom = Servicos.Get<System.Random>().Next(3);

            if (valorSom == 0) 
                Servicos.Get<ContainerDepositos>().DepositoSons.ObterSom("Corpo Caindo 1").Play();
            else if (valorSom == 1) 
                Servicos.Get<ContainerDepositos>().DepositoSons.ObterSom("Corpo Caindo 2").Play();
            else 
                Servicos.Get<ContainerDepositos>().DepositoSons.ObterSom("Corpo Caindo(alternativo)").Play();
		}

		public override void Update(int frameAtual)
		{
		    // A defeated character never rises. The early return skips the control and Levantando
		    // steps on every frame.
		    if (personagem.Vida <= 0)
		    {
		        // EstaMorto is set on this single frame; the state then stays as it is, since no
		        // transition follows.
		        if (frameAtual == 60)
		        {
		            personagem.EstaMorto = true;
		        }
		        return;
		    }

			// Frames 27 to 37 let the listed rising attacks interrupt before the automatic getup
			// at 38.
			if (frameAtual == 27)
			{
				personagem.EstaControlavel = true;
			}
			if (frameAtual == 38)
			{
                personagem.ControladorEstados.TrocarEstado("Levantando", 1);
			}
		}
	}
}
