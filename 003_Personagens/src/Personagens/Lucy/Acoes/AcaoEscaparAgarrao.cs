/*
 * Starts the "AgarraoEscapando" state from the "FrenteTraf" command, but only inside a short frame
 * window of the current state.
 */
using Zalvovo.TrafMinimal.Jogabilidade;

namespace Zalvovo.TrafMinimal.Personagens.Lucy.Acoes
{
    public class AcaoEscaparAgarrao : AcaoPersonagem
    {
        public AcaoEscaparAgarrao(Personagem personagem)
            : base("EscaparAgarrao", "AgarraoEscapando", "FrenteTraf", personagem)
        {
            
        }

        public override ExecucaoAcao ExecucaoAcaoNesteFrame()
        {
            var frameAtual = personagem.ControladorEstados.FrameAtual;
            // Both bounds are exclusive, so only frames 2 to 10 qualify, and the character must
            // also be controllable.
            bool ok = this.personagem.EstaControlavel && frameAtual > 1 && frameAtual < 11;

            return new ExecucaoAcao { FoiExecutada = ok , IdEstado = IdEstado };
        }
    }
}
