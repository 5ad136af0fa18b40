/*
 * An action that targets the "Gingando" state. It is marked executed only when the character is
 * both controllable and on the ground, and the state id is always returned.
 */
#region

using Zalvovo.TrafMinimal.Jogabilidade;

#endregion

namespace Zalvovo.TrafMinimal.Personagens.Lucy.Acoes
{
    public class AcaoInterromperAbaixar : AcaoPersonagem
    {
        public AcaoInterromperAbaixar(Personagem personagem) : base("InterromperAbaixar", "Gingando", "SoltarBaixo", personagem)
        {
        }

        public override ExecucaoAcao ExecucaoAcaoNesteFrame()
        {
            var foiExecutada = this.personagem.EstaControlavel && this.personagem.EstaNoChao;
            return new ExecucaoAcao { FoiExecutada = foiExecutada, IdEstado = this.IdEstado };
        }
    }
}
