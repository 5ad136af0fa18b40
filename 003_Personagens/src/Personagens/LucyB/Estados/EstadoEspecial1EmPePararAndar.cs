/*
 * Builds a special state that takes control away from the character on entry and calls
 * AplicarFisica with all-zero values, then on each Update waits for its animation to end and
 * switches to "Gingando".
 */
using Zalvovo.TrafMinimal.Jogabilidade;

namespace Zalvovo.TrafMinimal.Personagens.LucyB.Estados
{
    public class EstadoEspecial1EmPePararAndar : EstadoPersonagem
    {
        public EstadoEspecial1EmPePararAndar(Personagem personagem)
            : base("Especial1EmPePararAndar", "XEspecial01Para", personagem)
        {
            Especial = true;
            InibeTelaEscura = true;
        }

        protected override void OnInicializar()
        {
            // Nothing in this state sets EstaControlavel back to true.
            personagem.EstaControlavel = false;
            personagem.AplicarFisica(0, 0, 0, 0, 0, 0, true);
        }

        public override void Update(int frameAtual)
        {
            if (AnimacaoChegouAoFim())
            {
                personagem.ControladorEstados.TrocarEstado("Gingando");
            }
        }
    }
}
