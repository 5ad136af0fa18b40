/*
 * Defines a straight jump state. On entry it launches the fighter with the configured vertical
 * impulse and gravity, then adds a jump spark and sound. Each update advances physics. Once the
 * fighter reaches the floor height, it hands off to Pousando with a landing spark and sound.
 */
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Zalvovo.Engine;
using Zalvovo.TrafMinimal.New;
using Zalvovo.TrafMinimal.Sparks;
using Zalvovo.Ecs;
using Zalvovo.TrafMinimal.Som;
using Zalvovo.TrafMinimal.Jogabilidade;

namespace Zalvovo.TrafMinimal.Personagens.Cristiano.Estados
{
    public class EstadoPulandoRetoBaixo : EstadoPersonagem
    {
        public EstadoPulandoRetoBaixo(Personagem personagem)
            : base("PulandoRetoBaixo", "PulaFraco", personagem)
        {
           
        }

        /// <summary>
        /// Read from the Cristiano constants on every access rather than stored.
        /// </summary>
        float Gravidade
        {
            get
            {
                return Constantes.Cristiano.Float("PulandoRetoBaixo.Gravidade");
            }
        }

        float ImpulsoVertical
        {
            get
            {
                return Constantes.Cristiano.Float("PulandoRetoBaixo.ImpulsoVertical");
            }
        }

        /// <summary>
        /// Only air actions are listed, matching the airborne fighter set on entry.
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
            personagem.EstaControlavel = true;
            // Marks the fighter airborne so that air actions such as TrafNoAr, which require not
            // being on the ground, can fire during the jump.
            personagem.EstaNoChao = false;
            // The first (horizontal) value is zero, so the jump goes straight up. ImpulsoVertical
            // and Gravidade fill the second and sixth slots.
            personagem.AplicarFisica(0f, ImpulsoVertical, 0f, 0f, 0f, Gravidade, true);

            telaLuta.InserirSpark(new Pulo(personagem), PosicaoNaCamada.Frente);
            Servicos.Get<ContainerDepositos>().DepositoSons.ObterSom("Pulo Fraco").Play();
        }

        public override void Update(int frameAtual)
        {
            personagem.AtualizarFisica();
            
            // Uses >=, so landing happens on reaching or passing the floor height. Y is not
            // clamped in this state.
            if (personagem.Posicao.Y >= telaLuta.Cenario.AlturaChao)
            {
                // The switch to Pousando is followed in the same update by the landing spark and
                // sound.
                personagem.ControladorEstados.TrocarEstado("Pousando", 1);
                telaLuta.InserirSpark(new Pouso(personagem), PosicaoNaCamada.Frente);

                var container = Servicos.Get<ContainerDepositos>();
                container.DepositoSons.ObterSom("Aterrissagem").Play();
            }
        }
    }
}
