/*
 * Crouch action that reports each frame whether it runs, which happens only when the character is
 * controllable and on the ground; it always names IdEstado as its target state.
 */
using Zalvovo.TrafMinimal.Jogabilidade;

namespace Zalvovo.TrafMinimal.Personagens.CristianoB.Acoes
{
    public class AcaoAbaixar : AcaoPersonagem
    {
        public AcaoAbaixar(Personagem personagem) : base("Abaixar", "Abaixando", "SegurarBaixo", personagem)
        {
        }

        public override ExecucaoAcao ExecucaoAcaoNesteFrame()
        {
            var ok = personagem.EstaControlavel && personagem.EstaNoChao;

            return new ExecucaoAcao { FoiExecutada = ok, IdEstado = IdEstado };
        }
    }
}
