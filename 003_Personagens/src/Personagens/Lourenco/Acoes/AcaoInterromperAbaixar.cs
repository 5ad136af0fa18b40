/*
 * Lourenco action tied to the "SoltarBaixo" input. It executes only when the character is
 * controllable and grounded, and it returns the "Gingando" state id.
 */
using Zalvovo.TrafMinimal.New;
using Zalvovo.TrafMinimal.Jogabilidade;

namespace Zalvovo.TrafMinimal.Personagens.Lourenco.Acoes
{
    public class AcaoInterromperAbaixar : AcaoPersonagem
    {
        public AcaoInterromperAbaixar(Personagem personagem) : base("InterromperAbaixar", "Gingando", "SoltarBaixo", personagem) { }

        public override ExecucaoAcao ExecucaoAcaoNesteFrame()
        {
            // Monta a ação que vai retornar
            bool foiExecutada = (personagem.EstaControlavel && personagem.EstaNoChao);

            // The state id is returned whether or not the action executed.
            return new ExecucaoAcao() { FoiExecutada = foiExecutada, IdEstado = IdEstado };
        }
    }
}
