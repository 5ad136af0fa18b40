/*
 * Forward dash startup. It removes control, samples the horizontal direction at frame 4 and at
 * frame 5 picks a run if forward was held, or a short dash otherwise.
 */
using Zalvovo.TrafMinimal.Jogabilidade;

namespace Zalvovo.TrafMinimal.Personagens.LucyB.Estados
{
    public class EstadoPreparandoDashFrente : EstadoPersonagem
    {
        public EstadoPreparandoDashFrente(Personagem personagem)
            : base("PreparandoDashFrente", "Dash00Frente", personagem)
        {
        }

        protected override void OnInicializar()
        {
            personagem.EstaControlavel = false;
        }

        /// <summary>
        /// Kept between frames of the same state. It is written at frame 4 before being read at
        /// frame 5, so a stale value from an earlier entry is overwritten first.
        /// </summary>
        private bool longo;

        public override void Update(int frameAtual)
        {
            if (frameAtual == 4)
            {
                // Only holding forward counts; neutral or back both give the short dash.
                longo = GetDirecionalHorizontalSegurado() == DirecionalSegurado.Frente;
            }

            if (frameAtual == 5)
            {
                personagem.ControladorEstados.TrocarEstado(longo ? "CorrendoFrente" : "DashFrenteCurto", 1);
            }
        }
    }
}
