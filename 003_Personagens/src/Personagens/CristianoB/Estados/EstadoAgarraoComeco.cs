/*
 * Start of a grab: the character is pinned to the ground and made uncontrollable; touching the
 * opponent's body moves to AgarraoContinua, while reaching the end of the animation without that
 * contact returns to Gingando.
 */
using Zalvovo.TrafMinimal.Jogabilidade;

namespace Zalvovo.TrafMinimal.Personagens.CristianoB.Estados
{
    public class EstadoAgarraoComeco
        : EstadoPersonagem
    {
        public EstadoAgarraoComeco(Personagem personagem)
            : base("AgarraoComeco", "Agarra00", personagem)
        {


        }

        #region Privados

        protected override void OnInicializar()
        {
            personagem.EstaNoChao = true;
            personagem.EstaControlavel = false;
            personagem.AplicarFisica();
        }

        protected override void OnAcertandoCorpo(DeteccaoColisoesAtaque deteccaoColisoesAtaque)
        {
            personagem.ControladorEstados.TrocarEstado("AgarraoContinua");
        }

        #endregion

        #region Interface
        public override void Update(int frameAtual)
        {
            // Update never calls AtualizarFisica, so position does not advance while the grab is
            // attempted.
            if (AnimacaoChegouAoFim())
            {
                personagem.ControladorEstados.TrocarEstado("Gingando");
            }
        }

        #endregion
    }
}
