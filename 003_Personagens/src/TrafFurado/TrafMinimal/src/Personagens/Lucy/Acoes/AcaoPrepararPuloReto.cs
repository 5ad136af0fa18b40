using Zalvovo.TrafMinimal.Jogabilidade;

namespace Zalvovo.TrafMinimal.Personagens.Lucy.Acoes
{
    public class AcaoPrepararPuloReto : AcaoPersonagem
    {
        public AcaoPrepararPuloReto(Personagem personagem) : base(
            AcoesPersonagem.PrepararPuloReto, 
            AcoesPersonagem.PreparandoPuloReto, 
            AcoesPersonagem.SegurarCima, 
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
