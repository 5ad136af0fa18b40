/*
 * Runs Lourenco's high straight jump. Entry makes the character airborne and controllable, applies
 * the vertical impulse and gravity from the constants, spawns a jump spark and plays the strong
 * jump sound. Each frame physics advances until Y reaches the floor. It then switches to Pousando
 * with a landing spark and sound. While airborne the listed aerial actions may follow, and two
 * speech entries are attached.
 */
using System.Collections.Generic;
using Zalvovo.Engine;
using Zalvovo.TrafMinimal.Jogabilidade;
using Zalvovo.TrafMinimal.New;
using Zalvovo.TrafMinimal.Sparks;

namespace Zalvovo.TrafMinimal.Personagens.Lourenco.Estados
{
    public class EstadoPulandoRetoAlto : EstadoPersonagem
    {
        public EstadoPulandoRetoAlto(Personagem personagem) : base("PulandoRetoAlto", "PulaForteCima", personagem)
        {
        }

        /// <summary>
        /// Both physics values are looked up by key in the Lourenco constants on each access.
        /// </summary>
        private float Gravidade
        {
            get
            {
                return Constantes.Lourenco.Float("PulandoRetoAlto.Gravidade");
            }
        }

        private float ImpultoVertical
        {
            get
            {
                return Constantes.Lourenco.Float("PulandoRetoAlto.ImpultoVertical");
            }
        }

        protected override IList<Som.FalaEstado> GerarFalasEstado()
        {
            return new List<Som.FalaEstado> {new Som.FalaEstado("045", 2), new Som.FalaEstado("046", 2)};
        }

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
            // Same argument order as the LucyB impulse call: horizontal impulse, vertical impulse,
            // three zeros, then gravity. The horizontal slot is 0 here.
            personagem.AplicarFisica(0, ImpultoVertical, 0, 0, 0, Gravidade);

            telaLuta.InserirSpark(new Pulo(personagem), PosicaoNaCamada.Frente);

            Servicos.Get<ContainerDepositos>().DepositoSons.ObterSom("Pulo Forte").Play();
        }

        public override void Update(int frameAtual)
        {
            personagem.AtualizarFisica();

            // Example: with AlturaChao 400, Y 390 keeps the jump going, while Y 400 or more lands.
            if (personagem.Posicao.Y < cenario.AlturaChao)
            {
                return;
            }

            personagem.ControladorEstados.TrocarEstado("Pousando", 1);
            telaLuta.InserirSpark(new Pouso(personagem), PosicaoNaCamada.Frente);
            Servicos.Get<ContainerDepositos>().DepositoSons.ObterSom("Aterrissagem").Play();
        }
    }
}
