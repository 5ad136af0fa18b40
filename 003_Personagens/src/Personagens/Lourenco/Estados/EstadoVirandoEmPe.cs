/*
 * Standing turn-around state for this character. It keeps the character controllable and on the
 * ground so any listed action can cancel it, re-faces the opponent each frame, and goes to
 * "Gingando" when the animation ends.
 */
using System.Collections.Generic;
using Zalvovo.TrafMinimal.Jogabilidade;

namespace Zalvovo.TrafMinimal.Personagens.Lourenco.Estados
{
    public class EstadoVirandoEmPe : EstadoPersonagem
    {
        public EstadoVirandoEmPe(Personagem personagem)
            : base("VirandoEmPe", "Virando", personagem)
        {
        }

        /// <summary>
        /// Action ids that may be taken from this state. Both ground and jump starts appear because
        /// OnInicializar marks the character as grounded and controllable.
        /// </summary>
        protected override ICollection<string> GerarIdsProximasAcoesPossiveis()
        {
            return new List<string>()
            {
                "Especial2EmPe",
                "Especial1EmPe",
                "TrafBaixoTrasEmPe",
                "TrafBaixoEmPe",
                "TrafCimaEmPe",
                "Agarrar",
                "TrafFrenteEmPe",
                "TrafTrasEmPe",
                "TrafEmPe",
                "PrepararDashTras",
                "PrepararDashFrente",
                "PrepararPuloTras",
                "PrepararPuloFrente",
                "PrepararPuloReto",
                "Abaixar",
                "DefenderAbaixado",
                "DefenderEmPe",
                "AndarFrente",
                "AndarTras"
            };
        }

        protected override void OnInicializar()
        {
            // Control is given at once, so the listed actions can interrupt the turn from its
            // first frame.
            personagem.EstaControlavel = true;
            personagem.EstaNoChao = true;
        }

        public override void Update(int frameAtual)
        {
            if (AnimacaoChegouAoFim())
            {
                // The return skips CorrigirLado, so the side is not corrected on a state that has
                // already been left.
                personagem.ControladorEstados.TrocarEstado("Gingando", 1);
                return;
            }
            // Runs on every frame until the animation ends.
            CorrigirLado(true);
        }
    }
}
