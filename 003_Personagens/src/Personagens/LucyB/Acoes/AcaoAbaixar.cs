/*
 * Lets "SegurarBaixo" enter "Abaixando", but only while standing on the ground and controllable.
 */
using Zalvovo.Ecs;
using Zalvovo.TrafMinimal.Jogabilidade;

namespace Zalvovo.TrafMinimal.Personagens.LucyB.Acoes
{
    public class AcaoAbaixar : AcaoPersonagem
    {
        public AcaoAbaixar(Personagem personagem)
            : base("Abaixar", "Abaixando", "SegurarBaixo", personagem)
        {
        }

        public override ExecucaoAcao ExecucaoAcaoNesteFrame()
        {
            // This action has no cancel branch, so crouching never interrupts a state that has
            // taken control away.
            bool foiExecutada = (personagem.EstaControlavel && personagem.EstaNoChao);
            return new ExecucaoAcao() { FoiExecutada = foiExecutada, IdEstado = IdEstado };
        }
    }
}
