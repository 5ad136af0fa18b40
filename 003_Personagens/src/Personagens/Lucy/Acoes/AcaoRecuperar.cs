/*
 * Action that never reports execution and passes no state of its own. Its only effect is to call
 * TentandoRecuperar on the current state when that state's id is Dano02, and the cast assumes that
 * state is an EstadoDano02.
 */
using Microsoft.Xna.Framework;
using Zalvovo.TrafMinimal.Jogabilidade;
using Zalvovo.TrafMinimal.Personagens.Lucy.Estados;

namespace Zalvovo.TrafMinimal.Personagens.Lucy.Acoes
{
    public class AcaoRecuperar : AcaoPersonagem
    {
        public AcaoRecuperar(Personagem personagem) : base("Recuperar", null, "TrafRecuperar", personagem) { }

        #region Métodos
        public override ExecucaoAcao ExecucaoAcaoNesteFrame()
        {
            ExecucaoAcao execucao = new ExecucaoAcao() { FoiExecutada = false };
            if (EstadoPersonagem.Id == "Dano02")
            {
                ((EstadoDano02)EstadoPersonagem).TentandoRecuperar();
            }
            return execucao;
        }
        #endregion
    }
}
