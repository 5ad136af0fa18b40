/*
 * Runs the state of being held in a grab. On entry it pins the character to the floor, stops all
 * motion and faces the adversary, and it ends in Gingando when the animation finishes.
 */
using Microsoft.Xna.Framework;
using Zalvovo.Engine;
using Zalvovo.TrafMinimal.Jogabilidade;
using System.Collections.Generic;

namespace Zalvovo.TrafMinimal.Personagens.LucyB.Estados
{
    public class EstadoAgarraoLeva : EstadoPersonagem
    {
        public EstadoAgarraoLeva(Personagem personagem)
            : base("AgarraoLeva", "DanoAgarrao", personagem)
        {
        }

        protected override ICollection<string> GerarIdsProximasAcoesPossiveis()
        {
            return new List<string> { "EscaparAgarrao" };
        }

        protected override void OnInicializar()
        {
            personagem.EstaNoChao = true;
            // Control stays on so that the EscaparAgarrao follow-up can still be entered while
            // held.
            personagem.EstaControlavel = true;
            personagem.AplicarFisica(0f, 0f, 0f, 0f, 0f, 0f, true);
            // Only Y is reset, to the floor height; X is kept.
            personagem.Posicao = new Vector2(personagem.Posicao.X, cenario.AlturaChao);
            CorrigirLado(false);
        }

        public override void Update(int frameAtual)
        {
            if (AnimacaoChegouAoFim())
            {
                personagem.ControladorEstados.TrocarEstado("Gingando", 1); //1 - no frame atual
            }
        }
    }
}
