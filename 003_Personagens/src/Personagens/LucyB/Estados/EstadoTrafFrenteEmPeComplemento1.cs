/*
 * Runs the follow-through of a forward attack. It holds the character still on the ground, jumps
 * to the second follow-up state as soon as the attack hits a body, and otherwise returns to
 * Gingando when the animation ends.
 */
using Microsoft.Xna.Framework;
using Zalvovo.Engine;
using Zalvovo.TrafMinimal.Jogabilidade;
using Zalvovo.TrafMinimal.Sparks;
using Zalvovo.TrafMinimal.Cenarios;

namespace Zalvovo.TrafMinimal.Personagens.LucyB.Estados
{
    public class EstadoTrafFrenteEmPeComplemento1 : EstadoPersonagem
    {
        public EstadoTrafFrenteEmPeComplemento1(Personagem personagem) : base("TrafFrenteEmPeComplemento1", "XTrafFrenteContinua", personagem) { }

        protected override void OnInicializar()
        {
            personagem.EstaNoChao = true;
            personagem.EstaControlavel = false;
            // All physics values are zeroed with the final flag set, so the character stays in
            // place during the swing.
            personagem.AplicarFisica(0, 0, 0, 0, 0, 0, true);
        }

        protected override void OnAcertandoCorpo(DeteccaoColisoesAtaque deteccaoColisoesAtaque)
        {
            // A hit moves on in the same frame, so the end-of-animation switch to Gingando does
            // not happen.
            personagem.ControladorEstados.TrocarEstado("TrafFrenteEmPeComplemento2", 1); //1 - no mesmo frame
        }

        public override void Update(int frameAtual)
        {
            if (AnimacaoChegouAoFim())
            {
                personagem.ControladorEstados.TrocarEstado("Gingando", 1); //1 - no mesmo frame
            }
        }
    }
}
