/*
 * Starts the forward jump preparation ("PreparandoPuloFrente") from the "SegurarCimaFrente" input,
 * but only while standing on the ground and controllable.
 */
using Zalvovo.Ecs;
using Zalvovo.TrafMinimal.Jogabilidade;
using Zalvovo.TrafMinimal.New;

namespace Zalvovo.TrafMinimal.Personagens.Cristiano.Acoes
{
    public class AcaoPrepararPuloFrente : AcaoPersonagem
    {
        public AcaoPrepararPuloFrente(Personagem personagem)
            : base("PrepararPuloFrente", "PreparandoPuloFrente", "SegurarCimaFrente", personagem)
        {
        }

        public override bool InverterDirecionalHorizontal
        {
            get
            {
                // Because the horizontal input is mirrored when the adversary is on the left,
                // "forward" is judged against the adversary's side.
                return AdversarioEstaNaEsquerda();
            }
        }

        public override ExecucaoAcao ExecucaoAcaoNesteFrame()
        {
            // This action has no cancel path, so it never fires while control is taken away.
            bool foiExecutada = personagem.EstaControlavel && personagem.EstaNoChao;
            return new ExecucaoAcao() { FoiExecutada = foiExecutada, IdEstado = IdEstado };
        }
    }
}
