/*
 * Action for Lourenco's upward special, accepted only while the character is airborne and
 * controllable.
 */
using Zalvovo.TrafMinimal.Jogabilidade;

namespace Zalvovo.TrafMinimal.Personagens.Lourenco.Acoes {

    public class AcaoEspecial2EmPeCima : AcaoPersonagem {

        public AcaoEspecial2EmPeCima(Personagem personagem) : base("Especial2EmPeCima", "Especial2EmPeCima", "CimaTrafEspecial", personagem) {
        }

        public override ExecucaoAcao ExecucaoAcaoNesteFrame() {
            var retorno = new ExecucaoAcao {
                IdEstado = IdEstado
            };

            if (!personagem.EstaNoChao && personagem.EstaControlavel) {
                retorno.FoiExecutada = true;
            }

            // When the check fails, FoiExecutada keeps its default of false, so the action is
            // rejected.
            return retorno;
        }
    }
}
