/*
 * Allows starting flight only while airborne and controllable, with a minimum-frame gate that
 * depends on the current state. The six jump states need more than 5 frames, PararVoo needs more
 * than 8, and any other airborne state passes at once. On the ground or without control,
 * FoiExecutada is left unset.
 */
using Zalvovo.TrafMinimal.Jogabilidade;

namespace Zalvovo.TrafMinimal.Personagens.Cristiano.Acoes
{
    public class AcaoIniciarVoo : AcaoPersonagem
    {
        public AcaoIniciarVoo(Personagem personagem)
            : base("IniciarVoo", "IniciarVoo", "CimaTraf", personagem)
        {
        }

        public override ExecucaoAcao ExecucaoAcaoNesteFrame()
        {
            var execucao = new ExecucaoAcao
                               {
                                   IdEstado = IdEstado
                               };

            var nomeEstadoAtual = personagem.ControladorEstados.EstadoAtual.Id;

            if (!personagem.EstaNoChao && personagem.EstaControlavel)
            {
                if (nomeEstadoAtual == "PulandoRetoBaixo" || nomeEstadoAtual == "PulandoRetoAlto" || nomeEstadoAtual == "PulandoTrasBaixo" || nomeEstadoAtual == "PulandoTrasAlto" || nomeEstadoAtual == "PulandoFrenteBaixo" || nomeEstadoAtual == "PulandoFrenteAlto")
                {
                    // Example: at FrameAtual 5 the jump still rejects flight, while at 6 it is
                    // accepted.
                    execucao.FoiExecutada = personagem.ControladorEstados.FrameAtual > 5;
                }
                else if (nomeEstadoAtual == "PararVoo")
                {
                    // Example: frame 8 of PararVoo rejects and frame 9 accepts.
                    execucao.FoiExecutada = personagem.ControladorEstados.FrameAtual > 8;
                }
                else
                {
                    execucao.FoiExecutada = true;
                }
            }

            return execucao;
        }
    }
}
