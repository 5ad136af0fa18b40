/*
 * Opening grab state. It pins the character to the ground, takes away control, and zeroes all
 * physics on entry. It then either advances to "AgarraoContinua" on a body hit or falls back to
 * "Gingando" when the animation ends.
 */
using Zalvovo.TrafMinimal.Jogabilidade;

namespace Zalvovo.TrafMinimal.Personagens.Lucy.Estados
{
    public class EstadoAgarraoComeco : EstadoPersonagem
    {
        public EstadoAgarraoComeco(Personagem personagem)
            : base("AgarraoComeco", "Agarrao00", personagem)
        {
            
        }

        protected override void OnInicializar()
        {
            this.personagem.EstaNoChao = true;
            this.personagem.EstaControlavel = false;
            // Every physics argument is zero, so any motion carried over from the previous state
            // stops.
            this.personagem.AplicarFisica(0, 0, 0, 0, 0, 0);
        }

        protected override void OnAcertandoCorpo(DeteccaoColisoesAtaque deteccaoColisoesAtaque)
        {
            // Connecting with the opponent's body moves on to the grab's continuation.
            this.personagem.ControladorEstados.TrocarEstado("AgarraoContinua");    
        }

        public override void Update(int frameAtual)
        {
            // If no hit happened before the animation ended, the grab fails and the character
            // returns to "Gingando".
            if (this.AnimacaoChegouAoFim())
            {
                this.personagem.ControladorEstados.TrocarEstado("Gingando");
            }
        }
    }
}
