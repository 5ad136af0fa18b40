/*
 * Closing part of an airborne guard. It applies the current physics each frame and, once the
 * character reaches floor height, switches to Pousando with a landing spark and sound. Until then
 * the listed air actions, including DefenderNoArCiclo, are the possible follow-ups.
 */
using System.Collections.Generic;
using Zalvovo.Engine;
using Zalvovo.TrafMinimal.Jogabilidade;
using Zalvovo.TrafMinimal.New;
using Zalvovo.TrafMinimal.Sparks;

namespace Zalvovo.TrafMinimal.Personagens.CristianoB.Estados
{
    public class EstadoDefenderNoArFim : EstadoPersonagem
    {
        public EstadoDefenderNoArFim(Personagem personagem)
            : base("DefenderNoArFim", "DefesaAr02", personagem)
        {
        }

        protected override ICollection<string> GerarIdsProximasAcoesPossiveis()
        {
            return new List<string>
                   {
                       "Especial1NoAr",
                       "TrafBaixoNoAr",
                       "TrafFrenteNoAr","TrafTrasNoAr", "IniciarVoo", "TrafNoAr",
                       "PuloParedeDaDireita",
                       "PuloParedeDaEsquerda",
                       "DefenderNoArCiclo"
                   };
        }

        public override void Update(int frameAtual)
        {
            personagem.AtualizarFisica();

            // Using >= catches a frame where physics carries the character past the floor; the
            // position is not clamped back here.
            if (personagem.Posicao.Y >= cenario.AlturaChao)
            {
                personagem.ControladorEstados.TrocarEstado("Pousando", 1);
                telaLuta.InserirSpark(new Pouso(personagem), PosicaoNaCamada.Frente);
                Servicos.Get<ContainerDepositos>().DepositoSons.ObterSom("Aterrissagem").Play();
            }
        }
    }
}
