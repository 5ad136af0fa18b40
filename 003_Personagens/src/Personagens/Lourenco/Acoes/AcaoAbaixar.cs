/*
 * Lourenco's crouch action. It counts as executed only when the character is controllable and on
 * the ground, and it always returns its state id.
 */
using Zalvovo.TrafMinimal.New;
using Zalvovo.TrafMinimal.Jogabilidade;

namespace Zalvovo.TrafMinimal.Personagens.Lourenco.Acoes
{
    public class AcaoAbaixar : AcaoPersonagem
    {
        public AcaoAbaixar(Personagem personagem) : base("Abaixar", "Abaixando", "SegurarBaixo", personagem) { }

        public override ExecucaoAcao ExecucaoAcaoNesteFrame()
        {
            // Monta a ação que vai retornar
            bool foiExecutada = (personagem.EstaControlavel && personagem.EstaNoChao);

            // IdEstado is filled in even when FoiExecutada is false, so callers have to check the
            // flag.
            return new ExecucaoAcao() { FoiExecutada = foiExecutada, IdEstado = IdEstado };
        }
    }
}
