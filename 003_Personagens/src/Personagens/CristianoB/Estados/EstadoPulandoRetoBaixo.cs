/*
 * Straight low jump: entry gives only an upward impulse and gravity, with a jump spark and sound,
 * and keeps the character controllable so the listed air actions, wall jumps and air block can
 * interrupt. Each frame physics advances until floor height is reached, which switches to Pousando
 * with a landing spark and sound.
 */
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Zalvovo.Engine;
using Zalvovo.TrafMinimal.Jogabilidade;
using Zalvovo.TrafMinimal.New;
using Zalvovo.TrafMinimal.Sparks;

namespace Zalvovo.TrafMinimal.Personagens.CristianoB.Estados
{
    public class EstadoPulandoRetoBaixo
        : EstadoPersonagem
    {

        private float Gravidade
        {
            get { return Constantes.CristianoB.Float("PulandoRetoBaixo.Gravidade"); }
        }

        private float ImpulsoVertical
        {
            get { return Constantes.CristianoB.Float("PulandoRetoBaixo.ImpulsoVertical"); }
        }

        public EstadoPulandoRetoBaixo(Personagem personagem)
            : base("PulandoRetoBaixo", "PulaFraco", personagem)
        {


        }

        #region Privados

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
                "PuloParedeDaEsquerda", 
                "DefenderNoAr"
			};
        }

        protected override void OnInicializar()
        {
            personagem.EstaControlavel = true;
            personagem.EstaNoChao = false;
            // Zero horizontal impulse, so the jump goes straight up.
            personagem.AplicarFisica(0f, ImpulsoVertical, 0, 0, 0, Gravidade);
            telaLuta.InserirSpark(new Pulo(personagem), PosicaoNaCamada.Frente);
            Servicos.Get<ContainerDepositos>().DepositoSons.ObterSom("Pulo Fraco").Play();
        }
        #endregion

        #region Interface

        public override void Update(int frameAtual)
        {
            personagem.AtualizarFisica();
            // Reads floor height through telaLuta.Cenario rather than the cenario field; landing
            // happens once Y reaches it.
            if (personagem.Posicao.Y < telaLuta.Cenario.AlturaChao)
            {
                return;
            }

            // The state is switched before the landing spark and sound are added.
            personagem.ControladorEstados.TrocarEstado("Pousando");
            telaLuta.InserirSpark(new Pouso(personagem), PosicaoNaCamada.Frente);
            Servicos.Get<ContainerDepositos>().DepositoSons.ObterSom("Aterrissagem").Play();
        }

        #endregion
    }
}
