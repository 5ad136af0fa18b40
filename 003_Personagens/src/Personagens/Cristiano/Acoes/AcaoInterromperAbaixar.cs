/*
 * Gates releasing the crouch on the same two conditions as crouching itself, being controllable
 * and on the ground, and reports the inherited state id with the result.
 */
using Zalvovo.TrafMinimal.Jogabilidade;

namespace Zalvovo.TrafMinimal.Personagens.Cristiano.Acoes
{
    public class AcaoInterromperAbaixar : AcaoPersonagem
    {
        public AcaoInterromperAbaixar(Personagem personagem) : base("InterromperAbaixar", "Gingando", "SoltarBaixo", personagem)
        {
        }

        public override ExecucaoAcao ExecucaoAcaoNesteFrame()
        {
            // If either flag is false, the release reports not executed.
            var foiExecutada = personagem.EstaControlavel && personagem.EstaNoChao;

            return new ExecucaoAcao
                       {
                           FoiExecutada = foiExecutada,
                           IdEstado = IdEstado
                       };
        }
    }
}
