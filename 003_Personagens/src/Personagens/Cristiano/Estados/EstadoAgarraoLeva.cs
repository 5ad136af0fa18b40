/*
 * Cristiano's state while he is held in a grab. On entry it pins him to the floor with no motion
 * and fixes his facing. "EscaparAgarrao" is the only follow-up action, and once the "DanoAgarrao"
 * animation ends he returns to "Gingando".
 */
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Zalvovo.TrafMinimal.Jogabilidade;

namespace Zalvovo.TrafMinimal.Personagens.Cristiano.Estados
{
    public class EstadoAgarraoLeva : EstadoPersonagem
    {
        public EstadoAgarraoLeva(Personagem personagem) : base("AgarraoLeva", "DanoAgarrao", personagem) { }

        protected override ICollection<string> GerarIdsProximasAcoesPossiveis()
        {
            return new List<string> { "EscaparAgarrao" };
        }
        protected override void OnInicializar()
        {
            // The grab can start in the air, so the grounded flag, zero physics and the Y snap to
            // AlturaChao together put him on the floor.
            personagem.EstaNoChao = true;

            // Control is on even though "EscaparAgarrao" is the only listed follow-up action.
            personagem.EstaControlavel = true;
            personagem.AplicarFisica(0, 0, 0, 0, 0, 0, true);
            personagem.Posicao = new Vector2(personagem.Posicao.X, cenario.AlturaChao);
            CorrigirLado(false);
        }

        public override void Update(int frameAtual)
        {
            if (AnimacaoChegouAoFim())
                personagem.ControladorEstados.TrocarEstado("Gingando");
        }
    }
}
