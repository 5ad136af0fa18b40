/*
 * Lourenco's stop-walking-forward action, fired by releasing forward. It reports itself executed
 * on every check and leads to "ParandoAndarFrente", with no condition of its own.
 */
namespace Zalvovo.TrafMinimal.Personagens.Lourenco.Acoes
{
    using Zalvovo.TrafMinimal.Jogabilidade;

    public class AcaoPararAndarFrente : AcaoPersonagem
    {
        public AcaoPararAndarFrente(Personagem personagem)
            : base("PararAndarFrente", "ParandoAndarFrente", "SoltarFrente", personagem)
        {
        }

        public override ExecucaoAcao ExecucaoAcaoNesteFrame()
        {
            return new ExecucaoAcao {FoiExecutada = true, IdEstado = this.IdEstado};
        }
    }
}
