/*
 * Action that counts as executed only while the character is both controllable and on the ground;
 * in either case the result carries the action's IdEstado.
 */
using Zalvovo.TrafMinimal.Jogabilidade;

namespace Zalvovo.TrafMinimal.Personagens.Lucy.Acoes
{
    public class AcaoLevantarAbaixada : AcaoPersonagem
    {
        public AcaoLevantarAbaixada(Personagem personagem) : base
            (
                "LevantarAbaixada",
                "LevantandoAbaixada",
                "SoltarBaixo",
                personagem
            )
        { }

        #region Métodos
        public override ExecucaoAcao ExecucaoAcaoNesteFrame()
        {
            return new ExecucaoAcao()
            {
                FoiExecutada = personagem.EstaControlavel && personagem.EstaNoChao,
                IdEstado = IdEstado
            };
        }
        #endregion
    }
}
