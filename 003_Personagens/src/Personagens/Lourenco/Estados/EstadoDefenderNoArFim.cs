/*
 * Ends Lourenco's air guard. Each frame it runs physics and keeps falling while Y stays above the
 * floor. Once Y reaches AlturaChao it switches to Pousando, spawns a landing spark and plays the
 * landing sound. Until then the listed aerial actions, including going back to DefenderNoArCiclo,
 * may follow.
 */
using System.Collections.Generic;
using Zalvovo.TrafMinimal.Jogabilidade;

namespace Zalvovo.TrafMinimal.Personagens.Lourenco.Estados
{
    public class EstadoDefenderNoArFim : EstadoPersonagem
    {
        public EstadoDefenderNoArFim(Personagem personagem) : base("DefenderNoArFim", "DefesaAr02", personagem)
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
                           "TrafNoAr",
                           "PuloParedeDaDireita",
                           "PuloParedeDaEsquerda",
                           "DefenderNoArCiclo"
                       };
        }

        public override void Update(int frameAtual)
        {
            personagem.AtualizarFisica();

            // Y grows toward the floor, so Y below AlturaChao means still airborne; equal or
            // greater counts as landed.
            if (personagem.Posicao.Y < cenario.AlturaChao)
            {
                return;
            }
            
            personagem.ControladorEstados.TrocarEstado("Pousando", 1);
            telaLuta.InserirSpark(new Sparks.Pouso(personagem), New.PosicaoNaCamada.Frente);
            Engine.Servicos.Get<ContainerDepositos>().DepositoSons.ObterSom("Aterrissagem").Play();
        }
    }
}
