/*
 * Ends standing defence: on input "SoltarTras" it leads to DefenderEmPeFim whenever the character
 * is controllable and on the ground, with the horizontal inversion flag tracking which side the
 * opponent is on.
 */
using Zalvovo.TrafMinimal.Jogabilidade;

namespace Zalvovo.TrafMinimal.Personagens.Lourenco.Acoes
{
    public class AcaoDefenderEmPeInterromper : AcaoPersonagem
    {

        public override bool InverterDirecionalHorizontal
        {
            get { return AdversarioEstaNaEsquerda(); }
        }

        public AcaoDefenderEmPeInterromper(Personagem personagem)
            : base("DefenderEmPeInterromper", "DefenderEmPeFim", "SoltarTras", personagem) { }

        public override ExecucaoAcao ExecucaoAcaoNesteFrame()
        {
            bool Executada = personagem.EstaControlavel && personagem.EstaNoChao;

            return new ExecucaoAcao
                   {
                       FoiExecutada = Executada,
                       IdEstado = IdEstado
                   };
        }
    }
}
