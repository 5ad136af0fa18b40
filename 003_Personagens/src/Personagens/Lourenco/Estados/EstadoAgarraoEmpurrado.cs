/*
 * Holds the character grounded and without control while the grab pushback animation plays, then
 * hands over to Gingando once it ends.
 */
using Zalvovo.TrafMinimal.Jogabilidade;

namespace Zalvovo.TrafMinimal.Personagens.Lourenco.Estados
{
    public class EstadoAgarraoEmpurrado : EstadoPersonagem
    {
        public EstadoAgarraoEmpurrado(Personagem personagem)
            : base("AgarraoEmpurrado", "Defesa03Quebra", personagem)
        { }

        protected override void OnInicializar()
        {
            personagem.EstaNoChao = true;
            personagem.EstaControlavel = false;
            // Passing zeros to every physics term stops the momentum carried in from the previous
            // state.
            personagem.AplicarFisica(0, 0, 0, 0, 0, 0, true);
        }

        public override void Update(int frameAtual)
        {
            personagem.AtualizarFisica();

            if (AnimacaoChegouAoFim())
            {
                personagem.ControladorEstados.TrocarEstado("Gingando");
            }
        }
    }
}
