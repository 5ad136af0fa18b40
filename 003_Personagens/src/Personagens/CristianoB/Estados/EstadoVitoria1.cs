/*
 * CristianoB's victory pose. It takes control away and raises ConcluiuPoseVitoria once the state
 * reaches frame 180.
 */
using Zalvovo.TrafMinimal.Jogabilidade;

namespace Zalvovo.TrafMinimal.Personagens.CristianoB.Estados
{
    public class EstadoVitoria1 : EstadoPersonagem
    {
        public EstadoVitoria1(Personagem personagem) : base("Vitoria1", "XVitoria01", personagem) { }

        protected override void OnInicializar()
        {
            personagem.EstaControlavel = false;
        }

        public override void Update(int frameAtual)
        {
            // Only the exact frame 180 sets the flag, and nothing in this state clears it
            // afterwards.
            if (frameAtual == 180)
                personagem.ConcluiuPoseVitoria = true;
        }
    }
}
