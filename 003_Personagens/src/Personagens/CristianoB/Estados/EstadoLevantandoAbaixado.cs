/*
 * Standing up from a crouch: entry makes the character controllable and calls AplicarFisica with
 * all zeros. Each update only corrects facing and returns to "Gingando" when the animation ends.
 * Update never calls AtualizarFisica, so the character stays in place.
 */
using System.Collections.Generic;
using Zalvovo.TrafMinimal.Jogabilidade;
using Zalvovo.TrafMinimal.New;

namespace Zalvovo.TrafMinimal.Personagens.CristianoB.Estados
{
    public class EstadoLevantandoAbaixado : EstadoPersonagem
    {
        public EstadoLevantandoAbaixado(Personagem personagem)
            : base("LevantandoAbaixado", "AbaixaFim", personagem) { }

        /// <summary>
        /// Includes "InterromperLevantar" and both guard actions, but not "PrepararDashTras" or
        /// "Abaixar".
        /// </summary>
        protected override ICollection<string> GerarIdsProximasAcoesPossiveis()
        {
            ICollection<string> idsProximasAcoesPossiveis = new List<string>();
            idsProximasAcoesPossiveis.Add("Especial2EmPe");
            idsProximasAcoesPossiveis.Add("Especial1EmPe");
            idsProximasAcoesPossiveis.Add("TrafBaixoTrasEmPe");
            idsProximasAcoesPossiveis.Add("TrafBaixoEmPe");
            idsProximasAcoesPossiveis.Add("TrafCimaEmPe");
            idsProximasAcoesPossiveis.Add("Agarrar");
            idsProximasAcoesPossiveis.Add("TrafFrenteEmPe");
            idsProximasAcoesPossiveis.Add("TrafTrasEmPe");
            idsProximasAcoesPossiveis.Add("TrafEmPe");
            idsProximasAcoesPossiveis.Add("PrepararDashFrente");
            idsProximasAcoesPossiveis.Add("PrepararPuloTras");
            idsProximasAcoesPossiveis.Add("PrepararPuloFrente");
            idsProximasAcoesPossiveis.Add("PrepararPuloReto");
            idsProximasAcoesPossiveis.Add("DefenderAbaixado");
            idsProximasAcoesPossiveis.Add("DefenderEmPe");
            idsProximasAcoesPossiveis.Add("AndarFrente");
            idsProximasAcoesPossiveis.Add("AndarTras");
            idsProximasAcoesPossiveis.Add("InterromperLevantar");
            return idsProximasAcoesPossiveis;
        }

        protected override void OnInicializar()
        {
            // Setting EstaControlavel lets actions such as AcaoTrafTrasEmPe run at once without a
            // cancel window.
            personagem.EstaControlavel = true;
            personagem.AplicarFisica(0, 0, 0, 0, 0, 0, true);
        }

        public override void Update(int frameAtual)
        {
            // Facing is corrected with false every frame, while the landing state uses true during
            // its updates.
            CorrigirLado(false);
            if (AnimacaoChegouAoFim())
                personagem.ControladorEstados.TrocarEstado("Gingando", 1);
        }
    }
}
