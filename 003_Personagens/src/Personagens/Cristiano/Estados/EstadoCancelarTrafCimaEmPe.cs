/*
 * Locks control on entry, advances physics every frame, and returns to Gingando once
 * AnimacaoChegouAoFim reports true. Nothing in this state sets EstaControlavel back to true.
 */
using Zalvovo.TrafMinimal.Jogabilidade;

namespace Zalvovo.TrafMinimal.Personagens.Cristiano.Estados
{
    public class EstadoCancelarTrafCimaEmPe : EstadoPersonagem
    {
        public EstadoCancelarTrafCimaEmPe(Personagem personagem) : base("CancelarTrafCimaEmPe", "TrafCimaFinta", personagem)
        {
        }

        protected override void OnInicializar()
        {
            personagem.EstaControlavel = false;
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
