/*
 * Lets a controllable, airborne character enter the air defence cycle, but only while the
 * adversary's current state reports DeAtaque. Horizontal input inversion follows whether the
 * adversary is on the left.
 */
using Zalvovo.TrafMinimal.Jogabilidade;
using Zalvovo.TrafMinimal.Personagens;

namespace Zalvovo.TrafMinimal.Personagens.Lourenco.Acoes
{
    public class AcaoDefenderNoArCiclo : AcaoPersonagem
    {
        public AcaoDefenderNoArCiclo(Personagem personagem)
            : base("DefenderNoArCiclo", "DefenderNoArCiclo", "SegurarTras", personagem)
        {

        }

        //-----

        public override bool InverterDirecionalHorizontal
        {
            get
            {
                return AdversarioEstaNaEsquerda();
            }
        }

        //-----

        public override ExecucaoAcao ExecucaoAcaoNesteFrame()
        {
            // The adversary's current state is cast to EstadoPersonagem to read DeAtaque, so that
            // state must be an EstadoPersonagem or the cast throws.
            var executar = personagem.EstaControlavel && !personagem.EstaNoChao && ((EstadoPersonagem)Adversario.ControladorEstados.EstadoAtual).DeAtaque;

            var execucaoAcao = new ExecucaoAcao()
            {
                FoiExecutada = executar,
                IdEstado = IdEstado
            };

            return execucaoAcao;
        }        
    }
}
