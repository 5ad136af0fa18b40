/*
 * Keeps the character grounded and without control while getting up, then returns to Gingando when
 * the animation ends.
 */
using Zalvovo.Engine;
using Zalvovo.TrafMinimal.Jogabilidade;

namespace Zalvovo.TrafMinimal.Personagens.LucyB.Estados
{
    public class EstadoLevantando : EstadoPersonagem
    {
        public EstadoLevantando(Personagem personagem)
            : base("Levantando", "Levantando", personagem)
        {
        }

        protected override void OnInicializar()
        {
            personagem.EstaControlavel = false;
            personagem.EstaNoChao = true;
        }
        
        public override void Update(int frameAtual)
        {
            if (AnimacaoChegouAoFim())
            {
                personagem.ControladorEstados.TrocarEstado("Gingando", 1); //1 no mesmo frame
            }
        }
    }
}
