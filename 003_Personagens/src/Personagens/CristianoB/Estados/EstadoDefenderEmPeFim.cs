/*
 * End of the standing guard: entry makes the character controllable. Each update advances physics,
 * corrects facing and returns to "Gingando" when the animation ends. Meanwhile any listed action,
 * including crouching via "Abaixar" or either guard cycle, can take over.
 */
using System.Collections.Generic;
using Zalvovo.TrafMinimal.Jogabilidade;
using Zalvovo.TrafMinimal.New;

namespace Zalvovo.TrafMinimal.Personagens.CristianoB.Estados
{
    public class EstadoDefenderEmPeFim : EstadoPersonagem
    {
        public EstadoDefenderEmPeFim(Personagem personagem)
            : base("DefenderEmPeFim", "Defesa02", personagem) { }

        /// <summary>
        /// Adds "Abaixar" to the crouching-guard end list and swaps the order of the two guard
        /// cycles.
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
            idsProximasAcoesPossiveis.Add("PrepararDashTras");
            idsProximasAcoesPossiveis.Add("PrepararDashFrente");
            idsProximasAcoesPossiveis.Add("PrepararPuloTras");
            idsProximasAcoesPossiveis.Add("PrepararPuloFrente");
            idsProximasAcoesPossiveis.Add("PrepararPuloReto");
            idsProximasAcoesPossiveis.Add("DefenderAbaixadoCiclo");
            idsProximasAcoesPossiveis.Add("DefenderEmPeCiclo");
            idsProximasAcoesPossiveis.Add("Abaixar");
            idsProximasAcoesPossiveis.Add("AndarFrente");
            return idsProximasAcoesPossiveis;
        }

        protected override void OnInicializar()
        {
            // While EstaControlavel is true, actions such as AcaoTrafTrasEmPe execute without
            // needing a cancel window.
            personagem.EstaControlavel = true;
        }

        public override void Update(int frameAtual)
        {
            // Physics runs before the facing correction and the end check, so the final frame
            // still moves the character before the switch.
            personagem.AtualizarFisica();
            CorrigirLado(false);
            if (AnimacaoChegouAoFim())
                personagem.ControladorEstados.TrocarEstado("Gingando", 1);
        }
    }
}
