/*
 * State for being pushed out of a grab. On entry it forces the character onto the ground, removes
 * control and zeroes all physics. When the animation ends, it returns to "Gingando".
 */
using Zalvovo.TrafMinimal.Jogabilidade;

namespace Zalvovo.TrafMinimal.Personagens.LucyB.Estados
{
    public class EstadoAgarraoEmpurrado : EstadoPersonagem
    {
        public EstadoAgarraoEmpurrado(Personagem personagem)
            : base("AgarraoEmpurrado", "AgarraoEmpurrado", personagem)
        {
        }

        protected override void OnInicializar()
        {
            this.personagem.EstaNoChao = true;
            this.personagem.EstaControlavel = false;
            this.personagem.AplicarFisica(0f, 0f, 0f, 0f, 0f, 0f);
        }

        public override void Update(int frameAtual)
        {
            // Physics is still advanced every frame even though all values were zeroed on entry.
            this.personagem.AtualizarFisica();

            if (this.AnimacaoChegouAoFim())
            {
                this.personagem.ControladorEstados.TrocarEstado("Gingando", 1);
            }
        }
    }
}
