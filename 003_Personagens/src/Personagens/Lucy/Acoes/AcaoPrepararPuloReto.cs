/*
 * Action that counts as executed only when the character is controllable and on the ground, so it
 * cannot start while airborne or while control is removed; the result always carries IdEstado.
 */
using Zalvovo.TrafMinimal.Jogabilidade;

namespace Zalvovo.TrafMinimal.Personagens.Lucy.Acoes
{
    public class AcaoPrepararPuloReto : AcaoPersonagem
    {
        public AcaoPrepararPuloReto(Personagem personagem) : base(
            "PrepararPuloReto", 
            "PreparandoPuloReto", 
            "SegurarCima", 
            personagem) 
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
