/*
 * Grab-escape action: it fires only while the character is controllable and the state machine is
 * on frame 2 through 10 of the current state, an inclusive window of nine frames.
 */
using Zalvovo.TrafMinimal.Jogabilidade;

namespace Zalvovo.TrafMinimal.Personagens.CristianoB.Acoes
{
    public class AcaoEscaparAgarrao : AcaoPersonagem
    {
        public AcaoEscaparAgarrao(Personagem personagem) 
            : base("EscaparAgarrao", "AgarraoEscapando", "FrenteTraf", personagem)
        {
        }

        public override ExecucaoAcao ExecucaoAcaoNesteFrame()
        {
            return new ExecucaoAcao
               {
                   FoiExecutada = personagem.EstaControlavel
                                  && personagem.ControladorEstados.FrameAtual > 1
                                  && personagem.ControladorEstados.FrameAtual < 11,
                   IdEstado = IdEstado
               };
        }
    }
}
