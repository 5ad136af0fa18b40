/*
 * Stopping a backward walk: entry makes the character controllable and calls AplicarFisica with
 * all zeros. Each update only waits for the animation to end and then goes to "Gingando". Facing
 * is not corrected in this state.
 */
using System.Collections.Generic;
using Zalvovo.TrafMinimal.Jogabilidade;

namespace Zalvovo.TrafMinimal.Personagens.Lucy.Estados
{
    public class EstadoParandoAndarTras : EstadoPersonagem
    {
        public EstadoParandoAndarTras(Personagem personagem)
            : base("ParandoAndarTras", "CaminhaTrasPara", personagem) { }

        /// <summary>
        /// The crouching guard id here is "DefenderAbaixada"; ids are compared as exact strings, so
        /// they must match the registered action ids.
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
            idsProximasAcoesPossiveis.Add("DefenderAbaixada");
            idsProximasAcoesPossiveis.Add("DefenderEmPe");
            idsProximasAcoesPossiveis.Add("Abaixar");
            idsProximasAcoesPossiveis.Add("AndarFrente");
            idsProximasAcoesPossiveis.Add("AndarTras");
            return idsProximasAcoesPossiveis;
        }

        protected override void OnInicializar()
        {
            // With control on, actions such as AcaoTrafTrasEmPe can run without a cancel window.
            personagem.EstaControlavel = true;
            personagem.AplicarFisica(0, 0, 0, 0, 0, 0, true);
        }

        public override void Update(int frameAtual)
        {
            // Update never calls AtualizarFisica, so the character holds position until the
            // switch.
            if (AnimacaoChegouAoFim())
                personagem.ControladorEstados.TrocarEstado("Gingando", 1);
        }
    }
}
