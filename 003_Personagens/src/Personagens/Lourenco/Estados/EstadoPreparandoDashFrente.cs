/*
 * Short lead-in to a forward dash with control removed. Frame 4 reads whether forward is held, and
 * frame 5 switches to "CorrendoFrente" if it was, or "DashFrenteCurto" otherwise.
 */
using Zalvovo.TrafMinimal.Jogabilidade;

namespace Zalvovo.TrafMinimal.Personagens.Lourenco.Estados
{
    public class EstadoPreparandoDashFrente : EstadoPersonagem
    {
        private bool longo;

        public EstadoPreparandoDashFrente(Personagem personagem) : base("PreparandoDashFrente", "DashFrente00", personagem)
        {
        }

        protected override void OnInicializar()
        {
            personagem.EstaControlavel = false;
        }

        public override void Update(int frameAtual)
        {
            // longo is written on frame 4 before it is read on frame 5, so any value from an
            // earlier use is overwritten first.
            if (frameAtual == 4)
            {
                longo = GetDirecionalHorizontalSegurado() == DirecionalSegurado.Frente;
            }
            else if (frameAtual == 5)
            {
                personagem.ControladorEstados.TrocarEstado(longo ? "CorrendoFrente" : "DashFrenteCurto");
            }
        }
    }
}
