/*
 * Never reports execution. When the current state has id Dano02, it casts that state to
 * EstadoDano02 and calls TentandoRecuperar, which is the action's only effect.
 */
using Zalvovo.TrafMinimal.Jogabilidade;
using Zalvovo.TrafMinimal.Personagens.Lourenco.Estados;

namespace Zalvovo.TrafMinimal.Personagens.Lourenco.Acoes
{
    public class AcaoRecuperar : AcaoPersonagem
    {
        public AcaoRecuperar(Personagem personagem)
            : base("Recuperar", null, "TrafRecuperar", personagem)
        {
        }

        public override ExecucaoAcao ExecucaoAcaoNesteFrame()
        {
            var execucao = new ExecucaoAcao
                               {
                                   FoiExecutada = false
                               };

            // The cast targets the EstadoDano02 from Lourenco.Estados imported above. The id check
            // is what keeps the cast from throwing.
            if (EstadoPersonagem.Id == "Dano02")
            {
                ((EstadoDano02)EstadoPersonagem).TentandoRecuperar();
            }

            return execucao;
        }
    }
}
