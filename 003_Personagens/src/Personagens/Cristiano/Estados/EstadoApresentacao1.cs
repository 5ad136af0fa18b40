/*
 * Runs the intro state with control removed, plays its single speech on frame 10 and hands over to
 * Gingando once the animation ends.
 */
using Zalvovo.TrafMinimal.Jogabilidade;
using Zalvovo.TrafMinimal.Som;

namespace Zalvovo.TrafMinimal.Personagens.Cristiano.Estados
{
    public class EstadoApresentacao1 : EstadoPersonagem
    {
        private readonly FalaEstado fala = new FalaEstado("PERDOE MINHA INDELICADEZA3", 4);

        public EstadoApresentacao1(Personagem personagem) : base("Apresentacao1", "ApresentacaoPlayer01", personagem)
        {
        }

        protected override void OnInicializar()
        {
            personagem.EstaControlavel = false;
        }

        public override void Update(int frameAtual)
        {
            // This is an equality test, so the speech fires on frame 10 only and not on later
            // frames.
            if (frameAtual == 10)
            {
                personagem.ControladorFalas.ReproduzirFala(fala);
            }

            if (AnimacaoChegouAoFim())
            {
                personagem.ControladorEstados.TrocarEstado("Gingando", 1);
            }
        }
    }
}
