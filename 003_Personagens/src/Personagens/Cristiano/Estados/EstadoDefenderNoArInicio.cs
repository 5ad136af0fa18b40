/*
 * First frames of the air defense: while the adversary keeps attacking, it stays airborne,
 * advancing physics and offering air actions. A successful defend moves it to DefenderNoArCiclo
 * with control locked and a 15-frame count set. If the adversary leaves its attack state, it moves
 * to DefenderNoArFim. Reaching or passing the floor line moves it to Pousando with a landing spark
 * and sound.
 */
using System.Collections.Generic;
using Zalvovo.Engine;
using Zalvovo.TrafMinimal.Jogabilidade;
using Zalvovo.TrafMinimal.New;
using Zalvovo.TrafMinimal.Sparks;

namespace Zalvovo.TrafMinimal.Personagens.Cristiano.Estados
{
    public class EstadoDefenderNoArInicio : EstadoPersonagem
    {
        public EstadoDefenderNoArInicio(Personagem personagem) : base("DefenderNoArInicio", "DefesaAr00", personagem)
        {
        }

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
                    "DefenderNoArInterromper"
                };
        }

        /// <summary>
        /// The type check after the switch means the lock, the 15-frame count and the extra
        /// animation Update run only if the current state really became an EstadoDefenderNoArCiclo.
        /// Otherwise the defend changes nothing further.
        /// </summary>
        protected override void OnDefendendo()
        {
            personagem.ControladorEstados.TrocarEstado("DefenderNoArCiclo");

            if (personagem.ControladorEstados.EstadoAtual is EstadoDefenderNoArCiclo)
            {
                personagem.EstaControlavel = false;
                ((EstadoDefenderNoArCiclo)personagem.ControladorEstados.EstadoAtual).FramesParaFicarControlavel = 15;
                personagem.Sprite.ControladorAnimacoes.Update();
            }
        }

        public override void Update(int frameAtual)
        {
            personagem.AtualizarFisica();

            // Evita estados anteriores
            if (!((EstadoPersonagem)adversario.ControladorEstados.EstadoAtual).DeAtaque)
            {
                // Not an else: if the character also reaches the floor this frame, the landing
                // check below still runs and calls TrocarEstado with Pousando after this switch.
                personagem.ControladorEstados.TrocarEstado("DefenderNoArFim");
            }

            // Aterrissando
            if (personagem.Posicao.Y >= cenario.AlturaChao)
            {
                personagem.ControladorEstados.TrocarEstado("Pousando");
                telaLuta.InserirSpark(new Pouso(personagem), PosicaoNaCamada.Frente);
                Servicos.Get<ContainerDepositos>().DepositoSons.ObterSom("Aterrissagem").Play();
            }
        }
    }
}
