/*
 * Runs a straight high jump. On entry the character leaves the ground with only a vertical impulse
 * and its own gravity, and gets a jump spark and sound. Each frame it advances physics, and when
 * it reaches floor height it switches to "Pousando" with a landing spark and sound. Control stays
 * on throughout, so the listed air actions can interrupt the jump.
 */
using System.Collections.Generic;
using Zalvovo.Ecs;
using Zalvovo.Engine;
using Microsoft.Xna.Framework;
using Zalvovo.TrafMinimal.Jogabilidade;
using Zalvovo.TrafMinimal.New;
using Zalvovo.TrafMinimal.Som;
using Zalvovo.TrafMinimal.Sparks;

namespace Zalvovo.TrafMinimal.Personagens.Cristiano.Estados
{
    public class EstadoPulandoRetoAlto : EstadoPersonagem
    {
        public EstadoPulandoRetoAlto(Personagem personagem)
            : base("PulandoRetoAlto", "PulaForte", personagem)
        {
        }

        private float Gravidade { get { return Constantes.Cristiano.Float("PulandoRetoAlto.Gravidade"); } }
        private float ImpultoVertical { get { return Constantes.Cristiano.Float("PulandoRetoAlto.ImpultoVertical"); } }

        protected override IList<FalaEstado> GerarFalasEstado()
        {
            return new List<FalaEstado>()
            {
                new FalaEstado("UH6", 2)
            };
        }

        /// <summary>
        /// These are the action ids allowed to follow this state in mid-air: air attacks and the
        /// air special, flight, jumps off either wall, and the air block.
        /// </summary>
        protected override ICollection<string> GerarIdsProximasAcoesPossiveis()
        {
            return new List<string>()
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
            // Control stays on so the actions listed above can be taken during the jump.
            personagem.EstaControlavel = true;
            personagem.EstaNoChao = false;
            // The horizontal impulse is 0, so this jump goes straight up no matter what horizontal
            // velocity the character had before.
            personagem.AplicarFisica(0, ImpultoVertical, 0, 0, 0, Gravidade, true);
            telaLuta.InserirSpark(new Pulo(personagem), PosicaoNaCamada.Frente);
            Servicos.Get<ContainerDepositos>().DepositoSons.ObterSom("Pulo Forte").Play();
        }

        public override void Update(int frameAtual)
        {
            // Physics runs before the floor test, so the landing check sees this frame's new
            // position.
            personagem.AtualizarFisica();

            // There is no EstaNoChao guard here. The landing fires as soon as Y reaches
            // cenario.AlturaChao after the frame's physics step.
            if (personagem.Posicao.Y >= cenario.AlturaChao)
            {
                personagem.ControladorEstados.TrocarEstado("Pousando", 1);
                telaLuta.InserirSpark(new Pouso(personagem), PosicaoNaCamada.Frente);
                Servicos.Get<ContainerDepositos>().DepositoSons.ObterSom("Aterrissagem").Play();
            }
        }
    }
}
