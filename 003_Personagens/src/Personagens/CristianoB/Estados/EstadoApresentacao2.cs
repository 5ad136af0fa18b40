/*
 * Intro state that plays the second presentation animation with control taken away. It switches to
 * Gingando on the update that finds the animation has reached its end.
 */
using Zalvovo.TrafMinimal.Jogabilidade;

namespace Zalvovo.TrafMinimal.Personagens.CristianoB.Estados
{
    public class EstadoApresentacao2 : EstadoPersonagem
    {
        public EstadoApresentacao2(Personagem personagem)
            : base("Apresentacao2", "ApresentacaoBside02", personagem) {}

        protected override void OnInicializar()
        {
            personagem.EstaControlavel = false;
        }

        public override void Update(int frameAtual)
        {
            if (AnimacaoChegouAoFim())
            {
                personagem.ControladorEstados.TrocarEstado("Gingando", 1);
            }
        }
    }
}
