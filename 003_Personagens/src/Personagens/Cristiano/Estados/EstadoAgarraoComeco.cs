/*
 * Opening of a grab. Entering the state roots the character on the ground and takes away control.
 * If the grab touches the opponent's body it moves to AgarraoContinua; otherwise it returns to
 * Gingando when its animation ends.
 */
using Zalvovo.TrafMinimal.Jogabilidade;

namespace Zalvovo.TrafMinimal.Personagens.Cristiano.Estados
{
    public class EstadoAgarraoComeco : EstadoPersonagem
    {
        public EstadoAgarraoComeco(Personagem personagem)
            : base("AgarraoComeco", "Agarra00", personagem)
        {
        }

        protected override void OnInicializar()
        {
            personagem.EstaNoChao = true;
            personagem.EstaControlavel = false;

            // Clears motion on entry so the grab starts from a standstill.
            personagem.AplicarFisica(0, 0, 0, 0, 0, 0, true);
        }

        protected override void OnAcertandoCorpo(DeteccaoColisoesAtaque deteccaoColisoesAtaque)
        {
            // This transition is the only way from here to the continuing grab.
            personagem.ControladorEstados.TrocarEstado("AgarraoContinua", 1);
        }

        public override void Update(int frameAtual)
        {
            // Reached only if no body contact switched state first, so a missed grab falls back to
            // Gingando.
            if (AnimacaoChegouAoFim())
                personagem.ControladorEstados.TrocarEstado("Gingando", 1);
        }
    }
}
