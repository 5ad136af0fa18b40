/*
 * State that makes the character controllable on entry and keeps it falling under the current
 * physics. At floor height it hands over to PousarVoo; until then the listed air actions are its
 * follow-ups.
 */
using System.Collections.Generic;
using Zalvovo.TrafMinimal.Jogabilidade;

namespace Zalvovo.TrafMinimal.Personagens.CristianoB.Estados
{
    public class EstadoPararVoo : EstadoPersonagem
    {
        public EstadoPararVoo(Personagem personagem) : base("PararVoo", "VooFim", personagem)
        {
        }

        protected override ICollection<string> GerarIdsProximasAcoesPossiveis()
        {
            return new List<string>
                   {
                       "Especial1NoAr",
                       "TrafBaixoNoAr",
                       "TrafFrenteNoAr", "TrafTrasNoAr", "IniciarVoo", "TrafNoAr",
                       "PuloParedeDaDireita", "PuloParedeDaEsquerda",
                       "DefenderNoAr"
                   };
        }

        protected override void OnInicializar()
        {
            personagem.EstaControlavel = true;
        }

        public override void Update(int frameAtual)
        {
            personagem.AtualizarFisica();
            // No landing spark or sound is produced here; switching to PousarVoo is the only
            // effect of touching down.
            if (personagem.Posicao.Y >= cenario.AlturaChao)
            {
                personagem.ControladorEstados.TrocarEstado("PousarVoo", 1);
            }
        }
    }
}
