/*
 * Action that always reports itself as executed, with no check of control or ground contact, so
 * its IdEstado is requested whenever the action is evaluated.
 */
using Zalvovo.TrafMinimal.Jogabilidade;

namespace Zalvovo.TrafMinimal.Personagens.Lucy.Acoes
{
    public class AcaoPararAndarFrente : AcaoPersonagem
    {
        public AcaoPararAndarFrente(Personagem personagem) : base(
            "PararAndarFrente", 
            "ParandoAndarFrente", 
            "SoltarFrente", 
            personagem) 
        { }

        #region Métodos
        public override ExecucaoAcao ExecucaoAcaoNesteFrame()
        {
            return new ExecucaoAcao()
            {
                FoiExecutada = true,
                IdEstado = IdEstado
            };
        }
        #endregion
    }
}
