/*
 * Low straight jump. Entry leaves the character controllable and airborne, applies the tuned
 * vertical impulse and gravity, and adds a jump spark and sound. Each frame updates physics until
 * the character reaches the floor, then switches to Pousando with landing effects.
 */
using System.Collections.Generic;
using Zalvovo.Engine;
using Zalvovo.TrafMinimal.Jogabilidade;
using Zalvovo.TrafMinimal.New;
using Zalvovo.TrafMinimal.Sparks;

namespace Zalvovo.TrafMinimal.Personagens.LucyB.Estados
{
    public class EstadoPulandoRetoBaixo : EstadoPersonagem
    {
        public EstadoPulandoRetoBaixo(Personagem personagem)
            : base("PulandoRetoBaixo", "Pular00Baixo", personagem)
        {
        }

        /// <summary>
        /// Both values are read from the LucyB constants on every access.
        /// </summary>
        private float Gravidade { get { return Constantes.LucyB.Float("PulandoRetoBaixo.Gravidade"); } }
        private float ImpulsoVertical { get { return Constantes.LucyB.Float("PulandoRetoBaixo.ImpulsoVertical"); } }

        /// <summary>
        /// Air actions available during the whole jump, since control is on from the first frame.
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
						"PuloParedeDaDireita",
						"PuloParedeDaEsquerda",
						"DefenderNoAr"
			       	};
        }

        protected override void OnInicializar()
        {
            personagem.EstaControlavel = true;
            personagem.EstaNoChao = false;
            // Horizontal impulse is zero, so the jump is purely vertical. The same call sets
            // gravity, which pulls the character back down.
            personagem.AplicarFisica(0, ImpulsoVertical, 0, 0, 0, Gravidade, true);
            telaLuta.InserirSpark(new Pulo(personagem), PosicaoNaCamada.Frente);
            Servicos.Get<ContainerDepositos>().DepositoSons.ObterSom("Pulo Fraco").Play();
        }

        public override void Update(int frameAtual)
        {
            personagem.AtualizarFisica();
            // Y grows toward the floor, so >= catches the frame the character reaches the floor
            // height or passes below it. The position is not snapped here, so any correction is
            // left to Pousando.
            if (personagem.Posicao.Y >= telaLuta.Cenario.AlturaChao)
            {
                personagem.ControladorEstados.TrocarEstado("Pousando", 1);
                telaLuta.InserirSpark(new Pouso(personagem), PosicaoNaCamada.Frente);
                Servicos.Get<ContainerDepositos>().DepositoSons.ObterSom("Aterrissagem").Play();
            }
        }
    }
}
